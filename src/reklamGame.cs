/*
 * Counts down unscaled seconds and shows an ad from the default network whenever the countdown
 * expires, then restarts it at 60; OnDisable saves the remaining time and Start restores it, so
 * the interval resumes rather than resetting.
 */
using UnityEngine;

public class reklamGame : MonoBehaviour
{
    public float reklamTime = 60;

    void Start()
    {
        reklamTime = PlayerPrefs.GetFloat("reklamTime",60);


		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
			AdmobControl.HideBanner ();
		else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp) {
			StartApp.StartAppWrapper.removeBanner ();
			StartApp.StartAppWrapper.init ();
			StartApp.StartAppWrapper.loadAd ();
		}
    }

    void Update()
    {
        if (reklamTime>0)
        {
            // Unscaled time keeps the countdown running while Time.timeScale is zero, such as
            // during a pause.
            reklamTime-=Time.unscaledDeltaTime;
        }
        else
        {
            reklamTime = 60;
            reklam();
        }
    }

    public void reklam() 
	{ 
		if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Admob)
			AdmobControl.ShowInsterstitial ();
		else if (AdNetworkControl.DefaultAdNetwork == AdNetworkControl.AdNetwork.Startapp) {
			StartApp.StartAppWrapper.showAd ();
			StartApp.StartAppWrapper.loadAd ();
		}
	}
    private void OnDisable()
    {
        PlayerPrefs.SetFloat("reklamTime", reklamTime);
    }
}

/*
 * Shows a rating prompt until the player either rates or declines, persisting each choice through
 * PlayerPrefsX so the prompt object destroys itself on later loads.
 */
using UnityEngine;

public class rateGame : MonoBehaviour
{
    public bool isRateDontShow;
    public bool isRate;
    public bool isFirstTime;

    void Awake()
    {  
        isRate = PlayerPrefsX.GetBool("isRate", false);
        isRateDontShow = PlayerPrefsX.GetBool("dontShow", false);

        // Either saved flag removes the prompt, so it never reappears once answered.
        if (isRate || isRateDontShow)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        
    }
    void Update()
    {
      
    }

    public void dontShow()
    {
        isRateDontShow = true;
        PlayerPrefsX.SetBool("dontShow",true);
        Destroy(gameObject);
    }

    public void rate()
    {
        isRate = true;
        PlayerPrefsX.SetBool("isRate", true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + GameInit.NameSpace[GameInit.GameCount]);
        Destroy(gameObject);
    }
}

/*
 * Holds the path of one saved image, can remove its own GameObject after a delay, and hands that
 * image to the Android share sheet. ShareButton passes imagePath to OnShareTextWithImage, which
 * starts the SaveAndShare coroutine. The coroutine waits for the end of the frame and builds an
 * ACTION_SEND intent through Unity's Java bridge. It attaches the file only if it exists on disk,
 * then starts the intent from Unity's current activity. imagePath has to be set before the share
 * button is pressed; the gallery sets it when it opens this panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;


public class DestroyShowPanelShare : MonoBehaviour {

	public string imagePath = "";


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void  Update () {
		
	}
    public void DestroyGameObj(float _sec)
    {
        // Unity's delayed Destroy removes this whole panel after _sec seconds.
        Destroy(gameObject,_sec);
    }
 
    public void ShareButton()
    {
        Debug.Log("Android");
        OnShareTextWithImage(imagePath);
    }

    IEnumerator SaveAndShare(string _path)
    {

        yield return new WaitForEndOfFrame();


        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Each Intent setter returns the intent itself, so the calls are typed as returning an
        // object, and that result is dropped.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/*");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Coloring Book!!! ");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Coloring Book Sharing ");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Hello!! I make it.");

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", _path);
        // fromFile wraps the path in a file-scheme Uri for the stream extra.
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
        bool fileExist = fileObject.Call<bool>("exists");
        Debug.Log("File exist : " + fileExist);
        // When the file is missing, the intent still goes out, carrying only the text extras.
        if (fileExist)
        { intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject); }

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
    public void OnShareTextWithImage(string path)
    {
        Debug.Log("Media Share");
        StartCoroutine(SaveAndShare(path));
    }

   
}

/*
 * Drives the main menu's sound settings, the sound panel toggle, a one-time jump to the gallery
 * panel and an external store link. Start loads saved volumes into the sliders, with defaults of 1
 * for music and 0.75 for game sound. It then subscribes the slider handlers and applies both
 * volumes. Music plays at a tenth of its slider value, and every AudioSource child of
 * gameAudioSource plays at the full game slider value. Both handlers save the slider value to
 * PlayerPrefs under musicVolume and gameVolume, and the gallery and colour pickers read gameVolume
 * for their clip volume.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class MenuControl : MonoBehaviour {

  /// <summary>
  /// Serializable so the grouped fields appear and are set in the Inspector.
  /// </summary>
  [Serializable]
    public class MusicInformation
    {
        public Slider musicSlider, gameSlider;
        public AudioSource musicAudioSource;
        public Transform gameAudioSource;
        public bool isSoundPanel = false;
        public GameObject soundPanel;

        public float gameSound = 1, musicSound = 1;

    }

    public MusicInformation musicInformation;
    // Use this for initialization
    void Start () {
        // Slider values are set before the listeners are added, so loading them does not fire the
        // handlers or save them again.
        musicInformation.musicSlider.value=PlayerPrefs.GetFloat("musicVolume", 1f);
        musicInformation.gameSlider.value=PlayerPrefs.GetFloat("gameVolume", 0.75f);
        musicInformation.musicSlider.onValueChanged.AddListener(MusicVolume);
        musicInformation.gameSlider.onValueChanged.AddListener(SoundVolume);


        // Applied by hand because the handlers did not run for the loaded values.
        musicInformation.musicAudioSource.volume=musicInformation.musicSlider.value*0.1f;

        foreach (Transform g in musicInformation.gameAudioSource)
        {
            // Every direct child of gameAudioSource has to carry an AudioSource.
            g.gameObject.GetComponent<AudioSource>().volume = musicInformation.gameSlider.value;
        }

        if (PlayerPrefs.GetInt("goGallery", 0) == 1)
        {
            // The flag is cleared first, so one request opens the gallery only once.
            PlayerPrefs.SetInt("goGallery", 0);
            SetGalleryPanel();
        }

    }

    public void SetGalleryPanel()
    {
        // FindChild searches only direct children of Canvas, so the three panel names have to
        // match objects right under it.
        GameObject colorPanel = GameObject.Find("Canvas").transform.FindChild("Panel_main").gameObject;
        GameObject mainPanel = GameObject.Find("Canvas").transform.FindChild("Panel").gameObject;
        GameObject imagechoose = GameObject.Find("Canvas").transform.FindChild("Panel_chooseImage").gameObject;

        colorPanel.SetActive(false);
        mainPanel.SetActive(false);
        imagechoose.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Music is scaled to a tenth, so a slider value of 0.5 gives a volume of 0.05. The slider's own value is saved.
    /// </summary>
    public void MusicVolume(float value)
    {
        musicInformation.musicAudioSource.volume = value*0.1f;

       
        PlayerPrefs.SetFloat("musicVolume", value);
    }
    public void SoundVolume(float value)
    {
        foreach (Transform g in musicInformation.gameAudioSource)
        {
            g.gameObject.GetComponent<AudioSource>().volume = value;
        }
        PlayerPrefs.SetFloat("gameVolume", value);
    }

    public void soundChangeButton()
    {
        // The flag alone sets whether the panel is shown, so it starts hidden unless isSoundPanel
        // is set in the Inspector.
        musicInformation.isSoundPanel = !musicInformation.isSoundPanel;
        if (musicInformation.isSoundPanel)
        {
            musicInformation.soundPanel.SetActive(true);
        }
        else
        {
            musicInformation.soundPanel.SetActive(false);
        }
    }

    public void MoreGamesButton()
    {
        // Opens a store search in the device's browser or store app.
        Application.OpenURL("https://play.google.com/store/search?q=soltenor%20coloring%20book&c=apps");
    }

}

/*
 * Builds a picker menu from levelInformation: one category button per entry, and for the chosen
 * category one image button per texture. Start first locates a GameMaterial if none is assigned,
 * then populates, but only in the scene named "menu". Clicking an image records the category and
 * image indices in both PlayerPrefs and gm, then loads the "game" scene.
 */
using UnityEngine;


using UnityEngine.UI;
public class ResourceFolderListening : MonoBehaviour {

    public LoadLevelInformation[] levelInformation;
    public AudioClip categoryClick;

    public AudioClip ItemClick;
    public GameObject CategoryButton;
    public GameObject ImageButton;

    public int defaulCategory;

    public Transform CategoryPanelTransform;
    public Transform ImagePanelTransform;
    public GameMaterial gm;
    void Start () {

        if (!gm)
        {
            gm = (GameMaterial)FindObjectOfType(typeof(GameMaterial));
        }
        
        populate();


    }

    private void populate()
    {
        if (Application.loadedLevelName == "menu")
        {
           

            // Clears existing buttons so a repeat call does not duplicate them.
            foreach (Transform child in CategoryPanelTransform)
            {
                Destroy(child.gameObject);
            }
            for (int c = 0; c < levelInformation.Length; c++)
            {
                GameObject catB = Instantiate(CategoryButton);
                catB.transform.parent = CategoryPanelTransform;
                catB.transform.localScale = Vector3.one;
                // Copies the loop index so each listener keeps its own value; capturing c directly
                // would give every button levelInformation.Length.
                int mc = c;
                catB.GetComponent<Button>().onClick.AddListener(() => {
                    AudioSource.PlayClipAtPoint(categoryClick, Vector3.one, PlayerPrefs.GetFloat("gameVolume", 0.5f));
                    selectCategory(mc); });
            }
    //storing default category information
    defaulCategory = 0;
    // Shows the first category; an empty levelInformation throws here.
    selectCategory(defaulCategory);

          
            // Resets the scroll bars: horizontal 0 is the left end, vertical 1 is the top.
            CategoryPanelTransform.parent.GetComponent<ScrollRect>().horizontalScrollbar.value = 0;
            ImagePanelTransform.parent.GetComponent<ScrollRect>().verticalScrollbar.value = 1;
        }
        
    }
    
    void Update () {
	
	}

    public void selectCategory(int y)
    {
        defaulCategory = y;
        foreach (Transform child in ImagePanelTransform)
        {
            Destroy(child.gameObject);
        }
    for (int j = 0; j < levelInformation[defaulCategory].images.Length; j++)
    {
        GameObject imgB = Instantiate(ImageButton);
        imgB.transform.parent = ImagePanelTransform;
        imgB.transform.localScale = Vector3.one;
        // The sprite spans the whole texture with a bottom-left pivot at 100 pixels per unit, so a
        // 256x128 texture gives Rect(0,0,256,128).
        Sprite sprite = Sprite.Create(levelInformation[defaulCategory].images[j], new Rect(0, 0, levelInformation[defaulCategory].images[j].width, levelInformation[defaulCategory].images[j].height), new Vector2(0, 0), 100);
        imgB.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = sprite;


        int mi = j;

        // defaulCategory is read when clicked, but the panel is rebuilt on each selection, so it
        // matches this button's category.
        imgB.GetComponent<Button>().onClick.AddListener(() => { print(defaulCategory + "-" + mi);
        PlayerPrefs.SetInt("index1", defaulCategory);
                AudioSource.PlayClipAtPoint(ItemClick, Vector3.one, PlayerPrefs.GetFloat("gameVolume", 0.5f));
            gm.index1 = defaulCategory;
            gm.index2 = mi;
            PlayerPrefs.SetInt("index2", mi);
            Application.LoadLevel("game"); });
    }

    }
}

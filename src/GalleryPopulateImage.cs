/*
 * Rebuilds the list under this transform with one item per PNG in the persistent Screenshots
 * folder, newest first. Each rebuild destroys the old children and the sprites and textures of the
 * previous items. It then loads every file into a new texture and sprite and wires two buttons on
 * each item. The first button opens a copy of showImagePanel with that file's path and sprite. The
 * second deletes the file and rebuilds the list. Rebuilds run from Start, OnEnable and
 * populateLoadCanvas. An item needs an Image and a Button at child 0/0, a Text under that, and a
 * delete Button at child 1.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GalleryPopulateImage : MonoBehaviour {
    public GameObject gallery_item;
    public GameObject showImagePanel;
    public AudioClip deleteSound, buttonClick;

    /// <summary>
    /// Items from the last rebuild, kept only so their sprites and textures can be freed; it starts
    /// empty, so the first cleanup does nothing.
    /// </summary>
    GameObject[] allImageButton = new GameObject[0];

    void populate()
    {
        string path = Application.persistentDataPath + "/Screenshots/";
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
        // The sprites and textures that the last rebuild made go with its items.
        foreach (GameObject item in allImageButton)
        {
            Sprite oldSprite = item.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Image>().sprite;
            Destroy(oldSprite.texture);
            Destroy(oldSprite);
        }
        // The Screenshots folder is made when it is missing, because GetFiles throws without it.
        DirectoryInfo d = new DirectoryInfo(path);
        d.Create();
        // Ordering by CreationTime descending puts the newest screenshot at the top.
        FileInfo[] Files = d.GetFiles("*.png").OrderByDescending(p => p.CreationTime).ToArray();
        allImageButton = new GameObject[Files.Length];

        int i = 0;
        foreach (FileInfo file in Files)
        {
            GameObject newItem = Instantiate(gallery_item);
            newItem.transform.parent = transform;

            byte[] fileData = File.ReadAllBytes(file.FullName);//Read the PNG 
            // LoadImage replaces the 1024x512 size with the PNG's own size, so the sprite rect
            // built from width and height covers the whole image; its pivot is bottom centre at
            // 100 pixels per unit.
            Texture2D tex2D = new Texture2D(1024, 512, TextureFormat.RGB24, false);
            tex2D.filterMode = FilterMode.Trilinear;
            tex2D.LoadImage(fileData);//Load the image into the texture.
            Sprite sprite = Sprite.Create(tex2D, new Rect(0, 0, tex2D.width, tex2D.height), new Vector2(0.5f, 0f), 100);
            newItem.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Image>().sprite = sprite;

            newItem.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = file.Name;

            // Each listener captures the path of its own file.
            string _path = file.FullName;
             
            newItem.transform.GetChild(0).GetChild(0).GetComponent<Button>().onClick.AddListener(() =>
            {
                GameObject newWindow = Instantiate(showImagePanel);
                // The panel goes two levels up the hierarchy; zero offsets make its edges match
                // its anchors.
                newWindow.transform.parent = transform.parent.parent;
                newWindow.GetComponent<DestroyShowPanelShare>().imagePath = _path;  
				newWindow.GetComponent<RectTransform>().offsetMax = new Vector2(0,0);
                newWindow.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
             newWindow.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<Image>().sprite = sprite;

                    AudioSource.PlayClipAtPoint(buttonClick, Vector3.one,PlayerPrefs.GetFloat("gameVolume",0.5f));

            });

            newItem.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {
                File.Delete(_path);
                // Deleting rebuilds the whole list, which also destroys the item holding this
                // button.
                populate();
                AudioSource.PlayClipAtPoint(deleteSound, Vector3.one, PlayerPrefs.GetFloat("gameVolume", 0.5f));

            });
            newItem.transform.localScale = Vector3.one;
            // Stored so the next rebuild can free this item's sprite and texture.
            allImageButton[i] = newItem;
            i++;
        }

    }
    void Start () {
        populate();
    }
    void OnEnable()
    {
        // On the first activation OnEnable runs before Start, so both build the list.
        populate();
    }

    public void populateLoadCanvas()
    {
        populate();
    }

    // Update is called once per frame
    void Update () {
		
	}
}

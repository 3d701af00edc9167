/*
 * Runs the game's scripts without a screen: it builds the "menu" and "game" scenes that the
 * scripts' fields point at, and turns each typed line into a player's tap followed by one frame.
 * Start must run first, because it installs Build as the scene builder and sets the pictures
 * folder that Build reads. After Start loads the menu, every Command goes through Tap, which finds
 * a script or button in the loaded scene and calls it. Print shows what a player would see by
 * walking the active objects under the Canvas.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ixbeZa;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the scripts in src/: builds the "menu" and "game" scenes they expect,
/// runs a frame after each typed command, and turns the commands into a player's taps.
/// Usage: dotnet run --project example -- PICTURES DATA
/// </summary>
public static class Host
{
    /// <summary>
    /// Set by Start and read by Build each time the menu scene is built.
    /// </summary>
    static string pictures;

    public static void Main(string[] args)
    {
        // args[0] is the pictures folder and args[1] is the data folder; with fewer than two
        // arguments this throws before any scene exists.
        Start(args[0], args[1]);
        // The loop ends at end of input, when ReadLine returns null; Stop then unloads the scene,
        // so the scripts' OnDisable still runs.
        for (string line; (line = Console.ReadLine()) != null; ) Command(line);
        Stop();
    }

    /// <summary>PICTURES holds a folder of PNG pictures a category; DATA is Application.persistentDataPath.</summary>
    public static void Start(string picturesFolder, string dataFolder)
    {
        // With the invariant culture, float.Parse reads "0.5" the same way on every machine, and
        // printed values such as "volume 0.05" always use a point.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        pictures = picturesFolder;
        // This is set before LoadScene, so scripts woken in the menu read and write their
        // preferences in this folder.
        Application.persistentDataPath = dataFolder;
        SceneManager.sceneBuilder = Build;
        SceneManager.LoadScene("menu");
        // A zero-second frame runs Start on the freshly woken scripts without advancing Engine
        // time.
        Engine.Step(0);
    }

    /// <summary>Unloads the scene, so that its scripts' OnDisable save what they keep.</summary>
    public static void Stop() => Engine.Unload();

    public static void Command(string line)
    {
        // RemoveEmptyEntries makes a blank line give no words, so words[0] throws; the catch below
        // prints that. Any word after the second is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Errors such as an absent object, a bad child index or an unparsable number are printed,
        // and the host keeps reading lines.
        try { Tap(words[0], words.Skip(1).FirstOrDefault()); }
        catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
        // This frame runs even after an error; it starts scripts created by the tap and carries
        // out destroys that are due now.
        Engine.Step(0);
    }

    static void Tap(string command, string argument)
    {
        // The argument is truncated, so "2.7" gives 2. With no argument n is 0, so a bare
        // "picture" taps child 0. An unparsable argument throws here, before the switch, even for
        // commands that ignore it.
        int n = argument == null ? 0 : (int)float.Parse(argument);
        switch (command)
        {
            // GameObject.Find returns null when no active Canvas exists, and the resulting
            // exception is printed by Command.
            case "screen": Print(GameObject.Find("Canvas").transform, ""); break;
            case "category": Click(Find<ResourceFolderListening>().CategoryPanelTransform.GetChild(n)); break;
            case "picture": Click(Find<ResourceFolderListening>().ImagePanelTransform.GetChild(n)); break;
            case "gallery": Find<MenuControl>().SetGalleryPanel(); break;
            // Each gallery item is laid out as in Build: child 0 is Frame, whose child 0 is
            // Drawing (the button), and child 1 is Delete.
            case "open": Click(Find<GalleryPopulateImage>().transform.GetChild(n).GetChild(0).GetChild(0)); break;
            case "delete": Click(Find<GalleryPopulateImage>().transform.GetChild(n).GetChild(1)); break;
            case "share": Find<DestroyShowPanelShare>().ShareButton(); break;
            case "close": Find<DestroyShowPanelShare>().DestroyGameObj(0); break;
            // Without a value, float.Parse(null) throws and the slider is left unchanged.
            case "music": Find<MenuControl>().musicInformation.musicSlider.value = float.Parse(argument); break;
            case "sound": Find<MenuControl>().musicInformation.gameSlider.value = float.Parse(argument); break;
            case "soundpanel": Find<MenuControl>().soundChangeButton(); break;
            case "moregames": Find<MenuControl>().MoreGamesButton(); break;
            case "rate": Find<rateGame>().rate(); break;
            case "dontshow": Find<rateGame>().dontShow(); break;
            case "color": Click(Find<ColorUIManager>().buttonPanels.GetChild(n)); break;
            case "eraser": Click(Find<ColorUIManager>().silgi.transform); break;
            // One one-second frame per loop pass, so "wait 60" advances Engine time by 60 s over
            // 60 frames.
            case "wait": for (int i = 0; i < n; i++) Engine.Step(1); break;
            default: Debug.Log("Commands: screen, category N, picture N, gallery, open N, delete N, share, close, music V, sound V, soundpanel, moregames, rate, dontshow, color N, eraser, wait S"); break;
        }
    }

    /// <summary>
    /// Only active objects of the loaded scene are searched, so templates taken out by Engine.Asset
    /// are never found; a null result becomes an exception naming the type.
    /// </summary>
    static T Find<T>() where T : Component => (T)UnityEngine.Object.FindObjectOfType(typeof(T)) ?? throw new InvalidOperationException("no " + typeof(T).Name + " on the screen");

    /// <summary>
    /// This calls the listeners directly, whether or not the button is active or enabled.
    /// </summary>
    static void Click(Transform button) => button.GetComponent<Button>().onClick.Invoke();

    /// <summary>The active objects under t, one a line, with what a player would see of each.</summary>
    static void Print(Transform t, string indent)
    {
        // An inactive object is skipped together with its whole subtree, as Engine.Scene does.
        foreach (Transform child in t)
        {
            GameObject g = child.gameObject;
            if (!g.activeSelf) continue;
            string line = indent + g.name;
            // The property pattern matches only an Image whose sprite is set, for example "
            // picture cat.png 64x48".
            if (g.GetComponent<Image>() is { sprite: Sprite s }) line += $" picture {s.texture.name} {s.texture.width}x{s.texture.height}";
            if (g.GetComponent<Text>() is Text text) line += $" \"{text.text}\"";
            if (g.GetComponent<Slider>() is Slider slider) line += $" slider {slider.value}";
            if (g.GetComponent<AudioSource>() is AudioSource source) line += $" volume {source.volume}";
            if (g.GetComponent<Outline>() is { enabled: true }) line += " selected";
            // paintColor is a Color32, so the channels print as bytes: red gives "paint 255,0,0".
            if (g.GetComponent<MobilePaint>() is MobilePaint paint) line += $" paint {paint.paintColor.r},{paint.paintColor.g},{paint.paintColor.b}";
            Console.WriteLine(line);
            Print(child, indent + "  ");
        }
    }

    static void Build(string scene)
    {
        GameObject canvas = new GameObject("Canvas");
        if (scene == "menu")
        {
            ResourceFolderListening chooser = Child(canvas, "Panel_main").AddComponent<ResourceFolderListening>();
            // Each subfolder of pictures becomes one category and each of its PNG files one
            // picture, both sorted by path, so "category 1" is the second folder by name.
            chooser.levelInformation = Directory.GetDirectories(pictures).OrderBy(d => d)
                .Select(d => new LoadLevelInformation { images = Directory.GetFiles(d, "*.png").OrderBy(f => f).Select(Picture).ToArray() }).ToArray();
            chooser.categoryClick = new AudioClip { name = "categoryClick" };
            chooser.ItemClick = new AudioClip { name = "itemClick" };
            // Asset takes the template out of the scene roots, so it is neither woken, printed nor
            // found; only the copies made from it join the scene.
            chooser.CategoryButton = Engine.Asset(new GameObject("CategoryButton"));
            chooser.CategoryButton.AddComponent<Button>();
            chooser.ImageButton = Engine.Asset(new GameObject("ImageButton"));
            chooser.ImageButton.AddComponent<Button>();
            chooser.ImageButton.AddComponent<Image>();
            // An image button carries an Image itself and on its child "Picture", which is the
            // line whose texture Print shows.
            Child(chooser.ImageButton, "Picture").AddComponent<Image>();
            chooser.CategoryPanelTransform = List(chooser.gameObject, "Categories");
            chooser.ImagePanelTransform = List(chooser.gameObject, "Pictures");

            GameObject panel = Child(canvas, "Panel");
            MenuControl menu = panel.AddComponent<MenuControl>();
            menu.musicInformation = new MenuControl.MusicInformation
            {
                musicSlider = Child(panel, "MusicSlider").AddComponent<Slider>(),
                gameSlider = Child(panel, "SoundSlider").AddComponent<Slider>(),
                musicAudioSource = Child(panel, "Music").AddComponent<AudioSource>(),
                gameAudioSource = Child(panel, "GameSounds").transform,
                soundPanel = Child(panel, "SoundPanel"),
            };
            // These two sources under GameSounds are the ones whose volumes the tests expect to
            // follow the sound slider.
            Child(menu.musicInformation.gameAudioSource.gameObject, "ClickSound").AddComponent<AudioSource>();
            Child(menu.musicInformation.gameAudioSource.gameObject, "PaintSound").AddComponent<AudioSource>();
            // The sound panel starts hidden, so Print leaves it out until the "soundpanel"
            // command.
            menu.musicInformation.soundPanel.SetActive(false);
            Child(panel, "RatePrompt").AddComponent<rateGame>();

            GameObject chooseImage = Child(canvas, "Panel_chooseImage");
            // GalleryPopulateImage sits on Content, so its children are the gallery items that
            // "open N" and "delete N" index.
            GalleryPopulateImage gallery = Child(Child(chooseImage, "Scroll"), "Content").AddComponent<GalleryPopulateImage>();
            gallery.gallery_item = Engine.Asset(new GameObject("GalleryItem"));
            GameObject drawing = Child(Child(gallery.gallery_item, "Frame"), "Drawing");
            drawing.AddComponent<Image>();
            drawing.AddComponent<Button>();
            Child(drawing, "Name").AddComponent<Text>();
            Child(gallery.gallery_item, "Delete").AddComponent<Button>();
            gallery.showImagePanel = Engine.Asset(new GameObject("ShowImagePanel"));
            gallery.showImagePanel.AddComponent<DestroyShowPanelShare>();
            // Frame, Mask, Drawing: the path the tests follow to read the opened drawing's Image.
            Child(Child(Child(gallery.showImagePanel, "Frame"), "Mask"), "Drawing").AddComponent<Image>();
            gallery.deleteSound = new AudioClip { name = "delete" };
            gallery.buttonClick = new AudioClip { name = "buttonClick" };
            // The gallery panel starts hidden; the "gallery" command calls SetGalleryPanel.
            chooseImage.SetActive(false);

            // GameMaterial is a root of its own outside the Canvas, so Print never lists it, but
            // Find still does.
            new GameObject("GameMaterial").AddComponent<GameMaterial>();
        }
        else
        {
            ColorUIManager palette = Child(canvas, "Palette").AddComponent<ColorUIManager>();
            palette.buttonPanels = Child(palette.gameObject, "Swatches").transform;
            // Children keep their creation order, so "color 2" taps Blue. Eraser is not under
            // Swatches, so "color N" cannot reach it.
            foreach (string colour in new[] { "Red", "Green", "Blue" }) Swatch(Child(palette.buttonPanels.gameObject, colour));
            palette.silgi = Swatch(Child(palette.gameObject, "Eraser"));
            palette.cl = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 1) };
            palette.mobilePaint = Child(canvas, "Paint").AddComponent<MobilePaint>();
            palette.switchColorSound = new AudioClip { name = "switchColor" };
            new GameObject("Ads").AddComponent<reklamGame>();
        }
    }

    /// <summary>
    /// A new object starts at the scene root; setting parent moves it to the end of the parent's
    /// children, which fixes its GetChild index.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>A scroll list: its ScrollRect with both scrollbars, and the content that holds the buttons.</summary>
    static Transform List(GameObject parent, string name)
    {
        ScrollRect scroll = Child(parent, name).AddComponent<ScrollRect>();
        scroll.horizontalScrollbar = scroll.gameObject.AddComponent<Scrollbar>();
        scroll.verticalScrollbar = scroll.gameObject.AddComponent<Scrollbar>();
        // The returned Content transform is where the list's buttons are meant to go, not the
        // ScrollRect itself.
        return Child(scroll.gameObject, "Content").transform;
    }

    static Button Swatch(GameObject swatch)
    {
        // Print shows "selected" while this Outline is enabled.
        swatch.AddComponent<Outline>();
        return swatch.AddComponent<Button>();
    }

    static Texture2D Picture(string file)
    {
        // The 2x2 size is replaced by the decoded PNG's width and height; the name keeps only the
        // file name, as in "cat.png 64x48".
        Texture2D texture = new Texture2D(2, 2, TextureFormat.RGB24, false) { name = Path.GetFileName(file) };
        texture.LoadImage(File.ReadAllBytes(file));
        return texture;
    }
}

/*
 * Checks the game by driving the example host: each test captures the console, starts the menu
 * with its own data folder, sends the player's commands and matches the printed screen or reads
 * component state. Calling Play again restarts the scenes while preferences and drawings stay on
 * disk, which lets tests check what survives a restart. Dispose stops the host, resets the ad
 * network and deletes the folder.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scenes with a player's commands, on a data folder of its own.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// The path is resolved upward from the test build folder to the example's pictures.
    /// </summary>
    static readonly string Pictures = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../example/pictures"));
    /// <summary>
    /// xUnit builds one instance for each test, so each test gets an empty data folder, and no
    /// preferences or drawings pass between tests.
    /// </summary>
    readonly string data = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();

    public GameTests() => Console.SetOut(output);

    public void Dispose()
    {
        // Stopping first lets OnDisable save while the folder still exists.
        Host.Stop();
        // One test switches to StartApp, so the default is put back for the tests after it.
        AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Admob;
        Directory.Delete(data, true);
    }

    /// <summary>A new start of the game, then the commands; returns what was printed.</summary>
    string Play(params string[] commands)
    {
        // Start loads the menu again, and loading unloads the previous scene, so a second Play
        // behaves like a restart.
        Host.Start(Pictures, data);
        return Run(commands);
    }

    string Run(params string[] commands)
    {
        // Clearing first means the text returned holds only these commands' output, not the
        // start's.
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Host.Command(command);
        return output.ToString();
    }

    string Drawing(string name, int daysOld)
    {
        // Drawings go in Screenshots under the data folder; the back-dated creation time sets
        // their order, so 2 days old ranks after 1 day old.
        string path = Path.Combine(Directory.CreateDirectory(Path.Combine(data, "Screenshots")).FullName, name);
        File.Copy(Path.Combine(Pictures, "animals", "cat.png"), path);
        File.SetCreationTime(path, DateTime.Now.AddDays(-daysOld));
        return path;
    }

    /// <summary>
    /// Unlike Host.Find, this returns null when nothing matches.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    [Fact]
    public void MenuListsTheFirstCategorysPictures()
    {
        string screen = Play("screen");
        // The sizes are the decoded PNGs' own: cat 64x48 and dog 48x64, on the Picture lines of
        // consecutive ImageButton clones.
        Assert.Matches("Picture picture cat.png 64x48\\s+ImageButton\\(Clone\\)\\s+Picture picture dog.png 48x64", screen);
        Assert.DoesNotContain("bus.png", screen);
    }

    [Fact]
    public void PictureTapSavesTheChoiceAndLoadsTheGame()
    {
        Play();
        // The reference is taken before the tap and its fields are read after the game scene has
        // loaded.
        GameMaterial chosen = Find<GameMaterial>();
        Run("picture 1");
        Assert.Equal((0, 1), (chosen.index1, chosen.index2));
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("index1", -1), PlayerPrefs.GetInt("index2", -1)));
        Assert.Equal("game", Application.loadedLevelName);
    }

    [Fact]
    public void CategoryTapShowsItsPicturesForTheChoice()
    {
        string screen = Play("category 1", "screen", "picture 0");
        // "Panel" right after car.png shows that the list ends there.
        Assert.Matches("Picture picture bus.png 80x40\\s+ImageButton\\(Clone\\)\\s+Picture picture car.png 64x32\\s+Panel", screen);
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("index1", -1), PlayerPrefs.GetInt("index2", -1)));
        Assert.Equal("game", Application.loadedLevelName);
    }

    [Fact]
    public void GalleryListsSavedDrawingsNewestFirst()
    {
        Drawing("old.png", 2);
        Drawing("new.png", 1);
        File.WriteAllText(Path.Combine(data, "Screenshots", "notes.txt"), "");
        string screen = Play("gallery", "screen");
        // [^$]* matches any run of characters without a literal '$', newlines included, so the
        // match spans lines.
        Assert.Matches("\"new.png\"[^$]*\"old.png\"", screen);
        Assert.Equal(2, Regex.Matches(screen, "GalleryItem").Count);
        Assert.DoesNotContain("notes.txt", screen);
    }

    [Fact]
    public void GalleryWithoutAScreenshotsFolderIsEmpty()
    {
        string screen = Play("gallery", "screen");
        Assert.Contains("Panel_chooseImage", screen);
        Assert.DoesNotContain("GalleryItem", screen);
        Assert.DoesNotContain("Error", screen);
    }

    [Fact]
    public void OpenShowsTheDrawingInAPanelHoldingItsPath()
    {
        string path = Drawing("cat.png", 1);
        Play("gallery", "open 0");
        DestroyShowPanelShare panel = Find<DestroyShowPanelShare>();
        Assert.Equal(path, panel.imagePath);
        // 48 is the height of cat.png, the file copied as the drawing.
        Assert.Equal(48, panel.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite.texture.height);
    }

    [Fact]
    public void DeleteRemovesOnlyThatDrawingAndItsItem()
    {
        string older = Drawing("old.png", 2);
        string newer = Drawing("new.png", 1);
        Play("gallery");
        // Items are newest first, so child 1 holds old.png; "delete 0" removes new.png and
        // rebuilds the list.
        Texture2D kept = Find<GalleryPopulateImage>().transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Image>().sprite.texture;
        string screen = Run("delete 0", "screen");
        Assert.False((bool)kept, "the rebuild frees the textures it replaces");
        Assert.False(File.Exists(newer));
        Assert.True(File.Exists(older));
        Assert.Single(Regex.Matches(screen, "GalleryItem"));
    }

    [Fact]
    public void ShareSendsTheImageOrTheTextAloneWhenTheFileIsGone()
    {
        string path = Drawing("cat.png", 1);
        string shared = Play("gallery", "open 0", "share");
        // The expected text is the intent's recorded calls as AndroidJavaObject prints them.
        Assert.Contains("putExtra(EXTRA_STREAM, android.net.Uri.fromFile(java.io.File(" + path + ")))", shared);
        File.Delete(path);
        string textOnly = Run("share");
        Assert.Contains("setType(image/*) putExtra(EXTRA_SUBJECT", textOnly);
        Assert.DoesNotContain("EXTRA_STREAM", textOnly);
    }

    [Fact]
    public void CloseRemovesThePanel()
    {
        Drawing("cat.png", 1);
        string screen = Play("gallery", "open 0", "close", "screen");
        Assert.DoesNotContain("ShowImagePanel", screen);
        Assert.Contains("GalleryItem", screen);
    }

    [Fact]
    public void SlidersSetAndKeepTheVolumes()
    {
        // The defaults are music 1, sound 0.75 and music volume 0.1; below, a music slider of 0.5
        // is expected to give a volume of 0.05, a tenth of the slider.
        Assert.Matches("MusicSlider slider 1\\s+SoundSlider slider 0.75\\s+Music volume 0.1\\s", Play("screen"));
        string moved = Play("music 0.5", "sound 0.25", "screen");
        // A restart reads the values back from PlayerPrefs.txt in the data folder.
        string restarted = Play("screen");
        foreach (string screen in new[] { moved, restarted })
            Assert.Matches("MusicSlider slider 0.5\\s+SoundSlider slider 0.25\\s+Music volume 0.05\\s+GameSounds\\s+ClickSound volume 0.25\\s+PaintSound volume 0.25", screen);
    }

    [Fact]
    public void SoundPanelToggles()
    {
        Assert.Contains("SoundPanel", Play("soundpanel", "screen"));
        Assert.DoesNotContain("SoundPanel", Run("soundpanel", "screen"));
    }

    [Fact]
    public void SavedGoGalleryFlagOpensTheGalleryOnce()
    {
        Play();
        PlayerPrefs.SetInt("goGallery", 1);
        // Without the multiline option ^ anchors at the start of the output, so Panel_chooseImage
        // must be the first line printed and the panels before it must be hidden.
        Assert.Matches("^Panel_chooseImage", Play("screen"));
        Assert.DoesNotContain("Panel_chooseImage", Play("screen"));
    }

    [Fact]
    public void MoreGamesAndRateOpenTheirPages()
    {
        string opened = Play("moregames", "rate");
        Assert.Contains("Open URL: https://play.google.com/store/search?q=", opened);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=" + GameInit.NameSpace[GameInit.GameCount], opened);
    }

    [Fact]
    public void RatedOrDeclinedPromptDoesNotComeBack()
    {
        Assert.Contains("RatePrompt", Play("screen", "rate"));
        Assert.DoesNotContain("RatePrompt", Play("screen"));
        // Deleting the prefs file clears the earlier answer, so the prompt returns for the
        // "dontshow" path.
        File.Delete(Path.Combine(data, "PlayerPrefs.txt"));
        Assert.Contains("RatePrompt", Play("screen", "dontshow"));
        Assert.DoesNotContain("RatePrompt", Play("screen"));
    }

    [Fact]
    public void AdComesEveryMinuteAndItsCountdownResumes()
    {
        Assert.DoesNotContain("interstitial", Play("picture 0", "wait 40"));
        // The 40 s before the restart and these 20 s add up to a minute, so the countdown is
        // expected to carry over a restart.
        Assert.Contains("Admob: interstitial shown", Play("picture 0", "wait 20"));
        AdNetworkControl.DefaultAdNetwork = AdNetworkControl.AdNetwork.Startapp;
        Assert.DoesNotContain("ad shown", Play("picture 0", "wait 59"));
        Assert.Contains("StartApp: ad shown", Run("wait 1"));
    }

    [Fact]
    public void PaletteStartsOnTheFirstSwatchAndATapSelectsAnother()
    {
        string start = Play("picture 0", "screen");
        Assert.Matches("Red selected[^$]*paint 255,0,0", start);
        string tapped = Run("color 2", "screen");
        Assert.Single(Regex.Matches(tapped, "selected"));
        Assert.Matches("Blue selected[^$]*paint 0,0,255", tapped);
        // The eraser's white becomes 255,255,255 in the Color32 paint colour.
        Assert.Matches("Eraser selected\\s+Paint paint 255,255,255", Run("eraser", "screen"));
    }
}

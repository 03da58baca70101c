using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (Kernel, the loaded scene), so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job of the game, played through the scripts as the game joins them.</summary>
public class JobTests
{
    /// <summary>
    /// GameObject.Find makes a new object when no active one has the name, so a misspelled name
    /// adds an empty Button and the click does nothing instead of failing.
    /// </summary>
    static void Click(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();

    static void Run(float seconds)
    {
        // Same frame count as the example: Run(0.25f) gives 15 frames and Run(1) gives 60.
        for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            Time.Frame(1 / 60f);
    }

    /// <summary>The newest root object of that name: each visit to Intro keeps one more music object.</summary>
    static GameObject Root(string name) => SceneManager.GetActiveScene().GetRootGameObjects().Last(o => o.name == name);

    static string Sprite(string name) => Root(name).GetComponent<Image>().sprite.name;

    static string ActiveScene => SceneManager.GetActiveScene().name;

    /// <summary>Starts the game at the title screen and picks a character.</summary>
    static void Enter(string selection)
    {
        // These flags decide which characters Selection opens and they outlive earlier tests, so
        // they are cleared before each entry.
        Kernel.doneselection01 = Kernel.doneselection02 = Kernel.doneselection03 = false;
        SceneManager.LoadScene("Intro");
        Click("Play");
        Click(selection);
    }

    [Fact]
    public void IntroPlaysTheMusicAndSetsUpAdsThenOpensSelection()
    {
        SceneManager.LoadScene("Intro");
        AudioSource rhyme = Root("RhymeObject").GetComponent<AudioSource>();
        Assert.True(rhyme.isPlaying && rhyme.loop);
        Assert.Equal(0.25f, rhyme.volume);

        Click("Play");
        Run(1);

        Assert.Equal("Selection", ActiveScene);
        // The music object survives the load to Selection as a root object and keeps playing.
        Assert.True(rhyme.isPlaying);
        Assert.Contains(rhyme.gameObject, SceneManager.GetActiveScene().GetRootGameObjects());
        Assert.Same(RewardBasedVideoAd.Instance, Kernel.rewardBasedVideo);
        Assert.True(Kernel.rewardBasedVideo.IsLoaded());
    }

    [Fact]
    public void SelectionOpensOnlyUnfinishedCharacters()
    {
        Enter("selection 02");
        Assert.Equal("Game 2", ActiveScene);

        // With only the first character finished, shadow 02 is hidden and shadow 03 is still
        // shown, and clicking the finished first character leaves Selection loaded.
        Kernel.doneselection01 = true;
        SceneManager.LoadScene("Selection");
        Assert.False(Root("selection shadow 02").activeSelf);
        Assert.True(Root("selection shadow 03").activeSelf);
        Click("selection 01");
        Assert.Equal("Selection", ActiveScene);
    }

    [Fact]
    public void Game1DressesTheFirstCharacterAndRemembersIt()
    {
        Enter("selection 01");
        Click("hair 02");
        Click("dress 02");
        Click("jewel 03");
        Assert.Equal(new[] { "hairfront02", "hairback02", "empty", "dress02", "jewels03" },
            new[] { "hair front", "hair back", "hair default", "dress", "jewels 2" }.Select(Sprite));
        // The hair choice is kept as a bare two-digit number, while the dress and jewel choices
        // keep whole resource paths.
        Assert.Equal("02", Kernel.hairResource1);
        Assert.Equal("Images/character/dress02", Kernel.dressResource1);
        Assert.Equal("Images/character/jewels03", Kernel.jewelResource12);
        // A sibling index is the position in the scene's object list, so dress 05 moves the shoe
        // layer from 3 to 2.
        Assert.Equal(3, Root("shoe").transform.GetSiblingIndex());
        Click("dress 05");
        Assert.Equal(2, Root("shoe").transform.GetSiblingIndex());

        Click("Dress Button");
        // After 30 frames only the chosen panel is active, and its scale tween has reached 1 to
        // four decimal places.
        Run(0.5f);
        Assert.Equal(new[] { "Dress Items" }, new[] { "Hair Items", "Dress Items", "Shoe Items", "Jewels Items", "Decoration Items" }
            .Where(panel => Root(panel).activeSelf));
        Assert.Equal(1f, Root("Dress Items").transform.localScale.x, 4);

        Click("Next");
        Assert.True(Kernel.doneselection01);
        Assert.Equal("Selection", ActiveScene);
    }

    [Fact]
    public void Game2DrawsBackHairOnlyForHair01AndRemembersIt()
    {
        Enter("selection 02");
        Click("hair 01");
        Assert.Equal("hairback21", Sprite("hair back"));
        Click("hair 03");
        // Character 2's numbers start with 2: hair 03 is stored as "23", and its back layer turns
        // empty.
        Assert.Equal("23", Kernel.hairResource2);
        Assert.Equal(new[] { "hairfront23", "empty" }, new[] { "hair front", "hair back" }.Select(Sprite));
        Click("dress 05");
        Assert.Equal("Images/character/dress25", Kernel.dressResource2);
        Assert.Equal(2, Root("shoe").transform.GetSiblingIndex());

        Click("Next");
        Assert.True(Kernel.doneselection02);
        Assert.Equal("Selection", ActiveScene);
        Assert.False(Root("selection shadow 03").activeSelf);
    }

    [Fact]
    public void Game3SavesWithSoundFlashAndSpinThenOpensFinal()
    {
        Enter("selection 03");
        Click("hair 04");
        Click("decoration 04");
        Click("jewel 05");
        Assert.Equal("34", Kernel.hairResource3);
        Assert.Equal("Images/character/decoration34", Kernel.decorationResource33);
        Assert.Equal("Images/character/jewels35", Kernel.jewelResource33);
        Image flash = Root("Flash Image").GetComponent<Image>();
        Assert.Equal(0f, flash.color.a);

        Click("Save");
        AudioSource shot = Root("One shot audio").GetComponent<AudioSource>();
        Assert.True(shot.isPlaying);
        Assert.Equal("takepicture", shot.clip.name);
        Assert.Equal(1f, flash.color.a);
        // Frames count from the click: 15 frames clear the flash, the scene is still Game 3 after
        // 57 frames (0.95 s) and is Final after 63 (1.05 s).
        Run(0.25f);
        Assert.Equal(0f, flash.color.a);
        Run(0.7f);
        Assert.Equal("Game 3", ActiveScene);
        Run(0.1f);
        Assert.Equal("Final", ActiveScene);
    }

    [Fact]
    public void FinalDressesFromKernelAndReplayResetsEveryChoice()
    {
        // Every static string field of Kernel gets the same placeholder, so the expected sprites
        // depend only on the fields set below.
        FieldInfo[] choices = typeof(Kernel).GetFields().Where(f => f.FieldType == typeof(string)).ToArray();
        foreach (FieldInfo choice in choices)
            choice.SetValue(null, "Images/character/unset");
        Kernel.hairResource1 = "03";
        Kernel.hairResource2 = "22";
        Kernel.dressResource1 = "Images/character/dress02";
        Kernel.dressResource2 = "Images/character/dress25";
        Kernel.doneselection03 = true;
        SceneManager.LoadScene("Final");

        Assert.Equal(new[] { "hairfront03", "hairback03", "empty", "hairfront22", "empty", "empty", "empty", "hairdefault" },
            new[] { "hair front 1", "hair back 1", "hair default 1", "hair front 2", "hair back 2", "hair default 2", "hair front 3", "hair default 3" }.Select(Sprite));
        // All layers are root objects here: shoe 1 goes to index 3, then shoe 2 is put in before it.
        Assert.Equal(4, Root("shoe 1").transform.GetSiblingIndex());
        Assert.Equal(2, Root("shoe 2").transform.GetSiblingIndex());
        // Final follows Game 2's rule: 22 leaves the back hair empty, while 21 draws hairback21
        // after a reload.
        Kernel.hairResource2 = "21";
        SceneManager.LoadScene("Final");
        Assert.Equal("hairback21", Sprite("hair back 2"));

        Click("Replay");
        Assert.Equal("Selection", ActiveScene);
        Assert.False(Kernel.doneselection03);
        // Replay resets the three dress fields and the first hair field to their own defaults, and
        // every other string field to Images/empty.
        foreach (FieldInfo choice in choices)
            Assert.Equal(choice.Name switch
            {
                "hairResource1" => "Images/character/hairdefault",
                "dressResource1" => "Images/character/dress01",
                "dressResource2" => "Images/character/dress21",
                "dressResource3" => "Images/character/dress31",
                _ => "Images/empty",
            }, choice.GetValue(null));
    }

    [Fact]
    public void AdsShowAtMostOnceEvery45Seconds()
    {
        Enter("selection 01");
        int shown = 0;
        EventHandler<EventArgs> count = (sender, args) => shown++;
        Kernel.rewardBasedVideo.OnAdClosed += count;
        // Counting starts from now: one 44.9-second frame keeps the gap under 45 s, and a further
        // 0.2 s passes it.
        Kernel.latestDisplayedAdTime = Time.time;

        Time.Frame(44.9f);
        Click("Shoe Button");
        Assert.Equal(0, shown);
        Time.Frame(0.2f);
        Click("Shoe Button");
        Assert.Equal(1, shown);
        // Showing an ad records the time and leaves a fresh ad loaded, yet a click right after
        // shows nothing because the 45 s have started again.
        Assert.Equal(Time.time, Kernel.latestDisplayedAdTime);
        Assert.True(Kernel.rewardBasedVideo.IsLoaded());
        Click("Jewels Button");
        Assert.Equal(1, shown);

        // After the failed-to-load handler runs, the next click shows an ad at once, though no
        // time has passed since the last one.
        Kernel.HandleRewardBasedVideoFailedToLoad(null, new AdFailedToLoadEventArgs());
        Click("Jewels Button");
        Assert.Equal(2, shown);
        // The ad is one static instance shared by all tests, so the counter is detached before the
        // test ends.
        Kernel.rewardBasedVideo.OnAdClosed -= count;
    }
}

/*
 * Each test sets the abc and play PlayerPrefs, lays the letter screen out through LetterScene,
 * runs one frame so Start runs, then drives it with swipes, button calls, the Back key or timed
 * frames. It then checks which objects are active, the sprite and clip names, the animator
 * triggers, Time.timeScale and the scene asked for. Engine, PlayerPrefs, Time and Input are static
 * and shared by every test. Engine.Reset inside LetterScene.Load clears the scene and clock but
 * not PlayerPrefs or Time.timeScale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The letter screen's jobs, laid out by the example and run frame by frame by the stand-in.
/// </summary>
public class LetterScreenTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own writer and Interstitials
    /// counts only what that test printed.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public LetterScreenTests()
    {
        Console.SetOut(output);
    }

    /// <summary>
    /// The PlayerPrefs are set before the one frame so they are already in place when Start runs in
    /// it.
    /// </summary>
    static SwipeDetector Load(int abc, int play)
    {
        PlayerPrefs.SetInt("abc", abc);
        PlayerPrefs.SetInt("play", play);
        SwipeDetector screen = LetterScene.Load();
        LetterScene.Run(LetterScene.Frame);
        return screen;
    }

    int Interstitials()
    {
        // Splitting on the text gives one more piece than it has matches: one interstitial line
        // gives two pieces, so 1.
        return output.ToString().Split("ad asked for: interstitial").Length - 1;
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 0)]
    [InlineData(0, 1)]
    [InlineData(1, 1)]
    public void StartSetsUpTheChosenSetAndMode(int abc, int play)
    {
        // Time.timeScale is static and survives Load, so it is set to 0 here and expected back at
        // 1 after the first frame.
        Time.timeScale = 0;
        SwipeDetector screen = Load(abc, play);
        bool small = abc == 1;
        bool auto = play == 1;
        SpriteRenderer picture = small ? screen.small_spriteobj : screen.spriteobj;

        Assert.Equal(small, screen.Small_Objects.activeSelf);
        Assert.Equal(!small, screen.Capital_Objects.activeSelf);
        // Active reports runs of indexes: "0" is only the first of the nine containers, "8" only
        // the last.
        Assert.Equal(auto ? "0" : "8", LetterScene.Active(small ? screen.small_Letter_container : screen.Letter_container));
        Assert.Equal(auto ? "0" : "0-25", LetterScene.Active(small ? screen.small_Auto_letters : screen.Auto_letters));
        Assert.Equal(!auto, picture.gameObject.activeSelf);
        Assert.Equal(auto ? null : small ? "a0" : "A0", picture.sprite?.name);
        Assert.Equal(auto ? null : "clip0", screen.manualclipSource.clip?.name);
        Assert.Equal(!auto, screen.handswipe.activeSelf);
        Assert.Equal(auto, screen.autoSource.isPlaying);
        Assert.Equal(!auto, screen.GetComponent<AudioSource>().isPlaying);
        Assert.True(screen.pausebtn.gameObject.activeSelf);
        Assert.False(screen.playbtn.gameObject.activeSelf);
        Assert.False(screen.endletter.activeSelf || screen.floatingletter1.activeSelf || screen.floatingletter5.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ad asked for: banner 0", output.ToString());
    }

    [Theory]
    [InlineData(0, "A")]
    [InlineData(1, "a")]
    public void SwipesGoForwardBackAndWrapToTheFirstPicture(int abc, string letter)
    {
        SwipeDetector screen = Load(abc, 0);
        SpriteRenderer picture = abc == 0 ? screen.spriteobj : screen.small_spriteobj;

        // The finger moves 300 px right and 0 px down, well past the 50 px minSwipeDistX.
        LetterScene.Swipe(100, 300, 400, 300);
        Assert.False(screen.handswipe.activeSelf);
        Assert.Equal("clip0", screen.manualclipSource.clip.name);
        // 0.2 s is 10 frames of 0.02 s.
        LetterScene.Run(0.2f);
        Assert.Equal(letter + "1", picture.sprite.name);
        Assert.Equal("clip1", screen.manualclipSource.clip.name);
        Assert.Equal(new[] { "wobble" }, screen.small_letteranim.triggers);
        LetterScene.Run(1);
        Assert.Equal(new[] { "wobble", "float" }, screen.letteranim.triggers);

        LetterScene.Swipe(100, 300, 400, 300);
        LetterScene.Run(0.2f);
        LetterScene.Swipe(100, 300, 400, 300);
        LetterScene.Run(0.2f);
        Assert.Equal(letter + "3", picture.sprite.name);
        LetterScene.Swipe(400, 300, 100, 300);
        LetterScene.Run(0.2f);
        Assert.Equal(letter + "2", picture.sprite.name);
        Assert.Equal("clip2", screen.manualclipSource.clip.name);
        LetterScene.Swipe(100, 300, 400, 300);
        LetterScene.Run(0.2f);

        // The expected sprite is still 3 after 0.3 s and 0 after 0.6 s, so the change comes some
        // time after the swipe.
        LetterScene.Swipe(100, 300, 400, 300);
        LetterScene.Run(0.3f);
        Assert.Equal(letter + "3", picture.sprite.name);
        LetterScene.Run(0.3f);
        Assert.Equal(letter + "0", picture.sprite.name);
        Assert.Equal("clip0", screen.manualclipSource.clip.name);
    }

    [Fact]
    public void ShortVerticalAndAutoModeSwipesAreIgnoredAndLeftOnTheFirstPictureReplaysIt()
    {
        SwipeDetector screen = Load(0, 0);
        // A 30 px horizontal move is under the 50 px minimum, and the next swipe is purely
        // vertical.
        LetterScene.Swipe(100, 300, 130, 300);
        LetterScene.Swipe(100, 100, 100, 400);
        LetterScene.Run(1.5f);
        Assert.Equal("A0", screen.spriteobj.sprite.name);
        Assert.Empty(screen.letteranim.triggers);

        LetterScene.Swipe(400, 300, 100, 300);
        LetterScene.Run(0.2f);
        Assert.Equal("A0", screen.spriteobj.sprite.name);
        Assert.Equal(new[] { "wobble" }, screen.letteranim.triggers);
        Assert.True(screen.handswipe.activeSelf);

        SwipeDetector auto = Load(0, 1);
        LetterScene.Swipe(100, 300, 400, 300);
        LetterScene.Run(1.5f);
        Assert.Empty(auto.small_letteranim.triggers);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void AutoModeBuildsTheLetterTwiceThenGoesHome(int abc)
    {
        SwipeDetector screen = Load(abc, 1);
        GameObject[] containers = abc == 0 ? screen.Letter_container : screen.small_Letter_container;
        List<string> stages = new List<string> { LetterScene.Active(containers) };
        HashSet<int> bursts = new HashSet<int>();

        // 60 s is 3000 frames. After each frame a new stage is recorded when the active containers
        // differ from the last one, and the count of live particle clones is noted. Run stops
        // early once Home is asked for.
        LetterScene.Run(60, () =>
        {
            if (stages.Last() != LetterScene.Active(containers))
            {
                stages.Add(LetterScene.Active(containers));
            }
            bursts.Add(Engine.objects.Count(o => o.name == "particle(Clone)"));
        });

        // One build is eleven stages, stepping back from 4 to 3 once. Between the two builds no
        // container is active.
        string build = "0 1 2 3 4 3 4 5 6 7 8";
        Assert.Equal(build + " none " + build, string.Join(" ", stages));
        Assert.True((abc == 0 ? screen.Auto_letters : screen.small_Auto_letters)[25].activeSelf);
        // The counts seen are exactly 0 and 1, so at most one burst is alive in any frame.
        Assert.Equal(new[] { 0, 1 }, bursts.OrderBy(n => n));
        Assert.Equal(1, Interstitials());
        Assert.Equal("Home", SceneManager.loadedScene);
    }

    [Fact]
    public void PausePausesTheModesSourceAndStopsTheBuildUntilResume()
    {
        SwipeDetector screen = Load(0, 1);
        LetterScene.Run(2);
        screen.Pause_btn();
        // With timeScale 0 these 250 frames add no game time, so the pieces stay at 0-3 and no
        // interstitial is asked for.
        LetterScene.Run(5);
        Assert.Equal(1, Interstitials());
        Assert.False(screen.autoSource.isPlaying);
        Assert.Equal(0, Time.timeScale);
        Assert.True(screen.playbtn.gameObject.activeSelf);
        Assert.False(screen.pausebtn.gameObject.activeSelf);
        Assert.Equal("0-3", LetterScene.Active(screen.Auto_letters));

        screen.Resume_btn();
        // Half a second of game time after Resume is enough for exactly one more piece.
        LetterScene.Run(0.5f);
        Assert.True(screen.autoSource.isPlaying);
        Assert.Equal(1, Time.timeScale);
        Assert.False(screen.playbtn.gameObject.activeSelf);
        Assert.True(screen.pausebtn.gameObject.activeSelf);
        Assert.Equal("0-4", LetterScene.Active(screen.Auto_letters));

        SwipeDetector manual = Load(0, 0);
        manual.Pause_btn();
        Assert.False(manual.GetComponent<AudioSource>().isPlaying);
        manual.Resume_btn();
        Assert.True(manual.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void HomeButtonAsksForTheInterstitialAndLoadsHome()
    {
        SwipeDetector screen = Load(0, 0);
        screen.Home_btn();
        Assert.Equal(1, Interstitials());
        Assert.Equal("Home", SceneManager.loadedScene);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void BackKeyLoadsHomeWithNoAd(int play)
    {
        Load(0, play);
        Assert.Null(SceneManager.loadedScene);
        // Escape is held for one frame, and the loaded scene is checked with no wait after it.
        LetterScene.Back();
        Assert.Equal("Home", SceneManager.loadedScene);
        Assert.Equal(0, Interstitials());
    }
}

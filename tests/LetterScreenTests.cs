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
    readonly StringWriter output = new StringWriter();

    public LetterScreenTests()
    {
        Console.SetOut(output);
    }

    static SwipeDetector Load(int abc, int play)
    {
        PlayerPrefs.SetInt("abc", abc);
        PlayerPrefs.SetInt("play", play);
        SwipeDetector screen = LetterScene.Load();
        LetterScene.Run(LetterScene.Frame);
        return screen;
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 0)]
    [InlineData(0, 1)]
    [InlineData(1, 1)]
    public void StartSetsUpTheChosenSetAndMode(int abc, int play)
    {
        Time.timeScale = 0;
        SwipeDetector screen = Load(abc, play);
        bool small = abc == 1;
        bool auto = play == 1;
        SpriteRenderer picture = small ? screen.small_spriteobj : screen.spriteobj;

        Assert.Equal(small, screen.Small_Objects.activeSelf);
        Assert.Equal(!small, screen.Capital_Objects.activeSelf);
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
}

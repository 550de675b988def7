// The start of the letter screen. Arguments: abc play, put into PlayerPrefs. Typed commands:
// swipe X1 Y1 X2 Y2, wait SECONDS, pause, resume, home, back, quit. After each command it prints
// what the screen shows, and during a wait each change as it comes; it ends when a scene is asked
// for.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
PlayerPrefs.SetInt("abc", int.Parse(args[0]));
PlayerPrefs.SetInt("play", int.Parse(args[1]));
SwipeDetector screen = LetterScene.Load();
LetterScene.Run(LetterScene.Frame);
string shown = Shows(screen);
Print(screen);
string line;
while (SceneManager.loadedScene == null && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float[] numbers = words.Skip(1).Select(float.Parse).ToArray();
    switch (words.FirstOrDefault())
    {
        case "swipe":
            LetterScene.Swipe(numbers[0], numbers[1], numbers[2], numbers[3]);
            break;
        case "wait":
            float waited = 0;
            LetterScene.Run(numbers[0], () =>
            {
                waited += LetterScene.Frame;
                if (Shows(screen) != shown)
                {
                    shown = Shows(screen);
                    Console.WriteLine($"  at {waited:0.00} s: {shown}");
                }
            });
            break;
        case "pause":
            screen.Pause_btn();
            break;
        case "resume":
            screen.Resume_btn();
            break;
        case "home":
            screen.Home_btn();
            break;
        case "back":
            LetterScene.Back();
            break;
        default:
            Console.WriteLine("commands: swipe X1 Y1 X2 Y2, wait SECONDS, pause, resume, home, back, quit");
            continue;
    }
    shown = Shows(screen);
    Print(screen);
}
if (SceneManager.loadedScene != null)
{
    Console.WriteLine("scene asked for: " + SceneManager.loadedScene);
}

/// <summary>
/// What the screen shows, and the animator triggers since the last print.
/// </summary>
static void Print(SwipeDetector screen)
{
    Console.WriteLine("shows: " + Shows(screen));
    Console.WriteLine($"triggers: letteranim {Triggers(screen.letteranim)}; small_letteranim {Triggers(screen.small_letteranim)}");
}

static string Shows(SwipeDetector screen)
{
    bool small = screen.Small_Objects.activeSelf;
    SpriteRenderer picture = small ? screen.small_spriteobj : screen.spriteobj;
    return $"set {(small ? "small" : "capital")}"
        + $"; picture {(picture.gameObject.activeSelf ? picture.sprite.name : "hidden")}, clip {screen.manualclipSource.clip?.name ?? "none"}"
        + $"; containers {LetterScene.Active(small ? screen.small_Letter_container : screen.Letter_container)}"
        + $"; pieces {LetterScene.Active(small ? screen.small_Auto_letters : screen.Auto_letters)}"
        + $"; hand hint {(screen.handswipe.activeSelf ? "shown" : "hidden")}"
        + $"; {(screen.pausebtn.gameObject.activeSelf ? "pause" : "play")} button"
        + $"; time scale {Time.timeScale}"
        + $"; bursts {Engine.objects.Count(o => o.name == screen.particle.name + "(Clone)")}";
}

static string Triggers(Animator animator)
{
    string said = string.Join(", ", animator.triggers.GroupBy(t => t).Select(g => $"{g.Key} x{g.Count()}"));
    animator.triggers.Clear();
    return said == "" ? "none" : said;
}

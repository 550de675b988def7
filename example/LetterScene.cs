using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the letter screen: lays it out as its scene would and runs its frames.
/// </summary>
public static class LetterScene
{
    /// <summary>
    /// Length of one frame, in seconds.
    /// </summary>
    public const float Frame = 0.02f;

    /// <summary>
    /// Lays the screen out with every object active, as a scene loads it, the music and the auto
    /// narration playing as play-on-awake has them, and the inspector's swipe distances. Start
    /// runs on the first frame.
    /// </summary>
    public static SwipeDetector Load()
    {
        Engine.Reset();
        GameObject holder = new GameObject("SwipeDetector");
        holder.AddComponent<AudioSource>().Play();
        SwipeDetector screen = holder.AddComponent<SwipeDetector>();
        screen.minSwipeDistX = 50;
        screen.minSwipeDistY = 50;
        screen.Capital_Objects = new GameObject("Capital_Objects");
        screen.Small_Objects = new GameObject("Small_Objects");
        screen.Letter_container = Make("Letter_container", 9, name => new GameObject(name));
        screen.Auto_letters = Make("Auto_letters", 26, name => new GameObject(name));
        screen.small_Letter_container = Make("small_Letter_container", 9, name => new GameObject(name));
        screen.small_Auto_letters = Make("small_Auto_letters", 26, name => new GameObject(name));
        screen.spriteobj = Add<SpriteRenderer>("spriteobj");
        screen.small_spriteobj = Add<SpriteRenderer>("small_spriteobj");
        screen.spritearray = Make("A", 4, name => new Sprite(name));
        screen.small_spritearray = Make("a", 4, name => new Sprite(name));
        screen.letteranim = Add<Animator>("letteranim");
        screen.small_letteranim = Add<Animator>("small_letteranim");
        screen.manualclip = Make("clip", 4, name => new AudioClip(name));
        screen.autoSource = Add<AudioSource>("autoSource");
        screen.autoSource.Play();
        screen.manualclipSource = Add<AudioSource>("manualclipSource");
        screen.pausebtn = Add<Button>("pausebtn");
        screen.playbtn = Add<Button>("playbtn");
        screen.handswipe = new GameObject("handswipe");
        screen.particle = new GameObject("particle");
        screen.endletter = new GameObject("endletter");
        screen.floatingletter1 = new GameObject("floatingletter1");
        screen.floatingletter2 = new GameObject("floatingletter2");
        screen.floatingletter3 = new GameObject("floatingletter3");
        screen.floatingletter4 = new GameObject("floatingletter4");
        screen.floatingletter5 = new GameObject("floatingletter5");
        screen.banner_ad = new GameObject("banner_ad");
        screen.full_ad = new GameObject("full_ad");
        return screen;
    }

    /// <summary>
    /// Runs frames for that many seconds, calling eachFrame after each, until a scene is asked for.
    /// </summary>
    public static void Run(float seconds, Action eachFrame = null)
    {
        for (int frame = 0; frame < Math.Round(seconds / Frame) && SceneManager.loadedScene == null; frame++)
        {
            Engine.RunFrame(Frame);
            eachFrame?.Invoke();
        }
    }

    /// <summary>
    /// A finger down at one point and up at another, one frame each.
    /// </summary>
    public static void Swipe(float fromX, float fromY, float toX, float toY)
    {
        Touch(TouchPhase.Began, fromX, fromY);
        Touch(TouchPhase.Ended, toX, toY);
    }

    /// <summary>
    /// The Back key, which reports as Escape, held for one frame.
    /// </summary>
    public static void Back()
    {
        Input.keysHeld.Add(KeyCode.Escape);
        Engine.RunFrame(Frame);
    }

    /// <summary>
    /// The indexes of the active objects, as runs such as "0-3, 8", or "none".
    /// </summary>
    public static string Active(GameObject[] objects)
    {
        string runs = "";
        for (int k = 0; k < objects.Length; k++)
        {
            if (objects[k].activeSelf)
            {
                int first = k;
                while (k + 1 < objects.Length && objects[k + 1].activeSelf)
                {
                    k++;
                }
                runs += (runs == "" ? "" : ", ") + (first == k ? $"{k}" : $"{first}-{k}");
            }
        }
        return runs == "" ? "none" : runs;
    }

    static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Engine.RunFrame(Frame);
    }

    static T[] Make<T>(string name, int count, Func<string, T> make)
    {
        return Enumerable.Range(0, count).Select(k => make(name + k)).ToArray();
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }
}

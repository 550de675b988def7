/*
 * Runs a letter-learning scene in one of two modes, chosen from PlayerPrefs. When "play" is 1, an
 * automatic sequence reveals letter pieces and container stages on a timer. Otherwise the player
 * swipes left and right through a sprite list, and each entry has its own voice clip. The "abc"
 * preference picks whether the capital or the small set of objects, sprites and arrays is used. In
 * auto mode, Start launches Auto_ZeroSlide, which shows the first piece and starts autoplay;
 * autoplay steps through 25 timed reveals, then hands back to Auto_ZeroSlide for one replay before
 * Auto_Home_Scene loads Home. In manual mode, Update turns horizontal swipes into RightTurn,
 * LeftTurn or ZeroSlide, which all share the index i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Scene component whose public references are set in the Inspector; the coroutines share the
/// private counters i, startcount, autolettercount and repeatcount.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
    private void Start()
    {
        // Time.timeScale is global and survives scene loads, so a 0 left by a pause on an earlier
        // visit would otherwise freeze every WaitForSeconds and Invoke in this scene.
        Time.timeScale = 1;
        Banner_AD();
        // The AudioSource on this object is the manual-mode music; autoSource is the auto-mode
        // music, and each branch below enables only one of the two.
        manual_music_source = GetComponent<AudioSource>();
        Time.timeScale = 1;
        playbtn.gameObject.SetActive(false);
        pausebtn.gameObject.SetActive(true);
        // The floating letters and end letter are only ever hidden in this script, and Start hides
        // them so none shows at load.
        endletter.SetActive(false);
        floatingletter1.SetActive(false);
        floatingletter2.SetActive(false);
        floatingletter3.SetActive(false);
        floatingletter4.SetActive(false);
        floatingletter5.SetActive(false);
        // Resetting these matters because Auto_ZeroSlide branches on startcount, autoplay branches
        // on autolettercount, and the last autoplay step branches on repeatcount.
        i = 0;
        startcount = 0;
        autolettercount = 0;

        repeatcount = 0;
        // Capital and small objects are never both active. Each branch below touches only its own
        // arrays.
        if (PlayerPrefs.GetInt("abc") == 0)
        {

            // An "abc" value of 0 selects the capital set; 0 is also what GetInt returns when the
            // key was never saved.
            Capital_Objects.SetActive(true);
            Small_Objects.SetActive(false);
            // A "play" value of 1 selects auto mode; any other value, including the default 0 for
            // a missing key, takes the manual branch.
            if (PlayerPrefs.GetInt("play") == 1)
            {
                handswipe.SetActive(false);
                autoSource.enabled = true;
                manual_music_source.enabled = false;

                // On this first call startcount is 0, so Auto_ZeroSlide reaches no yield and
                // finishes inside this call, showing piece 0 and starting autoplay.
                StartCoroutine(Auto_ZeroSlide());
                spriteobj.gameObject.SetActive(false);
                // Hides stages 1 to Length-2 and leaves stage 0 as the starting stage;
                // Auto_ZeroSlide hides stage 8 itself.
                for (int k = 1; k < Letter_container.Length - 1; k++)
                {
                    Letter_container[k].SetActive(false);
                }
                // Hides every auto piece except index 0, which Auto_ZeroSlide shows; autoplay then
                // reveals index 1 upward.
                for (int k = 1; k <= Auto_letters.Length - 1; k++)
                {
                    Auto_letters[k].SetActive(false);
                }
            }
            else
            {
                autoSource.enabled = false;
                handswipe.SetActive(true);
                manual_music_source.enabled = true;
                spriteobj.gameObject.SetActive(true);
                // Manual mode starts on entry 0, and the sprite and clip arrays are both indexed
                // by i.
                spriteobj.sprite = spritearray[i];
                manualclipSource.clip = manualclip[i];
                manualclipSource.Play();


                // In manual mode stages 0 to Length-2 are hidden, so only the sprite renderer
                // shows the letter.
                for (int k = 0; k < Letter_container.Length - 1; k++)
                {
                    Letter_container[k].SetActive(false);
                }

            }
        }
        else
        {
            Capital_Objects.SetActive(false);
            Small_Objects.SetActive(true);
            if (PlayerPrefs.GetInt("play") == 1)
            {
                handswipe.SetActive(false);
                autoSource.enabled = true;
                manual_music_source.enabled = false;
                StartCoroutine(Auto_ZeroSlide());
                small_spriteobj.gameObject.SetActive(false);
                // The loop bounds come from the capital arrays while the small arrays are indexed,
                // so each small array must be at least as long as its capital counterpart.
                for (int k = 1; k < Letter_container.Length - 1; k++)
                {
                    small_Letter_container[k].SetActive(false);
                }
                for (int k = 1; k <= Auto_letters.Length - 1; k++)
                {
                    small_Auto_letters[k].SetActive(false);
                }
            }
            else
            {
                autoSource.enabled = false;
                handswipe.SetActive(true);
                manual_music_source.enabled = true;
                small_spriteobj.gameObject.SetActive(true);
                small_spriteobj.sprite = small_spritearray[i];
                manualclipSource.clip = manualclip[i];
                manualclipSource.Play();


                for (int k = 0; k < Letter_container.Length - 1; k++)
                {
                    small_Letter_container[k].SetActive(false);
                }

            }
        }
    }
    /// <summary>
    /// Advances the manual index by one after 0.1 s, then shows and plays that entry. With 5
    /// sprites and i at 2, i becomes 3. With i at 4, the last index, the second branch replays
    /// entry 4 without moving. Bounds come from spritearray, so small_spritearray and manualclip
    /// need at least as many entries.
    /// </summary>
    private IEnumerator RightTurn()
    {

        yield return new WaitForSeconds(0.1f);

        if (i >= 0 && i < spritearray.Length - 1)
        {
            i++;
            // Both animators are triggered whichever set is shown, and animaFloat follows one
            // second later on scaled time, so it waits while paused.
            letteranim.SetTrigger("wobble");
            small_letteranim.SetTrigger("wobble");
            Invoke("animaFloat", 1);
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                spriteobj.sprite = spritearray[i];
            }
            else
            {
                small_spriteobj.sprite = small_spritearray[i];
            }

            // Play restarts manualclipSource from the start with the new clip, cutting off any
            // clip still playing.
            manualclipSource.clip = manualclip[i];
            manualclipSource.Play();


            for (int k = i - 1; k < i && k >= 0; k--)
            {
            }

            for (int k = i + 1; k < spritearray.Length; k++)
            {
            }
        }
        else if (i == spritearray.Length - 1)
        {
            // Reached only when i is already the last index; the entry is shown and played again
            // with no index change.
            letteranim.SetTrigger("wobble");
            small_letteranim.SetTrigger("wobble");
            Invoke("animaFloat", 1);
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                spriteobj.sprite = spritearray[i];
            }
            else
            {
                small_spriteobj.sprite = small_spritearray[i];
            }
            manualclipSource.clip = manualclip[i];
            manualclipSource.Play();


            for (int j = 1; j < spritearray.Length - 1; j++)
            {
            }
        }
    }
    /// <summary>
    /// Moves the index back by one after 0.1 s, so i at 3 becomes 2. At i equal to 0 nothing moves
    /// and entry 0 is shown and played again, so left swipes never wrap.
    /// </summary>
    private IEnumerator LeftTurn()
    {

        yield return new WaitForSeconds(0.1f);

        if (i >= 1 && i <= spritearray.Length - 1)
        {
            i--;
            letteranim.SetTrigger("wobble");
            small_letteranim.SetTrigger("wobble");
            Invoke("animaFloat", 1);
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                spriteobj.sprite = spritearray[i];
            }
            else
            {
                small_spriteobj.sprite = small_spritearray[i];
            }
            manualclipSource.clip = manualclip[i];
            manualclipSource.Play();

            for (int k = i - 1; k < i && k >= 1; k--)
            {
            }
            for (int k = i + 1; k < spritearray.Length; k++)
            {
            }

        }
        else if (i == 0)
        {
            print(i);
            letteranim.SetTrigger("wobble");
            small_letteranim.SetTrigger("wobble");
            Invoke("animaFloat", 1);
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                spriteobj.sprite = spritearray[i];
            }
            else
            {
                small_spriteobj.sprite = small_spritearray[i];
            }
            manualclipSource.clip = manualclip[i];
            manualclipSource.Play();

        }
    }
    /// <summary>
    /// Wraps from the end back to entry 0 after 0.5 s. Update starts it when a right swipe arrives
    /// with i already on the last index.
    /// </summary>
    private IEnumerator ZeroSlide()
    {

        yield return new WaitForSeconds(0.5f);
        i = 0;
        letteranim.SetTrigger("wobble");
        small_letteranim.SetTrigger("wobble");
        Invoke("animaFloat", 1);
        if (PlayerPrefs.GetInt("abc") == 0)
        {
            spriteobj.sprite = spritearray[i];
        }
        else
        {
            small_spriteobj.sprite = small_spritearray[i];
        }
        manualclipSource.clip = manualclip[i];
        manualclipSource.Play();


    }
    /// <summary>
    /// Each pass increments autolettercount and, for values 1 to 25, waits a fixed delay before
    /// revealing the piece at that index. At counts 3, 6, 10, 13, 17, 19, 21 and 23 it also moves
    /// to the next Letter_container stage, from 0 to 1 up to 7 to 8, with a particle burst. Indices
    /// up to 25 are used, so the piece arrays need at least 26 entries and the container arrays at
    /// least 9. Counts above 25 match no branch and do not yield, so the loop exits in the same
    /// frame once the count passes Auto_letters.Length.
    /// </summary>
    private IEnumerator autoplay()
    {

        while (autolettercount <= Auto_letters.Length)
        {
            // Only letteranim wobbles here, while the manual coroutines trigger both animators.
            letteranim.SetTrigger("wobble");
            autolettercount++;
            if (autolettercount == 1)
            {
                yield return new WaitForSeconds(0.6f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[1].SetActive(true);
                }
                else
                {
                    small_Auto_letters[1].SetActive(true);
                }
            }
            else if (autolettercount == 2)
            {
                yield return new WaitForSeconds(0.5f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[2].SetActive(true);
                }
                else
                {
                    small_Auto_letters[2].SetActive(true);
                }

            }
            else if (autolettercount == 3)
            {
                yield return new WaitForSeconds(0.5f);
                // Invoke fires 0.1 s later and partlife is assigned in this same frame, so this
                // burst lasts 0.25 s.
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.25f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    // The current stage is hidden before the next is shown, so only one stage is
                    // visible at a time.
                    Letter_container[0].SetActive(false);
                    Letter_container[1].SetActive(true);
                    Auto_letters[3].SetActive(true);
                }
                else
                {
                    small_Letter_container[0].SetActive(false);
                    small_Letter_container[1].SetActive(true);
                    small_Auto_letters[3].SetActive(true);
                }
            }
            else if (autolettercount == 4)
            {
                yield return new WaitForSeconds(0.7f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[4].SetActive(true);
                }
                else
                {
                    small_Auto_letters[4].SetActive(true);
                }

            }
            else if (autolettercount == 5)
            {
                yield return new WaitForSeconds(0.5f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[5].SetActive(true);
                }
                else
                {
                    small_Auto_letters[5].SetActive(true);
                }

            }
            else if (autolettercount == 6)
            {
                yield return new WaitForSeconds(0.6f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.9f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[1].SetActive(false);
                    Letter_container[2].SetActive(true);
                    Auto_letters[6].SetActive(true);
                }
                else
                {
                    small_Letter_container[1].SetActive(false);
                    small_Letter_container[2].SetActive(true);
                    small_Auto_letters[6].SetActive(true);
                }

            }
            else if (autolettercount == 7)
            {
                yield return new WaitForSeconds(1.1f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[7].SetActive(true);
                }
                else
                {
                    small_Auto_letters[7].SetActive(true);
                }

            }
            else if (autolettercount == 8)
            {
                yield return new WaitForSeconds(0.7f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[8].SetActive(true);
                }
                else
                {
                    small_Auto_letters[8].SetActive(true);
                }

            }
            else if (autolettercount == 9)
            {
                yield return new WaitForSeconds(0.6f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[9].SetActive(true);
                }
                else
                {
                    small_Auto_letters[9].SetActive(true);
                }

            }
            else if (autolettercount == 10)
            {
                yield return new WaitForSeconds(0.55f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.5f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[2].SetActive(false);
                    Letter_container[3].SetActive(true);
                    Auto_letters[10].SetActive(true);
                }
                else
                {
                    small_Letter_container[2].SetActive(false);
                    small_Letter_container[3].SetActive(true);
                    small_Auto_letters[10].SetActive(true);
                }

            }
            else if (autolettercount == 11)
            {
                yield return new WaitForSeconds(0.42f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[11].SetActive(true);
                }
                else
                {
                    small_Auto_letters[11].SetActive(true);
                }

            }
            else if (autolettercount == 12)
            {
                yield return new WaitForSeconds(0.5f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[12].SetActive(true);
                }
                else
                {
                    small_Auto_letters[12].SetActive(true);
                }

            }
            else if (autolettercount == 13)
            {
                yield return new WaitForSeconds(0.15f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.6f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[3].SetActive(false);
                    Letter_container[4].SetActive(true);
                    Auto_letters[13].SetActive(true);
                }
                else
                {
                    small_Letter_container[3].SetActive(false);
                    small_Letter_container[4].SetActive(true);
                    small_Auto_letters[13].SetActive(true);
                }

            }
            else if (autolettercount == 14)
            {
                yield return new WaitForSeconds(0.3f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[14].SetActive(true);
                }
                else
                {
                    small_Auto_letters[14].SetActive(true);
                }

            }
            else if (autolettercount == 15)
            {
                yield return new WaitForSeconds(0.5f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[15].SetActive(true);
                }
                else
                {
                    small_Auto_letters[15].SetActive(true);
                }


                // After a one-second hold, stage 4 is rolled back to stage 3: pieces 10 and 12 to
                // 15 are hidden and piece 11 is shown.
                yield return new WaitForSeconds(1f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[10].SetActive(false);
                    Auto_letters[12].SetActive(false);
                    Auto_letters[13].SetActive(false);
                    Auto_letters[14].SetActive(false);
                    Auto_letters[15].SetActive(false);
                    Letter_container[4].SetActive(false);
                    Letter_container[3].SetActive(true);
                    Auto_letters[11].SetActive(true);
                }
                else
                {
                    small_Auto_letters[10].SetActive(false);
                    small_Auto_letters[12].SetActive(false);
                    small_Auto_letters[13].SetActive(false);
                    small_Auto_letters[14].SetActive(false);
                    small_Auto_letters[15].SetActive(false);
                    small_Letter_container[4].SetActive(false);
                    small_Letter_container[3].SetActive(true);
                    small_Auto_letters[11].SetActive(true);
                }

                // Pieces 12 and 11 return. Then the stage-4 swap, its burst and pieces 13, 14 and
                // 15 repeat with the same 0.15, 0.3 and 0.5 s delays as steps 13 to 15.
                yield return new WaitForSeconds(0.55f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[12].SetActive(true);
                    Auto_letters[11].SetActive(true);
                }
                else
                {
                    small_Auto_letters[12].SetActive(true);
                    small_Auto_letters[11].SetActive(true);
                }

                yield return new WaitForSeconds(0.15f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.6f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[3].SetActive(false);
                    Letter_container[4].SetActive(true);
                    Auto_letters[13].SetActive(true);
                }
                else
                {
                    small_Letter_container[3].SetActive(false);
                    small_Letter_container[4].SetActive(true);
                    small_Auto_letters[13].SetActive(true);
                }

                yield return new WaitForSeconds(0.3f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[14].SetActive(true);
                }
                else
                {
                    small_Auto_letters[14].SetActive(true);
                }

                yield return new WaitForSeconds(0.5f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[15].SetActive(true);
                }
                else
                {
                    small_Auto_letters[15].SetActive(true);
                }


            }
            else if (autolettercount == 16)
            {
                yield return new WaitForSeconds(0.6f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[16].SetActive(true);
                }
                else
                {
                    small_Auto_letters[16].SetActive(true);
                }

            }
            else if (autolettercount == 17)
            {
                yield return new WaitForSeconds(0.65f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.7f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[4].SetActive(false);
                    Letter_container[5].SetActive(true);
                    Auto_letters[17].SetActive(true);
                }
                else
                {
                    small_Letter_container[4].SetActive(false);
                    small_Letter_container[5].SetActive(true);
                    small_Auto_letters[17].SetActive(true);
                }

            }
            else if (autolettercount == 18)
            {
                yield return new WaitForSeconds(0.5f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[18].SetActive(true);
                }
                else
                {
                    small_Auto_letters[18].SetActive(true);
                }

            }
            else if (autolettercount == 19)
            {
                yield return new WaitForSeconds(0.65f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.8f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[5].SetActive(false);
                    Letter_container[6].SetActive(true);
                    Auto_letters[19].SetActive(true);
                }
                else
                {
                    small_Letter_container[5].SetActive(false);
                    small_Letter_container[6].SetActive(true);
                    small_Auto_letters[19].SetActive(true);
                }

            }
            else if (autolettercount == 20)
            {
                yield return new WaitForSeconds(0.8f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[20].SetActive(true);
                }
                else
                {
                    small_Auto_letters[20].SetActive(true);
                }

            }
            else if (autolettercount == 21)
            {
                yield return new WaitForSeconds(0.75f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.4f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[6].SetActive(false);
                    Letter_container[7].SetActive(true);
                    Auto_letters[21].SetActive(true);
                }
                else
                {
                    small_Letter_container[6].SetActive(false);
                    small_Letter_container[7].SetActive(true);
                    small_Auto_letters[21].SetActive(true);
                }

            }
            else if (autolettercount == 22)
            {
                yield return new WaitForSeconds(0.75f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[22].SetActive(true);
                }
                else
                {
                    small_Auto_letters[22].SetActive(true);
                }

            }
            else if (autolettercount == 23)
            {
                yield return new WaitForSeconds(0.75f);
                Invoke("Particlesfunc", 0.1f);
                partlife = 0.5f;
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[7].SetActive(false);
                    Letter_container[8].SetActive(true);
                    Auto_letters[23].SetActive(true);
                }
                else
                {
                    small_Letter_container[7].SetActive(false);
                    small_Letter_container[8].SetActive(true);
                    small_Auto_letters[23].SetActive(true);
                }

            }
            else if (autolettercount == 24)
            {
                yield return new WaitForSeconds(0.75f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[24].SetActive(true);
                }
                else
                {
                    small_Auto_letters[24].SetActive(true);
                }

            }
            else if (autolettercount == 25)
            {
                yield return new WaitForSeconds(0.6f);
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[25].SetActive(true);
                }
                else
                {
                    small_Auto_letters[25].SetActive(true);
                }

                // repeatcount is 0 on the first pass and raised to 1 by the replay in
                // Auto_ZeroSlide, so the sequence plays twice before Home loads.
                if (repeatcount == 1)
                {

                    StopCoroutine(autoplay());
                    StartCoroutine(Auto_Home_Scene());
                }
                else
                {

                    StopCoroutine(autoplay());
                    // Auto_ZeroSlide waits 0.7 s before resetting autolettercount, so this loop
                    // has already run past its end. A reset made right away would send the loop
                    // back through the low counts.
                    StartCoroutine(Auto_ZeroSlide());
                }
            }
        }
    }

    /// <summary>
    /// Each burst is a fresh instance of the particle prefab. temppart holds only the latest one,
    /// which is destroyed partlife seconds after it appears.
    /// </summary>
    void Particlesfunc()
    {
        temppart = Instantiate(particle);
        Destroy(temppart, partlife);
    }
    /// <summary>
    /// Waits 0.7 s after the last piece, shows an interstitial and loads the Home scene.
    /// </summary>
    private IEnumerator Auto_Home_Scene()
    {
        yield return new WaitForSeconds(0.7f);
        Full_AD();
        SceneManager.LoadScene("Home");
    }
    /// <summary>
    /// startcount separates the first call from later ones. The first call sets up stage 0 and
    /// piece 0 at once and has no yield. Later calls clear the board for a replay.
    /// </summary>
    private IEnumerator Auto_ZeroSlide()
    {
        if (startcount == 0)
        {
            startcount = 1;
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                Letter_container[0].SetActive(true);
                Letter_container[8].SetActive(false);
            }
            else
            {
                small_Letter_container[0].SetActive(true);
                small_Letter_container[8].SetActive(false);
            }

            Invoke("Particlesfunc", 0.1f);
            // Set right after the Invoke is scheduled but before it fires, so the first burst
            // lasts 0.1 s.
            partlife = 0.1f;
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                // autolettercount is still 0 here, so this shows piece 0.
                Auto_letters[autolettercount].SetActive(true);
            }
            else
            {
                small_Auto_letters[autolettercount].SetActive(true);
            }
            print(autolettercount);
            StartCoroutine(autoplay());
        }
        else
        {
            // This wait lets the running autoplay loop exit before autolettercount is reset below.
            yield return new WaitForSeconds(0.7f);
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                Letter_container[8].SetActive(false);
            }
            else
            {
                small_Letter_container[8].SetActive(false);
            }
            print("I am in Auto zero_slide");

            autolettercount = 0;
            // The first replay raises this from 0 to 1, which routes the next count-25 step to
            // Auto_Home_Scene.
            repeatcount++;
            // Together with the next wait, this gives a 0.5 s gap before stage 0 reappears.
            yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.4f);
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                Letter_container[0].SetActive(true);
            }
            else
            {
                small_Letter_container[0].SetActive(true);
            }
            // Stages 1 to Length-2 and pieces 1 upward are cleared, so the replay starts from
            // stage 0 with only piece 0 showing.
            for (int k = 1; k < Letter_container.Length - 1; k++)
            {
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Letter_container[k].SetActive(false);
                }
                else
                {
                    small_Letter_container[k].SetActive(false);
                }
            }
            for (int k = 1; k <= Auto_letters.Length - 1; k++)
            {
                if (PlayerPrefs.GetInt("abc") == 0)
                {
                    Auto_letters[k].SetActive(false);
                }
                else
                {
                    small_Auto_letters[k].SetActive(false);
                }
            }


            Invoke("Particlesfunc", 0.1f);
            partlife = 0.25f;
            if (PlayerPrefs.GetInt("abc") == 0)
            {
                Auto_letters[autolettercount].SetActive(true);
            }
            else
            {
                small_Auto_letters[autolettercount].SetActive(true);
            }
            yield return new WaitForSeconds(0.1f);
            // Starts a fresh autoplay from count 0; its first step reveals piece 1 after 0.6 s.
            StartCoroutine(autoplay());

        }

    }

    /// <summary>
    /// Button handler that shows an interstitial and loads Home.
    /// </summary>
    public void Home_btn()
    {

        Full_AD();
        SceneManager.LoadScene("Home");
    }

    /// <summary>
    /// Pauses the music source for the current mode and sets timeScale to 0, which stalls every
    /// WaitForSeconds and Invoke here until Resume_btn. Update keeps running, so swipes made while
    /// paused start coroutines that wait for resume.
    /// </summary>
    public void Pause_btn()
    {
        Full_AD();
        if (PlayerPrefs.GetInt("play") == 1)
        {
            autoSource.Pause();
        }
        else
        {
            manual_music_source.Pause();
        }
        Time.timeScale = 0;
        playbtn.gameObject.SetActive(true);
        pausebtn.gameObject.SetActive(false);
    }
    /// <summary>
    /// Mirror of Pause_btn: it unpauses the source chosen by "play", restores timeScale to 1 and
    /// swaps the buttons back.
    /// </summary>
    public void Resume_btn()
    {
        if (PlayerPrefs.GetInt("play") == 1)
        {
            autoSource.UnPause();
        }
        else
        {
            manual_music_source.UnPause();
        }
        Time.timeScale = 1;
        playbtn.gameObject.SetActive(false);
        pausebtn.gameObject.SetActive(true);
    }
    /// <summary>
    /// Minimum swipe lengths in screen pixels, compared with differences of touch positions.
    /// </summary>
    public float minSwipeDistY;
    public float minSwipeDistX;
    /// <summary>
    /// Screen position where the tracked touch began, read again when it ends.
    /// </summary>
    private Vector2 startPos;
    public Sprite[] spritearray;
    public SpriteRenderer spriteobj;
    public Sprite[] small_spritearray;
    public SpriteRenderer small_spriteobj;
    public Animator letteranim;
    public Animator small_letteranim;
    /// <summary>
    /// Manual-mode index into spritearray, small_spritearray and manualclip, kept between 0 and
    /// spritearray.Length-1 by the turn coroutines.
    /// </summary>
    int i;
    float length;
    public Button pausebtn;
        public Button playbtn;
    /// <summary>
    /// Letter_container holds the stages of the auto sequence, and Auto_letters holds the pieces
    /// autoplay reveals by index. The small_ arrays take their place when "abc" is nonzero.
    /// </summary>
    public GameObject[] Letter_container;
    public GameObject[] Auto_letters;
    public GameObject[] small_Letter_container;
    public GameObject[] small_Auto_letters;
    public GameObject floatingletter1;
    public GameObject floatingletter3;
    public GameObject floatingletter2;
    public GameObject floatingletter4;
    public GameObject floatingletter5;
    public GameObject endletter;
    /// <summary>
    /// 0 until the first Auto_ZeroSlide call, then 1 for the rest of the scene.
    /// </summary>
    int startcount;
    /// <summary>
    /// autoplay's step counter, which is also the piece index Auto_ZeroSlide shows before starting
    /// autoplay.
    /// </summary>
    int autolettercount;
    public GameObject particle;
    GameObject temppart;
    /// <summary>
    /// Lifetime of the next burst, set where Particlesfunc is invoked.
    /// </summary>
    float partlife;
    /// <summary>
    /// Number of replays done, compared with 1 at the last autoplay step.
    /// </summary>
    int repeatcount;
    public AudioSource autoSource;
    AudioSource manual_music_source;

    /// <summary>
    /// Plays the voice clip for the current manual entry.
    /// </summary>
    public AudioSource manualclipSource;
    public AudioClip[] manualclip;
    public GameObject handswipe;
    /// <summary>
    /// Reads swipes only when "play" is exactly 0, using the first touch. A right swipe on the last
    /// index starts ZeroSlide, other right swipes start RightTurn and hide the hand hint, and left
    /// swipes start LeftTurn. The Escape check runs in every mode.
    /// </summary>
    private void Update()
    {
        if (PlayerPrefs.GetInt("play") == 0)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        startPos = touch.position;
                        break;
                    case TouchPhase.Ended:
                        float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;

                        if (swipeDistVertical > minSwipeDistY)
                        {
                            float SwipeValueY = Mathf.Sign(touch.position.y - startPos.y);

                            if (SwipeValueY > 0)
                            {

                            }
                            else if (SwipeValueY < 0)
                            {

                            }
                        }

                        // Only the x values differ, so this is the absolute horizontal distance. A
                        // touch from x 100 to x 260 gives 160, and the positive sign makes it a
                        // right swipe.
                        float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
                        if (swipeDist > minSwipeDistX)
                        {

                            float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
                            if (swipeValue > 0)
                            {
                                // On the last index a right swipe wraps to entry 0 through
                                // ZeroSlide, since RightTurn would only replay that entry.
                                if (i == spritearray.Length - 1)
                                {
                                    StartCoroutine(ZeroSlide());
                                }
                                else
                                {
                                    StartCoroutine(RightTurn());
                                    StopCoroutine(LeftTurn());
                                    StopCoroutine(ZeroSlide());
                                    handswipe.SetActive(false);
                                }

                            }
                            else
                            if (swipeValue < 0)
                            {
                                StartCoroutine(LeftTurn());
                                StopCoroutine(RightTurn());
                            }

                        }

                        break;
                }

            }
        }
        // Escape, which is also the Android back button, returns to Home in either mode without an
        // ad.
        if (Input.GetKey(KeyCode.Escape))
                {
                    SceneManager.LoadScene("Home");
                }


    }
    /// <summary>
    /// Invoked one second after each wobble so the float animation follows it.
    /// </summary>
    private void animaFloat()
    {
        letteranim.SetTrigger("float");
        small_letteranim.SetTrigger("float");
    }

    public GameObject banner_ad;
    public GameObject full_ad;
    public GameObject Capital_Objects;
    public GameObject Small_Objects;
    /// <summary>
    /// Requests a banner from the ads singleton; Start calls it once.
    /// </summary>
    void Banner_AD()
    {
            ConsoliAds.Instance.ShowBanner(0);
    }
    /// <summary>
    /// Shows an interstitial; it is called on pause and before each load of Home except the Escape
    /// path.
    /// </summary>
    void Full_AD()
    {
            ConsoliAds.Instance.ShowInterstitial(0);
    }
}

/*
 * Drives the main menu: its handlers swap the main button group for the level, settings or about
 * panels, start the game with a camera fade, reset progress and open outside pages. Two saved
 * volume levels, "SEVolume" and "MusicVolume", each run from 0 to 4 in PlayerPrefs. Each change
 * method steps and clamps its level, and the matching check method then redraws its half of the
 * eight volume bars and sets the source volume to 0.1 per step. Awake applies both saved levels,
 * so the menu opens with the stored settings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenu : MonoBehaviour {


    /// <summary>
    /// Awake replaces audioSource with this object's own AudioSource, while musicAudioSource keeps
    /// whatever the inspector assigns.
    /// </summary>
    public AudioSource audioSource, musicAudioSource;
    public AudioClip pointerOnButton;
    public GameObject selectLevelPanel, settingsPanel, aboutPanel;
    public GameObject mainMenuButtons;
    /// <summary>
    /// Indexes 0 to 3 show the sound effect level, and 4 to 7 show the music level.
    /// </summary>
    public GameObject[] volumeBars = new GameObject[8];

    void Awake()
    {
        // This must run before CheckVolume, which writes to this source.
        audioSource = GetComponent<AudioSource>();
        CheckVolumeMusic();
        CheckVolume();
    }

    public void PointerOnButton(bool state)
    {
        audioSource.clip = pointerOnButton;
        if (state)
        {
            audioSource.Play();
        }
        else
        {
            audioSource.Stop();
        }
    }

    public void NewGame()
    {
        StartCoroutine(StartTheGame());
    }

    public void SelectLevel(bool state)
    {
        selectLevelPanel.SetActive(state);
        mainMenuButtons.SetActive(!state);
    }

    public void Settings(bool state)
    {
        settingsPanel.SetActive(state);
        mainMenuButtons.SetActive(!state);
    }

    public void About(bool state)
    {
        aboutPanel.SetActive(state);
        mainMenuButtons.SetActive(!state);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    #region ChangeVolumeSE
    /// <summary>
    /// Any num other than 0 steps up. A missing key reads as 0. From 4, a step up gives 5 and is
    /// clamped back to 4, and from 0 a step down stays at 0.
    /// </summary>
    public void ChangeVolumeSE(int num)
    {
        int a = PlayerPrefs.GetInt("SEVolume");
        int b;
        if (num == 0)
        {
            b = -1;
        }
        else
        {
            b = 1;
        }
        if (a + b < 0)
        {
            b = 0;
        }
        else if (a + b > 4)
        {
            b = 4;
        }
        else
        {
            b = a + b;
        }
        PlayerPrefs.SetInt("SEVolume", b);
        CheckVolume();

    }

    public void CheckVolume()
    {
        //Bar1 , Bar2, Bar3, Bar4, Bar5, Bar6,Bar7, Bar8
        for (int i = 0; i < volumeBars.Length - 4; i++)
        {
            // Bar i lights when the level is at least i + 1, so level 2 lights bars 0 and 1 only.
            if (i + 1 <= PlayerPrefs.GetInt("SEVolume"))
            {
                volumeBars[i].SetActive(true);
            }
            else
            {
                volumeBars[i].SetActive(false);
            }
        }
        audioSource.volume = 0.1f * PlayerPrefs.GetInt("SEVolume");
    }
    #endregion ChangeVolumeSE

    #region ChangeVolumeMusic

    public void ChangeVolumeMusic(int num)
    {
        int a = PlayerPrefs.GetInt("MusicVolume");
        int b;
        if (num == 0)
        {
            b = -1;
        }
        else
        {
            b = 1;
        }
        if (a + b < 0)
        {
            b = 0;
        }
        else if (a + b > 4)
        {
            b = 4;
        }
        else
        {
            b = a + b;
        }
        PlayerPrefs.SetInt("MusicVolume", b);
        CheckVolumeMusic();

    }

    public void CheckVolumeMusic()
    {
        //Bar1 , Bar2, Bar3, Bar4, Bar5, Bar6,Bar7, Bar8
        for (int i = 4; i < volumeBars.Length; i++)
        {
            // With the offset of 3, level 2 lights bars 4 and 5 (i up to 5), and level 0 lights
            // none.
            if (i <= PlayerPrefs.GetInt("MusicVolume") + 3)
            {
                volumeBars[i].SetActive(true);
            }
            else
            {
                volumeBars[i].SetActive(false);
            }
        }
        musicAudioSource.volume = 0.1f * PlayerPrefs.GetInt("MusicVolume");
    }
    #endregion ChangeVolumeMusic

    /// <summary>
    /// The camera fades to full cover over two seconds and the coroutine waits the same two
    /// seconds, so the scene switch happens behind an opaque screen.
    /// </summary>
    public IEnumerator StartTheGame()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Tutorial");
    }

    public void ResetData()
    {
        PlayerPrefs.SetInt("UnlockedLevel", 0);
        SceneManager.LoadScene("MainMenu 1");
    }

    public void Tumblr()
    {
        Application.OpenURL("http://artist.blog.example/");
    }

    public void Facebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleArtist/");
    }
    public void Facebook1()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void DeviantArt()
    {
        Application.OpenURL("http://artist.gallery.example/");
    }

    public void Donate()
    {
        Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
    }

}

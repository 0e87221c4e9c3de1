/*
 * Handles the pause panel buttons: resume play, return to the main menu, retry the current level,
 * or go on to the next floor's intro. Each scene change sets timeScale back to 1, fades the camera
 * out, and loads the target scene after the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseButtonControl : MonoBehaviour {

    public string nextFloorIntro;
    public GameObject PausePanel;
    public GameObject backMainMenubtn;
    public GameObject continuebtn;
    public GameObject DebugDealer;

    // Use this for initialization
    void Start () {
        
	}

    public void Continue() {
        PausePanel.SetActive(false);
        Time.timeScale = 1;
        // Cards are re-enabled only if DebugDealer recorded that they were on before the pause,
        // and the flag is then cleared.
        if (DebugDealer.GetComponent<DebugDealer>().cardsWereEnabled)
        {
            DebugDealer.GetComponent<DebugDealer>().EnableCards();
            DebugDealer.GetComponent<DebugDealer>().cardsWereEnabled = false;
        }
    }


    public void BackToMainMenu()
    {
        StartCoroutine(backToMainMenu());
        // Both buttons are disabled once the transition starts, so further clicks cannot start
        // another one.
        backMainMenubtn.GetComponent<Button>().enabled = false;
        continuebtn.GetComponent<Button>().enabled = false;
    }

    IEnumerator backToMainMenu()
    {
        Time.timeScale = 1;
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("MainMenu 1");
    }

    public void Retry() {
        StartCoroutine(retry());
    }
    IEnumerator retry() {
        // As in backToMainMenu: a pause leaves timeScale at 0, and the scaled wait would never end.
        Time.timeScale = 1;
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(3);
        // Only these three level names are reloaded; any other active scene stays as it is after
        // the fade.
        if (SceneManager.GetActiveScene().name == "Lizard Level")
        {
            SceneManager.LoadScene("Lizard Level");
        }else if (SceneManager.GetActiveScene().name == "Siren Level") {
            SceneManager.LoadScene("Siren Level");
        }else if (SceneManager.GetActiveScene().name == "Vampire Level")
        {
            SceneManager.LoadScene("Vampire Level");
        }
    }
    public void NextFloor() {
        backMainMenubtn.GetComponent<Button>().enabled = false;
        StartCoroutine( nextFloor( ));
    }
    

    IEnumerator nextFloor() {
        Time.timeScale = 1;
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(nextFloorIntro);
    }
}

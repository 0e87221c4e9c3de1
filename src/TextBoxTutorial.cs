/*
 * Runs a tutorial's dialogue box in two phases: an automatic phase types the first lines one
 * letter at a time on timers, then a click-driven phase types one line per button press until the
 * lines run out and the next scene loads. Update, TypeText and LineManager pass control back and
 * forth through the runOnce and lineLock flags. Each coroutine clears its own flag at its first
 * step, so Update starts it only once. The automatic phase ends with a single fade that hides the
 * box, shows the button and sets tutorialClickBased, which TutorialPics reads and clears.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TextBoxTutorial : MonoBehaviour {


    public GameObject TextBox;
    public Text theText;

    public TextAsset textFile;
    public string[] textLines;

    public int currentLine;
    public int endAtLine;

    public GameObject buttonActivate;
    public GameObject textBoxActivate;
    public bool tutorialClickBased;

    public bool lineLock = true;
    public bool runOnce = true;

    public float letterPause = 0.2f;

    bool runFadeOnce = true;

    // Use this for initialization
    void Start ()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, which mutes the source; a stored 2 gives
        // a volume of 0.8.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("SEVolume") * 0.4f;

        tutorialClickBased = false;

        runFadeOnce = true;

        buttonActivate.SetActive(false);

        // Overrides the serialized value, so every letter waits 0.02 seconds in both typing
        // coroutines.
        letterPause = 0.02f;
        runOnce = true;
        theText.text = string.Empty;

        // The first TypeText releases lineLock, so only one chain of lines runs.
        lineLock = false;


        // The text file, when one is assigned, replaces the inspector's lines.
        if (textFile != null)
        {
            // Splitting on '\n' alone keeps any '\r' at the end of each line, and a trailing
            // newline yields a final empty line.
            textLines = (textFile.text.Split('\n'));

        }

        if (endAtLine == 0)
        {
            // A zero endAtLine means through the last line: ten lines give 9.
            endAtLine = textLines.Length - 1;
        }

        
		
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (runOnce)
        {
            StartCoroutine(TypeText());
        }

        if (lineLock)
        {
            StartCoroutine(LineManager());
        }
    }

    public IEnumerator LineManager()
    {
        lineLock = false;

        yield return new WaitForSeconds(5);

        
        if (currentLine < 6)
        {
            currentLine++;
            runOnce = true;

        }
        else
        {
            // runFadeOnce keeps the hand-over to click mode from repeating if LineManager starts
            // again.
            if (runFadeOnce)
            {
                runFadeOnce = false;

                iTween.CameraFadeTo(1, 2);

                yield return new WaitForSeconds(2);

                theText.text = string.Empty;

                iTween.CameraFadeTo(0, 2);

                textBoxActivate.SetActive(false);

                buttonActivate.SetActive(true);

                tutorialClickBased = true;
            }
        }
        
    }


    public void LineManagerTutorial()
    {
        // At endAtLine it still advances once, so the last line gets typed; the next call, with
        // currentLine past endAtLine, ends the tutorial.
        if (currentLine <= endAtLine)
        {
                theText.text = string.Empty;
                currentLine++;
            
        }
        else
        {
            buttonActivate.SetActive(false);
            StartCoroutine(endOfTutorial());
        }

    }

    public IEnumerator TypeText()
    {
        runOnce = false;
        yield return new WaitForSeconds(2);
        theText.text = string.Empty;
        // Types whichever line currentLine points at, which LineManager advances before it sets
        // runOnce.
        foreach (char letter in textLines[currentLine].ToCharArray())
        {
            GetComponent<AudioSource>().Play();
            theText.text += letter;
            yield return new WaitForSeconds(letterPause);
        }

        yield return new WaitForSeconds(4);

        lineLock = true;
        
    }

    public IEnumerator TypeTextTutorial()
    {
        // StartCoroutine runs this up to its first wait at once, so the button is hidden before
        // any letter appears and presses can't overlap typing.
        buttonActivate.SetActive(false);

        if (currentLine <= endAtLine)
        {
            theText.text = string.Empty;
            foreach (char letter in textLines[currentLine].ToCharArray())
            {
                GetComponent<AudioSource>().Play();                
                theText.text += letter;
                yield return new WaitForSeconds(letterPause);

            }

            buttonActivate.SetActive(true);
        }
        else
        {
            buttonActivate.SetActive(true);
        }
    }

    public void buttonTypeTextTutorial()
    {
        LineManagerTutorial();
        // The index advances before typing starts, so each press types the line after the one on
        // screen.
        StartCoroutine(TypeTextTutorial());
    }

    public IEnumerator endOfTutorial()
    {
        iTween.CameraFadeTo(1, 3);

        yield return new WaitForSeconds(4);

        SceneManager.LoadScene("MovetoLizard");
    }

}

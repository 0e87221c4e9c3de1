/*
 * Shows the tutorial's picture and moves it forward in step with the dialogue box held by
 * TextBoxManage. On its first frame it fades the camera in from black, and pressing Escape at any
 * time loads the MovetoLizard scene. changePicture reads the dialogue's currentLine and endAtLine
 * and advances to the next sprite except at a fixed set of line numbers. It also brings the text
 * box back once the automatic dialogue phase has set tutorialClickBased. Intro is a separate timed
 * slideshow through sprites 1 to 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialPics : MonoBehaviour
{


    Image picture;

    public Sprite[] introPicList = new Sprite[16];

    public int pictureIndex;

    public GameObject TextBoxManage;
    public GameObject TextBox;

    public bool once = true;

    // Use this for initialization
    void Start()
    {
        once = true;

        picture = GetComponent<Image>();
        // introPicList needs at least one sprite; element 0 is shown first.
        picture.sprite = introPicList[0];
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MovetoLizard");
        }

        if (once)
        {
            once = false;
            // CameraFadeAdd creates the full-screen overlay that iTween's CameraFadeFrom and
            // CameraFadeTo calls animate, here and in TextBoxTutorial.
            iTween.CameraFadeAdd();
            iTween.CameraFadeFrom(1, 2);
        }
    }

    public void changePicture()
    {

        if (TextBoxManage.GetComponent<TextBoxTutorial>().tutorialClickBased)
        {
            // Clearing the flag means the text box is reactivated only on the first click after
            // the automatic phase.
            TextBoxManage.GetComponent<TextBoxTutorial>().tutorialClickBased = false;
            TextBox.SetActive(true);
        }

        // The picture stays put while currentLine is at or beyond endAtLine, or on one of the
        // listed lines; otherwise pictureIndex advances by one, so introPicList must hold a sprite
        // for every advance.
        if (TextBoxManage.GetComponent<TextBoxTutorial>().currentLine < TextBoxManage.GetComponent<TextBoxTutorial>().endAtLine
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 11
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 14
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 16
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 17
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 18
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 21
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 24
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 25
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 28
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 29
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 31
            && TextBoxManage.GetComponent<TextBoxTutorial>().currentLine != 32
            )
        {
            pictureIndex++;
            picture.sprite = introPicList[pictureIndex];
        }

    }

    public IEnumerator Intro()
    {
        yield return new WaitForSeconds(8);

        Debug.Log("Kek");
        //Fade to Black
        iTween.CameraFadeTo(1, 2);

        //Waits for the fade to finish
        yield return new WaitForSeconds(2);

        Debug.Log("Kek1");
        //Changes the pic to the first picture
        picture.sprite = introPicList[1];


        //Fades out
        iTween.CameraFadeTo(0, 2);

        // Each step swaps the sprite while the screen is black, fades in over two seconds, waits
        // two, then fades out over two.
        yield return new WaitForSeconds(2);
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2);


        Debug.Log("Kek2");
        picture.sprite = introPicList[2];
        iTween.CameraFadeTo(0, 2);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2);


        Debug.Log("Kek3");
        picture.sprite = introPicList[3];
        iTween.CameraFadeTo(0, 2);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2);


        Debug.Log("Kek4");
        picture.sprite = introPicList[4];
        iTween.CameraFadeTo(0, 2);
        yield return new WaitForSeconds(2);
        // Ends on a fade to black, with no fade back in.
        iTween.CameraFadeTo(1, 2);


    }

}

/*
 * Plays the timed intro slideshow: a fade-in and the Intro coroutine start on the first frame, and
 * Intro swaps five pictures between timed fades before loading MainMenu 1. runText is a public
 * flag another component can poll to start typing the text box. Return or Escape skips straight to
 * the menu at any time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SlideShowCustom : MonoBehaviour {
	
	Image picture;
	public Sprite[] introPicList = new Sprite[5];
	
	public GameObject TextBox;
	public bool runText;
	
	public bool once = true;


	void Start () {
		// runText and the text box start off, so no text appears until Intro reaches its second
		// picture.
		runText = false;
		TextBox.SetActive (false);
		once = true;
		picture = GetComponent<Image> ();
		picture.sprite = introPicList [0];
	} //close Start
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene ("MainMenu 1");
		}//close if

		if (once) {
			once = false;
			iTween.CameraFadeAdd ();
			iTween.CameraFadeFrom (1f, 2f);
			StartCoroutine (Intro ());
		} //close if

	} //close Update


	public IEnumerator Intro(){

		yield return new WaitForSeconds (8f);
		iTween.CameraFadeTo (1f, 4f);
		yield return new WaitForSeconds (4f);

		TextBox.SetActive (true);
		picture.sprite = introPicList [1];
		iTween.CameraFadeTo (0f, 2f);
		yield return new WaitForSeconds (3f);

		//run the text
		runText = true;
		yield return new WaitForSeconds (8f); //how long intro takes, play after text box is done
		iTween.CameraFadeTo (1f, 2f);
		yield return new WaitForSeconds (3f);
		picture.sprite = introPicList [2];
		iTween.CameraFadeTo (0f, 2f);

		// Each later picture stays for its wait, then a 2-second fade out and a 3-second wait hide
		// the swap.
		yield return new WaitForSeconds (20f);
		iTween.CameraFadeTo (1f, 2f);
		yield return new WaitForSeconds (3f);
		picture.sprite = introPicList [3];
		iTween.CameraFadeTo (0f, 2f);
		yield return new WaitForSeconds (13f);
		iTween.CameraFadeTo (1f, 2f);
		yield return new WaitForSeconds (3f);
		picture.sprite = introPicList [4];
		iTween.CameraFadeTo (0f, 2f);
		yield return new WaitForSeconds (13f);

		iTween.CameraFadeTo (1f, 2f);
		yield return new WaitForSeconds (3f);



	//return to the main menu
		SceneManager.LoadScene ("MainMenu 1");

	} //close Intro

}

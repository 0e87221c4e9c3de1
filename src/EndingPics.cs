using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndingPics : MonoBehaviour {

	Image picture;
	public Sprite[] introPicList = new Sprite[7];
	public int pictureIndex = 0;
	public GameObject TextBoxManage;
	public GameObject TextBox;
	public GameObject buttonNext;
	public GameObject musicBox;

	public bool once = true;

	// Use this for initialization
	void Start () {
		// once is reset here so Update adds the fade overlay and fades in on its first run only.
		once = true;
		picture = GetComponent<Image> ();
		picture.sprite = introPicList [0];
	} //close Start

	// Update is called once per frame
	void Update () {

		if (once) {
			once = false;
			iTween.CameraFadeAdd ();
			iTween.CameraFadeFrom (1f, 2f);
		} //close if
	} //close Update

	public void changePicture(){

			// Nothing changes once currentLine reaches endAtLine; unlisted line numbers keep the
			// current picture.
			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine < TextBoxManage.GetComponent<TextBoxEnding> ().endAtLine) {


			//specific lines when you want to change specific pictures
			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 7) {
				picture.sprite = introPicList [1];
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 8) {
				picture.sprite = introPicList [0];
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 11) {
				Debug.Log ("kek");
				// Disabling the Button component rather than its object keeps the button visible
				// but unclickable while ChangePic runs.
				buttonNext.GetComponent<Button> ().enabled = false;
				StartCoroutine (ChangePic ());
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 13) {
				picture.sprite = introPicList [3];
			} //close if
				
			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 14) {
				picture.sprite = introPicList [4];
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 15) {
				picture.sprite = introPicList [3];
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 16) {
				picture.sprite = introPicList [5];
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 18) {
				picture.sprite = introPicList [4];
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 20) {
				Debug.Log ("topkek");
				buttonNext.GetComponent<Button> ().enabled = false;
				StartCoroutine (ChangePic ());
			} //close if

			if (TextBoxManage.GetComponent<TextBoxEnding> ().currentLine == 23) {

				iTween.CameraFadeTo (1f, 3f);
				StartCoroutine (ChangeCredits ());
			} //close if

		} //close if
	} //close changePicture


	public IEnumerator ChangePic(){

		// Fades to black over 3 seconds, swaps to picture 2 while hidden, fades back in over 2
		// seconds, then re-enables the button.
		iTween.CameraFadeTo (1f, 3f);
		yield return new WaitForSeconds (3f);
		picture.sprite = introPicList [2];
		iTween.CameraFadeTo (0f, 2f);
		yield return new WaitForSeconds (2f);
		buttonNext.GetComponent<Button> ().enabled = true;
	} //close ChangePic


	public IEnumerator ChangeCredits(){

		Debug.Log ("wat");

		TextBox.SetActive (false);
		buttonNext.SetActive (false);

		yield return new WaitForSeconds (3f);

		TextBox.SetActive (false);
		buttonNext.SetActive (false);

		iTween.CameraFadeTo (0f, 3f);
		picture.sprite = introPicList [6];


		// Fifteen steps of 0.02 lower the music volume by 0.3 in total over 4.5 seconds.
		for (int i = 0; i < 15; i++) {
			musicBox.GetComponent<AudioSource> ().volume -= 0.02f;
			yield return new WaitForSeconds (0.3f);
		}
		yield return new WaitForSeconds (5f);
		SceneManager.LoadScene ("MainMenu 1");
	} //close ChangeCredits



} //class

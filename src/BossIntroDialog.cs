using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BossIntroDialog : MonoBehaviour
{
	public string nextLevel;
	public GameObject TextBox;
	public Text theText;
	public TextAsset textFile;
	public string[] textLines;
	public int currentLine;
	public int endAtLine;
	public float letterPause = 0.2f;
	public GameObject buttonActivate;
	public GameObject textBoxActivate;

	// Use this for initialization
	void Start ()
	{
		// Each branch writes only when the stored level is at or below its target, so reaching an
		// earlier boss never lowers an unlock already earned.
		if (nextLevel == "Lizard Level" && PlayerPrefs.GetInt ("UnlockedLevel") <= 1) {
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
		} //close if
		else if (nextLevel == "Siren Level" && PlayerPrefs.GetInt ("UnlockedLevel") <= 2) {
			PlayerPrefs.SetInt ("UnlockedLevel", 2);
		} //close else if
		else if (nextLevel == "Vampire Level" && PlayerPrefs.GetInt ("UnlockedLevel") <= 3) {
			PlayerPrefs.SetInt ("UnlockedLevel", 3);
		} //close else if

		// SEVolume is stored as an int and scaled by 0.4: a setting of 2 gives a volume of 0.8.
		GetComponent<AudioSource> ().volume = PlayerPrefs.GetInt ("SEVolume") * 0.4f;

		// Overrides the inspector value, so each letter always waits 0.02 s.
		letterPause = 0.02f;

		theText.text = string.Empty;

		if (textFile != null) {
			textLines = textFile.text.Split ('\n');
		} //close if
		// An endAtLine of 0 means use the whole file: with 5 lines it becomes 4, the last index.
		if (endAtLine == 0) {
			endAtLine = textLines.Length - 1;
		} //close if


	} //close Start

	void Update ()
	{

		//press Esc to skip
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene (nextLevel);
		} //close if


	} //close Update


	public IEnumerator TypeText ()
	{

		// The button is hidden while a line is typing, so it can't be pressed again mid-line.
		buttonActivate.SetActive (false);

		if (currentLine <= endAtLine) {
			theText.text = string.Empty;
			foreach (char letter in textLines[currentLine].ToCharArray()) {
				GetComponent<AudioSource> ().Play ();
				theText.text += letter;
				yield return new WaitForSeconds (letterPause);
			} //close foreach
			buttonActivate.SetActive (true);
		} //close if
		else {
			buttonActivate.SetActive (true);
		} //close if else
	} //close TypeText

	public void LineManager ()
	{
		if (currentLine <= endAtLine) {
			theText.text = string.Empty;
			currentLine++;
		} //close if
		else {
			
			buttonActivate.SetActive (false);


			StartCoroutine (endOfIntro ());

		} //close else
	} //close LineManager

	/// <summary>
	/// Advances the line before typing, so each press types the next line.
	/// </summary>
	public void buttonTypeText ()
	{
		LineManager ();
		StartCoroutine (TypeText ());
	} //close buttonTypeText

	public IEnumerator endOfIntro(){

		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (1f, 3f);
		// Waits one second longer than the 3 s fade, so the scene loads on a black screen.
		yield return new WaitForSeconds (4f);

		SceneManager.LoadScene (nextLevel);
	} //close endOfIntro
} //close BossIntroDialog

/*
 * Types the ending's lines of text letter by letter with a sound per letter, advancing one line
 * per button press. buttonTypeTextEnding advances currentLine, then types that line while the
 * button is hidden, showing it again when typing ends. Lines come from splitting the text asset on
 * newlines, and endAtLine defaults to the last line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextBoxEnding : MonoBehaviour
{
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
	private bool runFadeOnce = true;
	
	void Start ()
	{
		// The saved SEVolume integer is scaled by 0.4, so a stored 2 gives volume 0.8.
		GetComponent<AudioSource> ().volume = PlayerPrefs.GetInt("SEVolume") * 0.4f;

		letterPause = 0.02f;


		theText.text = string.Empty;

		if (textFile != null) {
			textLines = textFile.text.Split ('\n');
		} //close if

		// An endAtLine of 0 means run to the last line; with 10 split entries it becomes 9.
		if (endAtLine == 0) {
			endAtLine = textLines.Length - 1;
		} //close if
	} //close Start

	//change lines
	public void LineManagerEnding ()
	{
		if (currentLine <= endAtLine) {
			theText.text = string.Empty;
			currentLine++;

		} //close if
	} //close LineManagerEnding


	public IEnumerator TypeText ()
	{

		runOnce = false;

		yield return new WaitForSeconds (2f);


		theText.text = string.Empty;
		foreach (char letter in textLines[currentLine].ToCharArray()) {
			GetComponent<AudioSource> ().Play ();
			theText.text += letter;
			yield return new WaitForSeconds (letterPause);
		}
		yield return new WaitForSeconds (4f);
		lineLock = true;
	} //close TypeText

	public IEnumerator TypeTextEnding ()
	{

		buttonActivate.SetActive (false);

		// When currentLine has stepped past endAtLine, typing is skipped and only the button is
		// shown again.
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
	} //close TypeTextEnding


	public void buttonTypeTextEnding ()
	{
		LineManagerEnding ();
		StartCoroutine (TypeTextEnding ());
	} //close buttonTypeTextEnding

	public IEnumerator endOfTutorial(){

		iTween.CameraFadeTo (1f, 3f);
		yield return new WaitForSeconds (4f);

		UnityEngine.SceneManagement.SceneManager.LoadScene ("MovetoLizard");
	} //close

} //close TextBoxEnding

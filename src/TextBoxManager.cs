using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextBoxManager : MonoBehaviour
{
	public GameObject TextBox;
	public GameObject PictureManager;
	public Text theText;
	public TextAsset textFile;
	public string[] textLines;

	public int currentLine;
	public int endAtLine;

	private int cont = 0;

	public bool lineLock = true;
	public bool runOnce = true;

	public float letterPause = 0.2f;
	
	void Start ()
	{
		letterPause = 0.02f;

		runOnce = true;
		theText.text = string.Empty;

		lineLock = true;

		if (textFile != null) {
			textLines = textFile.text.Split ('\n');
		} //close if

		if (endAtLine == 0) {
			endAtLine = textLines.Length - 1;
		} //close if
	} //close Start



	void Update ()
	{
		// Polled every frame. lineLock is false while a line is in progress, so only one
		// LineManager runs at a time.
		if (PictureManager.GetComponent<SlideShowCustom> ().runText && lineLock) {
			StartCoroutine (LineManager ());
		} //close if

	} //close Update

	//change lines
	public IEnumerator LineManager ()
	{
		// Cleared at once so Update can't start a second LineManager.
		lineLock = false;

		// Stops once currentLine reaches 9, so index 9 is the last line typed.
		if (currentLine < 9) {
		
			// The per-line waits give the reader time before the next line replaces the current
			// one.
			if (currentLine == 1) {
				yield return new WaitForSeconds (2f);
			} //close if

			if (currentLine == 2) {
				yield return new WaitForSeconds (9f);
			} //close if
			if (currentLine == 3) {
				yield return new WaitForSeconds (5f);
			} //close if

			if (currentLine == 4) {
				yield return new WaitForSeconds (5f);
			} //close if

			if (currentLine == 5) {
				yield return new WaitForSeconds (5f);
			} //close if

			if (currentLine == 6) {
				yield return new WaitForSeconds (5f);
			} //close if

			if (currentLine == 7) {
				yield return new WaitForSeconds (6f);
			} //close if

			if (currentLine == 8) {
				yield return new WaitForSeconds (6f);
			} //close if

			theText.text = string.Empty;
			currentLine++;
			StartCoroutine (TypeText ());
		} //close if
	} //close LineManager

	public IEnumerator TypeText ()
	{
		foreach (char letter in textLines[currentLine].ToCharArray()) {
			theText.text += letter;
			yield return new WaitForSeconds (letterPause);
		} //close foreach

		// Released only after the last letter, so the next line waits for typing to finish.
		lineLock = true;
	} //close TypeText

} //close TextBoxManager

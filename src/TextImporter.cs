using UnityEngine;
using UnityEngine.UI;

public class TextImporter : MonoBehaviour
{
	public TextAsset textFile;
	public string[] textLines;

	void Start ()
	{
		// Replaces any inspector lines with one entry per line of textFile.
		if (textLines != null) {
			textLines = textFile.text.Split ('\n');
		} //close if
	} //close Start
} //close TextImporter

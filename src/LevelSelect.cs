/*
 * Shows which guardian levels are open and starts the chosen one. Start reads the saved
 * UnlockedLevel count; for a count of n, it swaps in the unlocked sprite and enables the button on
 * the first n frames. ChooseLevel runs a coroutine that fades the screen and loads the intro scene
 * matching this object's name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
	int unlockedState;
	public Sprite[] UnlockedLevels = new Sprite[3];
	public GameObject[] GuardianFrames = new GameObject[3];

	void Start()
	{
		// PlayerPrefs gives 0 when the key was never saved, which locks all three frames. Values
		// outside 0 to 3 leave the frames as set in the scene.
		unlockedState = PlayerPrefs.GetInt("UnlockedLevel");

		switch (unlockedState)
		{
			case 0:
				foreach (GameObject frame in GuardianFrames)
					frame.GetComponent<Button>().enabled = false;
				break;
			case 1:
				GuardianFrames[0].GetComponent<Image>().sprite = UnlockedLevels[0];
				GuardianFrames[0].GetComponent<Button>().enabled = true;
				GuardianFrames[1].GetComponent<Button>().enabled = false;
				GuardianFrames[2].GetComponent<Button>().enabled = false;
				break;
			case 2:
				GuardianFrames[0].GetComponent<Image>().sprite = UnlockedLevels[0];
				GuardianFrames[1].GetComponent<Image>().sprite = UnlockedLevels[1];
				GuardianFrames[0].GetComponent<Button>().enabled = true;
				GuardianFrames[1].GetComponent<Button>().enabled = true;
				GuardianFrames[2].GetComponent<Button>().enabled = false;
				break;
			case 3:
				GuardianFrames[0].GetComponent<Image>().sprite = UnlockedLevels[0];
				GuardianFrames[1].GetComponent<Image>().sprite = UnlockedLevels[1];
				GuardianFrames[2].GetComponent<Image>().sprite = UnlockedLevels[2];
				GuardianFrames[0].GetComponent<Button>().enabled = true;
				GuardianFrames[1].GetComponent<Button>().enabled = true;
				GuardianFrames[2].GetComponent<Button>().enabled = true;
				break;
		}
	}

	public void ChooseLevel()
	{
		StartCoroutine(chooseLevel());
	}
	/// <summary>
	/// Object names other than the three checked here do nothing.
	/// </summary>
	IEnumerator chooseLevel()
	{
		if (this.name == "LizardLevel")
		{
			// All three buttons are disabled first, so no second level can be chosen during the
			// two-second fade.
			GuardianFrames[0].GetComponent<Button>().enabled = false;
			GuardianFrames[1].GetComponent<Button>().enabled = false;
			GuardianFrames[2].GetComponent<Button>().enabled = false;

			//screen fade
			iTween.CameraFadeAdd();
			// Fades the camera overlay to fully opaque over two seconds; the matching wait lets
			// the fade finish before the scene changes.
			iTween.CameraFadeTo(1.0f, 2.0f);
			yield return new WaitForSeconds(2);
			//load level
			UnityEngine.SceneManagement.SceneManager.LoadScene("Lizard Intro");
		}

		if (this.name == "SirenLevel")
		{
			GuardianFrames[0].GetComponent<Button>().enabled = false;
			GuardianFrames[1].GetComponent<Button>().enabled = false;
			GuardianFrames[2].GetComponent<Button>().enabled = false;

			//screen fade
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(1.0f, 2.0f);
			yield return new WaitForSeconds(2);
			//load level
			UnityEngine.SceneManagement.SceneManager.LoadScene("Siren Intro");
		}

		if (this.name == "VampireLevel")
		{
			GuardianFrames[0].GetComponent<Button>().enabled = false;
			GuardianFrames[1].GetComponent<Button>().enabled = false;
			GuardianFrames[2].GetComponent<Button>().enabled = false;

			//screen fade
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(1.0f, 2.0f);
			yield return new WaitForSeconds(2);
			//load level
			UnityEngine.SceneManagement.SceneManager.LoadScene("Vampire Intro");
		}
	}
}

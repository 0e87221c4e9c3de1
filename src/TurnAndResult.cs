/*
 * Shows turn banners and end-of-match screens on this object's UI Image and AudioSource. The
 * public methods only start coroutines. The turn coroutines wait two seconds, swap in a sprite and
 * clip, show the image for two seconds and hide it again. The win and lose coroutines fade the
 * BGMusic source, mute it, show the result image with a looping clip, and reveal the end buttons
 * that Start hid.
 */
using UnityEngine;
using System.Collections;

public class TurnAndResult : MonoBehaviour {
	
	public GameObject BGMusic;
	public GameObject RetryBtn;
	public GameObject EndGoMainMenuBtn;
	public GameObject NextLevel;

	public Sprite[] situation = new Sprite[4];
	//0: Victory, 1: Defeat, 2: Your Turn, 3: Siren Turn
	
	public AudioClip[] situationBGM = new AudioClip[4];
	// Use this for initialization
	void Start () {
		NextLevel.SetActive (false);
		RetryBtn.SetActive(false);
		EndGoMainMenuBtn.SetActive(false);
		}
	
	public void YourTurnAttack(){
		StartCoroutine (yourTurnAttack());
	}
	
	public void YourTurnDefend(){
		StartCoroutine (yourTurnDefend());
	}
	
	public void YouWin(){
		StartCoroutine (yourWin());
	}
	
	public void YouLose(){
		StartCoroutine (yourLose());
	}
	
	public IEnumerator yourTurnAttack(){
		yield return new WaitForSeconds (2);
		GetComponent<UnityEngine.UI.Image> ().sprite = situation [2];
		// situationBGM is indexed 0 and 1 by the turn banners and 2 and 3 by the win and lose
		// screens.
		GetComponent<AudioSource> ().clip = situationBGM [0];

		// PlayerPrefs.GetInt returns 0 for a missing key, which silences the clip; a stored
		// SEVolume of 10 gives 0.3.
		GetComponent<AudioSource>().volume = 0.03f * PlayerPrefs.GetInt("SEVolume");
		GetComponent<AudioSource> ().Play ();
		GetComponent<UnityEngine.UI.Image> ().enabled = true;
		yield return new WaitForSeconds (2);
		GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	
	public IEnumerator yourTurnDefend(){
		yield return new WaitForSeconds (2);
		GetComponent<UnityEngine.UI.Image> ().sprite = situation [3];
		GetComponent<AudioSource> ().clip = situationBGM [1];
		GetComponent<AudioSource>().volume = 0.03f * PlayerPrefs.GetInt("SEVolume");
		GetComponent<AudioSource> ().Play ();
		GetComponent<UnityEngine.UI.Image> ().enabled = true;
		yield return new WaitForSeconds (2);
		GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}
	
	public IEnumerator yourWin(){
		int i;
		
		// Five steps of 0.01 at 0.3-second gaps lower the music by 0.05 over 1.5 seconds before it
		// is set to 0.
		for (i = 0; i < 5; i ++) {
			yield return new WaitForSeconds (0.3f);
			BGMusic.GetComponent<AudioSource>().volume -= 0.01f;
		}
		yield return new WaitForSeconds (4);
		BGMusic.GetComponent<AudioSource>().volume = 0.0f;
		GetComponent<UnityEngine.UI.Image> ().sprite = situation [0];
		GetComponent<UnityEngine.UI.Image> ().enabled = true;
		GetComponent <AudioSource> ().clip = situationBGM [2];
		// The result clip is scaled by MusicVolume rather than SEVolume; a stored value of 20
		// gives 0.8.
		GetComponent<AudioSource>().volume = 0.04f * PlayerPrefs.GetInt("MusicVolume");
		GetComponent <AudioSource> ().Play ();
		GetComponent <AudioSource> ().loop = true;
		EndGoMainMenuBtn.SetActive (true);
		NextLevel.SetActive (true);
	}
	
	public IEnumerator yourLose(){
		int i;
		for (i = 0; i < 5; i ++) {
			yield return new WaitForSeconds (0.3f);
			// The lose fade steps by 0.05, a drop of 0.25 over the same 1.5 seconds.
			BGMusic.GetComponent<AudioSource>().volume -= 0.05f;
		}
		yield return new WaitForSeconds (4);
		BGMusic.GetComponent<AudioSource>().volume = 0.0f;
		GetComponent<UnityEngine.UI.Image> ().sprite = situation [1];
		GetComponent<UnityEngine.UI.Image> ().enabled = true;
		GetComponent <AudioSource> ().clip = situationBGM [3];
		GetComponent<AudioSource>().volume = 0.04f * PlayerPrefs.GetInt("MusicVolume");
		GetComponent <AudioSource> ().Play ();
		GetComponent <AudioSource> ().loop = true;
		// Defeat offers retry and main menu, where victory offered next level and main menu.
		RetryBtn.SetActive (true);
		EndGoMainMenuBtn.SetActive (true);
		}
	
}

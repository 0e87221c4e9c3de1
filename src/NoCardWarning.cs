/*
 * Flashes a "no card" picture with a sound for 1.5 seconds, then clears the image and hides
 * thisGameObject again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class NoCardWarning : MonoBehaviour {
    

    public GameObject thisGameObject;
    public Sprite NoCardPic;
    public AudioSource audioSource;

	// Use this for initialization
	void Start () {
        thisGameObject.SetActive(false);
        audioSource = GetComponent<AudioSource>();
        // The volume is 0.03 per saved step, so the loudest setting, 4, gives 0.12.
        audioSource.volume = PlayerPrefs.GetInt("SEVolume") * 0.03f;
	}
	


    public void noCardWarning() {
        StartCoroutine(noCardDraw());
    }
    IEnumerator noCardDraw()
    {
            GetComponent<Image>().sprite = NoCardPic;
            audioSource.Play();
            yield return new WaitForSeconds(1.5f);
            GetComponent<Image>().sprite = null;
            thisGameObject.SetActive(false);


    }
}

/*
 * Fades the scene in, then after three seconds moves this piece upward until it leaves a trigger
 * tagged "Checkpoint". It then fades out and loads the scene named in NextIntro.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MovePieceControlor : MonoBehaviour {
    bool move = true;
    public string NextIntro;
	// Use this for initialization
	void Start () {
        move = true;
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1, 2);
        StartCoroutine(MovePieceUp());
	}
	

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Checkpoint")
        {
            // Disabling the collider stops later trigger exits from starting the scene change
            // again.
            GetComponent<Collider2D>().enabled = false;
            move = false;
            StartCoroutine(ChangeToNextScene());
        }
    }

    IEnumerator MovePieceUp() {
        yield return new WaitForSeconds(3);
        StartCoroutine(MovePiece());
    }

    IEnumerator MovePiece()
    {
        if (move)
        {
            yield return new WaitForSeconds(0.01f);
            Vector3 tempVect = GetComponent<Transform>().position;
            tempVect.y += 0.02f;
            GetComponent<Transform>().position = tempVect;
            // Each step starts the next coroutine, and the chain ends once move is false because
            // the next call skips its body.
            StartCoroutine(MovePiece());
        }
    }

    IEnumerator ChangeToNextScene() {
        yield return new WaitForSeconds(1);
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2.5f);
        SceneManager.LoadScene(NextIntro);
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardFlipper : MonoBehaviour
{
	// Component cache.
	SpriteRenderer spriteRenderer;
	CardModel model;

	// Curve for flip animation eas-in/ease-out.
	public AnimationCurve scaleCurve;

	// Animation duration.
	public float duration = 0.5f;

	// The flip now running, so that a new flip stops it.
	IEnumerator flipping;

	void Awake ()
	{
		spriteRenderer = GetComponent <SpriteRenderer> ();
		model = GetComponent <CardModel> ();
	} //close awake

	public void FlipCard (Sprite startImage, Sprite endImage, int cardIndex)
	{
		if (flipping != null) {
			StopCoroutine (flipping);
		} //close if
		flipping = flip (startImage, endImage, cardIndex);
		StartCoroutine (flipping);
	} //close FlipCard

	public void flip(){

		FlipCard (model.faces [model.cardIndex], model.cardBack, model.cardIndex);

	} //close flip


	//iterate scaleCurve
	IEnumerator flip (Sprite startImage, Sprite endImage, int cardIndex)
	{
		spriteRenderer.sprite = startImage;

		float time = 0f;

		// time runs from 0 to 1 over duration seconds, and the curve drives the card's x scale.
		while (time <= 1f) {
			float scale = scaleCurve.Evaluate (time);
			time += (Time.deltaTime) / duration;

			Vector3 localScale = transform.localScale;
			localScale.x = scale/2.2f;
			transform.localScale = localScale;

			// From the halfway point on, the end sprite shows mid-flip.
			if (time >= 0.5f) {
				spriteRenderer.sprite = endImage;
			} //close if

			// Steps once per physics update.
			yield return new WaitForFixedUpdate ();
		} //endWhile

		// A cardIndex of -1 means finish on the back. Any other value becomes the model's face
		// index.
		if (cardIndex == -1) {
			model.ToggleFace (false); //show back of card on false
		} //close if
		else {
			model.cardIndex = cardIndex;
			model.ToggleFace (true); //show front of card on true
		} //close else

	} //close flip
} //close CardFlipper

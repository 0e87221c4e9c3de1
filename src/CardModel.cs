using UnityEngine;

//Contains the game logic and keeps track of the state. In this case, which face and back it is using.
public class CardModel : MonoBehaviour
{
	// Component cache.
	SpriteRenderer spriteRenderer;

	// Card assets.
	public Sprite[] faces;
	public Sprite cardBack;

	// Store the index of the face used for this card.
	public int cardIndex;
	public int cardRanking;

	/// <summary>
	/// True shows faces[cardIndex], which must be a valid index. False shows the back.
	/// </summary>
	public void ToggleFace (bool showFace)
	{
		if (showFace) {
			spriteRenderer.sprite = faces[cardIndex];
		} //close if
		else {
			spriteRenderer.sprite = cardBack;
		} //close else
	} //close ToggleFace

	/// <summary>
	/// Cached in Awake, which runs before any Start, so ToggleFace has its renderer early.
	/// </summary>
	void Awake ()
	{
		spriteRenderer = GetComponent <SpriteRenderer> ();
	} //close awake
} //close CardModel

/*
 * Shows the front or back sprite of a card according to faceDown.
 */
using UnityEngine;

public class Card : MonoBehaviour {
	public Sprite frontSprite;
	public Sprite backSprite;

	public bool faceDown = false;
	SpriteRenderer spriteRender;
	// Use this for initialization
	void Start () {
		spriteRender = GetComponent<SpriteRenderer>();
			
		if(faceDown)
			spriteRender.sprite = backSprite;
		else
			spriteRender.sprite = frontSprite;
	}
	/// <summary>
	/// Re-applied every frame, so a faceDown change made elsewhere appears on the next frame.
	/// </summary>
	void Update() {	
		if(faceDown)
			spriteRender.sprite = backSprite;
		else
			spriteRender.sprite = frontSprite;
	}
}

/*
 * Shows a cut sprite matching a life count read every frame from a DebugDealer on the life object,
 * choosing the player or enemy count by this object's name.
 */
using UnityEngine;

public class CutScript : MonoBehaviour {
	public GameObject life;
	SpriteRenderer spriteRender;
	public Sprite[] cuts = new Sprite[5];

	// Use this for initialization
	void Start () {
		spriteRender = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Only objects named exactly PlayerCuts or EnemyCuts change; any other name leaves the
		// sprite untouched.
		if (name == "PlayerCuts") {
			if (life.GetComponent<DebugDealer> ().lifePlayer == 1) {
				// Life 1 maps to cuts[0] and life 4 to cuts[3]; 5 or more all show cuts[4], and 0
				// or less keeps the current sprite.
				spriteRender.sprite = cuts [0];
			} else if (life.GetComponent<DebugDealer> ().lifePlayer == 2) {
				spriteRender.sprite = cuts [1];
			} else if (life.GetComponent<DebugDealer> ().lifePlayer == 3) {
				spriteRender.sprite = cuts [2];
			} else if (life.GetComponent<DebugDealer> ().lifePlayer == 4) {
				spriteRender.sprite = cuts [3];
			} else if (life.GetComponent<DebugDealer> ().lifePlayer >= 5) {
				spriteRender.sprite = cuts [4];
			} //close else if
		} else if (name == "EnemyCuts") {
			if (life.GetComponent<DebugDealer> ().lifeEnemy == 1) {
				GetComponent<SpriteRenderer> ().sprite = cuts [0];
			} else if (life.GetComponent<DebugDealer> ().lifeEnemy == 2) {
				spriteRender.sprite = cuts [1];
			} else if (life.GetComponent<DebugDealer> ().lifeEnemy == 3) {
				spriteRender.sprite = cuts [2];
			} else if (life.GetComponent<DebugDealer> ().lifeEnemy == 4) {
				spriteRender.sprite = cuts [3];
			} else if (life.GetComponent<DebugDealer> ().lifeEnemy >= 5) {
				spriteRender.sprite = cuts [4];
			} //close else if
		} //close else if
		
	}
}

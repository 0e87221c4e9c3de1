/*
 * While the dealer's draw count is at least one, tints the scene object named Card plus the player
 * deck's cards[0] value on every frame.
 */
using UnityEngine;
public class HighlightDraw : MonoBehaviour
{
	public GameObject playerDeck;
	public GameObject DebugDealer;
	private int topCard;

	void Start()
	{
	}
	// Update is called once per frame
	void Update()
	{
		if (DebugDealer.GetComponent<DebugDealer>().draw >= 1)
		{
			topCard = playerDeck.GetComponent<CardStack>().cards[0];
			GameObject.Find("Card" + topCard).GetComponent<SpriteRenderer>().color = new Color32(255, 211, 0, 219);
		}
	}
}

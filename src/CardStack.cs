using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pile of card indices, top at 0: a deck as the scene sets it, or a hand that cards are pushed to.
/// CardStackView shows it and listens to its events.
/// </summary>
public class CardStack : MonoBehaviour
{
	public List<int> cards;

	public event CardRemovedEventHandler CardRemoved;
	public event CardRemovedEventHandler CardAdded;

	/// <summary>
	/// Removes and returns the top card; the stack must not be empty.
	/// </summary>
	public int Pop ()
	{
		int card = cards [0];
		cards.RemoveAt (0);
		if (CardRemoved != null) {
			CardRemoved (this, new CardRemovedEventArgs (card));
		} //close if
		return card;
	} //close Pop

	public void Push (int card)
	{
		cards.Add (card);
		if (CardAdded != null) {
			CardAdded (this, new CardRemovedEventArgs (card));
		} //close if
	} //close Push
} //close CardStack

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the CardStack beside it: a deck as a pile of "Card"+index objects (HighlightDraw finds the
/// top card by that name), and a hand by making each pushed card and handing it to handZone.
/// </summary>
public class CardStackView : MonoBehaviour
{
	public GameObject cardPrefab;
	public GameObject handZone;
	/// <summary>
	/// The rank of each card index.
	/// </summary>
	public int[] cardRankings;

	CardStack stack;
	Dictionary<int, GameObject> cardObjects = new Dictionary<int, GameObject> ();

	void Awake ()
	{
		stack = GetComponent<CardStack> ();
		stack.CardRemoved += OnCardRemoved;
		stack.CardAdded += OnCardAdded;
	} //close Awake

	void Start ()
	{
		foreach (int cardIndex in stack.cards) {
			MakeCard (cardIndex);
		} //close foreach
	} //close Start

	GameObject MakeCard (int cardIndex)
	{
		GameObject card = Instantiate (cardPrefab);
		card.name = "Card" + cardIndex;
		card.transform.position = transform.position;
		cardObjects [cardIndex] = card;
		return card;
	} //close MakeCard

	void OnCardRemoved (object sender, CardRemovedEventArgs e)
	{
		if (cardObjects.ContainsKey (e.CardIndex)) {
			Destroy (cardObjects [e.CardIndex]);
			cardObjects.Remove (e.CardIndex);
		} //close if
	} //close OnCardRemoved

	/// <summary>
	/// HandManage places the new card in the first free slot and flips it.
	/// </summary>
	void OnCardAdded (object sender, CardRemovedEventArgs e)
	{
		GameObject card = MakeCard (e.CardIndex);
		CardModel model = card.GetComponent<CardModel> ();
		model.cardIndex = e.CardIndex;
		model.cardRanking = cardRankings [e.CardIndex];
		handZone.GetComponent<HandPosManager> ().HandManage (card);
	} //close OnCardAdded
} //close CardStackView

/*
 * Keeps up to five card slots for one hand zone, each paired with a position transform. HandManage
 * drops a new card into the first free slot and flips it, and HandRearrange closes gaps by
 * shifting cards toward slot 1. Both paths branch on the object's name, PlayerHandZone or
 * EnemyHandZone, to decide how cards are shown and re-anchored.
 */
using UnityEngine;

public class HandPosManager : MonoBehaviour
{
	public Transform posZone1;
	public Transform posZone2;
	public Transform posZone3;
	public Transform posZone4;
	public Transform posZone5;

	public GameObject card1;
	public GameObject card2;
	public GameObject card3;
	public GameObject card4;
	public GameObject card5;

	public AudioSource audioSource;

	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		// PlayerPrefs returns 0 for a missing key, which mutes the source; the default level of 2
		// gives a volume of 0.5.
		audioSource.volume = (0.25f) * PlayerPrefs.GetInt("SEVolume");
	}
	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Fills the slots in order 1 to 5 and stops at the first empty one. If all five are taken, the
	/// card is neither stored nor moved.
	/// </summary>
	public void HandManage(GameObject card)
	{
		if (card1 == null)
		{
			card1 = card;
			card.transform.position = posZone1.transform.position;

			CardFlipping(card1);
		}
		else if (card2 == null)
		{
			card2 = card;
			card.transform.position = posZone2.transform.position;

			CardFlipping(card2);
		}
		else if (card3 == null)
		{
			card3 = card;
			card.transform.position = posZone3.transform.position;

			CardFlipping(card3);
		}
		else if (card4 == null)
		{
			card4 = card;
			card.transform.position = posZone4.transform.position;
			CardFlipping(card4);
		}
		else if (card5 == null)
		{
			card5 = card;
			card.transform.position = posZone5.transform.position;
			CardFlipping(card5);
		}
	}

	public void HandRearrange()
	{
		// Four passes are enough to slide any card into slot 1, because each pass checks the slots
		// left to right. With only card5 set, pass one moves it to slot 4, then pass two to slot
		// 3, pass three to slot 2 and pass four to slot 1.
		for (int i = 0; i <= 3; i++)
		{
			if (card1 == null && card2 != null)
			{
				card2.transform.position = posZone1.transform.position;
				card1 = card2;
				// Re-anchors the moved card at its new spot; zones with any other name skip this
				// step.
				if (this.name == "PlayerHandZone")
					card1.GetComponent<MouseDrag>().FixThePosition();
				else if (this.name == "EnemyHandZone")
					card1.GetComponent<MouseOverEnemyCard>().FixThePosition();
				card2 = null;
			}
			if (card2 == null && card3 != null)
			{
				card3.transform.position = posZone2.transform.position;
				card2 = card3;
				if (this.name == "PlayerHandZone")
					card2.GetComponent<MouseDrag>().FixThePosition();
				else if (this.name == "EnemyHandZone")
					card2.GetComponent<MouseOverEnemyCard>().FixThePosition();
				card3 = null;
			}
			if (card3 == null && card4 != null)
			{
				card4.transform.position = posZone3.transform.position;
				card3 = card4;
				if (this.name == "PlayerHandZone")
					card3.GetComponent<MouseDrag>().FixThePosition();
				else if (this.name == "EnemyHandZone")
					card3.GetComponent<MouseOverEnemyCard>().FixThePosition();
				card4 = null;
			}
			if (card4 == null && card5 != null)
			{
				card5.transform.position = posZone4.transform.position;
				card4 = card5;
				if (this.name == "PlayerHandZone")
					card4.GetComponent<MouseDrag>().FixThePosition();
				else if (this.name == "EnemyHandZone")
					card4.GetComponent<MouseOverEnemyCard>().FixThePosition();
				card5 = null;
			}
		}

	}

	void CardFlipping(GameObject card)
	{
		if (this.name == "PlayerHandZone")
		{
			audioSource.Play();
			card.GetComponent<CardFlipper>().FlipCard(card.GetComponent<CardModel>().cardBack,
				card.GetComponent<CardModel>().faces[card.GetComponent<CardModel>().cardIndex],
				card.GetComponent<CardModel>().cardIndex);
		}
		else if (this.name == "EnemyHandZone")
		{
			audioSource.Play();
			// Enemy cards flip from back to back with index -1, so they stay hidden. Zones with
			// other names play no sound and flip nothing.
			card.GetComponent<CardFlipper>().FlipCard(card.GetComponent<CardModel>().cardBack,
				card.GetComponent<CardModel>().cardBack, -1);
		}
	}
}

/*
 * Picks and plays the enemy's card on each turn of a card duel. Attack and Defend both first copy
 * the enemy hand slots into cardList through ReadHand. They then walk a chain of rank preferences
 * chosen from the two life totals held by DebugDealer. Each step hands its chosen card to
 * posCard.AddCardEnemy, turns it face up and clears cardList, and later steps run only while the
 * drop zone's card4 slot is still null. Defend measures ranks against getPlayerField, the sum of
 * the player's cards already in the drop zone, and Attack may consult CardsPlayedStatistic, which
 * reads ranks recorded in playerPlayedCards.
 */
using UnityEngine;
using System.Collections.Generic;

public class SirenAI : MonoBehaviour
{
 
	public GameObject HandZone;
	public GameObject DropZone;
	public GameObject DebugDealer;
	public GameObject Deck;
	public GameObject PlayerHandZone;
	/// <summary>
	/// Index kept in step with each foreach over cardList, so the matched card can be fetched as
	/// cardList[cont]; the play paths set it back to 0.
	/// </summary>
	private int cont;
	/// <summary>
	/// Enemy hand in slot order card1 to card5 as copied by ReadHand; it is cleared whenever a card
	/// is played from it.
	/// </summary>
	private List<GameObject> cardList = new List<GameObject>();
	/// <summary>
	/// Scratch list that ReadPlayerHandValue clears and refills on every call.
	/// </summary>
	private List<GameObject> playerCardList = new List<GameObject>();
	
	
	//statistic list
	
	public List<int> playerPlayedCards = new List<int>();			//all cards player played
	/// <summary>
	/// Rewritten on each getLowestRank call, then sorted ascending.
	/// </summary>
	public List<int> enemyCardRanks = new List<int>();				//temp card list
	
	
	// Use this for initialization
	void Start () {
		
		// Replaces the list with an empty one, so any ranks set on the component before Start are
		// dropped.
		playerPlayedCards = new List<int>();
	}
	
	public void Attack(){
		// cardList must hold the hand before any rank test below; ReadHand only appends, so this
		// relies on the previous play having cleared the list.
		ReadHand ();	
		
		//If can Knockdown always
		
		if (LastCard() == 1 && Deck.GetComponent<CardStack>().cards.Count == 0) {
			CardRescale(cardList[0]);
			DropZone.GetComponent<posCard>().AddCardEnemy(cardList[0]);
			cardList[0].GetComponent<CardModel>().ToggleFace(true);
			cardList.Clear();
		}
		else{
		
		
			
			//If she is about to die.(AI Life is low)
			if (Life() <= 3 && PlayerLife() <= 2) {
				foreach (GameObject card in cardList) {
					if (getCardRank (card) == 4) {
						Debug.Log ("Siren Attack!");
						CardRescale(cardList[cont]);
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
						cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
						cont = 0;
						// The break must follow Clear, because moving the enumerator on after the
						// list has changed throws InvalidOperationException; every search loop in
						// this class ends the same way.
						break;
					}
					cont ++;
				}
			
			
				// This step and each later fallback run only while the drop zone's card4 slot is
				// null; the same test gates every fallback in Attack and Defend.
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == 3) {
							Debug.Log("Siren Attack! No low rank cards");
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == 2) {
							Debug.Log("Siren Attack! No low rank cards");
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == 5 || getCardRank (card) == 6) {
							Debug.Log("Siren Attack! No low rank cards");
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
			
			
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					Debug.Log("Siren Attacks... no cards.");
					cont = 0;
					DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
					cardList[0].GetComponent<CardModel> ().ToggleFace (true);
					cardList.Clear ();
				}
			
			
			}
			//AI lifepoints are low but players are higher than 3
			else if (Life() <= 3 && PlayerLife() >= 3){
				// Rank the player is guessed to play next, as worked out by CardsPlayedStatistic.
				int mostPossibleCard =  CardsPlayedStatistic();
			
				//1/2 to Read Mind statistics to avoid counters
				if(Random.Range(1,3) == 1){
					Debug.Log("Siren Attacks! Read mind and Counter!");
					//Read your mind avenge
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == mostPossibleCard) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						Debug.Log("Siren Attacks!Read mind: Dual Blade!");
						cont = 0;
						// Tries every pair with j < k (for four cards: 0-1, 0-2, 0-3, 1-2, 1-3,
						// 2-3) for two ranks summing to the guessed rank. After a match, Clear
						// sets Count to 0, so the outer test j <= -2 fails and both loops stop.
						for (int j = 0; j <= cardList.Count - 2; j ++) {
							for (int k = j + 1; k <= cardList.Count - 1; k ++) {
								if (getCardRank (cardList[j]) + getCardRank (cardList[k]) == mostPossibleCard) {
									CardRescale(cardList[j]);
									CardRescale(cardList[k]);
									DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[j]);
									DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[k]);
									cardList[j].GetComponent<CardModel> ().ToggleFace (true);
									cardList[k].GetComponent<CardModel> ().ToggleFace (true);
									cardList.Clear ();
									break;
								}
							}
						}
					}
				
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						Debug.Log("Siren Attacks... read mind but no other cards.");
						cont = 0;
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
						cardList[0].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
					}
				}else{
					//1/2 to Destroy Attacks to show your supremacy
					Debug.Log("Siren Attack to Destroy!");
					// Takes the first card in hand order ranked 6 or 5.
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == 6 || getCardRank (card) == 5) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				
					//NO HIGHRANK CARD add low general card
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						Debug.Log ("Siren Attack to Destroy! But had no high rank");
						cont = 0;
						foreach (GameObject card in cardList) {
							// With no 5 or 6 in hand, any card except rank 1 is played.
							if (getCardRank (card) != 1) {
								CardRescale(cardList[cont]);
								DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
								cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
								cardList.Clear ();
								cont = 0;
								break;
							}
							cont ++;
						}
					}
				
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						Debug.Log("Siren Attack to Destroy! But only rank 1...");
						cont = 0;
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
						cardList[0].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
					
					}
				}
			//end of else cases
			}
			else{
			
				// Reached only when Life() is above 3; plays the first card ranked 2, 3 or 4.
				foreach (GameObject card in cardList) {
					if (getCardRank (card) == 2 || getCardRank (card) == 3 || getCardRank (card) == 4) {
						Debug.Log ("Siren Attack! But she is low health...");
						CardRescale(cardList[cont]);
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
						cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
						cont = 0;
						break;
					}
					cont ++;
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					Debug.Log ("Siren Attack! But she is low health... and only high rank or low");
					cont = 0;
					DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
					cardList[0].GetComponent<CardModel> ().ToggleFace (true);
					cardList.Clear ();
				}
			}
			
			
		}
		
	}
	
	public void Defend(){
		ReadHand ();	
		
		//If can Knockdown always
		
		if (LastCard() == 1 && Deck.GetComponent<CardStack>().cards.Count == 0) {
			CardRescale(cardList[0]);
			DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
			cardList[0].GetComponent<CardModel> ().ToggleFace (true);
			cardList.Clear ();
		}
		else{
		
			
		
		
		
			//If she is almost to win.(AI Life is high)
			if (Life() == 4) {
				foreach (GameObject card in cardList) {
					if (getCardRank (card) == 1) {
						CardRescale(cardList[cont]);
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
						cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
						cont = 0;
						break;
					}
					cont ++;
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
					
						//Equal or higher card to bellow the dealt rank.
						if (getCardRank (card) == getPlayerField () + 1) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
					
						//Equal or higher card to bellow the dealt rank.
						if (getCardRank (card) > getPlayerField()) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
				///Try with two cards (one is out of the consition) that can be above the player cards
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					// Same pair walk as in Attack, but any sum above the field counts; with a
					// field of 5, ranks 2 and 4 (sum 6) match.
					for (int j = 0; j <= cardList.Count - 2; j ++) {
						for (int k = j + 1; k <= cardList.Count - 1; k ++) {
							if (getCardRank (cardList[j]) + getCardRank (cardList[k]) > getPlayerField()) {
								CardRescale(cardList[j]);
								CardRescale(cardList[k]);
								DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[j]);
								DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[k]);
								cardList[j].GetComponent<CardModel> ().ToggleFace (true);
								cardList[k].GetComponent<CardModel> ().ToggleFace (true);
								cardList.Clear ();
								break;
							}
						}
					}
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
	
					CardRescale(cardList[0]);
					DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
					cardList[0].GetComponent<CardModel> ().ToggleFace (true);
					cardList.Clear ();
				
				}
			}else if (Life()==2 || Life()==3){
			
				cont = 0;
				foreach (GameObject card in cardList) {
					//Equal or higher card to bellow the dealt rank.
					if (getCardRank (card) == getPlayerField () + 1) {
						CardRescale(cardList[cont]);
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
						cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
						cont = 0;
						break;
					}
					cont ++;
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == 1) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
					
						//Equal or higher card to bellow the dealt rank.
						if (getCardRank (card) > getPlayerField()) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
					cont = 0;
				
				}
			
				if (DropZone.GetComponent<posCard> ().card4 == null) {
					cont = 0;
					foreach (GameObject card in cardList) {
						// getLowestRank skips rank 1, so a hand ranked 1, 3 and 5 plays the 3.
						if (getCardRank (card) == getLowestRank()) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				}
			}else if (Life()<2){
				
				bool highCard = false; //To avoid Dual Blade
				
				// Scans the whole hand without stopping and sets the flag if any card is ranked 4,
				// 5 or 6.
				foreach (GameObject card in cardList) {
					if (getCardRank (card) == 4 || getCardRank (card) == 5 || getCardRank (card) == 6) {
						highCard = true;
					}
				}
				
				// With a high card present, a 2 or 3 goes first and a 4 or 5 after it; rank 6 is
				// reached only through the first-card fallback.
				if(highCard == true){
					//Dual option
					cont = 0;
				
					foreach (GameObject card in cardList) {
						if (getCardRank (card) == 2 || getCardRank (card) == 3) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
				
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						cont = 0;
						foreach (GameObject card in cardList) {
							if (getCardRank (card) == 4 || getCardRank (card) == 5) {
								CardRescale(cardList[cont]);
								DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
								cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
								cardList.Clear ();
								cont = 0;
								break;
							}
							cont ++;
						}
					}
				
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						cont = 0;
						CardRescale(cardList[0]);
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
						cardList[0].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
					
					}
				}else{
					
					// No card above rank 3: aim for exactly one above the field total, else play
					// the first card.
					foreach (GameObject card in cardList) {
						//Equal or higher card to bellow the dealt rank.
						if (getCardRank (card) == getPlayerField() + 1) {
							CardRescale(cardList[cont]);
							DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[cont]);
							cardList[cont].GetComponent<CardModel> ().ToggleFace (true);
							cardList.Clear ();
							cont = 0;
							break;
						}
						cont ++;
					}
					
					if (DropZone.GetComponent<posCard> ().card4 == null) {
						cont = 0;
						CardRescale(cardList[0]);
						DropZone.GetComponent<posCard> ().AddCardEnemy (cardList[0]);
						cardList[0].GetComponent<CardModel> ().ToggleFace (true);
						cardList.Clear ();
					
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Counts the filled enemy hand slots, from 0 to 5, straight from HandZone rather than from
	/// cardList, so it does not depend on ReadHand.
	/// </summary>
	public int LastCard(){
		
		int handCount = 0;
		
		if (HandZone.GetComponent<HandPosManager> ().card1 != null) {
			handCount ++;
		}
		if (HandZone.GetComponent<HandPosManager> ().card2 != null) {
			handCount ++;
		}
		if (HandZone.GetComponent<HandPosManager> ().card3 != null) {
			handCount ++;
		}
		if (HandZone.GetComponent<HandPosManager> ().card4 != null) {
			handCount ++;
		}
		if (HandZone.GetComponent<HandPosManager> ().card5 != null) {
			handCount ++;
		}
		return handCount;
	}
	
	/// <summary>
	/// Appends each non-null enemy slot in order card1 to card5 without clearing first, so index 0
	/// is the lowest-numbered filled slot.
	/// </summary>
	public void ReadHand(){
		if (HandZone.GetComponent<HandPosManager> ().card1 != null) {
			cardList.Add(HandZone.GetComponent<HandPosManager> ().card1);
		}
		if (HandZone.GetComponent<HandPosManager> ().card2 != null) {
			cardList.Add(HandZone.GetComponent<HandPosManager> ().card2);
		}
		if (HandZone.GetComponent<HandPosManager> ().card3 != null) {
			cardList.Add(HandZone.GetComponent<HandPosManager> ().card3);
		}
		if (HandZone.GetComponent<HandPosManager> ().card4 != null) {
			cardList.Add(HandZone.GetComponent<HandPosManager> ().card4);
		}
		if (HandZone.GetComponent<HandPosManager> ().card5 != null) {
			cardList.Add(HandZone.GetComponent<HandPosManager> ().card5);
		}
	}
	
	public int getCardRank(GameObject card){
		return card.GetComponent<CardModel>().cardRanking;
		
	}
	
	/// <summary>
	/// Sums the ranks of the player's cards in the drop zone. card1 is read without a null check
	/// and must be filled; card2 is added if present, and card3 only when card2 is present. Ranks
	/// 2, 3 and 1 give 6.
	/// </summary>
	public int getPlayerField(){
		int field = 0;
		
		
		field += DropZone.GetComponent<posCard> ().card1.GetComponent<CardModel> ().cardRanking;
		
		if (DropZone.GetComponent<posCard> ().card2 != null) {
			field += DropZone.GetComponent<posCard> ().card2.GetComponent<CardModel> ().cardRanking;
			if (DropZone.GetComponent<posCard> ().card3 != null) {
				field += DropZone.GetComponent<posCard> ().card3.GetComponent<CardModel> ().cardRanking;
			}
		}
		
		return field;
		
	}
	
	
	/// <summary>
	/// Read from DebugDealer on every call, so each test in a condition sees the current value.
	/// </summary>
	public int Life(){
		return DebugDealer.GetComponent<DebugDealer> ().lifeEnemy;	
	}
	
	public int PlayerLife(){
		return DebugDealer.GetComponent<DebugDealer> ().lifePlayer;
	}
	
	/// <summary>
	/// Gives the card, and this object's own transform, the same fixed local scale of 0.45 by 0.35.
	/// </summary>
	public void CardRescale(GameObject card){
		
		Vector3 scaleChange = new Vector3 (0.45f, 0.35f, 1);   
		transform.localScale = scaleChange;
		card.transform.localScale = scaleChange;
	}
	
	
	/// <summary>
	/// Rebuilds playerCardList from the player's hand slots and returns the highest rank among
	/// them, or 0 when every slot is empty.
	/// </summary>
	public int ReadPlayerHandValue(){
		int highCard = 0;
		playerCardList.Clear ();
		
		if (PlayerHandZone.GetComponent<HandPosManager> ().card1 != null) {
			playerCardList.Add(PlayerHandZone.GetComponent<HandPosManager> ().card1);
		}
		if (PlayerHandZone.GetComponent<HandPosManager> ().card2 != null) {
			playerCardList.Add(PlayerHandZone.GetComponent<HandPosManager> ().card2);
		}
		if (PlayerHandZone.GetComponent<HandPosManager> ().card3 != null) {
			playerCardList.Add(PlayerHandZone.GetComponent<HandPosManager> ().card3);
		}
		if (PlayerHandZone.GetComponent<HandPosManager> ().card4 != null) {
			playerCardList.Add(PlayerHandZone.GetComponent<HandPosManager> ().card4);
		}
		if (PlayerHandZone.GetComponent<HandPosManager> ().card5 != null) {
			playerCardList.Add(PlayerHandZone.GetComponent<HandPosManager> ().card5);
		}
		
		foreach (GameObject card in playerCardList) {
			if (getCardRank (card) > highCard) {
				highCard = getCardRank (card);
						
			}
		}
		
		return highCard;
	}
	
	/// <summary>
	/// Copies the hand ranks, sorts them ascending and returns the first that is not 1. Ranks 1, 1,
	/// 3, 5 give 3; an empty cardList or a hand of only rank 1 cards gives 0.
	/// </summary>
	public int getLowestRank(){
		enemyCardRanks.Clear ();
		int low = 0;
		foreach(GameObject temp in cardList){
			enemyCardRanks.Add(temp.GetComponent<CardModel> ().cardRanking);
		}
		
		enemyCardRanks.Sort ();
		
		foreach (int number in enemyCardRanks) {
			if (number != 1) {
				low = number;
				break;
			}
		}
		return low;
	}
	
	//return high probability card to be played by player
	public int CardsPlayedStatistic(){
		
		int zeroCount = 0;	//zero change to five
		int valueCount = 0;    //sum of played ranks above 1
		int totalCardCount = 0;
		float avgCardValue = 0;
		
		//count zero for five
		foreach (int card in playerPlayedCards) {
			if (card == 1) {
				zeroCount ++;
			}
			
			if (zeroCount >= 2) {
				return 5;		//more than 1 player plays zero, go for five
			}
		}
		
		//count decimal
		foreach (int card in playerPlayedCards) {
			totalCardCount++;
			if (card > 1) {
				valueCount += card;
				
			}
		}
		avgCardValue = Mathf.Round((float)valueCount / totalCardCount);
		return (int)avgCardValue;
	}	
}

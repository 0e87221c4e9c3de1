/*
 * Picks and plays the lizard boss's card onto the drop zone, for an attack or a defence. Both
 * moves first copy the hand zone's filled slots into cardList with ReadHand. They then choose a
 * card from the boss's life value, the ranks in its hand and, when defending, the sum of ranks
 * already in the drop zone. The chosen card is rescaled, handed to the drop zone's AddCardEnemy
 * and turned face up, and cardList is cleared after each pick so the next call starts from the
 * current hand.
 */
using System.Collections.Generic;
using UnityEngine;

public class LizardAI : MonoBehaviour
{
    public GameObject HandZone;
    public GameObject DropZone;
    public GameObject DebugDealer;
    public GameObject Deck;
    /// <summary>
    /// ReadHand fills this without clearing it, so it has to be cleared after every pick or the
    /// next read would append duplicates.
    /// </summary>
    List<GameObject> cardList = new List<GameObject>();
    /// <summary>
    /// randomCard holds either a list index or a 1-to-3 roll. cont is the position inside the
    /// current foreach and carries over between calls.
    /// </summary>
    private int randomCard, cont;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void Attack()
    {
        ReadHand();
        // LastCard counts the filled hand slots, so this branch needs exactly one card left in
        // hand and no cards in the deck.
        if (LastCard() == 1 && Deck.GetComponent<CardStack>().cards.Count == 0) //Get the last card
        {
            CardRescale(cardList[0]);
            DropZone.GetComponent<posCard>().AddCardEnemy(cardList[0]);  //Only one card in deck, no choice
            cardList[0].GetComponent<CardModel>().ToggleFace(true);
            cardList.Clear();
        }
        else if (Life() < 4) //If ally's life is normal, AI will try to spam mid-ranked cards
        {
            // Plays the first hand card ranked 2, 3 or 4. cont follows the loop, so cardList[cont]
            // is that same card, as long as cont was 0 when the loop began.
            foreach (GameObject card in cardList)
            {
                if (getCardRank(card) == 3 || getCardRank(card) == 2 || getCardRank(card) == 4)
                {
                    Debug.Log("Lizard Attack!");
                    CardRescale(cardList[cont]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                    cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                    cardList.Clear();
                    cont = 0;
                    break;
                }
                cont++;
            }

            // If the drop zone's card4 slot is still empty, no card was placed above, so one is
            // picked at random. Range(0, Count) yields an index from 0 to Count minus 1.
            if (DropZone.GetComponent<posCard>().card4 == null) { 

                Debug.Log("Lizard Attack! Random");
                randomCard = Random.Range(0, cardList.Count);
                CardRescale(cardList[randomCard]);
                DropZone.GetComponent<posCard>().AddCardEnemy(cardList[randomCard]);
                cardList[randomCard].GetComponent<CardModel>().ToggleFace(true);
                cardList.Clear();
                cont = 0;
            }
        }
        else if (Life() == 4) //If low life, start massive spamming!
        {
            // At life 4 the first card ranked above 1 is played; if none qualifies, the card4
            // check below falls back to the first card in the list. Life values above 4 match
            // neither branch, so no card is played.
            foreach (GameObject card in cardList)
            {
                Debug.Log("Lizard Attack! Low Health!");
                if (getCardRank(card) > 1)
                {
                    CardRescale(cardList[cont]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                    cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                    cardList.Clear();
                    cont = 0;
                    break;
                }
                cont++;
            }

            if (DropZone.GetComponent<posCard>().card4 == null) { 

                Debug.Log("Lizard Attack! Random");
                CardRescale(cardList[0]);
                DropZone.GetComponent<posCard>().AddCardEnemy(cardList[0]);
                cardList[0].GetComponent<CardModel>().ToggleFace(true);
                cardList.Clear();
                cont = 0;
            }
        }
    }

    public void Defend()
    {
        ReadHand();
        // Same single-card rule as in Attack.
        if (LastCard() == 1 && Deck.GetComponent<CardStack>().cards.Count == 0) //Get the last card
        {

            CardRescale(cardList[0]);
            DropZone.GetComponent<posCard>().AddCardEnemy(cardList[0]);  //Only one card in deck, no choice
            cardList[0].GetComponent<CardModel>().ToggleFace(true);
            cardList.Clear();
        }

        else
        {
            // At life 4 the boss tries three steps in turn, and each runs only while card4 is
            // still empty. It tries a card ranked above the player's field total, then a rank 1
            // card, then a random card.
            if (Life() == 4) //If low life, start massive defense!
            {
                foreach (GameObject card in cardList)
                {
                    Debug.Log("Lizard Defend! Low Health!");
                    // For example, field cards ranked 2 and 3 sum to 5, so the first hand card
                    // ranked 6 or more is chosen.
                    if (getCardRank(card) > getPlayerField())
                    {
                        CardRescale(cardList[cont]);
                        DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                        cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                        cardList.Clear();
                        cont = 0;
                        break;
                    }
                    cont++;
                }

                if (DropZone.GetComponent<posCard>().card4 == null) //First option wasn't available, skip to smaller mode.
                {

                    Debug.Log("Lizard Defend! Low Health! Maximum Defense");
                    // The first loop ran through the whole list without a pick, leaving cont at
                    // the list's count, so cont is reset before indexing again.
                    cont = 0;
                    foreach (GameObject card in cardList)
                    {

                        if (getCardRank(card) == 1) //At this point, the ally' field is "6" or more so we can only put 2's to block.
                        {
                            CardRescale(cardList[cont]);
                            DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                            cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                            cardList.Clear();
                            cont = 0;
                            break;
                        }
                        cont++;
                    }
                }

                if (DropZone.GetComponent<posCard>().card4 == null) //Second option fail, pick a random card...
                {
                    Debug.Log("Lizard Defend! Low Health! I'm Done for!");
                    randomCard = Random.Range(0, cardList.Count);
                    CardRescale(cardList[randomCard]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[randomCard]);
                    cardList[randomCard].GetComponent<CardModel>().ToggleFace(true);
                    cardList.Clear();
                    cont = 0;
                }
            }

            // This test runs after the Life() == 4 block, not as an else. The two values cannot
            // both hold, so only one block plays a card.
            if (Life() < 4) //If ally's life is normal, AI will try to defend with small amounts of points.
            {
                // Integer Range(1, 4) yields 1, 2 or 3, so the rank-based defence runs only on a
                // roll of 1.
                randomCard = Random.Range(1, 4); //33% to make a smart move
                if (randomCard == 1)
                {
                    foreach (GameObject card in cardList)
                    {
                        Debug.Log("Lizard Defend! Smart Defense!");
                        if (getCardRank(card) > getPlayerField())
                        {
                            CardRescale(cardList[cont]);
                            DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                            cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                            cardList.Clear();
                            cont = 0;
                            break;
                        }
                        cont++;
                    }

                    if (DropZone.GetComponent<posCard>().card4 == null) //First option wasn't viable, skip to smaller mode.
                    {

                        Debug.Log("Lizard Defend! Smart Defense failed...");
                        randomCard = Random.Range(0, cardList.Count);
                        CardRescale(cardList[randomCard]);
                        DropZone.GetComponent<posCard>().AddCardEnemy(cardList[randomCard]);
                        cardList[randomCard].GetComponent<CardModel>().ToggleFace(true);
                        cardList.Clear();
                        cont = 0;
                    }
                }
                else //Otherwise, use a random card...
                {
                    Debug.Log("Lizard Defend! Lizard is bad!");
                    randomCard = Random.Range(0, cardList.Count);
                    CardRescale(cardList[randomCard]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[randomCard]);
                    cardList[randomCard].GetComponent<CardModel>().ToggleFace(true);
                    cardList.Clear();
                    cont = 0;
                }
            }
        }
}

    /// <summary>
    /// Counts the non-null slots of the hand zone, from 0 to 5.
    /// </summary>
    public int LastCard() //Method to check how many cards are left.
    {
        int count = 0;
        if (HandZone.GetComponent<HandPosManager>().card1 != null)
            count++;
        if (HandZone.GetComponent<HandPosManager>().card2 != null)
            count++;
        if (HandZone.GetComponent<HandPosManager>().card3 != null)
            count++;
        if (HandZone.GetComponent<HandPosManager>().card4 != null)
            count++;
        if (HandZone.GetComponent<HandPosManager>().card5 != null)
            count++;

        return count;
    }

    /// <summary>
    /// Appends cards in slot order 1 to 5 and skips empty slots, so list indices need not match
    /// slot numbers. With slots 1 and 3 filled, card3 sits at index 1.
    /// </summary>
    public void ReadHand() //Method to convert hand into a list so be read/fed into an array, it's easier.
    {
        if (HandZone.GetComponent<HandPosManager>().card1 != null)
            cardList.Add(HandZone.GetComponent<HandPosManager>().card1);
        if (HandZone.GetComponent<HandPosManager>().card2 != null)
            cardList.Add(HandZone.GetComponent<HandPosManager>().card2);
        if (HandZone.GetComponent<HandPosManager>().card3 != null)
            cardList.Add(HandZone.GetComponent<HandPosManager>().card3);
        if (HandZone.GetComponent<HandPosManager>().card4 != null)
            cardList.Add(HandZone.GetComponent<HandPosManager>().card4);
        if (HandZone.GetComponent<HandPosManager>().card5 != null)
            cardList.Add(HandZone.GetComponent<HandPosManager>().card5);
    }
    public int getCardRank(GameObject card) //Return value of rank
    {
        return card.GetComponent<CardModel>().cardRanking;
    }

    /// <summary>
    /// Reads card1 with no null check, so at least that slot must be filled. card3 is added only
    /// when card2 is also present.
    /// </summary>
    public int getPlayerField() //Sums the cards in the player field for defense basing.
    {
        int count = 0;
        count += DropZone.GetComponent<posCard>().card1.GetComponent<CardModel>().cardRanking;
        if (DropZone.GetComponent<posCard>().card2 != null)
        {
            count += DropZone.GetComponent<posCard>().card2.GetComponent<CardModel>().cardRanking;
            if (DropZone.GetComponent<posCard>().card3 != null)
            {
                count += DropZone.GetComponent<posCard>().card3.GetComponent<CardModel>().cardRanking;
            }
        }
        return count;
    }

    public int Life() //Return AI's life.
    {
        return DebugDealer.GetComponent<DebugDealer>().lifeEnemy;
    }

    /// <summary>
    /// Applies the same 0.45 by 0.35 scale to the card and to this AI's own transform.
    /// </summary>
    public void CardRescale(GameObject card)
    {
        Vector3 size = new Vector3(0.45f, 0.35f, 1f);
        transform.localScale = size;
        card.transform.localScale = size;
    }
}

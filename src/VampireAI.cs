/*
 * Chooses and plays the enemy's cards in a card game, reading its hand from HandZone and putting
 * cards into the enemy slots of DropZone. Attack and Defend are the entry points: each refreshes
 * cardList with ReadHand, then picks a strategy from the two life totals held by DebugDealer. Each
 * strategy tries candidate plays in order and moves on only while NoCardPlayed reports that
 * DropZone's first enemy slot is still empty. A successful play also clears cardList, so later
 * tries in the same chain find no cards. Ranks are chosen from the player's recorded plays in
 * playerPlayedCards, the player's cards on the table, and helpers that sort the hand's ranks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VampireAI : MonoBehaviour
{
    public GameObject HandZone;
    public GameObject DropZone;
    public GameObject DebugDealer;
    public GameObject Deck;
    public GameObject PlayerHandZone;
    /// <summary>
    /// Shared index used while walking cardList in CardRankTryPlay and TenebrisSong; it is reset to
    /// 0 before and after each walk.
    /// </summary>
    private int cont;
    /// <summary>
    /// Filled afresh by ReadHand and emptied by every successful play.
    /// </summary>
    private List<GameObject> cardList = new List<GameObject>();
    private List<GameObject> playerCardList = new List<GameObject>();
    /// <summary>
    /// Ranks the player has played. Start replaces any inspector contents with an empty list;
    /// RankOneOver and CardsPlayedStatistic read it.
    /// </summary>
    public List<int> playerPlayedCards = new List<int>();
    /// <summary>
    /// Scratch list that getLowestRank, getBestCard and getSuperiorRank each rebuild from cardList
    /// and sort.
    /// </summary>
    public List<int> enemyCardRanks = new List<int>();

    // Use this for initialization
    void Start ()
    {
        playerPlayedCards = new List<int>();
    }

    public void Attack()
    {
        // ReadHand must run first, because every later step reads cardList.
        ReadHand();

        // With one card in hand and an empty deck, that card is played outright, whatever the life
        // totals.
        if (LastCard() == 1 && Deck.GetComponent<CardStack>().cards.Count == 0)
        {
            CardRescale(cardList[0]);
            DropZone.GetComponent<posCard>().AddCardEnemy(cardList[0]);
            cardList[0].GetComponent<CardModel>().ToggleFace(true);
            cardList.Clear();
            
        }

        else if (Life() <= 3 && PlayerLife() <= 2)
        {
           // Enemy life 3 with player life 2 comes here; enemy life 3 with player life 3 goes to
           // MidRangeAttackProtocol; enemy life 4 or more goes to Bloodthirst.
           EarlyAttackProtocol();
        }


        else if (Life() <= 3 && PlayerLife() >= 3)
        {
            MidRangeAttackProtocol();
        }

        else
        {
            Bloodthirst();
        }

    }

    public void Defend()
    {
        ReadHand();

        if (LastCard() == 1 && Deck.GetComponent<CardStack>().cards.Count == 0)
        {

            CardRescale(cardList[0]);
            DropZone.GetComponent<posCard>().AddCardEnemy(cardList[0]);
            cardList[0].GetComponent<CardModel>().ToggleFace(true);
            cardList.Clear();

        }

        else if (Life() == 4)
        {
           // Enemy life 4 uses TenebrisSong, 2 or 3 uses MidRangeDefenseProtocol, and below 2 uses
           // EarlyDefenseProtocol; a life above 4 matches no branch, and nothing is played.
           TenebrisSong();
        }

        else if (Life() == 2 || Life() == 3)
        {
           MidRangeDefenseProtocol();
        }

        else if (Life() < 2)
        {
           EarlyDefenseProtocol();
        }
        
    }


    public int LastCard()
    {
        // Counts filled hand slots, from 0 to 5; Attack and Defend compare the count with 1.
        int lastCards = 0;
        if (HandZone.GetComponent<HandPosManager>().card1 != null)
        {
            lastCards++;
        }

        if (HandZone.GetComponent<HandPosManager>().card2 != null)
        {
            lastCards++;
        }

        if (HandZone.GetComponent<HandPosManager>().card3 != null)
        {
            lastCards++;
        }

        if (HandZone.GetComponent<HandPosManager>().card4 != null)
        {
            lastCards++;
        }

        if (HandZone.GetComponent<HandPosManager>().card5 != null)
        {
            lastCards++;
        }

        return lastCards;
    }

    /// <summary>
    /// Clears cardList first, so a move that played nothing leaves no card listed twice.
    /// </summary>
    public void ReadHand()
    {
        cardList.Clear();

        // Slots are read in order from card1 to card5 and empty ones are skipped, so cardList
        // keeps hand order and first-match plays pick the earliest slot.
        if (HandZone.GetComponent<HandPosManager>().card1 != null)
        {
            cardList.Add(HandZone.GetComponent<HandPosManager>().card1);
        }

        if (HandZone.GetComponent<HandPosManager>().card2 != null)
        {
            cardList.Add(HandZone.GetComponent<HandPosManager>().card2);
        }

        if (HandZone.GetComponent<HandPosManager>().card3 != null)
        {
            cardList.Add(HandZone.GetComponent<HandPosManager>().card3);
        }

        if (HandZone.GetComponent<HandPosManager>().card4 != null)
        {
            cardList.Add(HandZone.GetComponent<HandPosManager>().card4);
        }

        if (HandZone.GetComponent<HandPosManager>().card5 != null)
        {
            cardList.Add(HandZone.GetComponent<HandPosManager>().card5);
        }
        
    }

    public int getCardRank(GameObject card)
    {
            return card.GetComponent<CardModel>().cardRanking;

    }

    public int getPlayerField()
    {
        int playerFieldValue = 0;

        // card1 is read without a null check, so the player must already have a card on the table.
        // Later slots count only when every earlier one is filled, matching posCard.AddCard's fill
        // order; ranks 2 and 3 give a field of 5.
        playerFieldValue += DropZone.GetComponent<posCard>().card1.GetComponent<CardModel>().cardRanking;

        if (DropZone.GetComponent<posCard>().card2 != null)
        {
            playerFieldValue += DropZone.GetComponent<posCard>().card2.GetComponent<CardModel>().cardRanking;

            if (DropZone.GetComponent<posCard>().card3 != null)
            {
                playerFieldValue += DropZone.GetComponent<posCard>().card3.GetComponent<CardModel>().cardRanking;
            }
        }

        return playerFieldValue;
    }

    public int Life()
    {
        return DebugDealer.GetComponent<DebugDealer>().lifeEnemy;

    }

    public int PlayerLife()
    {
        return DebugDealer.GetComponent<DebugDealer>().lifePlayer;

    }

    public void CardRescale(GameObject card)
    {
        Vector3 newscale = new Vector3(0.45f, 0.35f, 1);

        // Sets this GameObject's own scale as well as the card's.
        transform.localScale = newscale;
        card.transform.localScale = newscale;
    }

    public void EarlyAttackProtocol()
    {
        // If the player has played two or more 1s, try a 5 first, then the highest card in hand.
        if (RankOneOver())
        {
            CardRankTryPlay(5);

            if (NoCardPlayed())
            {
                CardRankTryPlay(getBestCard());

            }
        }
        else if (playerPlayedCards.Count >= 3)
        {

            // RankOneOver was false, so CardsPlayedStatistic returns the rounded average here
            // rather than its fixed 5.
            CardRankTryPlay(CardsPlayedStatistic());

            if (NoCardPlayed())
            {
                // Fallbacks: the lowest card other than a 1, then a 1 itself.
                CardRankTryPlay(getLowestRank());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
        else
        {
            CardRankTryPlay(getLowestRank());

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
    }

    /// <summary>
    /// With fewer than three recorded plays and no rank-1 case, the lowest card is played, as in
    /// EarlyAttackProtocol.
    /// </summary>
    public void MidRangeAttackProtocol()
    {
        if (RankOneOver())
        {
            CardRankTryPlay(5);

            if (NoCardPlayed())
            {
                CardRankTryPlay(getBestCard());

            }
        }
        else if (playerPlayedCards.Count >= 3)
        {

            // Aims one above the player's average. Failing that, MultiCardPlay(average - 1) looks
            // for two cards summing to the average itself: with an average of 4, it tries a 5,
            // then a pair such as 2 + 2.
            CardRankTryPlay(CardsPlayedStatistic() + 1);

            if (NoCardPlayed())
            {
                MultiCardPlay(CardsPlayedStatistic() - 1);

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(getLowestRank());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
        else
        {
            CardRankTryPlay(getLowestRank());

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
    }

    public void Bloodthirst()
    {
        if (RankOneOver())
        {
            CardRankTryPlay(5);

            if (NoCardPlayed())
            {
                CardRankTryPlay(getBestCard());

            }
        }
        else if (playerPlayedCards.Count >= 3)
        {

            // Aims one rank below the player's average.
            CardRankTryPlay(CardsPlayedStatistic() - 1);

            // The pair try needs player life 4 and at least three cards still listed; after a
            // successful single play cardList is empty, so the try is skipped.
            if (PlayerLife() == 4 && cardList.Count >= 3)
            {
                if (NoCardPlayed())
                {
                    MultiCardPlay(CardsPlayedStatistic() - 1);

                }
            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(getLowestRank());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
        else
        {
            CardRankTryPlay(getLowestRank());

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
    }


    public int CardsPlayedStatistic()
    {
        int rankOneCount = 0;
        int totalCardValue = 0;
        int playedCount = 0;
        float averageValue = 0;

        foreach(int cardplayed in playerPlayedCards)
        {

            if(cardplayed == 1)
            {
                rankOneCount += 1;
            }
            
        }

        // Two or more rank-1 plays return 5 outright.
        if(rankOneCount >= 2)
        {
            return 5;
        }

        // Rank-1 plays add nothing to the sum but still count toward the divisor: [1, 3, 4] gives
        // 7 / 3 = 2.33, which rounds to 2.
        foreach (int cardplayed in playerPlayedCards)
        {
            playedCount += 1;
            if (cardplayed > 1)
            {
                totalCardValue += cardplayed;
            }
        }

        // With an empty list, playedCount is 0; the float division gives NaN and the cast result
        // is undefined.
        averageValue = Mathf.Round((float)totalCardValue / playedCount);

        return (int)averageValue;
    }


    public int getLowestRank()
    {
        int result = 0;

        enemyCardRanks.Clear();

        foreach (GameObject card in cardList)
        {
            enemyCardRanks.Add(card.GetComponent<CardModel>().cardRanking);
        }

        

        //Once the cardranks are collected, Sort the Int list from Low to HIGH
        enemyCardRanks.Sort();

        //Selects the Lowest possible Card different from a 1
        foreach(int rank in enemyCardRanks)
        {
            // Skips rank 1: a hand of [1, 1, 4, 2] sorts to [1, 1, 2, 4] and returns 2; a hand of
            // only 1s, or no cards at all, leaves 0.
            if (rank != 1)
            {
                result = rank;
                break;
            }

        }
        
        return result;
    }


    /// <summary>
    /// cardList must not be empty, because the last element of the sorted ranks is read without a
    /// check.
    /// </summary>
    public int getBestCard()
    {
        int result = 0;

        enemyCardRanks.Clear();

        foreach (GameObject card in cardList)
        {
            enemyCardRanks.Add(card.GetComponent<CardModel>().cardRanking);
        }



        //Once the cardranks are collected, Sort the Int list from Low to HIGH
        enemyCardRanks.Sort();

        //Selects the Highest possible Card
        result = enemyCardRanks[enemyCardRanks.Count-1];
            
        

        return result;
    }

    public int getSuperiorRank(int playerField)
    {
        int result = 0;

        enemyCardRanks.Clear();

        foreach (GameObject card in cardList)
        {
            enemyCardRanks.Add(card.GetComponent<CardModel>().cardRanking);
        }



        //Once the cardranks are collected, Sort the Int list from Low to HIGH
        enemyCardRanks.Sort();

        //Selects the Lowest possible Card higher than the player field
        foreach (int rank in enemyCardRanks)
        {
            // Returns the smallest rank above the field: a field of 3 with ranks [1, 2, 5, 6]
            // gives 5.
            if (rank > playerField)
            {
                result = rank;
                return result;
            }

        }

        // Reached only when no card beats the field, so no card in hand has this rank; the
        // CardRankTryPlay that follows plays nothing, and the caller's fallbacks run.
        return playerField + 1;
    }

    public bool GoodHandCheck()
    {
        bool goodhand = false;
        int highCards = 0;
        

        foreach (GameObject card in cardList)
        {
                // Counts cards of rank 5 or 6; two or more make a good hand, and exactly one
                // leaves the result false.
                if (getCardRank(card) == 5 || getCardRank(card) == 6)
                {
                    highCards++;

                }
            
        }

        if(highCards == 0)
        {
            goodhand = false;
        }
        else if(highCards >= 2)
        {
            goodhand = true;
        }

        

        return goodhand;
    }

    public bool BestHandCheck()
    {
        bool besthand = false;
        int highCards = 0;
        

        foreach (GameObject card in cardList)
        {
                // Uses the same count as GoodHandCheck but needs three high cards.
                if (getCardRank(card) == 5 || getCardRank(card) == 6)
                {
                    highCards++;

                }
            
        }

        if(highCards == 0)
        {
            besthand = false;
        }
        else if(highCards >= 3)
        {
            besthand = true;
        }


        return besthand;
    }

    public void EarlyDefenseProtocol()
    {

        //IF THERE ARE BETTER HAND COMPARED TO 1 ON DEFENSE, PRIORITIZE
        if (GoodHandCheck())
        {
            // Only fields of 1 and 2 get an aimed play one rank above the field; any other field
            // goes straight to the lowest card.
            switch (getPlayerField())
            {
                case 2 :
                    CardRankTryPlay(3);

                    break;

                case 1 :
                    CardRankTryPlay(2);

                    break;
            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(getLowestRank());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }

        }
        else
        {
            // Without two high cards, tries the card exactly one above the field, such as a 4
            // against a field of 3.
            CardRankTryPlay(getPlayerField() + 1);

            if (NoCardPlayed())
            {
                CardRankTryPlay(getLowestRank());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
    }

    public void MidRangeDefenseProtocol()
    {
        // A field of exactly 6 is answered with a 1 first; at enemy life 3, a pair summing to 7 is
        // tried next.
        if(getPlayerField() == 6)
        {
            CardRankTryPlay(1);

            if (NoCardPlayed()){

                if (Life() == 3)
                {
                    MultiCardPlay(6);

                    if(NoCardPlayed())
                    {
                        CardRankTryPlay(getLowestRank());

                    }
                }
                else
                {
                    CardRankTryPlay(getLowestRank());

                }

                
            }
        }
        else if(getPlayerField() >= 7)
        {
            if (Life() == 3)
            {
                // A 1 is tried only if the player has played a 6 at some point.
                if (playerPlayedCards.Contains(6))
                {
                    CardRankTryPlay(1);

                }

                if (NoCardPlayed())
                {
                    // The pair must sum to the field plus one: a field of 8 needs ranks such as 4
                    // and 5, each above 1.
                    MultiCardPlay(getPlayerField());

                }

                if (NoCardPlayed())
                {
                    CardRankTryPlay(getLowestRank());

                }

                if (NoCardPlayed())
                {
                    CardRankTryPlay(1);

                }
            }
            else
            {
                if (playerPlayedCards.Contains(6))
                {
                    CardRankTryPlay(1);

                }

                if (NoCardPlayed())
                {
                    CardRankTryPlay(getLowestRank());

                }

                if (NoCardPlayed())
                {
                    CardRankTryPlay(1);

                }
            }

        }
        else if(Life() == 3 || Life() == 2)
        {
            //First we try to beat the playerField, unless we dont have enough cards to beat it, in which we just do a MultiCardPlay
            CardRankTryPlay(getSuperiorRank(getPlayerField()));


            if (NoCardPlayed())
            {
                MultiCardPlay(getPlayerField());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(getLowestRank());

            }

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }
        }
        else
        {
            // When called from Defend, Life is 2 or 3, so this branch is not reached from there.
            EarlyDefenseProtocol();
        }
    }


	public void TenebrisSong()
    {
        // At a field of 6 or more, tries a 1, then FinalMultiCardPlay; if nothing has been played
        // yet, the first three cards of the hand go down together.
        if(getPlayerField() >= 6)
        {
            CardRankTryPlay(1);

            if (NoCardPlayed())
            {
                FinalMultiCardPlay(getPlayerField());

            }

            if (NoCardPlayed())
            {
                cont = 0;

                foreach (GameObject card in cardList)
                {

                    // cont <= 2 limits the play to cardList indices 0, 1 and 2, matching
                    // DropZone's three enemy slots; any further card is skipped.
                    if (cont <= 2)
                    {
                        CardRescale(cardList[cont]);
                        DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                        cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                        
                    }
                    cont++;
                }

                cont = 0;

                // Cleared after the loop rather than inside it, because changing the list during
                // foreach would throw.
                cardList.Clear();

            }
        }
        else
        {
            // Below a field of 6, tries the cheapest card that beats the field, then a 1, then a
            // pair, then three cards.
            CardRankTryPlay(getSuperiorRank(getPlayerField()));

            if (NoCardPlayed())
            {
                CardRankTryPlay(1);

            }

            if (NoCardPlayed())
            {
                FinalMultiCardPlay(getPlayerField());

            }

            if (NoCardPlayed())
            {
                cont = 0;

                foreach (GameObject card in cardList)
                {

                    if (cont <= 2)
                    {
                        CardRescale(cardList[cont]);
                        DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                        cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                        

                    }
                    cont++;
                }

                cont = 0;

                cardList.Clear();

            }
        }
        
    }


    /// <summary>
    /// Plays the first card in hand order whose rank equals pickedRank; if no card has that rank,
    /// nothing is played.
    /// </summary>
    public void CardRankTryPlay(int pickedRank)
    {

        cont = 0;

        foreach (GameObject card in cardList)
        {

            if(getCardRank(card) == pickedRank)
            {
                CardRescale(cardList[cont]);
                DropZone.GetComponent<posCard>().AddCardEnemy(cardList[cont]);
                cardList[cont].GetComponent<CardModel>().ToggleFace(true);
                // The break is required: Clear changes the list being enumerated, and continuing
                // the foreach would throw.
                cardList.Clear();

                cont = 0;
                break;

            }

            cont++;
        }

        cont = 0;

    }

    public void MultiCardPlay(int playerField)
    {
        // Checks every pair with i < j once. A pair whose ranks are both above 1 and sum to
        // playerField + 1 is played: a field of 5 with hand [2, 4, 3] plays 2 and 4. After Clear,
        // the inner break exits, and the outer condition fails because Count is 0.
        for (int i = 0; i <= cardList.Count - 2; ++i)
        {
            for (int j = i + 1; j <= cardList.Count - 1; j++)
            {
                if(getCardRank(cardList[i]) + getCardRank(cardList[j]) == playerField + 1 && getCardRank(cardList[i]) > 1 && getCardRank(cardList[j]) > 1  )
                {
                    CardRescale(cardList[i]);
                    CardRescale(cardList[j]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[i]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[j]);
                    cardList[i].GetComponent<CardModel>().ToggleFace(true);
                    cardList[j].GetComponent<CardModel>().ToggleFace(true);
                    cardList.Clear();

                    break;

                    

                }
            }
        }
    }

    public void FinalMultiCardPlay(int playerField)
    {
        for (int i = 0; i <= cardList.Count - 2; ++i)
        {
            for (int j = i + 1; j <= cardList.Count - 1; j++)
            {
                if (getCardRank(cardList[i]) + getCardRank(cardList[j]) == playerField + 1 && getCardRank(cardList[i]) > 1 && getCardRank(cardList[j]) > 1)
                {
                    CardRescale(cardList[i]);
                    CardRescale(cardList[j]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[i]);
                    DropZone.GetComponent<posCard>().AddCardEnemy(cardList[j]);
                    cardList[i].GetComponent<CardModel>().ToggleFace(true);
                    cardList[j].GetComponent<CardModel>().ToggleFace(true);
                    cardList.Clear();

                    break;



                }
            }
        }
        // The second pass drops the above-1 rule and accepts any sum above the field: a field of 6
        // with hand [1, 6, 2] has no exact 7 without a 1, so it plays 1 and 6.
        if (NoCardPlayed())
        {
            for (int i = 0; i <= cardList.Count - 2; ++i)
            {
                for (int j = i + 1; j <= cardList.Count - 1; j++)
                {
                    if (getCardRank(cardList[i]) + getCardRank(cardList[j]) > playerField)
                    {
                        CardRescale(cardList[i]);
                        CardRescale(cardList[j]);
                        DropZone.GetComponent<posCard>().AddCardEnemy(cardList[i]);
                        DropZone.GetComponent<posCard>().AddCardEnemy(cardList[j]);
                        cardList[i].GetComponent<CardModel>().ToggleFace(true);
                        cardList[j].GetComponent<CardModel>().ToggleFace(true);
                        cardList.Clear();

                        break;



                    }
                }
            }
        }
        
    }

    public bool NoCardPlayed()
    {

        // AddCardEnemy always fills card4 first, so any enemy play makes this false until
        // ClearDropZone empties the slot.
        if(DropZone.GetComponent<posCard>().card4 == null)
        {
            return true;

        }

        else
        {
            return false;

        }

        
    }

    public bool RankOneOver()
    {
        int count = 0;
        foreach(int rank in playerPlayedCards)
        {
            if(rank == 1)
            {
                count++;

            }
        }

        // This is the same test CardsPlayedStatistic makes before returning 5.
        if(count >= 2){
            return true;

        }
        else{
            return false;
        }

    }
}

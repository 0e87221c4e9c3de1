/*
 * Holds the cards on the table: slots 1 to 3 take the player's cards through AddCard, and slots 4
 * to 6 take the enemy's through AddCardEnemy. Each side fills its slots in order and moves each
 * card to the matching posZone transform, playing the inTable clip. ClearDropZone flips every
 * placed card, schedules its destruction half a second later and empties the slots at once, so
 * code reading the slots sees an empty table straight away. WaitClear runs the same clear after a
 * one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class posCard : MonoBehaviour {

    public Transform posZone1;
    public Transform posZone2;
    public Transform posZone3;
    public Transform posZone4;
    public Transform posZone5;
    public Transform posZone6;

    public GameObject card1;
    public GameObject card2;
    public GameObject card3;
    public GameObject card4;
    public GameObject card5;
    public GameObject card6;
    

    public AudioSource audioSource;
    public AudioClip inHand;
    public AudioClip inTable;

    // Use this for initialization
    void Start ()
    {
        audioSource = GetComponent<AudioSource>();

        // A stored SEVolume of 2 gives 0.5; a missing key reads as 0 and mutes the clips.
        audioSource.volume = 0.25f * PlayerPrefs.GetInt("SEVolume");

    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public void AddCard(GameObject card)
    {
            // Fills the first empty player slot; when all three are taken, the card is neither
            // placed nor moved.
            if (card1 == null)
            {
                card1 = card;
                card.transform.position = posZone1.position;
                PutSoundEffect();

            }
            else if (card2 == null)
            {
                card2 = card;
                card.transform.position = posZone2.position;
                PutSoundEffect();

            }
            else if (card3 == null)
            {
                card3 = card;
                card.transform.position = posZone3.position;
                PutSoundEffect();

            }
    }

    public bool isComplete()
    {
        // AddCard fills slots in order, so a filled card3 means all three player slots are taken.
        return card3 != null;
    }

    public void AddCardEnemy(GameObject enemycard)
    {

        // Enemy cards also get their BoxCollider2D enabled; when slots 4 to 6 are all full, the
        // card is ignored.
        if(card4 == null)
        {
            card4 = enemycard;
            enemycard.transform.position = posZone4.position;
            card4.GetComponent<BoxCollider2D>().enabled = true;
            PutSoundEffect();
        }
        else if(card5 == null)
        {
            card5 = enemycard;
            enemycard.transform.position = posZone5.position;
            card5.GetComponent<BoxCollider2D>().enabled = true;
            PutSoundEffect();
        }
        else if(card6 == null)
        {
            card6 = enemycard;
            enemycard.transform.position = posZone6.position;
            card6.GetComponent<BoxCollider2D>().enabled = true;
            PutSoundEffect();
        }
    }

    public void ClearDropZone()
    {
        // The nested checks follow fill order: card2 is cleared only when card1 was set, and card3
        // only when card2 was.
        if (card1 != null)
        {
            CardFlipOut(card1);
            StartCoroutine(DestroyCard(card1));
            // The slot is emptied now, while the object lives another 0.5 seconds so the flip can
            // play.
            card1 = null;


            if(card2 != null)
            {
                CardFlipOut(card2);
                StartCoroutine(DestroyCard(card2));
                card2 = null;

                if (card3 != null)
                {
                    CardFlipOut(card3);
                    StartCoroutine(DestroyCard(card3));
                    card3 = null;

                }
            }
        }

        if(card4 != null)
        {
            CardFlipOut(card4);
            StartCoroutine(DestroyCard(card4));
            card4 = null;

            if(card5 != null)
            {
                CardFlipOut(card5);
                StartCoroutine(DestroyCard(card5));
                card5 = null;

                if (card6 != null)
                {
                    CardFlipOut(card6);
                    StartCoroutine(DestroyCard(card6));
                    card6 = null;

                }
            }
        }

    }

    public void CardFlipOut(GameObject card)
    {

        // All flips share one AudioSource, so clearing several cards restarts the inHand clip each
        // time.
        audioSource.clip = inHand;

        audioSource.Play();

        // Passes CardFlipper the card's face sprite at cardIndex, its card back and the index
        // itself.
        card.GetComponent<CardFlipper>().FlipCard(card.GetComponent<CardModel>().faces[card.GetComponent<CardModel>().cardIndex],
                                                  card.GetComponent<CardModel>().cardBack,
                                                  card.GetComponent<CardModel>().cardIndex);
    }

    public IEnumerator DestroyCard(GameObject card)
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(card);
    }

    public IEnumerator WaitClear()
    {
        
        yield return new WaitForSeconds(1);
        ClearDropZone();
    }

    void PutSoundEffect()
    {

        audioSource.clip = inTable;

        audioSource.Play();
    }

}

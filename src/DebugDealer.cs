using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the duel: Update reads Judge.turnPhase every frame, so each one-shot action below is
/// guarded by a flag such as enemyDrawHand, enemyDraw, nullDeckCheck, oneDmgPerTime or
/// onlyOneTime1-3.
/// </summary>
public class DebugDealer : MonoBehaviour
{
    //card stack using CardStack.cs script
    public CardStack cardDeck;
    public CardStack player;
    public CardStack cardDeckEnemy;
    public CardStack enemy;
    private AudioSource audioSource;
    public AudioClip cutSound;

    public GameObject playerFrame;
    public GameObject enemyFrame;

    //windows hands
    public GameObject playerHandZone;
    public GameObject enemyHandZone;
    public GameObject gameZone;

    public GameObject EnemyAi;

    public GameObject situationDisplay;

    public GameObject noCardWarningPlayer;
    public GameObject noCardWarningEnemy;

    /// <summary>
    /// Life values count hits taken, starting at 0. Any side reaching 5 ends the game.
    /// </summary>
    public int lifePlayer; //player life status
    public int lifeEnemy; //enemy life status
    /// <summary>
    /// Set to 5 on the first turn and to 1 by WaitDrawButton on later turns.
    /// </summary>
    public int draw; //current draws available

    public bool enemyDraw; //indicates if enemy already drew

    private bool enemyDrawHand = true;
    public bool cardStop; //cards cannot be moved
    private bool endButtonClicked; //end button has been clicked
    public bool firstGameTurn; //if first turn
    public bool waitEnemyDraw;
    /// <summary>
    /// Number of cards DrawEnemyCards deals to the enemy at the start before it cancels its own
    /// repeat.
    /// </summary>
    public int tempCardCount = 5;
    private bool noDraw = true;
    public bool sixthTurnAbleMoveCard;
    public bool nullDeckCheck;
    private bool rearrangePermission; //only rearrange if all removals have been done not to interfere
    /// <summary>
    /// All three are set together when End Turn is clicked in endturn. Each one is consumed once in
    /// secondmeasure, so that phase does not restart its coroutines every frame.
    /// </summary>
    public bool onlyOneTime1;
    public bool onlyOneTime2;
    public bool onlyOneTime3;
    private bool clickedByEndBtn; // false unless came from end button click. To be used in one condition only
    /// <summary>
    /// Lets EnemyHandRearangeSlow start only once per secondwait and deal the empty-deck hit only
    /// once per End Turn click.
    /// </summary>
    public bool oneDmgPerTime;

    public Button playerDrawbtn; // player draw cards button || becomes active when player can draw
    public Button endTurnbtn; // end turn button

    public GameObject pausePanel;
    public bool enabledCards;
    public bool cardsWereEnabled;


    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }
    private void Start() {
        // The camera starts fully faded and clears over 2 seconds.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1f, 2f);
        pausePanel.SetActive(false);
        // SEVolume is a stored integer step, read as the other scripts save it; it is 0 until set.
        audioSource.volume = PlayerPrefs.GetInt("SEVolume");

        lifePlayer=0; //start-up player life variable
        lifeEnemy=0; //start-up enemy life variable
        waitEnemyDraw = false;
        enemyDrawHand = true;
        cardStop = false;
        endButtonClicked = false;
        sixthTurnAbleMoveCard = false;
        firstGameTurn = false;
        nullDeckCheck = false;
        oneDmgPerTime = false;
        noDraw = true;
        clickedByEndBtn = false;
        onlyOneTime1 = false;
        onlyOneTime2 = false;
        onlyOneTime3 = false;
    }

    //draw button is pushed
    public void PlayerDraw() {
        // Pop below is only reached with a non-empty deck.
        if(cardDeck.GetComponent<CardStack>().cards.Count>0) {//if there are cards in the deck
        
            noDraw = false;
            if(draw>0){ //if we can indeed draw

                // Set from secondwait or secondmeasure onward, so on later turns the hand is
                // compacted before the new card is pushed.
                if(rearrangePermission){ //if all player's cards have been removed
                    GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().HandRearrange(); //rearrange hand
                }


                //pretty self-explanatory, this player draws 1 card and has draw count decreased
                player.Push(cardDeck.Pop());
                draw--; //decrease available draw counter

                if(draw==0) { //if no more draws available
                    EnableCards(); //enable player's hand for tilting effect
                    playerDrawbtn.interactable = false; //draw button is disabled
                }
            }
            // Also covers a click that arrives when draw is already 0, so the hand still unlocks
            // and the button still turns off.
            if(draw==0) { //added these lines to make sure correct state is achieved
                EnableCards();
                playerDrawbtn.interactable = false;
            }
        }
    }

    //End Turn button
    public void OnClick() {
        // Disabled first so a second click cannot run the phase twice. Update turns it back on
        // only while card1 is in the zone and endButtonClicked is false.
        endTurnbtn.interactable = false; //turn off button, button is turned on when needed in Update method
        Judge turns = GetComponent<Judge>();
        // Only playerchoice and endturn react. In any other phase the click just leaves the button
        // off.
        switch(turns.turnPhase) {
            case Judge.TurnPhases.playerchoice:
            endButtonClicked = true; //indicates that end button has been clicked
            cardStop = true; //cards stop moving

            StuckCards(); //cards are made to not be able to be moved

            // Needed so EnemyHandRearangeSlow can apply the enemy's empty-deck hit, once.
            oneDmgPerTime = true; //necesary for damge to be possible
            clickedByEndBtn = true;

            StartCoroutine(EnemyHandRearangeSlow()); //coroutine that will include enemy behaviors
            Debug.Log("phase2");
            break;



            case Judge.TurnPhases.endturn: //this phase is after attack from enemy, just before player's turn needed to make cards stuck
            onlyOneTime1 = true;
            onlyOneTime2 = true;
            onlyOneTime3 = true;
            firstGameTurn = false;
            endButtonClicked = true;
            cardStop = true;

            StuckCards();

            // Judges the enemy attack now, while the phase is still endturn.
            DropZoneMeasure(); //compares resulting power on both player and enemy side and calculates if player wins turn or needs to wait another round
            break;
        }
    }
    

    void Update()
    {
        // timeScale 0 freezes WaitForSeconds and Invoke timers. Update keeps running, so the phase
        // switch below still runs while paused. cardsWereEnabled records that the hand was
        // unlocked before the pause.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (enabledCards)
            {
                cardsWereEnabled = true;
                StuckCards();
                
            }
            pausePanel.SetActive(true);
            Time.timeScale=0f;
        }
        Judge turns = GetComponent<Judge>();
        switch(turns.turnPhase) {
            case Judge.TurnPhases.playerchoice:

            // Ending the turn needs at least card1 placed in the game zone.
            if(gameZone.GetComponent<posCard>().card1!=null && !endButtonClicked) {
                endTurnbtn.interactable = true;
            }

            //conditions for player loss //////////////////////////////////
            if(cardDeck.GetComponent<CardStack>().cards.Count==0 && !nullDeckCheck) { //if deck is empty
                GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().HandRearrange(); //rearrange hand
                EnableCards(); //enable cards for they to be able to be moved
                nullDeckCheck = true;
                if(noDraw) {
                    Debug.Log("woops");
                    GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().HandRearrange();
                }
                if(CheckIfPlayerHandNull()) { //AND if player's hand is empty
                    situationDisplay.GetComponent<TurnAndResult>().YouLose(); //loss screen is shown on display
                    turns.turnPhase = Judge.TurnPhases.loss; //turn changed to loss, no other action will be taken
                }
            }
            //////////////////////////////////////////////////////////////////////

            else{



                // While draws are still owed, the hand stays locked. PlayerDraw unlocks it when
                // draw reaches 0.
                if(draw>=1 || cardStop) { //this condition ensures that cards cannot be moved during enemy attack
                    StuckCards();
                }
                if(gameZone.GetComponent<posCard>().card1!=null && !endButtonClicked) {
                    endTurnbtn.interactable = true;
                }
                // enemyDraw is re-armed in secondwait and secondmeasure. Clearing it here
                // schedules exactly one delayed button check per turn.
                if(enemyDraw && cardDeck.GetComponent<CardStack>().cards.Count>0) { //if a draw is pending this round and there are cards in the deck
                    Invoke("phase1WaitDraw", 2.5f); //re-enables the draw button after 2.5s
                    
                    enemyDraw = false; //now a draw has been made
                }

                if(turns.playerFirstTurn) { //ensures that game has cards in hand at start
                    draw = 5; //gives player draws
                    playerDrawbtn.interactable = true; //activates button
                    turns.playerFirstTurn = false;
                }

                //set in update because the awake and onenable methods don`t work and among the things that need to happen
                //one of them is list updating, unfortunately nothing i could do
                if(enemyDrawHand){
                    enemyDrawHand = false; //disables needless method call
                    InvokeRepeating("DrawEnemyCards", 0.0f, 0.2f); //enemy draws card every x seconds
                }



            }
            
            break;



            // Reached after the player attack is judged with both lives under 5. It lasts as long
            // as EnemyHandRearangeSlow takes to move on to enemychoice.
            case Judge.TurnPhases.secondwait: //"first checkpoint" in wich player is waiting if he wins or loses the turn
            firstGameTurn = false; //disables that effect for it to not impede proper workflow
            noDraw = true; //more for safety than anything


            nullDeckCheck = false; //another "for safety purposes" variable
            rearrangePermission = true; //allows hand rearangement that "patches" all those errors


            enemyDraw = true; //allows one more draw for enemy
            if(oneDmgPerTime) {
                
                oneDmgPerTime = false;
                Debug.Log("chegou ca");
                StartCoroutine(EnemyHandRearangeSlow());
            }


            Debug.Log("Player: " + lifePlayer + " || Enemy: " + lifeEnemy); //debug log showing every lif eevent, just for better gameplay visualization

            cardStop = false;
            endButtonClicked = false;

            if(cardDeck.GetComponent<CardStack>().cards.Count>0) {//if there are cards in the deck
                Debug.Log("phase4");
            }
            break;


             // enemyDrawHand is cleared here and in playerchoice, so the opening enemy draw starts
             // at most once, whichever phase runs first.
             case Judge.TurnPhases.enemychoice: //enemy "random logic choice" phase

            // Set again every frame of this phase, ready for the next End Turn.
            oneDmgPerTime = true;
            if(enemyDrawHand){
                enemyDrawHand = false;
                StartCoroutine(waitForEnemyDrawHand());
                InvokeRepeating("DrawEnemyCards", 0.0f, 0.5f); //enemy draws card every 0.5s
            }

            // With an empty enemy deck, enemyDraw stays set.
            if(enemyDraw && cardDeckEnemy.GetComponent<CardStack>().cards.Count>0) { //if enemy didnt draw in this round and there are cards in its hand
                enemyDraw = false;
            }



            if(turns.playerFirstTurn) { //ensures that game has cards in hand at start
                draw = 5; //gives player draws
                playerDrawbtn.interactable = true; //activates button
                turns.playerFirstTurn = false;
            }

            
            break;


            case Judge.TurnPhases.endturn: //last state before player and enemy cards are removed
            if(gameZone.GetComponent<posCard>().card1!=null && !endButtonClicked) {
                endTurnbtn.interactable = true;
            }
                    //Condition for player to lose /////////////////////////////////////////////////
            if(cardDeck.GetComponent<CardStack>().cards.Count==0 && !nullDeckCheck) { //if deck is empty
                GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().HandRearrange(); //rearrange hand
                EnableCards(); //enable cards for they to be able to be moved
                nullDeckCheck = true;
                if(noDraw) {
                    noCardWarningPlayer.SetActive(true);
                    noCardWarningPlayer.GetComponent<NoCardWarning>().noCardWarning();
                    // With an empty deck, PlayerDraw never clears noDraw, so the player takes one
                    // hit for running out each time nullDeckCheck is reset.
                    getRekt(0);
                }
                // Checked right after that hit, so the fifth hit ends the game in the same frame.
                if(lifePlayer >= 5) { //and has life 5 (lost)
                    situationDisplay.GetComponent<TurnAndResult>().YouLose();
                    turns.turnPhase = Judge.TurnPhases.loss;
                }
                else if(CheckIfPlayerHandNull() && !endTurnbtn.interactable) {
                    situationDisplay.GetComponent<TurnAndResult>().YouLose();
                    turns.turnPhase = Judge.TurnPhases.loss;
                }
            }
                ////////////////////////////////////////////////////////////////////////////////////
            else{


                // firstGameTurn is set by DrawEnemyCards once the enemy hand is dealt. It is used
                // once to unlock the hand.
                if(firstGameTurn) { //if first game turn
                    firstGameTurn = false;
                    EnableCards(); //allows cards to not stick and tilt to not close
                }
                else if(draw >= 1 || cardStop) {//this condition ensures that cards cannot be moved during enemy attack
                    StuckCards();
                }
                if(gameZone.GetComponent<posCard>().card1!=null && !endButtonClicked) {//prevents player from ending turn if the game is meant to wait for enemy
                    endTurnbtn.interactable = true;
                }

            }
            break;



        // Reached after the enemy attack is judged with both lives under 5.
        case Judge.TurnPhases.secondmeasure: //"second checkpoint" wich is fundamentally the same as the "first checkpoint" but with inverted sides
            noDraw = true; //see corresponding method on first turn
            nullDeckCheck = false; //see corresponding method on first turn
            cardStop = false; //unstuck cards
            rearrangePermission = true; //see corresponding method on first turn
            posCard zoneClean = gameZone.GetComponent<posCard>(); //card zone of this turn
            if(onlyOneTime1) {
                onlyOneTime1 = false;
                StartCoroutine(zoneClean.WaitClear()); //clears card zone if player wins or loses the turn
            }
            enemyDraw = true; //see corresponding variable on first turn
            // With cards left, the onlyOneTime3 branch below moves to playerchoice in this same
            // Update, so WaitDrawButton starts only once.
            if(cardDeck.GetComponent<CardStack>().cards.Count>0) {
                StartCoroutine(WaitDrawButton());
            }
            
            Debug.Log("Player: " + lifePlayer + " || Enemy: " + lifeEnemy); //same use as in first turn
            if(onlyOneTime2) {
                onlyOneTime2 = false;
                StartCoroutine(WaitEndButton());
            }
            Debug.Log("phase1");

            // With an empty deck, the phase holds for about 3 s while the zone clears.
            // WaitEndButtonNoDeck then hands the turn to the player.
            if(cardDeck.GetComponent<CardStack>().cards.Count<=0 && onlyOneTime3) { //skip to next round if no input is given
                onlyOneTime3 = false;
                StartCoroutine(WaitEndButtonNoDeck());
            }
            else if(onlyOneTime3) {
                situationDisplay.GetComponent<TurnAndResult>().YourTurnAttack(); //shows display showing its player's turn
                turns.turnPhase = Judge.TurnPhases.playerchoice;
            }
            break;



            case Judge.TurnPhases.win:
            Debug.Log("Won"); //brute debugging solution just to know if if letting this game go on without ending
            break;


            case Judge.TurnPhases.loss: // the same in case of a win
            Debug.Log("Lost");
            break;
        }
    }


    /// <summary>
    /// Sets waitEnemyDraw 3 s after the opening enemy draw starts.
    /// </summary>
    IEnumerator waitForEnemyDrawHand() {
        yield return new WaitForSeconds(3f);
        waitEnemyDraw = true;
    }
    //enemy draws 5 cards in the first turn
    public void DrawEnemyCards () {
        if(tempCardCount>0) {
            enemy.Push(cardDeckEnemy.Pop());
            tempCardCount--;
        }
        else {
            CancelInvoke();
            firstGameTurn = true;
        }
    }

    //Drop zone measurement to know enemy and player values and wich one won
    public void DropZoneMeasure() {
        int playerPower = 0;
        int enemyPower = 0;
        Judge turns = GetComponent<Judge>();

        playerPower += gameZone.GetComponent<posCard>().card1.GetComponent<CardModel>().cardRanking;
        enemyPower += gameZone.GetComponent<posCard>().card4.GetComponent<CardModel>().cardRanking;

        if(gameZone.GetComponent<posCard>().card2 != null) {
            playerPower += gameZone.GetComponent<posCard>().card2.GetComponent<CardModel>().cardRanking;
        }
        if(gameZone.GetComponent<posCard>().card3 != null) {
            playerPower += gameZone.GetComponent<posCard>().card3.GetComponent<CardModel>().cardRanking;
        }
        if(gameZone.GetComponent<posCard>().card5 != null) {
            enemyPower += gameZone.GetComponent<posCard>().card5.GetComponent<CardModel>().cardRanking;
        }
        if(gameZone.GetComponent<posCard>().card6 != null) {
            enemyPower += gameZone.GetComponent<posCard>().card6.GetComponent<CardModel>().cardRanking;
        }

        // The scene name picks which AI records the player's total for this turn.
        if(SceneManager.GetActiveScene().name == "Siren Level")
        {
            GameObject.Find("Siren AI").GetComponent<SirenAI>().playerPlayedCards.Add(playerPower);
        }
        if(SceneManager.GetActiveScene().name == "Vampire Level")
        {
            GameObject.Find("Vampire AI").GetComponent<VampireAI>().playerPlayedCards.Add(playerPower);
        }

        // Ties go to the attacker, and a defending total of exactly 1 is never hit. For example,
        // player 3+1=4 against enemy 4 hits the enemy here, while the same totals in endturn hit
        // the player.
        if(turns.turnPhase == Judge.TurnPhases.firstmeasure){ //player attack measure phase
            if (enemyPower != 1 && enemyPower <= playerPower){
                getRekt(1);
            }
            // When a life reaches 5, the phase stays unchanged for the 1 s until WaitWin or
            // WaitLose sets it.
            if(lifeEnemy>=5) {
                    
                StartCoroutine(WaitWin());
            }
            if(lifePlayer>=5) {
                StartCoroutine(WaitLose());
            }
            if(lifeEnemy<5 && lifePlayer<5) {
                Debug.Log("phase3");
                turns.turnPhase = Judge.TurnPhases.secondwait;
            }
        }

        // The block above can only set secondwait, never endturn, so at most one block runs per
        // call.
        if(turns.turnPhase == Judge.TurnPhases.endturn){ //enemy attack measure phase
            if (playerPower != 1 && enemyPower >= playerPower){
                getRekt(0);
            }
            if(lifeEnemy>=5) {
                    
                StartCoroutine(WaitWin());
            }
            if(lifePlayer>=5) {
                StartCoroutine(WaitLose());
            }
            if(lifeEnemy<5 && lifePlayer<5) {
                Debug.Log("phase 6");
                turns.turnPhase = Judge.TurnPhases.secondmeasure;
            }
        }
    }
    //before letting player draw card, this makes him wait 1.5s for card drawn animation to end
    public IEnumerator WaitDrawButton() {
        yield return new WaitForSeconds(1.5f);
        draw = 1;
        playerDrawbtn.interactable = true; 
    }
    /// <summary>
    /// Does nothing, and leaves waitEnemyDraw as it was, when the enemy deck is empty.
    /// </summary>
    public IEnumerator WaitEnemyDraw() {
        if(cardDeckEnemy.GetComponent<CardStack>().cards.Count>0) {

            if(enemyDraw) { //if its my first time drawing this round
                yield return new WaitForSeconds(1.5f);
                enemy.Push(cardDeckEnemy.Pop());
                yield return new WaitForSeconds(1f);
                waitEnemyDraw = true;                   
            }

            else { //if its not my first time drawing this round
                yield return new WaitForSeconds(3f); //wait for things to come to end
                waitEnemyDraw = true;
            }
        }
    }

    public IEnumerator WaitClear() { //waits a bit for card display to stop flickering
        yield return new WaitForSeconds(1f);
        waitEnemyDraw = true;
    }

    /// <summary>
    /// Runs 2.5 s after being scheduled. It is skipped if the draw was already used or the opening
    /// five draws are still pending.
    /// </summary>
    void phase1WaitDraw() {
        Judge turns = GetComponent<Judge>();
        if(draw>0 && !turns.playerFirstTurn) {
            playerDrawbtn.interactable = true;
        }
    }
    
    /// <summary>
    /// There are three paths. An empty deck and empty hand wins at once. An empty deck alone costs
    /// the enemy one hit per End Turn and then advances. A deck with cards refills one slot. With
    /// cards, the secondwait path takes about 4 s and the playerchoice path about 2 s.
    /// </summary>
    public IEnumerator EnemyHandRearangeSlow () {
        posCard zoneClean = gameZone.GetComponent<posCard>();
        Judge turns = GetComponent<Judge>(); 
        if(cardDeckEnemy.GetComponent<CardStack>().cards.Count==0 && CheckIfEnemyHandNull()) { //win condition
                situationDisplay.GetComponent<TurnAndResult>().YouWin(); //show win screen
                turns.turnPhase = Judge.TurnPhases.win; //declare winner
        }

        else if(cardDeckEnemy.GetComponent<CardStack>().cards.Count==0) {
            if(oneDmgPerTime) {
                oneDmgPerTime = false;
                if(turns.turnPhase == Judge.TurnPhases.playerchoice) {
                    StartCoroutine(WaitEnemyDamage());
                }
            }
            if(lifeEnemy >= 5) { //win condition II
                situationDisplay.GetComponent<TurnAndResult>().YouWin();
                turns.turnPhase = Judge.TurnPhases.win;
            }
            yield return new WaitForSeconds(2f);
            GameObject.Find("EnemyHandZone").GetComponent<HandPosManager>().HandRearrange();
            // The phase is read after the 2 s wait, so a change made meanwhile decides which step
            // runs.
            if(turns.turnPhase == Judge.TurnPhases.secondwait) {
                waitEnemyDraw = false;
                yield return new WaitForSeconds(1f);
                StartCoroutine(zoneClean.WaitClear());
                yield return new WaitForSeconds(2f);
                if(cardDeckEnemy.GetComponent<CardStack>().cards.Count==0 && CheckIfEnemyHandNull()) { //win condition
                    situationDisplay.GetComponent<TurnAndResult>().YouWin(); //show win screen
                    turns.turnPhase = Judge.TurnPhases.win; //declare winner
                }
                else {
                    turns.turnPhase = Judge.TurnPhases.enemychoice;
                    yield return new WaitForSeconds(2.5f);
                    waitEnemyDraw = true;
                }
            }
            // clickedByEndBtn is cleared here so the move to firstmeasure happens only once per
            // click.
            if(turns.turnPhase == Judge.TurnPhases.playerchoice && clickedByEndBtn) {
                if(cardDeckEnemy.GetComponent<CardStack>().cards.Count==0 && CheckIfEnemyHandNull()) { //win condition
                    situationDisplay.GetComponent<TurnAndResult>().YouWin(); //show win screen
                    turns.turnPhase = Judge.TurnPhases.win; //declare winner
                }
                else {
                    clickedByEndBtn = false;
                    turns.turnPhase = Judge.TurnPhases.firstmeasure;
                }
            }
        }

        else{
            Debug.Log("chegou aqui também");
            if(turns.turnPhase == Judge.TurnPhases.secondwait) {
                StartCoroutine(zoneClean.WaitClear());
                yield return new WaitForSeconds(2f);
                GameObject.Find("EnemyHandZone").GetComponent<HandPosManager>().HandRearrange();
                if(!CheckIfEnemyHandFull()) {
                    Debug.Log("e aqui");
                    enemy.Push(cardDeckEnemy.Pop());
                }
                waitEnemyDraw = true;
                yield return new WaitForSeconds(2f);
                turns.turnPhase = Judge.TurnPhases.enemychoice;
            }

            if(turns.turnPhase == Judge.TurnPhases.playerchoice) {
                GameObject.Find("EnemyHandZone").GetComponent<HandPosManager>().HandRearrange();
                if(!CheckIfEnemyHandFull()) {
                    yield return new WaitForSeconds(1f);
                    Debug.Log("e aqui");
                    enemy.Push(cardDeckEnemy.Pop());
                }
                yield return new WaitForSeconds(1f);
                turns.turnPhase = Judge.TurnPhases.firstmeasure;
            }
        }
    }

    //check if enemy hand is full
    public bool CheckIfEnemyHandFull() {
        bool returnValue = false;
        if(GameObject.Find("EnemyHandZone").GetComponent<HandPosManager>().card5 != null) {
            returnValue = true;
        }
        return returnValue;
    }

    public bool CheckIfPlayerHandFull() {
        bool returnValue = false;
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5 != null) {
            returnValue = true;
        }
        return returnValue;
    }

    /// <summary>
    /// Disabling each held card's BoxCollider2D blocks clicks and drags. enabledCards records the
    /// state for the pause handler.
    /// </summary>
    public void StuckCards() {
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card1 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card1.GetComponent<BoxCollider2D>().enabled = false;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card2 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card2.GetComponent<BoxCollider2D>().enabled = false;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card3 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card3.GetComponent<BoxCollider2D>().enabled = false;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card4 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card4.GetComponent<BoxCollider2D>().enabled = false;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5.GetComponent<BoxCollider2D>().enabled = false;
        }
        enabledCards = false;
    }

    public void EnableCards() {
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card1 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card1.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card2 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card3 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card3.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card4 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card4.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5.GetComponent<BoxCollider2D>().enabled = true;
        }
        enabledCards = true;
    }

    /// <summary>
    /// Same as EnableCards, but 1 s later.
    /// </summary>
    public IEnumerator EnableCardsSlow() {
        yield return new WaitForSeconds(1f);
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card1 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card1.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card2 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card3 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card3.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card4 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card4.GetComponent<BoxCollider2D>().enabled = true;
        }
        if(GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5 != null) {
            GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().card5.GetComponent<BoxCollider2D>().enabled = true;
        }
        enabledCards = true;
    }


    /// <summary>
    /// After 2 s, Update may re-enable the end button once card1 is in the zone.
    /// </summary>
    public IEnumerator WaitEndButton() {
        yield return new WaitForSeconds(2f);
        endButtonClicked = false;
    }
    public IEnumerator WaitWin() {
        Judge turns = GetComponent<Judge>();
        //player wins, his screen is shown and game ends
        yield return new WaitForSeconds(1f);
        situationDisplay.GetComponent<TurnAndResult>().YouWin();
        turns.turnPhase = Judge.TurnPhases.win;
    }

    public IEnumerator WaitLose() {
        Judge turns = GetComponent<Judge>();
        //player loses, his screen is shown and game ends
        yield return new WaitForSeconds(1f);
        situationDisplay.GetComponent<TurnAndResult>().YouLose();
        turns.turnPhase = Judge.TurnPhases.loss;
    }

    public bool CheckIfEnemyHandNull() { //returns true if enemy hand is empty
        if(enemyHandZone.GetComponent<HandPosManager>().card1 == null && enemyHandZone.GetComponent<HandPosManager>().card2 == null && enemyHandZone.GetComponent<HandPosManager>().card3 == null && enemyHandZone.GetComponent<HandPosManager>().card4 == null && enemyHandZone.GetComponent<HandPosManager>().card5 == null) {
            return true;
        }
        return false;
    }
    public bool CheckIfPlayerHandNull() { //returns true if player hand is empty
        if(playerHandZone.GetComponent<HandPosManager>().card1 == null && playerHandZone.GetComponent<HandPosManager>().card2 == null && playerHandZone.GetComponent<HandPosManager>().card3 == null && playerHandZone.GetComponent<HandPosManager>().card4 == null && playerHandZone.GetComponent<HandPosManager>().card5 == null) {
            return true;
        }
        return false;
    }

    public IEnumerator WaitEndButtonNoDeck() {
        posCard zoneClean = gameZone.GetComponent<posCard>();
        Judge turns = GetComponent<Judge>();

        StartCoroutine(zoneClean.WaitClear());
        yield return new WaitForSeconds(3f);

        // The phase is checked after the wait so a win or loss set meanwhile is not overwritten.
        if(turns.turnPhase == Judge.TurnPhases.secondmeasure) {
            situationDisplay.GetComponent<TurnAndResult>().YourTurnAttack(); //shows display showing its player's turn
            turns.turnPhase = Judge.TurnPhases.playerchoice;
        }
    }

    /// <summary>
    /// Shows the enemy no-card warning and deals the hit 1 s later.
    /// </summary>
    public IEnumerator WaitEnemyDamage() {
        Judge turns = GetComponent<Judge>();
        noCardWarningEnemy.SetActive(true);
        noCardWarningEnemy.GetComponent<NoCardWarning>().noCardWarning();
        yield return new WaitForSeconds(1f);
        getRekt(1);
        if(lifeEnemy >=5) {
            situationDisplay.GetComponent<TurnAndResult>().YouWin();
            turns.turnPhase = Judge.TurnPhases.win;
        }
    }

    /// <summary>
    /// 0 means the player. Any other value hits the enemy.
    /// </summary>
    public void getRekt(int life) { //parameter tells if player or enemy got cut
        if(life == 0) { //player got cut
            StartCoroutine(FrameFlipPlayer()); //playerFrame cut animation
            lifePlayer++; //life gets added
        }
        else { //enemy got cut
            StartCoroutine(FrameFlipEnemy()); //same as above
            lifeEnemy++; //life gets added
        }

        // This replaces the volume set in Start. For example, SEVolume 2 plays the cut at 0.5.
        audioSource.volume = .25f * PlayerPrefs.GetInt("SEVolume");
        audioSource.clip = cutSound;
        audioSource.Play();
    }



    //animation mentioned above 
    public IEnumerator FrameFlipPlayer() {
        for(float i = 0; i < 9; i += 1) {
            playerFrame.GetComponent<RectTransform>().Rotate(0, 0, i);
            yield return new WaitForSeconds(0.005f);
        }

        for(float i = 9; i > 0; i -= 1) {
            playerFrame.GetComponent<RectTransform>().Rotate(0, 0, i - 9);
            yield return new WaitForSeconds(0.005f);
        }
    }



    //enemy version of the animation above
    public IEnumerator FrameFlipEnemy() {
        for(float i = 0; i < 9; i += 1) {
            enemyFrame.GetComponent<RectTransform>().Rotate(0, 0, i);
            yield return new WaitForSeconds(0.005f);
        }

        for(float i = 9; i > 0; i -= 1) {
            enemyFrame.GetComponent<RectTransform>().Rotate(0, 0, i - 9);
            yield return new WaitForSeconds(0.005f);
        }
    }
}

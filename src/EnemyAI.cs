using System.Timers;
using UnityEngine;

/// <summary>
/// Drives the enemy side each frame off the Judge's turnPhase: firstmeasure makes the scene's boss
/// defend, enemychoice makes it attack once the enemy draw is done, then hands the turn to the
/// player as endturn.
/// </summary>
public class EnemyAI : MonoBehaviour
{
	//Enemy Scripts
	public GameObject enemyHand;
	public GameObject enemyHandZone;
	public GameObject DebugDealer;
	public GameObject DropZone;
	GameObject cardManager;
	//Enemy decks to draw
	public GameObject BossAI;
	public GameObject playerDeck;
	public GameObject enemyDeck;
	public GameObject turnAndResults;

    // To pick a card to play
    GameObject pickedCard;

	//Evil AI pick
	public int play = 0;
	public bool cleanPermission;

	//Cards inside Enemy Hand
	public System.Collections.ArrayList handIndex;
	System.Collections.ArrayList handObj;
	private float stopTimer = -500.0f;

	void Start()
	{
		DropZone = GameObject.Find("DropZone");

		handObj = new System.Collections.ArrayList();
        handIndex = new System.Collections.ArrayList();
	}

	void Update()
	{
		// stopTimer starts negative, so this pause only applies once something sets it positive;
		// while it runs down no phase is handled.
		if (stopTimer > 0.0f)
        {
			stopTimer -= Time.deltaTime;
			return;
        }

		Judge jg = DebugDealer.GetComponent<Judge>();
		switch (jg.turnPhase)
		{
			case Judge.TurnPhases.playerchoice: //Enemy turn
				break;
			case Judge.TurnPhases.firstmeasure: //Enemy defence
				DebugDealer dd = DebugDealer.GetComponent<DebugDealer>();
				// The boss script is chosen by scene name, so a renamed scene silently gets no
				// boss move.
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Lizard Level")
				{
					BossAI.GetComponent<LizardAI>().Defend();
				}

				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Siren Level")
				{
					BossAI.GetComponent<SirenAI>().Defend();
				}

				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Vampire Level")
				{
					BossAI.GetComponent<VampireAI>().Defend();
				}

				// Set after the boss has placed its defence card so DropZoneMeasure scores this
				// exchange.
				dd.oneDmgPerTime = true;
				dd.DropZoneMeasure();
				break;
			case Judge.TurnPhases.secondwait: //Enemy Draw
				break;
			case Judge.TurnPhases.enemychoice: //Enemy attack
				DebugDealer dealer = DebugDealer.GetComponent<DebugDealer>();
				dealer.StuckCards();
				Debug.Log(dealer.waitEnemyDraw);
				Debug.Log(dealer.draw);
				// Runs once per enemy attack: waitEnemyDraw is cleared at once, so later frames in
				// enemychoice skip the boss move until it is set again.
				if (dealer.waitEnemyDraw && dealer.draw == 0)
                {
					dealer.waitEnemyDraw = false;
					if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Lizard Level")
					{
						BossAI.GetComponent<LizardAI>().Attack();
					}

					if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Siren Level")
					{
						BossAI.GetComponent<SirenAI>().Attack();
					}

					if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Vampire Level")
					{
						BossAI.GetComponent<VampireAI>().Attack();
					}

					GameObject.Find("PlayerHandZone").GetComponent<HandPosManager>().HandRearrange();
					// The draw prompt only starts when the player has a free hand slot and cards
					// left to draw.
					if (!dealer.CheckIfPlayerHandFull() && playerDeck.GetComponent<CardStack>().cards.Count > 0)
					{
						StartCoroutine(dealer.WaitDrawButton());
					}
					if (dealer.firstGameTurn == true)
                    {
						Debug.Log("Merda");
						dealer.EnableCards();
					}
					Debug.Log("turn 5");
					turnAndResults.GetComponent<TurnAndResult>().YourTurnDefend();
					// endturn goes last, so the whole block above runs exactly once before the
					// switch moves on.
					jg.turnPhase = Judge.TurnPhases.endturn; //Player turn
				}

				break;
			case Judge.TurnPhases.endturn: //Player turn
				break;
			case Judge.TurnPhases.secondmeasure: //End phase
				break;
		}
	}

	/// <summary>
	/// True only when all five slots of the enemy hand are empty.
	/// </summary>
	public bool CheckIfHandNull()
	{
		if (enemyHandZone.GetComponent<HandPosManager>().card1 == null &&
			enemyHandZone.GetComponent<HandPosManager>().card2 == null &&
			enemyHandZone.GetComponent<HandPosManager>().card3 == null &&
			enemyHandZone.GetComponent<HandPosManager>().card4 == null &&
			enemyHandZone.GetComponent<HandPosManager>().card5 == null)
			return true;
		return false;
	}
}

/*
 * Settles who moves first with a dice roll and holds the shared turnPhase that other scripts
 * switch on. rollDice shows both dice and rolls until the values differ. It then sets turnPhase to
 * playerchoice or enemychoice and starts a repeating move that slides both dice off screen, down
 * or up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Judge : MonoBehaviour
{
	public Button rollButton;
	int playerDice;
	int enemyDice;
	public int drawCount;
	public bool playerTurn;
	public bool playerFirstTurn = false;
	public bool enemyTurn;
	/// <summary>
	/// Holds one of the TurnPhases constants. It stays 0, which matches none of them, until
	/// rollDice picks a first mover.
	/// </summary>
	public int turnPhase;
	private bool firstTurn = true;

	/// <summary>
	/// The values of turnPhase, which rollDice, DebugDealer and EnemyAI set and switch on.
	/// </summary>
	public static class TurnPhases
	{
		public const int playerchoice = 1; //player attacks
		public const int firstmeasure = 2; //enemy defends, player attack measured
		public const int secondwait = 3;
		public const int enemychoice = 4; //enemy attacks
		public const int endturn = 5; //player defends
		public const int secondmeasure = 6;
		public const int win = 7;
		public const int loss = 8;
	} //close TurnPhases

	Vector3 moveDicePlayer;
	Vector3 moveDiceEnemy;

	public GameObject playerDiceobj;
	public GameObject enemyDiceobj;
	public GameObject turnAndResults;



	void Start()
	{
		playerFirstTurn = false;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void rollDice()
	{
		playerDiceobj.GetComponent<SpriteRenderer>().enabled = true;
		enemyDiceobj.GetComponent<SpriteRenderer>().enabled = true;

		// Integer Random.Range excludes its upper bound, so each die is 1 to 6. The switch below
		// maps each value to a diceIndex one lower, so a roll of 4 shows face 3.
		playerDice = Random.Range(1, 7);
		enemyDice = Random.Range(1, 7);
		DiceSides playerDiceSide = playerDiceobj.GetComponent<DiceSides>();
		DiceSides enemyDiceSide = enemyDiceobj.GetComponent<DiceSides>();
		switch (playerDice)
		{

			case 1:
				playerDiceSide.diceIndex = 0;
				playerDiceSide.ToggleFace(true);
				break;
			case 2:
				playerDiceSide.diceIndex = 1;
				playerDiceSide.ToggleFace(true);
				break;
			case 3:
				playerDiceSide.diceIndex = 2;
				playerDiceSide.ToggleFace(true);
				break;
			case 4:
				playerDiceSide.diceIndex = 3;
				playerDiceSide.ToggleFace(true);
				break;
			case 5:
				playerDiceSide.diceIndex = 4;
				playerDiceSide.ToggleFace(true);
				break;
			case 6:
				playerDiceSide.diceIndex = 5;
				playerDiceSide.ToggleFace(true);
				break;
		}
		switch (enemyDice)
		{

			case 1:
				enemyDiceSide.diceIndex = 0;
				enemyDiceSide.ToggleFace(true);
				break;
			case 2:
				enemyDiceSide.diceIndex = 1;
				enemyDiceSide.ToggleFace(true);
				break;
			case 3:
				enemyDiceSide.diceIndex = 2;
				enemyDiceSide.ToggleFace(true);
				break;
			case 4:
				enemyDiceSide.diceIndex = 3;
				enemyDiceSide.ToggleFace(true);
				break;
			case 5:
				enemyDiceSide.diceIndex = 4;
				enemyDiceSide.ToggleFace(true);
				break;
			case 6:
				enemyDiceSide.diceIndex = 5;
				enemyDiceSide.ToggleFace(true);
				break;
		}

		rollButton.interactable = false;
		playerFirstTurn = false;
		// Each branch returns, so this runs at most once per call. Once a first mover is set,
		// further calls only redraw the dice and disable the button.
		while (firstTurn)
		{
			// On a tie firstTurn stays true and the button is enabled again, so the next click
			// rolls both dice anew.
			if (playerDice == enemyDice)
			{
				rollButton.interactable = true;
				return;
			}
			else if (playerDice > enemyDice) //Player high => Player wins the first turn
			{
				rollButton.GetComponent<Image>().enabled = false;
				// Starts after one second and repeats every 0.01 s, and each call moves both dice
				// by 0.1 units.
				InvokeRepeating("MoveDicePlayer", 1.0f, 0.01f);
				firstTurn = false;
				playerFirstTurn = true;
				playerTurn = true;
				Debug.Log("phase 1");
				turnAndResults.GetComponent<TurnAndResult>().YourTurnAttack();
				turnPhase = TurnPhases.playerchoice; //Player first!
				return;
			}
			else //Player low => Enemy wins the first turn
			{
				rollButton.GetComponent<Image>().enabled = false;
				InvokeRepeating("MoveDiceEnemy", 1.0f, 0.01f);
				// playerFirstTurn becomes true on either outcome, not only when the player wins
				// the roll.
				playerFirstTurn = true;
				firstTurn = false;
				enemyTurn = true;
				Debug.Log("phase 4");
				turnPhase = TurnPhases.enemychoice; //Enemy first!
				return;
			}
		}
	}

	void MoveDicePlayer()
	{
		moveDicePlayer = playerDiceobj.transform.position;
		moveDiceEnemy = enemyDiceobj.transform.position;
		moveDicePlayer.y -= 0.1f;
		moveDiceEnemy.y -= 0.1f;
		playerDiceobj.transform.position = moveDicePlayer;
		enemyDiceobj.transform.position = moveDiceEnemy;

		// The dice move down, so they stop once past the screen height below.
		if (enemyDiceobj.transform.position.y <= -Screen.height)
		{
			// CancelInvoke stops every repeating call on this component, and then both dice are
			// destroyed, so this branch runs only once.
			CancelInvoke();
			Destroy(enemyDiceobj);
			Destroy(playerDiceobj);
		}
	}

	void MoveDiceEnemy()
	{
		moveDiceEnemy = enemyDiceobj.transform.position;
		moveDicePlayer = playerDiceobj.transform.position;
		moveDiceEnemy.y += 0.1f;
		moveDicePlayer.y += 0.1f;
		enemyDiceobj.transform.position = moveDiceEnemy;
		playerDiceobj.transform.position = moveDicePlayer;

		// Mirrors MoveDicePlayer upward. The stop test compares the world y position against
		// Screen.height, which is a pixel count.
		if (playerDiceobj.transform.position.y >= Screen.height)
		{
			CancelInvoke();
			Destroy(enemyDiceobj);
			Destroy(playerDiceobj);
		}
	}
}

/*
 * Drives whole turns of a level scene through typed clicks, drags, key presses and waits. It
 * checks the dice roll, the opening draws, dragging cards to the table, scoring, the victory and
 * defeat screens and the pause menu. Seeds from SeedFor or StartDuel make the dice come out as
 * each test needs. Waits and RunUntil let frames pass until the scene reaches the state under
 * check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DuelTests : DuelTest
{
	[Fact]
	public void RollShowsBothDiceRerollsATieAndTheHigherRollStarts()
	{
		BeginLevel("Lizard Level");
		// Dice of 3 and 3 tie: both dice show, the phase stays at 0 and the roll button can be
		// pressed again.
		Random.InitState(SeedFor(1, 7, 3, 3));
		Type("click RollButton");
		Assert.Equal("dice 3", Get<SpriteRenderer>("PlayerDice").sprite.name);
		Assert.True(Get<SpriteRenderer>("EnemyDice").enabled);
		Assert.True(Get<Button>("RollButton").interactable);
		Assert.Equal(0, judge.turnPhase);
		// Player 5 against enemy 2: after the roll's delay the player chooses first.
		Random.InitState(SeedFor(1, 7, 5, 2));
		Type("click RollButton", "wait 2.1");
		Assert.Equal(Judge.TurnPhases.playerchoice, judge.turnPhase);
		Assert.Equal("your turn", Get<Image>("TurnAndResult").sprite.name);
		Assert.False(Get<Button>("RollButton").interactable);
		RunUntil(() => judge.playerDiceobj == null && judge.enemyDiceobj == null, 110);

		BeginLevel("Lizard Level");
		// Player 2 against enemy 6 gives the first choice to the enemy, right after the click with
		// no wait.
		Random.InitState(SeedFor(1, 7, 2, 6));
		Type("click RollButton");
		Assert.Equal(Judge.TurnPhases.enemychoice, judge.turnPhase);
		RunUntil(() => judge.playerDiceobj == null && judge.enemyDiceobj == null, 110);
	}

	[Fact]
	public void OpeningDrawsFlipFiveCardsIntoTheHandWhileTheTopCardIsTinted()
	{
		BeginLevel("Lizard Level");
		Random.InitState(SeedFor(1, 7, 5, 2));
		Type("click RollButton", "wait 0.1");
		for (int i = 0; i < 5; i++) {
			// Before each draw the deck's top card, Card0 first, is tinted to a green of 211/255,
			// checked to three decimals.
			Assert.Equal(211 / 255f, GameObject.Find("Card" + i).GetComponent<SpriteRenderer>().color.g, 3);
			Type("click DrawButton", "wait 0.6");
			Assert.Equal("card face " + (i + 1), Slots(playerHand)[i].GetComponent<SpriteRenderer>().sprite.name);
			// Hand slots sit 2 apart starting at x = -4, so the fifth card lands at -4 + 2 * 4 =
			// 4.
			Assert.Equal(-4 + 2 * i, Slots(playerHand)[i].transform.position.x);
		}
		Assert.False(Get<Button>("DrawButton").interactable);
		Assert.All(Slots(enemyHand), card => Assert.Equal("card back", card.GetComponent<SpriteRenderer>().sprite.name));
		// Ten cards are left in the deck after the five draws.
		Assert.Equal(10, Get<CardStack>("PlayerDeck").cards.Count);
		// Flipping a face-up card again shows its back 0.3 seconds later.
		playerHand.card1.GetComponent<CardFlipper>().flip();
		Type("wait 0.3");
		Assert.Equal("card back", playerHand.card1.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void DraggedCardsFillThreeTableSlotsAndOthersReturnToTheirHandSlot()
	{
		StartDuel("Lizard Level", true);
		// The end-turn button opens only once a card lies on the table.
		Assert.False(Get<Button>("EndTurnButton").interactable);
		// A card dropped on the deck instead of the table goes back to its own hand slot, the
		// second one for Card1.
		Type("drag Card1 PlayerDeck");
		Assert.Equal(playerHand.posZone2.position, GameObject.Find("Card1").transform.position);
		// Only three of the four drops fit: the table fills slots one to three in drop order, and
		// Card1 goes back to its hand slot.
		Type("drag Card4 DropZone", "drag Card3 DropZone", "drag Card2 DropZone", "drag Card1 DropZone");
		Assert.Equal(new[] { "Card4", "Card3", "Card2" }, new[] { table.card1.name, table.card2.name, table.card3.name });
		Assert.Equal(table.posZone3.position, GameObject.Find("Card2").transform.position);
		Assert.Equal(playerHand.posZone2.position, GameObject.Find("Card1").transform.position);
		Assert.True(Get<Button>("EndTurnButton").interactable);

		// Once the turn has ended, a drag no longer puts a card on the table.
		Type("click EndTurnButton", "drag Card0 DropZone");
		Assert.Equal(playerHand.posZone1.position, GameObject.Find("Card0").transform.position);
		RunUntil(() => table.card4 != null, 3);
		// Hovering over the enemy's card shows its picture in the panel, and leaving hides it.
		Type("hover " + table.card4.name);
		Image panel = Get<Image>("EnemyCardPanel");
		Assert.True(panel.enabled);
		Assert.Equal(table.card4.GetComponent<SpriteRenderer>().sprite, panel.sprite);
		Type("leave " + table.card4.name);
		Assert.False(panel.enabled);
	}

	[Fact]
	public void TurnsAreScoredBothWaysThenTheTableClearsAndHandsCloseUp()
	{
		// The saved sound-effect setting of 2 reads back as a volume of 0.5 on the cut sound.
		PlayerPrefs.SetInt("SEVolume", 2);
		StartDuel("Lizard Level", true);
		SetRanks(enemyHand, 2, 2, 2, 2, 2);
		Type("drag Card4 DropZone", "click EndTurnButton");
		RunUntil(() => judge.turnPhase == Judge.TurnPhases.secondwait, 3);
		// The life values count hits taken: Card4 against five rank-2 cards hits the enemy once
		// and the player not at all. The next test sets 4, and one more hit wins.
		Assert.Equal(1, dealer.lifeEnemy);
		Assert.Equal(0, dealer.lifePlayer);
		AudioSource cut = Get<AudioSource>("DebugDealer");
		Assert.True(cut.isPlaying);
		Assert.Equal("cut", cut.clip.name);
		Assert.Equal(0.5f, cut.volume);
		Type("wait 0.05");
		// A hit shakes the enemy frame and shows the first enemy cut.
		Assert.NotEqual(0f, Get<RectTransform>("EnemyFrame").eulerAngles.z);
		Assert.Equal("Enemy cut 1", Get<SpriteRenderer>("EnemyCuts").sprite.name);
		// Two seconds later the table is cleared and the played card is destroyed.
		Type("wait 2");
		Assert.Null(table.card1);
		Assert.Null(GameObject.Find("Card4"));

		// On its turn the enemy plays a rank-2 card, and the player's four remaining cards close
		// up into slots one to four.
		RunUntil(() => judge.turnPhase == Judge.TurnPhases.endturn, 5);
		Assert.Equal(2, Rank(table.card4));
		Assert.Equal(new[] { "Card0", "Card1", "Card2", "Card3" }, Slots(playerHand).Take(4).Select(card => card.name));
		Assert.Equal(playerHand.posZone4.position, GameObject.Find("Card3").transform.position);
		Assert.Equal(5, Slots(enemyHand).Count(card => card != null));
		// Drawing fills the fifth slot with Card5. Ending the next turn scores at once, and the
		// player takes one hit.
		Type("wait 1.6", "click DrawButton", "wait 0.6");
		Assert.Equal("Card5", playerHand.card5.name);
		Type("drag Card1 DropZone", "click EndTurnButton");
		Assert.Equal(1, dealer.lifePlayer);
		Assert.Equal("Player cut 1", Get<SpriteRenderer>("PlayerCuts").sprite.name);
		RunUntil(() => judge.turnPhase == Judge.TurnPhases.playerchoice, 2);
	}

	[Fact]
	public void FifthHitShowsVictoryAndNextLevelLoadsTheNextMoveScene()
	{
		StartDuel("Lizard Level", true);
		dealer.lifeEnemy = 4;
		SetRanks(enemyHand, 2, 2, 2, 2, 2);
		// With four hits already taken, one more gives the win 3.1 seconds later, but the result
		// buttons appear only afterwards.
		Type("drag Card4 DropZone", "click EndTurnButton", "wait 3.1");
		Assert.Equal(Judge.TurnPhases.win, judge.turnPhase);
		Assert.Null(GameObject.Find("NextLevelButton"));
		Type("wait 5.6");
		Assert.Equal("victory", Get<Image>("TurnAndResult").sprite.name);
		Assert.Equal("victory music", Get<AudioSource>("TurnAndResult").clip.name);
		Assert.Equal(0f, Get<AudioSource>("BGMusic").volume);
		Assert.NotNull(GameObject.Find("MainMenuButton"));
		// Escape on the result screen does not block the next-level click, which loads the move
		// scene after 2.1 seconds.
		Type("key Escape", "click NextLevelButton", "wait 2.1");
		Assert.Equal("MovetoSiren", Scene);
	}

	[Fact]
	public void FifthHitTakenShowsDefeatWithRetryAndMainMenu()
	{
		StartDuel("Vampire Level", false);
		dealer.lifePlayer = 4;
		// Setting the enemy's opening card to rank 6 makes the player's answer take the fifth hit.
		table.card4.GetComponent<CardModel>().cardRanking = 6;
		Type("drag Card1 DropZone", "click EndTurnButton", "wait 6.6");
		Assert.Equal(Judge.TurnPhases.loss, judge.turnPhase);
		Assert.Equal("defeat", Get<Image>("TurnAndResult").sprite.name);
		Assert.Null(GameObject.Find("NextLevelButton"));
		// Retry reloads the same level, whose judge starts again at phase 0.
		Type("key Escape", "click RetryButton", "wait 3.1");
		Assert.Equal("Vampire Level", Scene);
		Assert.Equal(0, Get<Judge>("DebugDealer").turnPhase);

		StartDuel("Siren Level", false);
		dealer.lifePlayer = 4;
		Type("drag Card1 DropZone", "click EndTurnButton", "wait 6.6", "click MainMenuButton", "wait 3.1");
		Assert.Equal("MainMenu 1", Scene);
	}

	[Fact]
	public void EscapePausesAndLocksTheHandUntilContinue()
	{
		StartDuel("Siren Level", true);
		Type("key Escape");
		Assert.NotNull(GameObject.Find("PausePanel"));
		// Pausing stops scaled time and turns off the hand's colliders, so a drag moves nothing.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(playerHand.card1.GetComponent<BoxCollider2D>().enabled);
		Type("drag Card0 DropZone");
		Assert.Null(table.card1);
		Type("click ContinueButton");
		Assert.Null(GameObject.Find("PausePanel"));
		// Continue hides the panel and restores time, and the same drag now lands.
		Assert.Equal(1f, Time.timeScale);
		Type("drag Card0 DropZone");
		Assert.Equal("Card0", table.card1.name);
		// The pause menu's own main-menu button also leads to "MainMenu 1".
		Type("key Escape", "click PauseMainMenuButton", "wait 3.1");
		Assert.Equal("MainMenu 1", Scene);
	}
}

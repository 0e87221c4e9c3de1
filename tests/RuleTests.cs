/*
 * Checks duel rules through the DuelTest helpers. Card rankings are written straight into hand
 * slots, the cards are placed on the table, a turn phase is forced, and the measurement is run.
 * The test then reads the dealer's life counters and the judge's next phase. The other tests cover
 * closing up the hand and empty decks for both sides.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : DuelTest
{
	/// <summary>
	/// In firstmeasure the player's cards face the enemy's: 3 against 3 raises the enemy counter to
	/// 1, while 2 and 1 against 4, or 6, 5 and 4 against 1, leave both counters at 0. In endturn
	/// the roles swap and the next phase is secondmeasure instead of secondwait.
	/// </summary>
	[Theory]
	[InlineData(Judge.TurnPhases.firstmeasure, new[] { 3 }, new[] { 3 }, 0, 1, Judge.TurnPhases.secondwait)]
	[InlineData(Judge.TurnPhases.firstmeasure, new[] { 2, 1 }, new[] { 4 }, 0, 0, Judge.TurnPhases.secondwait)]
	[InlineData(Judge.TurnPhases.firstmeasure, new[] { 6, 5, 4 }, new[] { 1 }, 0, 0, Judge.TurnPhases.secondwait)]
	[InlineData(Judge.TurnPhases.endturn, new[] { 3 }, new[] { 2, 1 }, 1, 0, Judge.TurnPhases.secondmeasure)]
	[InlineData(Judge.TurnPhases.endturn, new[] { 4 }, new[] { 3 }, 0, 0, Judge.TurnPhases.secondmeasure)]
	[InlineData(Judge.TurnPhases.endturn, new[] { 1 }, new[] { 6, 5 }, 0, 0, Judge.TurnPhases.secondmeasure)]
	public void AttackHitsWhenItReachesADefenceOtherThanOne(int phase, int[] player, int[] enemy, int playerHits, int enemyHits, int next)
	{
		StartDuel("Lizard Level", true);
		for (int i = 0; i < player.Length; i++) {
			Slots(playerHand)[i].GetComponent<CardModel>().cardRanking = player[i];
			table.AddCard(Slots(playerHand)[i]);
		}
		for (int i = 0; i < enemy.Length; i++) {
			Slots(enemyHand)[i].GetComponent<CardModel>().cardRanking = enemy[i];
			table.AddCardEnemy(Slots(enemyHand)[i]);
		}
		// The phase is set after the cards are placed because it decides which side's counter the
		// measurement changes.
		judge.turnPhase = phase;
		dealer.DropZoneMeasure();
		Assert.Equal(playerHits, dealer.lifePlayer);
		Assert.Equal(enemyHits, dealer.lifeEnemy);
		Assert.Equal(next, judge.turnPhase);
	}

	[Fact]
	public void HandClosesUpAfterRemovalsAndKeepsTheNewPlaceForARejectedDrop()
	{
		StartDuel("Lizard Level", true);
		// Object.Destroy takes effect only at the end of the frame. Without the tick,
		// HandRearrange would still see the destroyed cards.
		Object.Destroy(playerHand.card2);
		Object.Destroy(playerHand.card4);
		Engine.Tick();
		playerHand.HandRearrange();
		// The remaining cards shift into the first three slots in order, and the last two card
		// fields become null.
		Assert.Equal(new[] { "Card0", "Card2", "Card4" }, Slots(playerHand).Take(3).Select(card => card.name));
		Assert.Null(playerHand.card4);
		Assert.Null(playerHand.card5);
		Assert.Equal(playerHand.posZone3.position, GameObject.Find("Card4").transform.position);
		// Dropping on the player deck is rejected. The card returns to its new third place, not to
		// the slot it held before the rearrange.
		Type("drag Card4 PlayerDeck");
		Assert.Equal(playerHand.posZone3.position, GameObject.Find("Card4").transform.position);
	}

	[Fact]
	public void PlayerWithAnEmptyDeckIsWarnedAndHitAndLosesWithAnEmptyHand()
	{
		StartDuel("Lizard Level", true);
		// With the deck cleared, one played card and an end turn cost the player one hit. They
		// also show the warning sprite and disable the draw button. The warning is gone after 1.6
		// seconds.
		Get<CardStack>("PlayerDeck").cards.Clear();
		Type("drag Card0 DropZone", "click EndTurnButton");
		RunUntil(() => judge.turnPhase == Judge.TurnPhases.endturn, 8);
		Engine.Tick();
		Assert.Equal(1, dealer.lifePlayer);
		Assert.Equal("no card left", Get<Image>("NoCardWarningPlayer").sprite.name);
		Assert.False(Get<Button>("DrawButton").interactable);
		Type("wait 1.6");
		Assert.Null(GameObject.Find("NoCardWarningPlayer"));

		// Starting a second duel resets the state. The tick lets the destroyed hand vanish before
		// the deck is emptied, and the judge then reaches loss.
		StartDuel("Lizard Level", true);
		foreach (GameObject card in Slots(playerHand))
			Object.Destroy(card);
		Engine.Tick();
		Get<CardStack>("PlayerDeck").cards.Clear();
		Engine.Tick();
		Assert.Equal(Judge.TurnPhases.loss, judge.turnPhase);
	}

	[Fact]
	public void BossWithAnEmptyDeckIsHitEachEndTurnAndLosesWithAnEmptyHand()
	{
		StartDuel("Siren Level", true);
		// An empty boss deck costs the boss one hit within 1.1 seconds of the player's end turn
		// and shows the boss warning. Play still continues to firstmeasure.
		Get<CardStack>("EnemyDeck").cards.Clear();
		Type("drag Card0 DropZone", "click EndTurnButton", "wait 1.1");
		Assert.Equal(1, dealer.lifeEnemy);
		Assert.Equal("no card left", Get<Image>("NoCardWarningEnemy").sprite.name);
		RunUntil(() => judge.turnPhase == Judge.TurnPhases.firstmeasure, 2);

		// With no hand and no deck, the boss loses as soon as the player ends the turn.
		StartDuel("Siren Level", true);
		Get<CardStack>("EnemyDeck").cards.Clear();
		foreach (GameObject card in Slots(enemyHand))
			Object.Destroy(card);
		Type("drag Card0 DropZone", "click EndTurnButton");
		Assert.Equal(Judge.TurnPhases.win, judge.turnPhase);
	}
}

/*
 * Checks which cards each boss plays. Play sets up a duel in which the player went first. It then
 * sets the boss's hand, the player's cards on the table, both life values and, for the Vampire,
 * the player's past totals. Next it sends the boss one move by name and reads back the ranks in
 * table slots four to six. Each theory row pairs such a setup with the ranks it expects. The fact
 * also fixes the next random draw before the move.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// What each boss plays for a hand, a player field, both lives and (for the Vampire) the player's
/// past totals; a single card in hand comes with an empty deck.
/// </summary>
public class BossTests : DuelTest
{
	/// <summary>
	/// An empty list gives no ranks; otherwise "1,5,3" becomes 1, 5, 3.
	/// </summary>
	static int[] Ranks(string list)
	{
		return list == "" ? new int[0] : list.Split(',').Select(int.Parse).ToArray();
	}

	string Play(string level, string move, int life, int playerLife, string field, string hand, string history = "", int seed = -1)
	{
		StartDuel(level, true);
		int[] ranks = Ranks(hand);
		// Enemy cards past the hand's length are destroyed, and a frame passes before the rest get
		// their ranks in slot order. For example, a hand of "6" keeps only the first slot's card.
		foreach (GameObject card in Slots(enemyHand).Skip(ranks.Length))
			Object.Destroy(card);
		Engine.Tick();
		SetRanks(enemyHand, ranks);
		if (ranks.Length == 1)
			Get<CardStack>("EnemyDeck").cards.Clear();
		int[] fieldRanks = Ranks(field);
		// Each field rank goes to the player's card in the same hand slot, and that card is then
		// put on the table.
		for (int i = 0; i < fieldRanks.Length; i++) {
			Slots(playerHand)[i].GetComponent<CardModel>().cardRanking = fieldRanks[i];
			table.AddCard(Slots(playerHand)[i]);
		}
		dealer.lifeEnemy = life;
		dealer.lifePlayer = playerLife;
		// The boss object's name is the level's name with "Level" turned into "AI", so "Siren
		// Level" gives "Siren AI".
		GameObject boss = GameObject.Find(level.Replace("Level", "AI"));
		if (level == "Vampire Level")
			boss.GetComponent<VampireAI>().playerPlayedCards.AddRange(Ranks(history));
		// Seeding comes last, so the boss's move makes the very next random draws.
		if (seed >= 0)
			Random.InitState(seed);
		Engine.SendMessage(boss, move);
		// Reads slots four to six and skips empty ones, so a move of two cards gives a string such
		// as "5,6".
		return string.Join(",", new[] { table.card4, table.card5, table.card6 }.Where(card => card != null).Select(Rank));
	}

	[Theory]
	[InlineData("Attack", 0, "", "6", "6")]
	[InlineData("Attack", 0, "", "1,5,3,6,2", "3")]
	[InlineData("Attack", 4, "", "1,1,6,2,3", "6")]
	[InlineData("Defend", 4, "3", "2,4,6,1,3", "4")]
	[InlineData("Defend", 4, "6", "2,3,1,5,6", "1")]
	public void LizardPlaysMidRanksThenSpamsAndBlocksAtLowLife(string move, int life, string field, string hand, string played)
	{
		Assert.Equal(played, Play("Lizard Level", move, life, 0, field, hand));
	}

	[Fact]
	public void LizardDefendsSmartlyOnARollOfOne()
	{
		// SeedFor(1, 4, 1) finds the first seed whose next draw from 1 to 3 is 1, and Play applies
		// it just before the move.
		Assert.Equal("4", Play("Lizard Level", "Defend", 1, 0, "3", "2,4,6,1,3", seed: SeedFor(1, 4, 1)));
	}

	[Theory]
	[InlineData("Attack", 2, 1, "", "5,3,2,4,1", "4")]
	[InlineData("Attack", 2, 1, "", "5,6,2,1,3", "3")]
	[InlineData("Attack", 2, 1, "", "5,6,1,1,6", "5")]
	[InlineData("Attack", 4, 0, "", "6,1,3,2,5", "3")]
	[InlineData("Attack", 4, 0, "", "6,1,5,5,6", "6")]
	[InlineData("Defend", 4, 0, "3", "2,4,1,6,3", "1")]
	[InlineData("Defend", 4, 0, "3", "2,5,4,6,3", "4")]
	[InlineData("Defend", 4, 0, "5,5", "2,5,4,6,3", "5,6")]
	[InlineData("Defend", 3, 0, "2", "6,1,3,5,4", "3")]
	[InlineData("Defend", 3, 0, "2", "6,1,5,5,4", "1")]
	[InlineData("Defend", 2, 0, "6", "2,3,2,3,5", "2")]
	[InlineData("Defend", 0, 0, "2", "6,3,2,1,5", "3")]
	[InlineData("Defend", 0, 0, "2", "1,2,3,1,2", "3")]
	public void SirenPlaysByBothLivesAndThePlayerField(string move, int life, int playerLife, string field, string hand, string played)
	{
		Assert.Equal(played, Play("Siren Level", move, life, playerLife, field, hand));
	}

	[Theory]
	[InlineData("Attack", 0, 0, "", "2", "", "2")]
	[InlineData("Attack", 2, 1, "", "2,5,3,6,4", "1,1", "5")]
	[InlineData("Attack", 2, 1, "", "1,4,2,6,3", "", "2")]
	[InlineData("Attack", 2, 1, "", "1,4,2,6,3", "4,6,2", "4")]
	[InlineData("Attack", 2, 3, "", "1,4,2,6,3", "", "2")]
	[InlineData("Attack", 2, 3, "", "1,4,2,6,3", "3,3,3", "4")]
	[InlineData("Attack", 4, 0, "", "2,6,3,1,4", "1,1", "6")]
	[InlineData("Attack", 4, 0, "", "2,6,3,1,4", "", "2")]
	[InlineData("Defend", 4, 0, "6", "2,1,3,5,4", "", "1")]
	[InlineData("Defend", 4, 0, "6", "2,3,5,4,2", "", "2,5")]
	[InlineData("Defend", 4, 0, "3", "2,6,5,1,4", "", "4")]
	[InlineData("Defend", 3, 0, "5,5", "2,5,6,3,4", "", "5,6")]
	[InlineData("Defend", 2, 0, "3", "2,6,5,1,4", "", "4")]
	[InlineData("Defend", 0, 0, "2", "5,6,3,1,2", "", "3")]
	[InlineData("Defend", 0, 0, "2", "1,3,2,4,2", "", "3")]
	public void VampirePlaysByLivesFieldAndThePlayersPastTotals(string move, int life, int playerLife, string field, string hand, string history, string played)
	{
		Assert.Equal(played, Play("Vampire Level", move, life, playerLife, field, hand, history));
	}
}

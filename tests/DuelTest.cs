using Func = System.Func<bool>;
using TimeoutException = System.TimeoutException;
using System.Linq;
using UnityEngine;

/// <summary>A level scene from the player, with its dealer, judge, table and hands at hand.</summary>
public abstract class DuelTest : PlayerTest
{
	protected DebugDealer dealer;
	protected Judge judge;
	protected posCard table;
	protected HandPosManager playerHand, enemyHand;

	protected void BeginLevel(string level)
	{
		Begin(level);
		dealer = Get<DebugDealer>("DebugDealer");
		judge = Get<Judge>("DebugDealer");
		table = Get<posCard>("DropZone");
		playerHand = Get<HandPosManager>("PlayerHandZone");
		enemyHand = Get<HandPosManager>("EnemyHandZone");
	}

	/// <summary>The two dice that Judge.rollDice will throw after Random.InitState(seed).</summary>
	protected static (int player, int enemy) Dice(int seed)
	{
		Random.InitState(seed);
		return (Random.Range(1, 7), Random.Range(1, 7));
	}

	/// <summary>The first seed from which the next numbers drawn in [min, max) are these.</summary>
	protected static int SeedFor(int min, int max, params int[] numbers)
	{
		for (int seed = 0; ; seed++) {
			Random.InitState(seed);
			if (numbers.All(n => Random.Range(min, max) == n))
				return seed;
		}
	}

	/// <summary>Rolls with a seed that lets the chosen side start, then takes the five opening draws.</summary>
	protected void StartDuel(string level, bool playerFirst)
	{
		BeginLevel(level);
		int seed = 0;
		while (Dice(seed).player == Dice(seed).enemy || Dice(seed).player > Dice(seed).enemy != playerFirst)
			seed++;
		Random.InitState(seed);
		Type("click RollButton", "wait 0.1");
		for (int i = 0; i < 5; i++)
			Type("click DrawButton");
		Type("wait 3");
	}

	protected static GameObject[] Slots(HandPosManager hand)
	{
		return new[] { hand.card1, hand.card2, hand.card3, hand.card4, hand.card5 };
	}

	protected static int Rank(GameObject card)
	{
		return card.GetComponent<CardModel>().cardRanking;
	}

	/// <summary>Gives the cards in a hand's slots these ranks, in slot order.</summary>
	protected static void SetRanks(HandPosManager hand, params int[] ranks)
	{
		GameObject[] cards = Slots(hand).Where(card => card != null).ToArray();
		for (int i = 0; i < ranks.Length; i++)
			cards[i].GetComponent<CardModel>().cardRanking = ranks[i];
	}

	protected void RunUntil(Func done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			Engine.Tick();
		if (!done())
			throw new TimeoutException();
	}
}

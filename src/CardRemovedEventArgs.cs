/*
 * Event data and a handler delegate carrying the index of a removed card.
 */
using System;
using UnityEngine;

public class CardRemovedEventArgs : EventArgs
{
	public CardRemovedEventArgs (int cardIndex)
	{
		CardIndex = cardIndex;
	}

	public int CardIndex
	{
		get;
		private set;
	}

}

public delegate void CardRemovedEventHandler(object sender, CardRemovedEventArgs e);

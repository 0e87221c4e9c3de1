using UnityEngine;

/// <summary>
/// Handler signature for a card-removed event carrying CardRemovedEventArgs.
/// </summary>
public delegate void CardRemovedEventHandler(object sender, CardRemovedEventArgs e);

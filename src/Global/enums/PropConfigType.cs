/// <summary>
/// Item use action types of props (useActions[i][0]).
/// </summary>
public enum PropConfigType
{
	/// <summary>
	/// Unlocks a decorate item (useActions[i][1] is the decorate item id; FruitSlotsPart adds it to
	/// the decorations under action 140)
	/// </summary>
	UnlockDecorateItem=140,
}

namespace hotfix
{
	/// <summary>
	/// Kinds of card record.
	/// </summary>
	public enum CardRecordType
	{
		BlackHolePropEliminate,
		BlackHolePropInsert,
		CardPropColorOrWildInsert,
		ColorWildPropInsert,
		EnterRate,
		KiteFlyPropInsert,
		PresetProp,
		SpiderSwitch
	}
}

namespace Klondike
{
	/// <summary>
	/// Where a Klondike card lies.
	/// </summary>
	public enum KlondikeCardType
	{
		Collect,
		Fixed,
		Foundation,
		Hand,
		Spare,
		Stock,
		Tableau,
		Waste
	}
}

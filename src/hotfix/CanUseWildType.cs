namespace hotfix
{
	/// <summary>
	/// Whether and how the wild card can be used.
	/// </summary>
	public enum CanUseWildType
	{
		CanUsed,
		Frozen,
		Magic,
		NotUsed
	}
}

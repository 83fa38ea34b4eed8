namespace hotfix
{
	/// <summary>
	/// States of a three-clear item.
	/// </summary>
	public enum ThreeClearItemState
	{
		None,
		Active,
		Destroy,
		Freeze,
		Normal,
		Selected
	}
}

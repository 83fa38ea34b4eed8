namespace hotfix
{
	/// <summary>
	/// States of a three-clear item. A tile on the desk that nothing covers is set Normal by the game controls and
	/// taken by a tap as Active: the two name one state.
	/// </summary>
	public enum ThreeClearItemState
	{
		None,
		Active,
		Destroy,
		Freeze,
		Selected,
		Normal=Active
	}
}

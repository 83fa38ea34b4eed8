namespace TriPeaks.Card.Node
{
	/// <summary>
	/// Named by a using alias of the code, which uses nothing of it; declared so that the alias resolves.
	/// </summary>
	public static class switchScene
	{
	}
}

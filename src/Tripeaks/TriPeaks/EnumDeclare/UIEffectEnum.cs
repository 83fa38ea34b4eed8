namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Named by a using alias of the code, which uses nothing of it; declared so that the alias resolves.
	/// </summary>
	public enum UIEffectEnum
	{
	}
}

namespace src.game.view.tool
{
	/// <summary>
	/// Kinds of language resource.
	/// </summary>
	public enum LangResType
	{
		Pl_Common,
		Pl_Task
	}
}

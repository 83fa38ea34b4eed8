namespace Tripeaks.Data
{
	/// <summary>
	/// Scene ids.
	/// </summary>
	public static class SceneType
	{
		public const int MainView = 1;
	}
}

namespace Tripeaks.Data
{
	/// <summary>
	/// Scene ids: the main view is the hall scene 2 (see the global SceneType).
	/// </summary>
	public static class SceneType
	{
		public const int MainView = 2;
	}
}

namespace TriPeaks.Card.Node.Tripeaks
{
	/// <summary>
	/// Settings a developer sets to try the game in the editor (a fixed account, test values). In
	/// a build nothing sets them, so the game's own values apply.
	/// </summary>
	public class EditorHelper
	{
		/// <summary>The settings.</summary>
		public static readonly EditorHelper Ins = new EditorHelper();

		/// <summary>The account id to sign in with instead of the device's.</summary>
		public string selfDefineId = "";
		/// <summary>The platform of that account.</summary>
		public string selfDefinePlatform = "";
		/// <summary>The Apple user id to sign in with.</summary>
		public string appleId = "";
		/// <summary>The Google user id to sign in with.</summary>
		public string googleId = "";
		/// <summary>A test value: 1 and 2 force the photo permission to "ask" and "denied"; 0 leaves it as it is.</summary>
		public int testValue;
		/// <summary>Seconds the about panel takes to scroll through.</summary>
		public float scrollTime = 30f;
		/// <summary>A value to try (the piggy bank's test plays it as an animation name).</summary>
		public string firebaseToken = "";
	}
}

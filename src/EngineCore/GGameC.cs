namespace EngineCore
{
	/// <summary>
	/// The game's controls as the engine core names them; each is the one of the game (global GGameC).
	/// </summary>
	public static class GGameC
	{
		/// <summary>The touch control of the game.</summary>
		public static GTouchControl touch
		{
			get { return global::GGameC.touch; }
		}
	}
}

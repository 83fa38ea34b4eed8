namespace GM.Utils
{
	/// <summary>
	/// The base of the data platform's event and property names; each ThinkData*EventName adds its
	/// own. It holds the steps of a new player.
	/// </summary>
	public class GThinkDataEventName
	{
		/// <summary>
		/// Steps a new player goes through, as the new-player events report them.
		/// </summary>
		public enum NewPlayerStep
		{
			CHECK_NEW_PLAYER_ENTER_CAMPAIGN_GAME
		}
	}
}

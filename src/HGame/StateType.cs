namespace HGame
{
	/// <summary>
	/// States of the game state machine.
	/// </summary>
	public static class StateType
	{
		public const int PalyState = 1;
	}
}

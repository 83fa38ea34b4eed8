namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// How a card game ended. NONE and None are one state (the target part sets one and tests the
	/// other).
	/// </summary>
	public enum EndState
	{
		NONE,
		None = NONE,
		ChestMiss,
		End,
		EndWholeGame_Return_V19_4,
		ERROR_CARD_GUIDE,
		GAME_WIN,
		GiveUp,
		GuideLevelFail,
		LOSS_OF_SAVE,
		Lost,
		LowBattery,
		Null,
		OMIT,
		PASS,
		PowerTime,
		quickOver,
		QuitGame,
		Skip,
		STACK_OVER,
		Success,
		waitCheck
	}
}

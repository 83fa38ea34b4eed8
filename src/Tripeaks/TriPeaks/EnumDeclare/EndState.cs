namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// How a card game ended. NONE, None, Null and PowerTime are one state, the game still being played
	/// (the target part sets None, the wild prop asks for PowerTime, the sheep screen for Null).
	/// </summary>
	public enum EndState
	{
		NONE,
		None = NONE,
		Null = NONE,
		PowerTime = NONE,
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
		OMIT,
		PASS,
		quickOver,
		QuitGame,
		Skip,
		STACK_OVER,
		Success,
		waitCheck
	}
}

namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// How a card game ended. NONE, None, Null and PowerTime are one state, the game still being played
	/// (the target part sets None, the wild prop asks for PowerTime, the sheep screen for Null). The target part's game
	/// over handles Success, LowBattery, ChestMiss, GuideLevelFail, QuitGame, GiveUp and Skip: the in-level end button's
	/// EndWholeGame_Return_V19_4 is the player giving up (GiveUp), the settings screen's End is quitting (QuitGame).
	/// </summary>
	public enum EndState
	{
		NONE,
		None = NONE,
		Null = NONE,
		PowerTime = NONE,
		ChestMiss,
		ERROR_CARD_GUIDE,
		GAME_WIN,
		GiveUp,
		EndWholeGame_Return_V19_4 = GiveUp,
		GuideLevelFail,
		LOSS_OF_SAVE,
		Lost,
		LowBattery,
		OMIT,
		PASS,
		quickOver,
		QuitGame,
		End = QuitGame,
		Skip,
		STACK_OVER,
		Success,
		waitCheck
	}
}

namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Player events of the card game.
	/// </summary>
	public static class EventType
	{
		/// <summary>The hand card was refreshed (the event the card restore also listens to).</summary>
		public const int OnRefreshHandCard = GameEventType.CardRestoreRefreshHandCard;
	}
}

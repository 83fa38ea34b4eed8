namespace GamePlus.utils
{
	/// <summary>
	/// Names of the events GamePlusLog sends.
	/// </summary>
	public static class GpLogEventName
	{
		/// <summary>
		/// Events of the player's spending.
		/// </summary>
		public static class Cash_user
		{
			/// <summary>Gold spent on a new name.</summary>
			public const string GOLD_BUY_NAME = "gold_buy_name";
			/// <summary>Gold spent on a prop.</summary>
			public const string GOLD_BUY_PROP = "gold_buy_prop";
		}
	}
}

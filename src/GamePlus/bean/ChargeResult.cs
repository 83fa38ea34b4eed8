namespace GamePlus.bean
{
	/// <summary>
	/// The result of a purchase as the store reports it, with what the game adds before the order
	/// goes to the server.
	/// </summary>
	public class ChargeResult
	{
		/// <summary>Whether the purchase succeeded.</summary>
		public bool Result;
		/// <summary>Why the purchase failed ("" when it did not).</summary>
		public string FailReason = "";
		/// <summary>The store's product id.</summary>
		public string ProductId;
		/// <summary>The store's order id.</summary>
		public string OrderId;
		/// <summary>The store's receipt ("" when there is none).</summary>
		public string Receipt = "";
		/// <summary>When the purchase was made (seconds since 1970, as TimeUtil.GetLocalDt reads it).</summary>
		public long ChargeTime;
		/// <summary>The game's good id.</summary>
		public int GoodId;
		/// <summary>The game's bundle id of the good.</summary>
		public int UnqueTypeId;
		/// <summary>The game's type of the good.</summary>
		public int GoodType;
		/// <summary>The player's id.</summary>
		public long UserId;
		/// <summary>The version of the game.</summary>
		public string Version;
		/// <summary>The device's id.</summary>
		public string DeviceId;
		/// <summary>The device's model.</summary>
		public string DeviceModel;
		/// <summary>The flavor of the build.</summary>
		public string Flavor;
		/// <summary>A remark the game passes along with the order.</summary>
		public string Remark;
		/// <summary>Whether the order is a compensation of an earlier failed one.</summary>
		public bool Compensate;
		/// <summary>Whether the purchase was made in the editor.</summary>
		public bool IsEditor;
		/// <summary>Whether the player is a tester.</summary>
		public bool IsTester;
		/// <summary>How many segments the receipt is sent in.</summary>
		public int segNum;
		/// <summary>The index of the receipt segment being sent.</summary>
		public int receiptIndex;
	}
}

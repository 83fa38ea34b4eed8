namespace Tripeaks.Utils.bean
{
	/// <summary>
	/// What the game knows of a purchase it started: the good, its bundle and type, the player and
	/// the store's product id; kept until the store answers.
	/// </summary>
	public class ChargeInfo
	{
		/// <summary>The game's good id.</summary>
		public int GoodIdCnm;
		/// <summary>The game's bundle id of the good.</summary>
		public int BundleIdCnm;
		/// <summary>The game's type of the good.</summary>
		public int TypeCnm;
		/// <summary>The player's id.</summary>
		public long playerId;
		/// <summary>The store's product id.</summary>
		public string productId;
		/// <summary>When the purchase was started (milliseconds).</summary>
		public long time;
		/// <summary>A remark passed along with the order.</summary>
		public string remark;
	}
}

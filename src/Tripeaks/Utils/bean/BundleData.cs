namespace Tripeaks.Utils.bean
{
	/// <summary>
	/// A bundle offered to the player for a time: an automatic bundle (type 1) or a manual one (type 2).
	/// </summary>
	public class BundleData
	{
		/// <summary>The bundle's id.</summary>
		public int id;
		/// <summary>1 for an automatic bundle, 2 for a manual one.</summary>
		public int type;
		/// <summary>When the offer ends (seconds, UTC).</summary>
		public long endTime;
		/// <summary>The good (GRmbShopConfig id) bought with real money.</summary>
		public int goodId;
		/// <summary>The discount on iOS (0.2 is 20% off).</summary>
		public float discIos;
		/// <summary>The discount on Android (0.2 is 20% off).</summary>
		public float discAndroid;
		/// <summary>The reward of the bundle.</summary>
		public int rewardId;
		/// <summary>The coin shop item bought with coins, when the bundle is not bought with real money.</summary>
		public int coinShopId;
		/// <summary>Whether the bundle is bought with real money.</summary>
		public bool isRealCoin;
	}
}

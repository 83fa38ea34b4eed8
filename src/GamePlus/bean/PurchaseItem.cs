using UnityEngine.Purchasing;

namespace GamePlus.bean
{
	/// <summary>
	/// A product registered with the store: its price, ids and type.
	/// </summary>
	public class PurchaseItem
	{
		/// <summary>The price of the product.</summary>
		public float price;
		/// <summary>The product id.</summary>
		public string productId;
		/// <summary>The kind of product.</summary>
		public ProductType type;
		/// <summary>The id of the product in the store.</summary>
		public string storeId;

		public PurchaseItem(float price, string productId, ProductType type, string storeId)
		{
			this.price = price;
			this.productId = productId;
			this.type = type;
			this.storeId = storeId;
		}
	}
}

// Stand-in for Unity IAP (UnityEngine.Purchasing: ConfigurationBuilder, ProductDefinition, ProductType, PurchaseFailureReason, StandardPurchasingModule): the catalogue the game builds is kept; there is no store behind it.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>Kind of product.</summary>
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription,
	}

	/// <summary>Why a purchase failed.</summary>
	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown,
	}

	/// <summary>One product of the catalogue.</summary>
	public class ProductDefinition
	{
		public ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}

		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }
	}

	/// <summary>Collects the products to register with the store; a product id is kept once.</summary>
	public class ConfigurationBuilder
	{
		private readonly Dictionary<string, ProductDefinition> productsById = new Dictionary<string, ProductDefinition>();

		/// <summary>Adds a product whose store id is its id. A later add of the same id replaces the earlier one.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			productsById[id] = new ProductDefinition(id, id, type);
			return this;
		}
	}
}

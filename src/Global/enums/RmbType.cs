/// <summary>
/// Rmb shop types (GRmbShopConfig.type, cast to int). The code shows no numbers: it follows
/// RmbShopType's, for the same field, from 2.
/// </summary>
public enum RmbType
{
	Treasure=2,
}

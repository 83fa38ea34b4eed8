/// <summary>
/// 广告位id(AdResultData.adType)
/// </summary>
public static class AdPlacementId
{
	/// <summary>
	/// 广告位1
	/// </summary>
	public const int AD_TYPE_1 = 1;
	
	/// <summary>
	/// 广告位7
	/// </summary>
	public const int AD_TYPE_7 = 7;
	
	/// <summary>
	/// 广告位10
	/// </summary>
	public const int AD_TYPE_10 = 10;
	
	/// <summary>
	/// 广告位11
	/// </summary>
	public const int AD_TYPE_11 = 11;
	
	/// <summary>
	/// 广告位12
	/// </summary>
	public const int AD_TYPE_12 = 12;
	
	/// <summary>
	/// 广告位13
	/// </summary>
	public const int AD_TYPE_13 = 13;
	
	/// <summary>
	/// 广告位15
	/// </summary>
	public const int AD_TYPE_15 = 15;
	
	/// <summary>
	/// 广告位17
	/// </summary>
	public const int AD_TYPE_17 = 17;
	
	/// <summary>
	/// 广告位18
	/// </summary>
	public const int AD_TYPE_18 = 18;
	
	/// <summary>
	/// 广告位33
	/// </summary>
	public const int AD_TYPE_33 = 33;
	
	/// <summary>
	/// 广告位37
	/// </summary>
	public const int AD_TYPE_37 = 37;
}

/// <summary>
/// 弹窗界面逻辑的id(按int使用)
/// </summary>
public enum EPopupAssetEnum
{
	/// <summary>
	/// 回归礼包
	/// </summary>
	GiftPackGroup_WelcomeBack = 1,
}

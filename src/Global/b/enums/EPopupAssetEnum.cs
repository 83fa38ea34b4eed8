/// <summary>
/// 弹窗界面逻辑的id(按int使用) UI logic ids (GameUILogicBase.construct, UILogicConfig keys) of several classes
/// meet there; the code shows no number for these, so they take their own range from 1071, clear of
/// each other and of the literal logic ids (33..63) of the code.
/// </summary>
public enum EPopupAssetEnum
{
	/// <summary>
	/// 回归礼包
	/// </summary>
	GiftPackGroup_WelcomeBack = 1071,
}

/// <summary>
/// facebook事件的类型(按int使用)
/// </summary>
public enum EFbEventType
{
	/// <summary>
	/// 购买内容
	/// </summary>
	PurchaseContent = 1,
}

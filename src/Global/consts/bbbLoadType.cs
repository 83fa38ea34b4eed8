/// <summary>
/// 加载界面样式(HLoadSceneUI.showLoad)
/// </summary>
public static class bbbLoadType
{
	/// <summary>
	/// 渐隐渐显,即透明过渡(TypeFlag.AlphaTransition)
	/// </summary>
	public const int Fade=TypeFlag.AlphaTransition;
}

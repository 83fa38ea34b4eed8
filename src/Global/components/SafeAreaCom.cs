using UnityEngine;

/// <summary>
/// 挂在界面节点上的安全区适配: 界面适配时把本节点缩进到安全区内
/// </summary>
public class SafeAreaCom:MonoBehaviour
{
	/// <summary>
	/// 把本节点缩进到安全区内
	/// </summary>
	public void SetSafeArea()
	{
		SafeAreaMatch.SafeAreaTran(transform as RectTransform);
	}
}

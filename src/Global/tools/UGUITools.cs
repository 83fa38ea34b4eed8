using UnityEngine;

/// <summary>
/// UGUI节点工具
/// </summary>
public static class UGUITools
{
	/// <summary>
	/// 换父节点(worldPositionStays为true时保持世界位置, 为false时保持原本地位置)
	/// </summary>
	public static void SetCustomerParent(Transform child,Transform parent,bool worldPositionStays)
	{
		if(child==null)
			return;
		
		child.SetParent(parent,worldPositionStays);
	}
}

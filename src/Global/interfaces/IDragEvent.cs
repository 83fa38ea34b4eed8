using UnityEngine;

/// <summary>
/// 可拖动的建筑实体: 按其物体登记到建筑事件系统, 接收拖动的开始、移动和结束
/// </summary>
public interface IDragEvent
{
	/// <summary>
	/// 登记用的物体
	/// </summary>
	GameObject GetCurrentObject();
	
	/// <summary>
	/// 开始拖动
	/// </summary>
	void StartDrag(GameObject collider);
	
	/// <summary>
	/// 拖动(屏幕位移)
	/// </summary>
	void Drag(Vector3 deltaPosition);
	
	/// <summary>
	/// 结束拖动
	/// </summary>
	void EndDrag(GameObject collider);
}

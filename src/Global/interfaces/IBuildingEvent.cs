using UnityEngine;

/// <summary>
/// 可点击的建筑实体: 按其物体登记到建筑事件系统, 接收单击、双击、长按和抬起
/// </summary>
public interface IBuildingEvent
{
	/// <summary>
	/// 登记用的物体(碰撞体所在的物体或其祖先)
	/// </summary>
	GameObject GetCurrentObject();
	
	/// <summary>
	/// 单击
	/// </summary>
	void Click(GameObject collider);
	
	/// <summary>
	/// 双击
	/// </summary>
	void DoubleClick(GameObject collider);
	
	/// <summary>
	/// 开始长按
	/// </summary>
	void StartLongClick(GameObject collider);
	
	/// <summary>
	/// 结束长按
	/// </summary>
	void EndLongClick(GameObject collider);
	
	/// <summary>
	/// 点击抬起
	/// </summary>
	void OnTouchUp(GameObject collider);
}

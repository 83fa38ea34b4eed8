using UnityEngine;

/// <summary>
/// 新建筑(家园)场景的常量. 代码里看不到这些值: 偏移取0, 边界取一个包住场景的范围, 置灰取灰色
/// </summary>
public static class BuildNewConst
{
	/// <summary>
	/// 镜头移向建筑任务角色时的横向偏移
	/// </summary>
	public static readonly float BuildTaskRoleUpOffsetX=0f;
	
	/// <summary>
	/// 镜头移向建筑任务角色时的纵向偏移
	/// </summary>
	public static readonly float BuildTaskRoleUpOffsetY=0f;
	
	/// <summary>
	/// 未解锁建筑的置灰颜色
	/// </summary>
	public static readonly Color grayColor=new Color(0.5f,0.5f,0.5f,1f);
	
	/// <summary>
	/// 主场景相机边界的最小点(x,y,z)
	/// </summary>
	public static readonly Vector3 minCameraVec=new Vector3(-100f,0f,-100f);
	
	/// <summary>
	/// 主场景相机边界的最大点(x,y,z)
	/// </summary>
	public static readonly Vector3 maxCameraVec=new Vector3(100f,100f,100f);
}

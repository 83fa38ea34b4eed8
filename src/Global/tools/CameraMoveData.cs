using UnityEngine;

/// <summary>
/// 摄像机配置prefab上的数据: 相机大小与移动边界
/// </summary>
public class CameraMoveData : MonoBehaviour
{
	/// <summary>
	/// 相机大小(正交大小)
	/// </summary>
	public float cameSize;
	
	/// <summary>
	/// 边界最小点
	/// </summary>
	public Vector3 minVec;
	
	/// <summary>
	/// 边界最大点
	/// </summary>
	public Vector3 maxVec;
}

using UnityEngine;

/// <summary>
/// 常用的三维向量
/// </summary>
public static class V3Utils
{
	/// <summary>
	/// (0,0,0)
	/// </summary>
	public static readonly Vector3 zero=new Vector3(0f,0f,0f);
	
	/// <summary>
	/// (1,1,1)
	/// </summary>
	public static readonly Vector3 one=new Vector3(1f,1f,1f);
}

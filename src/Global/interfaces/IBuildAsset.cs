using System;

/// <summary>
/// 建筑资源加载器: 按路径加载建筑资源, 替换或销毁时卸载
/// </summary>
public interface IBuildAsset
{
	/// <summary>
	/// 加载资源, 完成后回调加载出的对象
	/// </summary>
	void LoadAsset(string resPath,Action<UnityEngine.Object> callback);
	
	/// <summary>
	/// 卸载已加载的资源
	/// </summary>
	void UnLoadAsset();
	
	/// <summary>
	/// 当前资源路径
	/// </summary>
	string GetResPath();
}

using ShineEngine;

/// <summary>
/// 当前场景(配置与场景资源)
/// </summary>
public class SceneObject
{
	/// <summary>
	/// 配置
	/// </summary>
	private SceneConfig _config;

	/// <summary>
	/// 场景资源组(进入时加载,离开时释放)
	/// </summary>
	public IntList resourceList=new IntList();

	/// <summary>
	/// 资源是否已加载
	/// </summary>
	public bool resourceLoaded=false;

	public SceneObject(SceneConfig config)
	{
		_config=config;
	}

	/// <summary>
	/// 配置
	/// </summary>
	public SceneConfig getConfig()
	{
		return _config;
	}
}

/*
 * A UI logic block whose model resources come from its UILogicConfig and whose model is stretched
 * to fill the parent that UILogicBase attaches it to.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 游戏UI逻辑基类(界面内的一块逻辑,模型挂在父逻辑下)
/// </summary>
public class GameUILogicBase:UILogicBase
{
	/// <summary>
	/// UI逻辑配置
	/// </summary>
	protected UILogicConfig _config;

	/// <summary>
	/// 构造(设置ID并取配置)
	/// </summary>
	public override void construct(int id)
	{
		base.construct(id);

		_config=UILogicConfig.get(id);
	}

	/// <summary>
	/// 默认模型资源(配置里的模型名)
	/// </summary>
	protected override void makeModelResources(IntList list)
	{
		// With no config for this id the list stays empty, so makeModelObject falls back to the
		// prefab named after the class.
		if(_config==null)
			return;

		BaseGameUtils.getUIModelResources(list,_config.name,_config.packageName,_config.makeType,false,true);
	}

	/// <summary>
	/// 初始化:模型铺满父节点
	/// </summary>
	protected override void init()
	{
		RectTransform trans=_modelObject.transform as RectTransform;

		if(trans!=null)
		{
			// Anchors at the parent's corners with zero offsets make the model cover the parent's
			// whole rect.
			trans.anchorMin=Vector2.zero;
			trans.anchorMax=Vector2.one;
			trans.offsetMin=Vector2.zero;
			trans.offsetMax=Vector2.zero;
			trans.localScale=Vector3.one;
		}
	}
}

/*
 * Binds the level-up reward prefab's three exports in order after base.init. The mask at index 0
 * is wrapped as a button, not an image; the icon loader is at index 1 and the layout object at
 * index 2. icon has its own export even though its path places it under layout.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// buildingLevelUpRewardUI(等级提升奖励UI)
/// </summary>
public class UIModel_buildingLevelUpRewardUI:UIModel
{
	/// <summary>
	/// mask(遮罩)
	/// </summary>
	public UIButton mask;

	/// <summary>
	/// layout/icon(图标加载)
	/// </summary>
	public UIImageLoader icon;

	/// <summary>
	/// layout(UI集合)
	/// </summary>
	public UIObject layout;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		mask=new UIButton();
		mask.name="mask";//testNoUse
		mask.init(infos[0].obj);
		registChild(mask);
		icon=new UIImageLoader();
		icon.name="icon";//testNoUse
		icon.init(infos[1].obj);
		registChild(icon);
		layout=new UIObject();
		layout.name="layout";//testNoUse
		layout.init(infos[2].obj);
		registChild(layout);
	}
}

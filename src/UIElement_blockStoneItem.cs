/*
 * Binds a stone item's icon, goal text and two effect objects, effGet and effNormal, to wrappers
 * taken from exports zero to three in that order. Each wrapper is named, initialised on its object
 * and handed to registChild before the next one is built.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_blockStoneItem:UIElement
{
	public UIImage icon;
	public UIText goal;
	public UIObject effGet;
	public UIObject effNormal;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImage();
		icon.name="icon";
		icon.init(infos[0].obj);
		this.registChild(icon);
		goal=new UIText();
		goal.name="goal";
		goal.init(infos[1].obj);
		this.registChild(goal);
		effGet=new UIObject();
		effGet.name="effGet";
		effGet.init(infos[2].obj);
		this.registChild(effGet);
		effNormal=new UIObject();
		effNormal.name="effNormal";
		effNormal.init(infos[3].obj);
		this.registChild(effNormal);
	}
}

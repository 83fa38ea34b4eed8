/*
 * Binds the create/join panel's seven exports, slots 0 to 6, to typed wrappers in declaration
 * order. Each wrapper is named and registered as a child, giving access to the tab root, the
 * background, the close button and four text fields.
 */
using UnityEngine;using UnityEngine.UI;using System.Collections;using System.Collections.Generic;using ShineEngine;
/// <summary>
/// 社团创建加入面板
/// </summary>
public class UIModel_communityCreateJoinUI:UIModel
{
	public UIObject tabRoot;
	public UIImage bg;
	public UIButton button_close;
	public UIText Text_unprevie;
	public UIText Text_previe;
	public UIText Text_uncreate;
	public UIText Text_create;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Every index below must match the prefab's export order, and fewer than seven exports
		// makes init throw partway through.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		tabRoot=new UIObject();
		tabRoot.name="tabRoot";
		tabRoot.init(arr[0].obj);
		registChild(tabRoot);
		bg=new UIImage();
		bg.name="bg";
		bg.init(arr[1].obj);
		registChild(bg);
		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(arr[2].obj);
		registChild(button_close);
		Text_unprevie=new UIText();
		Text_unprevie.name="Text_unprevie";
		Text_unprevie.init(arr[3].obj);
		registChild(Text_unprevie);
		Text_previe=new UIText();
		Text_previe.name="Text_previe";
		Text_previe.init(arr[4].obj);
		registChild(Text_previe);
		Text_uncreate=new UIText();
		Text_uncreate.name="Text_uncreate";
		Text_uncreate.init(arr[5].obj);
		registChild(Text_uncreate);
		Text_create=new UIText();
		Text_create.name="Text_create";
		Text_create.init(arr[6].obj);
		registChild(Text_create);
	}
}

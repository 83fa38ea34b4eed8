/*
 * Binds the refresh dialog's four exports, indices 0 to 3, to two buttons, a nested item element
 * and a text. Each is named, initialised and registered as a child in export order.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

///<summary>
///梦幻花店周目包刷新界面
///</summary>
public class UIElement_dreamFloristRefreshView:UIElement
{
	public UIButton Button_close;
	public UIButton Button_confirm;
	public UIElement_dreamFloristItem dreamFloristItem;
	public UIText Text_refresh;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		
		Button_confirm=new UIButton();
		Button_confirm.name="Button_confirm";
		Button_confirm.init(infos[1].obj);
		registChild(Button_confirm);
		
		// The nested UIElement_dreamFloristItem gets its own exported GameObject and is
		// initialised and registered the same way as the plain widgets.
		dreamFloristItem=new UIElement_dreamFloristItem();
		dreamFloristItem.name="dreamFloristItem";
		dreamFloristItem.init(infos[2].obj);
		registChild(dreamFloristItem);
		
		Text_refresh=new UIText();
		Text_refresh.name="Text_refresh";
		Text_refresh.init(infos[3].obj);
		registChild(Text_refresh);
		
		
		
	}
}

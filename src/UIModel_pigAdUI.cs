/*
 * Binds the four exported elements of this view to typed wrapper fields during init, reading them
 * by position from the root's UIElementComponent exports and registering each as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 视频翻倍界面
/// </summary>
public class UIModel_pigAdUI:UIModel
{
	public UIImage Button_close;
	public UIButton Button_watch;
	public UIText Text_num;
	public UIText Text_watch;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The array needs at least four entries in this order, or the indexing below throws.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_close=new UIImage();
		Button_close.name="Button_close";
		Button_close.init(_eis[0].obj);
		registChild(Button_close);
		
		Button_watch=new UIButton();
		Button_watch.name="Button_watch";
		Button_watch.init(_eis[1].obj);
		registChild(Button_watch);
		
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(_eis[2].obj);
		registChild(Text_num);
		
		Text_watch=new UIText();
		Text_watch.name="Text_watch";
		Text_watch.init(_eis[3].obj);
		registChild(Text_watch);
	}
}

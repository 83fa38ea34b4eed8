/*
 * Binds the eight widgets of a visit panel to its prefab's exports by position. The head and
 * border images are UIImageLoader wrappers; the rest are buttons, labels or plain objects.
 */
using ShineEngine;

public class UIModel_communityVisitUI:UIModel
{
	public UIButton Button_close;
	public UIImageLoader Image_head;
	public UIText Text_name;
	public UIText Text_beautification;
	public UIText Text_like;
	public UIButton Button_like;
	public UIObject Effect_like;
	public UIImageLoader Image_border;
	/// <summary>
	/// Needs at least eight exports. Each widget is created, named, initialised with its export and
	/// then registered as a child.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(export[0].obj);
		registChild(Button_close);
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(export[1].obj);
		registChild(Image_head);
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(export[2].obj);
		registChild(Text_name);
		Text_beautification=new UIText();
		Text_beautification.name="Text_beautification";
		Text_beautification.init(export[3].obj);
		registChild(Text_beautification);
		Text_like=new UIText();
		Text_like.name="Text_like";
		Text_like.init(export[4].obj);
		registChild(Text_like);
		Button_like=new UIButton();
		Button_like.name="Button_like";
		Button_like.init(export[5].obj);
		registChild(Button_like);
		// Effect_like is wrapped as a plain UIObject, not as a button or text.
		Effect_like=new UIObject();
		Effect_like.name="Effect_like";
		Effect_like.init(export[6].obj);
		registChild(Effect_like);
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(export[7].obj);
		registChild(Image_border);
	}
}

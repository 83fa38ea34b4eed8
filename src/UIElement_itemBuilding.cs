/*
 * Binds fifteen exported objects of a UI prefab to typed wrapper fields. init reads the exports
 * list from the UIElementComponent on the given GameObject. For each field in turn, it creates a
 * wrapper, sets its name to the field's name, initialises it with the export at a fixed index and
 * passes it to registChild. Every field stays null until init has run, so callers must call init
 * before reading any of them.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemBuilding:UIElement
{
	public UIButton Button;
	public UIImage Image_select;
	public UIImage Image_bg2;
	public UIImageLoader Image_head;
	public UIText Text_level;
	public UIText Text_name;
	public UIImage Image_red;
	public UIObject details;
	public UIText Text_Prompt;
	public UIText Text_curTime;
	public UIText Text_nextTime;
	public UIImage clock;
	public UIText Text_countdown;
	public UIObject itemBuilding;
	public UIText time1;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// GetComponent returns null when the object carries no UIElementComponent, and this line
		// then throws. The exports list must hold at least fifteen entries, read as indexes 0 to
		// 14 in the field order below, or a later index throws.
		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		// Each block repeats the same four steps: construct, name, init with one export, register.
		// A new field needs all four, with its export index matching the prefab's export order.
		Button=new UIButton();
		Button.name="Button";
		Button.init(a[0].obj);
		registChild(Button);

		Image_select=new UIImage();
		Image_select.name="Image_select";
		Image_select.init(a[1].obj);
		registChild(Image_select);

		Image_bg2=new UIImage();
		Image_bg2.name="Image_bg2";
		Image_bg2.init(a[2].obj);
		registChild(Image_bg2);

		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(a[3].obj);
		registChild(Image_head);

		Text_level=new UIText();
		Text_level.name="Text_level";
		Text_level.init(a[4].obj);
		registChild(Text_level);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(a[5].obj);
		registChild(Text_name);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(a[6].obj);
		registChild(Image_red);

		details=new UIObject();
		details.name="details";
		details.init(a[7].obj);
		registChild(details);

		Text_Prompt=new UIText();
		Text_Prompt.name="Text_Prompt";
		Text_Prompt.init(a[8].obj);
		registChild(Text_Prompt);

		Text_curTime=new UIText();
		Text_curTime.name="Text_curTime";
		Text_curTime.init(a[9].obj);
		registChild(Text_curTime);

		Text_nextTime=new UIText();
		Text_nextTime.name="Text_nextTime";
		Text_nextTime.init(a[10].obj);
		registChild(Text_nextTime);

		clock=new UIImage();
		clock.name="clock";
		clock.init(a[11].obj);
		registChild(clock);

		Text_countdown=new UIText();
		Text_countdown.name="Text_countdown";
		Text_countdown.init(a[12].obj);
		registChild(Text_countdown);

		itemBuilding=new UIObject();
		itemBuilding.name="itemBuilding";
		itemBuilding.init(a[13].obj);
		registChild(itemBuilding);

		// Index 14 is the last export read here, so any entry the prefab exports after it is left
		// unbound.
		time1=new UIText();
		time1.name="time1";
		time1.init(a[14].obj);
		registChild(time1);
	}
}

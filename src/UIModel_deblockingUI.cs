/*
 * Wraps five exported prefab nodes in typed fields: init binds export entries 0 to 4 in order,
 * naming each wrapper and registering it as a child, so the list needs at least five entries.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_deblockingUI:UIModel
{
	public UIButton Button;
	public UIText Text;
	public UIText Text_desc;
	public UIImageLoader center_Image_item;
	public UIText Text_tap;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Exports are read by position, so the entry order in the prefab component decides which
		// node each field wraps.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);

		Text=new UIText();
		Text.name="Text";
		Text.init(infos[1].obj);
		registChild(Text);

		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(infos[2].obj);
		registChild(Text_desc);

		center_Image_item=new UIImageLoader();
		center_Image_item.name="center_Image_item";
		center_Image_item.init(infos[3].obj);
		registChild(center_Image_item);

		Text_tap=new UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(infos[4].obj);
		registChild(Text_tap);

	}
}
/// GENERATE EXPORT END

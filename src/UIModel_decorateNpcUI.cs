/*
 * Binds seven exported prefab nodes to typed fields in a fixed order: init calls base.init, reads
 * the UIElementComponent export list and wraps entries 0 to 6, naming each wrapper and registering
 * it as a child of this model.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_decorateNpcUI:UIModel
{
	public UIButton button_close;
	public UIText Text_title;
	public UIImageLoader Image_npc;
	public UIText Text_con;
	public UIText Text_name;
	public UIButton Button_next;
	public UIObject effect_yanhua;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(infos[0].obj);
		registChild(button_close);

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[1].obj);
		registChild(Text_title);

		Image_npc=new UIImageLoader();
		Image_npc.name="Image_npc";
		Image_npc.init(infos[2].obj);
		registChild(Image_npc);

		Text_con=new UIText();
		Text_con.name="Text_con";
		Text_con.init(infos[3].obj);
		registChild(Text_con);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[4].obj);
		registChild(Text_name);

		Button_next=new UIButton();
		Button_next.name="Button_next";
		Button_next.init(infos[5].obj);
		registChild(Button_next);

		// Index 6 is the last read, so the export list needs at least seven entries; this node is
		// wrapped as a plain UIObject with no extra behaviour bound here.
		effect_yanhua=new UIObject();
		effect_yanhua.name="effect_yanhua";
		effect_yanhua.init(infos[6].obj);
		registChild(effect_yanhua);

	}
}
/// GENERATE EXPORT END

/*
 * Binds nineteen exported objects of the root's UIElementComponent, indices 0 to 18, to typed
 * fields in declaration order. Each is created, named after its field, initialised on its exported
 * object and registered as a child. Plain wrappers, skeleton graphics and composite elements all
 * go through the same four steps, so a field's only link to the prefab is its position in the
 * export list.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_lifeChipUI:UIModel
{
	public UISkeletonGraphic spine;
	public UIObject top;
	public UIButton Button_reward;
	public UIText Text_reward;
	public UIButton Button_close;
	public UIButton Button_detail;
	public UIObject bottom;
	public UIButton getpackBtn;
	public UIElement_liftChipItem item;
	public UIObject grid;
	public UIObject line0;
	public UIObject line1;
	public UIObject line2;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public UIElement_node_time node_time;
	public UIObject Mask_slider;
	public UIImage Image_slider;
	public UIText Text_slider;
	public UIImage slider;
	
	public override void init(GameObject obj)
	{
		 base.init(obj);
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 // spine is a UISkeletonGraphic, not the loader variant used by other models, and it takes
		 // export 0.
		 spine = new UISkeletonGraphic();
		 spine.name = "spine";
		 spine.init(infos[0].obj);
		 registChild(spine);
		 top = new UIObject();
		 top.name = "top";
		 top.init(infos[1].obj);
		 registChild(top);
		 Button_reward = new UIButton();
		 Button_reward.name = "Button_reward";
		 Button_reward.init(infos[2].obj);
		 registChild(Button_reward);
		 Text_reward = new UIText();
		 Text_reward.name = "Text_reward";
		 Text_reward.init(infos[3].obj);
		 registChild(Text_reward);
		 Button_close = new UIButton();
		 Button_close.name = "Button_close";
		 Button_close.init(infos[4].obj);
		 registChild(Button_close);
		 Button_detail = new UIButton();
		 Button_detail.name = "Button_detail";
		 Button_detail.init(infos[5].obj);
		 registChild(Button_detail);
		 bottom = new UIObject();
		 bottom.name = "bottom";
		 bottom.init(infos[6].obj);
		 registChild(bottom);
		 getpackBtn = new UIButton();
		 getpackBtn.name = "getpackBtn";
		 getpackBtn.init(infos[7].obj);
		 registChild(getpackBtn);
		 // item is one UIElement_liftChipItem instance bound to export 8, with grid following at
		 // export 9.
		 item = new UIElement_liftChipItem();
		 item.name = "item";
		 item.init(infos[8].obj);
		 registChild(item);
		 grid = new UIObject();
		 grid.name = "grid";
		 grid.init(infos[9].obj);
		 registChild(grid);
		 // line0 to line2 occupy consecutive exports 10 to 12, so their order in the prefab
		 // decides which object each name refers to.
		 line0 = new UIObject();
		 line0.name = "line0";
		 line0.init(infos[10].obj);
		 registChild(line0);
		 line1 = new UIObject();
		 line1.name = "line1";
		 line1.init(infos[11].obj);
		 registChild(line1);
		 line2 = new UIObject();
		 line2.name = "line2";
		 line2.init(infos[12].obj);
		 registChild(line2);
		 enterLevelBtnView = new UIElement_enterLevelBtnView();
		 enterLevelBtnView.name = "enterLevelBtnView";
		 enterLevelBtnView.init(infos[13].obj);
		 registChild(enterLevelBtnView);
		 node_time = new UIElement_node_time();
		 node_time.name = "node_time";
		 node_time.init(infos[14].obj);
		 registChild(node_time);
		 Mask_slider = new UIObject();
		 Mask_slider.name = "Mask_slider";
		 Mask_slider.init(infos[15].obj);
		 registChild(Mask_slider);
		 Image_slider = new UIImage();
		 Image_slider.name = "Image_slider";
		 Image_slider.init(infos[16].obj);
		 registChild(Image_slider);
		 Text_slider = new UIText();
		 Text_slider.name = "Text_slider";
		 Text_slider.init(infos[17].obj);
		 registChild(Text_slider);
		 // slider is a UIImage at export 18, the last index read, so the list needs at least 19
		 // entries.
		 slider = new UIImage();
		 slider.name = "slider";
		 slider.init(infos[18].obj);
		 registChild(slider);
	}
}

/*
 * Binds the adventure energy store screen to its prefab. After the base model is set up, init
 * reads the exports list of the root's UIElementComponent and wraps nine entries, by fixed indices
 * 0 to 8, in typed controls: a button, texts, plain objects, a nested enterLevelBtnView element
 * and an image. Each control is named and registered as a child.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_adventureEnergyStoreUI : UIModel
{
	public UIButton Button_close;
	public UIText Text_time;
	public UIText Text_title;
	public UIObject label_up;
	public UIObject label_up1;
	public UIObject pack;
	public UIObject task;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public UIImage TaskRedPoint;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Indices are positional. Entry 0 must be the close button and entry 8 the red-point
		// image, so reordering exports on the prefab binds these fields to different objects.
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(elements[0].obj);
		registChild(Button_close);
		
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(elements[1].obj);
		registChild(Text_time);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(elements[2].obj);
		registChild(Text_title);
		
		label_up=new UIObject();
		label_up.name="label_up";
		label_up.init(elements[3].obj);
		registChild(label_up);
		
		label_up1=new UIObject();
		label_up1.name="label_up1";
		label_up1.init(elements[4].obj);
		registChild(label_up1);
		
		pack=new UIObject();
		pack.name="pack";
		pack.init(elements[5].obj);
		registChild(pack);
		
		task=new UIObject();
		task.name="task";
		task.init(elements[6].obj);
		registChild(task);
		
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(elements[7].obj);
		registChild(enterLevelBtnView);
		
		TaskRedPoint=new UIImage();
		TaskRedPoint.name="TaskRedPoint";
		TaskRedPoint.init(elements[8].obj);
		registChild(TaskRedPoint);
	}
}

/*
 * Binds the awesome item simple screen. After base setup, init maps twelve exports, indices 0 to
 * 11, onto a receive button, three item slots and their item container, a raw image, got and tap
 * texts, two skeleton graphics, the animator object and a mask image. Each control is named after
 * its field, initialized with its export's object and registered as a child in export order.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_awesomeItemSimpleUI : UIModel
{
	public UIButton Button_receive;
	public UIObject item_item0;
	public UIObject item_item1;
	public UIObject item_item2;
	public UIObject item;
	public UIRawImage inject_anim;
	public UIText Text_got;
	public UISkeletonGraphic Image_title;
	public UIText Text_tap;
	public UIObject animator;
	public UISkeletonGraphic spine;
	public UIImage mask;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_receive=new UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(elements[0].obj);
		registChild(Button_receive);
		
		// The slots item_item0 to item_item2 take exports 1 to 3, before their container item at
		// 4, so slot n is export n + 1.
		item_item0=new UIObject();
		item_item0.name="item_item0";
		item_item0.init(elements[1].obj);
		registChild(item_item0);
		
		item_item1=new UIObject();
		item_item1.name="item_item1";
		item_item1.init(elements[2].obj);
		registChild(item_item1);
		
		item_item2=new UIObject();
		item_item2.name="item_item2";
		item_item2.init(elements[3].obj);
		registChild(item_item2);
		
		item=new UIObject();
		item.name="item";
		item.init(elements[4].obj);
		registChild(item);
		
		inject_anim=new UIRawImage();
		inject_anim.name="inject_anim";
		inject_anim.init(elements[5].obj);
		registChild(inject_anim);
		
		Text_got=new UIText();
		Text_got.name="Text_got";
		Text_got.init(elements[6].obj);
		registChild(Text_got);
		
		Image_title=new UISkeletonGraphic();
		Image_title.name="Image_title";
		Image_title.init(elements[7].obj);
		registChild(Image_title);
		
		Text_tap=new UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(elements[8].obj);
		registChild(Text_tap);
		
		animator=new UIObject();
		animator.name="animator";
		animator.init(elements[9].obj);
		registChild(animator);
		
		spine=new UISkeletonGraphic();
		spine.name="spine";
		spine.init(elements[10].obj);
		registChild(spine);
		
		// mask at 11 is the last export read, so the list must hold at least twelve entries.
		mask=new UIImage();
		mask.name="mask";
		mask.init(elements[11].obj);
		registChild(mask);
	}
}

/*
 * Builds a collection panel from nineteen exported objects. Containers such as btnReceive,
 * lockItem, item_num and item come first, then texts and loaders, then six nested build items in
 * slots 10 to 15, then the receive button, lock image and receive text.
 */
using ShineEngine;

public class UIElement_collection:UIElement
{
	public UIButton Button_info;
	public UIObject btnReceive;
	public UIObject lockItem;
	public UIObject item_num;
	public UIObject item;
	public UIText Text_name;
	public UIText lockItem_Text;
	public UIImageLoader Image_bg;
	public UIImageLoader item_num_Image_item;
	public UIText item_num_rewardCount;
	public UIElement_collectBuildItem item_collectBuildItem0;
	public UIElement_collectBuildItem item_collectBuildItem1;
	public UIElement_collectBuildItem item_collectBuildItem2;
	public UIElement_collectBuildItem item_collectBuildItem3;
	public UIElement_collectBuildItem item_collectBuildItem4;
	public UIElement_collectBuildItem item_collectBuildItem5;
	public UIButton btnReceive_Button_receive;
	public UIImage lockItem_Image_lock;
	public UIText btnReceive_Text;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Every field is bound to a fixed index from 0 to 18, so the object needs at least
		// nineteen exports in exactly this order.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_info=new UIButton();Button_info.name="Button_info";Button_info.init(exports[0].obj);registChild(Button_info);
		// Slots 1 to 4 bind the container objects as plain UIObject wrappers. The widgets whose
		// names carry these prefixes are bound separately from their own slots later.
		btnReceive=new UIObject();btnReceive.name="btnReceive";btnReceive.init(exports[1].obj);registChild(btnReceive);
		lockItem=new UIObject();lockItem.name="lockItem";lockItem.init(exports[2].obj);registChild(lockItem);
		item_num=new UIObject();item_num.name="item_num";item_num.init(exports[3].obj);registChild(item_num);
		item=new UIObject();item.name="item";item.init(exports[4].obj);registChild(item);
		Text_name=new UIText();Text_name.name="Text_name";Text_name.init(exports[5].obj);registChild(Text_name);
		lockItem_Text=new UIText();lockItem_Text.name="lockItem_Text";lockItem_Text.init(exports[6].obj);registChild(lockItem_Text);
		Image_bg=new UIImageLoader();Image_bg.name="Image_bg";Image_bg.init(exports[7].obj);registChild(Image_bg);
		item_num_Image_item=new UIImageLoader();item_num_Image_item.name="item_num_Image_item";item_num_Image_item.init(exports[8].obj);registChild(item_num_Image_item);
		item_num_rewardCount=new UIText();item_num_rewardCount.name="item_num_rewardCount";item_num_rewardCount.init(exports[9].obj);registChild(item_num_rewardCount);
		// Each of the six build items runs its own init on its exported object, reading that
		// object's five exports in turn, and is then registered here as a direct child.
		item_collectBuildItem0=new UIElement_collectBuildItem();item_collectBuildItem0.name="item_collectBuildItem0";item_collectBuildItem0.init(exports[10].obj);registChild(item_collectBuildItem0);
		item_collectBuildItem1=new UIElement_collectBuildItem();item_collectBuildItem1.name="item_collectBuildItem1";item_collectBuildItem1.init(exports[11].obj);registChild(item_collectBuildItem1);
		item_collectBuildItem2=new UIElement_collectBuildItem();item_collectBuildItem2.name="item_collectBuildItem2";item_collectBuildItem2.init(exports[12].obj);registChild(item_collectBuildItem2);
		item_collectBuildItem3=new UIElement_collectBuildItem();item_collectBuildItem3.name="item_collectBuildItem3";item_collectBuildItem3.init(exports[13].obj);registChild(item_collectBuildItem3);
		item_collectBuildItem4=new UIElement_collectBuildItem();item_collectBuildItem4.name="item_collectBuildItem4";item_collectBuildItem4.init(exports[14].obj);registChild(item_collectBuildItem4);
		item_collectBuildItem5=new UIElement_collectBuildItem();item_collectBuildItem5.name="item_collectBuildItem5";item_collectBuildItem5.init(exports[15].obj);registChild(item_collectBuildItem5);
		// The receive button and receive text come after the build items (slots 16 and 18), even
		// though their container btnReceive sits in slot 1.
		btnReceive_Button_receive=new UIButton();btnReceive_Button_receive.name="btnReceive_Button_receive";btnReceive_Button_receive.init(exports[16].obj);registChild(btnReceive_Button_receive);
		lockItem_Image_lock=new UIImage();lockItem_Image_lock.name="lockItem_Image_lock";lockItem_Image_lock.init(exports[17].obj);registChild(lockItem_Image_lock);
		btnReceive_Text=new UIText();btnReceive_Text.name="btnReceive_Text";btnReceive_Text.init(exports[18].obj);registChild(btnReceive_Text);
	}
}

/*
 * Binds 13 exported objects of a prefab, slots 0 through 12, to typed fields: buttons, a progress
 * item, a slider, text labels and an image. Each field goes through the same construct, name, init
 * and registChild sequence. Binding is by position in the UIElementComponent's exports array, so
 * the prefab's export order must match the index written in each block.
 */
using ShineEngine;
public class UIModel_boxCollectDisplayUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_collect;
	public UIButton Button_collect_gray;
	public UIObject itemRoot;
	public UIElement_boxCollectProgressItem boxCollectProgressItem;
	public UIObject progressItems;
	public UISlider slider_worldCollect;
	public UIObject rewarditemRoot;
	public UIText Text_title;
	public UIText Text_desc;
	public UIText Text_world;
	public UIText Text_world_num;
	public UIImage Image_ok;
	/// <summary>
	/// Needs at least 13 exports. A shorter array throws IndexOutOfRangeException at the first
	/// missing index, after the earlier fields have already been set.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Button_collect=new UIButton();
		Button_collect.name="Button_collect";
		Button_collect.init(exports[1].obj);
		registChild(Button_collect);
		// Button_collect and Button_collect_gray are separate wrappers on slots 1 and 2, each
		// built independently.
		Button_collect_gray=new UIButton();
		Button_collect_gray.name="Button_collect_gray";
		Button_collect_gray.init(exports[2].obj);
		registChild(Button_collect_gray);
		itemRoot=new UIObject();
		itemRoot.name="itemRoot";
		itemRoot.init(exports[3].obj);
		registChild(itemRoot);
		// boxCollectProgressItem is the only UIElement_ type here and is bound from one export,
		// just like the plain wrappers.
		boxCollectProgressItem=new UIElement_boxCollectProgressItem();
		boxCollectProgressItem.name="boxCollectProgressItem";
		boxCollectProgressItem.init(exports[4].obj);
		registChild(boxCollectProgressItem);
		progressItems=new UIObject();
		progressItems.name="progressItems";
		progressItems.init(exports[5].obj);
		registChild(progressItems);
		slider_worldCollect=new UISlider();
		slider_worldCollect.name="slider_worldCollect";
		slider_worldCollect.init(exports[6].obj);
		registChild(slider_worldCollect);
		rewarditemRoot=new UIObject();
		rewarditemRoot.name="rewarditemRoot";
		rewarditemRoot.init(exports[7].obj);
		registChild(rewarditemRoot);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[8].obj);
		registChild(Text_title);
		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(exports[9].obj);
		registChild(Text_desc);
		Text_world=new UIText();
		Text_world.name="Text_world";
		Text_world.init(exports[10].obj);
		registChild(Text_world);
		Text_world_num=new UIText();
		Text_world_num.name="Text_world_num";
		Text_world_num.init(exports[11].obj);
		registChild(Text_world_num);
		Image_ok=new UIImage();
		Image_ok.name="Image_ok";
		Image_ok.init(exports[12].obj);
		registChild(Image_ok);
	}
}

/*
 * Binds the join dialog's eight exports, indices 0 to 7, to its close and join buttons, join
 * label, spine loader, title and content texts, and two image loaders. Each wrapper is named after
 * its field, initialised on its exported GameObject and registered as a child, in the same order
 * as the indices.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

///<summary>
///移民精英活动参加界面
///</summary>
public class UIElement_emigratedCompetitionJoinView:UIElement
{
	public UIButton Button_close;
	public UIButton Button_join;
	public UIText Text_join;
	public UISkeletonGraphicLoader showSpine;
	public UIText Text_title;
	public UIText Text_content;
	public UIImageLoader Image_item;
	public UIImageLoader Image_title;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// If there is no UIElementComponent on the root, or fewer than eight exports, init throws
		// before the remaining fields are assigned.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		
		Button_join=new UIButton();
		Button_join.name="Button_join";
		Button_join.init(infos[1].obj);
		registChild(Button_join);
		
		Text_join=new UIText();
		Text_join.name="Text_join";
		Text_join.init(infos[2].obj);
		registChild(Text_join);
		
		// showSpine uses the loader wrapper, as do Image_item and Image_title at slots 6 and 7.
		// The texts and buttons use plain wrappers.
		showSpine=new UISkeletonGraphicLoader();
		showSpine.name="showSpine";
		showSpine.init(infos[3].obj);
		registChild(showSpine);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[4].obj);
		registChild(Text_title);
		
		Text_content=new UIText();
		Text_content.name="Text_content";
		Text_content.init(infos[5].obj);
		registChild(Text_content);
		
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[6].obj);
		registChild(Image_item);
		
		Image_title=new UIImageLoader();
		Image_title.name="Image_title";
		Image_title.init(infos[7].obj);
		registChild(Image_title);
		
		
		
	}
}

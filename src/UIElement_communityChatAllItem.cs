/*
 * Binds 43 exported child objects of one entry to typed wrappers. The children form a header
 * object, left and right head buttons with image loaders, a text node, and left and right chat,
 * help and reward groups. init reads the UIElementComponent export array on the passed GameObject
 * by fixed position. For each field it creates a wrapper, names it, initialises it on that slot's
 * object and passes it to registChild. Every field is assigned only in init, so they stay null
 * until init has run.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityChatAllItem:UIElement
{
	/// <summary>
	/// Fields are declared in the same order as their export slots, 0 through 42, so reading this
	/// list top to bottom gives each field's slot index.
	/// </summary>
	public UIObject head;
	public UIButton leftHead;
	public UIButton rightHead;
	/// <summary>
	/// Each top-level head has two loaders, head then bg; the left pair uses slots 3 and 4, the
	/// right pair slots 5 and 6.
	/// </summary>
	public UIImageLoader leftHeadImage_head;
	public UIImageLoader leftHeadImage_bg;
	public UIImageLoader rightHeadImage_head;
	public UIImageLoader rightHeadImage_bg;
	public UIObject childText;
	public UIText Text;
	public UIObject chatRight;
	public UIImage chatRightinfo;
	public UIText chatRightPlayer_name;
	public UIText chatRightText_chat;
	public UIText chatRightText_time;
	public UIObject chatLeft;
	public UIImage chatLeftinfo;
	public UIText chatLeftPlayer_name;
	public UIText chatLeftText_chat;
	public UIText chatLeftText_time;
	/// <summary>
	/// The right help group has a name, slider, count, icon and item name, but no visit button or
	/// head button like the left group has.
	/// </summary>
	public UIObject helpRight;
	public UIText helpRightPlayer_name;
	public UISlider helpRightSlider;
	public UIText helpRightText_count;
	public UIImageLoader helpRightImage_icon;
	public UIText helpRightItem_name;
	public UIObject helpLeft;
	public UIText helpLeftPlayer_name;
	public UIText helpLeftItem_name;
	public UIButton helpLeftButton_visit;
	public UIText helpLeftText_count;
	public UISlider helpLeftSlider;
	public UIImageLoader helpLeftImage_icon;
	/// <summary>
	/// The head button and loaders of the left help group; their slots put bg (33) before head
	/// (34), the reverse of the top-level heads.
	/// </summary>
	public UIButton leftHelpHead;
	public UIImageLoader leftHelpHeadImage_bg;
	public UIImageLoader leftHelpHeadImage_head;
	public UIObject rewardLeft;
	public UIText rewardLeftPlayer_name;
	public UIText rewardLeftItem_name;
	public UIImageLoader rewardLeftImage_icon;
	public UIButton rewardLeftButton_visit;
	/// <summary>
	/// The right reward group has only a player name and an item name, while the left one also has
	/// an icon loader and a visit button.
	/// </summary>
	public UIObject rewardRight;
	public UIText rewardRightPlayer_name;
	public UIText rewardRightItem_name;
	
	/// <summary>
	/// Each call creates new wrapper instances for all 43 fields and passes every one of them to
	/// registChild.
	/// </summary>
	public override void init(GameObject obj)
	{
		// The base element is set up on obj before any export is read or any child is created.
		base.init(obj);
		// Slots are matched by position only, so the array needs at least 43 entries (indexes 0 to
		// 42) in the order used below, or indexing throws IndexOutOfRangeException.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every block follows one pattern: create the wrapper, set name to the field's own name,
		// init it on the slot's GameObject, then pass it to registChild.
		head=new UIObject();
		head.name="head";
		head.init(infos[0].obj);
		registChild(head);
		
		// Example: leftHead reads infos[1], so inserting a new export before it in the component
		// would shift it and every later field onto the wrong object.
		leftHead=new UIButton();
		leftHead.name="leftHead";
		leftHead.init(infos[1].obj);
		registChild(leftHead);
		
		rightHead=new UIButton();
		rightHead.name="rightHead";
		rightHead.init(infos[2].obj);
		registChild(rightHead);
		
		leftHeadImage_head=new UIImageLoader();
		leftHeadImage_head.name="leftHeadImage_head";
		leftHeadImage_head.init(infos[3].obj);
		registChild(leftHeadImage_head);
		
		leftHeadImage_bg=new UIImageLoader();
		leftHeadImage_bg.name="leftHeadImage_bg";
		leftHeadImage_bg.init(infos[4].obj);
		registChild(leftHeadImage_bg);
		
		rightHeadImage_head=new UIImageLoader();
		rightHeadImage_head.name="rightHeadImage_head";
		rightHeadImage_head.init(infos[5].obj);
		registChild(rightHeadImage_head);
		
		rightHeadImage_bg=new UIImageLoader();
		rightHeadImage_bg.name="rightHeadImage_bg";
		rightHeadImage_bg.init(infos[6].obj);
		registChild(rightHeadImage_bg);
		
		childText=new UIObject();
		childText.name="childText";
		childText.init(infos[7].obj);
		registChild(childText);
		
		Text=new UIText();
		Text.name="Text";
		Text.init(infos[8].obj);
		registChild(Text);
		
		// Chat groups: the right side takes slots 9 to 13 and the left side 14 to 18, each as
		// container, info image, player name, chat text and time text.
		chatRight=new UIObject();
		chatRight.name="chatRight";
		chatRight.init(infos[9].obj);
		registChild(chatRight);
		
		chatRightinfo=new UIImage();
		chatRightinfo.name="chatRightinfo";
		chatRightinfo.init(infos[10].obj);
		registChild(chatRightinfo);
		
		chatRightPlayer_name=new UIText();
		chatRightPlayer_name.name="chatRightPlayer_name";
		chatRightPlayer_name.init(infos[11].obj);
		registChild(chatRightPlayer_name);
		
		chatRightText_chat=new UIText();
		chatRightText_chat.name="chatRightText_chat";
		chatRightText_chat.init(infos[12].obj);
		registChild(chatRightText_chat);
		
		chatRightText_time=new UIText();
		chatRightText_time.name="chatRightText_time";
		chatRightText_time.init(infos[13].obj);
		registChild(chatRightText_time);
		
		chatLeft=new UIObject();
		chatLeft.name="chatLeft";
		chatLeft.init(infos[14].obj);
		registChild(chatLeft);
		
		chatLeftinfo=new UIImage();
		chatLeftinfo.name="chatLeftinfo";
		chatLeftinfo.init(infos[15].obj);
		registChild(chatLeftinfo);
		
		chatLeftPlayer_name=new UIText();
		chatLeftPlayer_name.name="chatLeftPlayer_name";
		chatLeftPlayer_name.init(infos[16].obj);
		registChild(chatLeftPlayer_name);
		
		chatLeftText_chat=new UIText();
		chatLeftText_chat.name="chatLeftText_chat";
		chatLeftText_chat.init(infos[17].obj);
		registChild(chatLeftText_chat);
		
		chatLeftText_time=new UIText();
		chatLeftText_time.name="chatLeftText_time";
		chatLeftText_time.init(infos[18].obj);
		registChild(chatLeftText_time);
		
		// Help groups: the right takes slots 19 to 24 and the left 25 to 31, followed by the left
		// help head button and loaders at 32 to 34. The two sides list their members in different
		// orders, so slot numbers cannot be mirrored between them.
		helpRight=new UIObject();
		helpRight.name="helpRight";
		helpRight.init(infos[19].obj);
		registChild(helpRight);
		
		helpRightPlayer_name=new UIText();
		helpRightPlayer_name.name="helpRightPlayer_name";
		helpRightPlayer_name.init(infos[20].obj);
		registChild(helpRightPlayer_name);
		
		helpRightSlider=new UISlider();
		helpRightSlider.name="helpRightSlider";
		helpRightSlider.init(infos[21].obj);
		registChild(helpRightSlider);
		
		helpRightText_count=new UIText();
		helpRightText_count.name="helpRightText_count";
		helpRightText_count.init(infos[22].obj);
		registChild(helpRightText_count);
		
		helpRightImage_icon=new UIImageLoader();
		helpRightImage_icon.name="helpRightImage_icon";
		helpRightImage_icon.init(infos[23].obj);
		registChild(helpRightImage_icon);
		
		helpRightItem_name=new UIText();
		helpRightItem_name.name="helpRightItem_name";
		helpRightItem_name.init(infos[24].obj);
		registChild(helpRightItem_name);
		
		helpLeft=new UIObject();
		helpLeft.name="helpLeft";
		helpLeft.init(infos[25].obj);
		registChild(helpLeft);
		
		helpLeftPlayer_name=new UIText();
		helpLeftPlayer_name.name="helpLeftPlayer_name";
		helpLeftPlayer_name.init(infos[26].obj);
		registChild(helpLeftPlayer_name);
		
		helpLeftItem_name=new UIText();
		helpLeftItem_name.name="helpLeftItem_name";
		helpLeftItem_name.init(infos[27].obj);
		registChild(helpLeftItem_name);
		
		helpLeftButton_visit=new UIButton();
		helpLeftButton_visit.name="helpLeftButton_visit";
		helpLeftButton_visit.init(infos[28].obj);
		registChild(helpLeftButton_visit);
		
		helpLeftText_count=new UIText();
		helpLeftText_count.name="helpLeftText_count";
		helpLeftText_count.init(infos[29].obj);
		registChild(helpLeftText_count);
		
		helpLeftSlider=new UISlider();
		helpLeftSlider.name="helpLeftSlider";
		helpLeftSlider.init(infos[30].obj);
		registChild(helpLeftSlider);
		
		helpLeftImage_icon=new UIImageLoader();
		helpLeftImage_icon.name="helpLeftImage_icon";
		helpLeftImage_icon.init(infos[31].obj);
		registChild(helpLeftImage_icon);
		
		leftHelpHead=new UIButton();
		leftHelpHead.name="leftHelpHead";
		leftHelpHead.init(infos[32].obj);
		registChild(leftHelpHead);
		
		leftHelpHeadImage_bg=new UIImageLoader();
		leftHelpHeadImage_bg.name="leftHelpHeadImage_bg";
		leftHelpHeadImage_bg.init(infos[33].obj);
		registChild(leftHelpHeadImage_bg);
		
		leftHelpHeadImage_head=new UIImageLoader();
		leftHelpHeadImage_head.name="leftHelpHeadImage_head";
		leftHelpHeadImage_head.init(infos[34].obj);
		registChild(leftHelpHeadImage_head);
		
		// Reward groups: the left takes slots 35 to 39 and the right 40 to 42; slot 42 is the last
		// one this method reads.
		rewardLeft=new UIObject();
		rewardLeft.name="rewardLeft";
		rewardLeft.init(infos[35].obj);
		registChild(rewardLeft);
		
		rewardLeftPlayer_name=new UIText();
		rewardLeftPlayer_name.name="rewardLeftPlayer_name";
		rewardLeftPlayer_name.init(infos[36].obj);
		registChild(rewardLeftPlayer_name);
		
		rewardLeftItem_name=new UIText();
		rewardLeftItem_name.name="rewardLeftItem_name";
		rewardLeftItem_name.init(infos[37].obj);
		registChild(rewardLeftItem_name);
		
		rewardLeftImage_icon=new UIImageLoader();
		rewardLeftImage_icon.name="rewardLeftImage_icon";
		rewardLeftImage_icon.init(infos[38].obj);
		registChild(rewardLeftImage_icon);
		
		rewardLeftButton_visit=new UIButton();
		rewardLeftButton_visit.name="rewardLeftButton_visit";
		rewardLeftButton_visit.init(infos[39].obj);
		registChild(rewardLeftButton_visit);
		
		rewardRight=new UIObject();
		rewardRight.name="rewardRight";
		rewardRight.init(infos[40].obj);
		registChild(rewardRight);
		
		rewardRightPlayer_name=new UIText();
		rewardRightPlayer_name.name="rewardRightPlayer_name";
		rewardRightPlayer_name.init(infos[41].obj);
		registChild(rewardRightPlayer_name);
		
		rewardRightItem_name=new UIText();
		rewardRightItem_name.name="rewardRightItem_name";
		rewardRightItem_name.init(infos[42].obj);
		registChild(rewardRightItem_name);
	}
}

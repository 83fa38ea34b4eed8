/*
 * Binds the exported objects of the pvp multiple rank screen's prefab to typed UI wrapper fields.
 * init takes the root GameObject and reads the exports list from its UIElementComponent. For each
 * of 49 slots, 0 through 48, it builds a wrapper of the field's type, names it after the field,
 * initialises it on that slot's object and registers it as a child of this model. The binding is
 * purely positional: the field declared Nth reads export[N], so the prefab's export list and this
 * code must keep the same order. The fields have no initialiser and are null until init has run.
 */
using UnityEngine;
using ShineEngine;

//generated begin
/// <summary>
/// UIModel_pvpMultipleRankUI
/// </summary>
public class UIModel_pvpMultipleRankUI:UIModel
{
	/// <summary>
	/// 按钮组件Button_close
	/// </summary>
	public UIButton Button_close;
	/// <summary>
	/// 时间容器组件node_time2
	/// </summary>
	public UIElement_node_time2 node_time2;
	/// <summary>
	/// 按钮组件Button_help
	/// </summary>
	public UIButton Button_help;
	/// <summary>
	/// 组件组件list
	/// </summary>
	public UIObject list;
	/// <summary>
	/// 优化滚动组件sScrollView_list
	/// </summary>
	public UISScrollView<UIElement_pvpMultipleRankItem> sScrollView_list;
	/// <summary>
	/// 排行榜排行榜元素self
	/// </summary>
	public UIElement_pvpMultipleRankItem self;
	/// <summary>
	/// 奖品元素item_prefab
	/// </summary>
	public UIElement_itemCommon2 item_prefab;
	/// <summary>
	/// 组件组件prize_1_up
	/// </summary>
	public UIObject prize_1_up;
	/// <summary>
	/// 组件组件prize_1_down
	/// </summary>
	public UIObject prize_1_down;
	/// <summary>
	/// 组件组件prize_2
	/// </summary>
	public UIObject prize_2;
	/// <summary>
	/// 组件组件prize_3
	/// </summary>
	public UIObject prize_3;
	/// <summary>
	/// 组件组件prize_4
	/// </summary>
	public UIObject prize_4;
	/// <summary>
	/// 组件组件Mask
	/// </summary>
	public UIObject Mask;
	/// <summary>
	/// 文本组件Text_over
	/// </summary>
	public UIText Text_over;
	/// <summary>
	/// 组件组件left3
	/// </summary>
	public UIObject left3;
	/// <summary>
	/// 组件组件bottom3
	/// </summary>
	public UIObject bottom3;
	/// <summary>
	/// 组件组件top3
	/// </summary>
	public UIObject top3;
	/// <summary>
	/// 组件组件constellationPanel
	/// </summary>
	public UIObject constellationPanel;
	/// <summary>
	/// 文本组件constelltion_Text_title
	/// </summary>
	public UIText constelltion_Text_title;
	/// <summary>
	/// 按钮组件constellation_Button_colose
	/// </summary>
	public UIButton constellation_Button_colose;
	/// <summary>
	/// 星星信息constelltionItem
	/// </summary>
	public UIElement_constelltionItem constelltionItem;
	/// <summary>
	/// 组件组件constellations
	/// </summary>
	public UIObject constellations;
	/// <summary>
	/// 文本组件constelltion_Text_start
	/// </summary>
	public UIText constelltion_Text_start;
	/// <summary>
	/// 文本组件constelltion_Text_start_2
	/// </summary>
	public UIText constelltion_Text_start_2;
	/// <summary>
	/// 图片组件constelltion_Image_bg
	/// </summary>
	public UIImage constelltion_Image_bg;
	/// <summary>
	/// 组件组件selectPanel
	/// </summary>
	public UIObject selectPanel;
	/// <summary>
	/// 组件组件selectPanel_root
	/// </summary>
	public UIObject selectPanel_root;
	/// <summary>
	/// 文本组件select_Text_title
	/// </summary>
	public UIText select_Text_title;
	/// <summary>
	/// 选择组织元素 pvpMultipleRankSelectItem
	/// </summary>
	public UIElement_pvpMultipleRankSelectItem pvpMultipleRankSelectItem;
	/// <summary>
	/// 按钮组件select_Button_colose
	/// </summary>
	public UIButton select_Button_colose;
	/// <summary>
	/// 按钮组件select_Button_join
	/// </summary>
	public UIButton select_Button_join;
	/// <summary>
	/// 组件组件mainPanel
	/// </summary>
	public UIObject mainPanel;
	/// <summary>
	/// 按钮组件Button_organization
	/// </summary>
	public UIButton Button_organization;
	/// <summary>
	/// 按钮组件Button_person
	/// </summary>
	public UIButton Button_person;
	/// <summary>
	/// 组织视图 pvpMultipleOrganizaitonView
	/// </summary>
	public UIElement_pvpMultipleOrganizationView pvpMultipleOrganizaitonView;
	/// <summary>
	/// 个人排行解锁视图 personalRankLockView
	/// </summary>
	public UIObject personalRankLockView;
	/// <summary>
	/// 图片组件rankLock_Slider
	/// </summary>
	public UIImage rankLock_Slider;
	/// <summary>
	/// 文本组件rankLock_Text_score
	/// </summary>
	public UIText rankLock_Text_score;
	/// <summary>
	/// 文本组件rankLock_Text_content
	/// </summary>
	public UIText rankLock_Text_content;
	/// <summary>
	/// 文本组件rankLock_Text_title
	/// </summary>
	public UIText rankLock_Text_title;
	/// <summary>
	/// 文本组件personalRank_Text_title
	/// </summary>
	public UIText personalRank_Text_title;
	/// <summary>
	/// 组织根节点 organizationRoot
	/// </summary>
	public UIObject organizationRoot;
	/// <summary>
	/// 组织排名视图 organizationRankView
	/// </summary>
	public UIObject organizationRankView;
	/// <summary>
	/// 组织解锁视图 organizationLockView
	/// </summary>
	public UIObject organizationLockView;
	/// <summary>
	/// 图片组件organizationLock_Slider
	/// </summary>
	public UIImage organizationLock_Slider;
	/// <summary>
	/// 文本组件organizationLock_Text_score
	/// </summary>
	public UIText organizationLock_Text_score;
	/// <summary>
	/// 文本组件organizationLock_Text_content
	/// </summary>
	public UIText organizationLock_Text_content;
	/// <summary>
	/// 组织参与按钮 enterLevelBtnView
	/// </summary>
	public UIElement_enterLevelBtnView enterLevelBtnView;
	/// <summary>
	/// 组件组件bgPanel
	/// </summary>
	public UIObject bgPanel;
	
	/// <summary>
	/// Call with the instantiated prefab root before any field is read. A second call would build a
	/// fresh set of wrappers, overwrite every field and call registChild again for each new one,
	/// and the earlier wrappers are not unregistered here.
	/// </summary>
	public override void init(GameObject obj)
	{
		// The base model is initialised on the same root first, so it is set up before registChild
		// is called on it for any child below.
		base.init(obj);
		
		// The root must carry a UIElementComponent, because its exports list is the only source
		// for every field below. Slot 48 is the highest index read, so the list needs at least 49
		// entries.
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every binding follows the same four steps: construct the wrapper, copy the field name
		// into name, init it on the slot's object, then registChild. For example, Button_close
		// takes slot 0, and its name is already set when init and registChild run.
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(export[0].obj);
		this.registChild(Button_close);

		// Slot 1 is wrapped as a UIElement_node_time2 element rather than a plain UIObject, so the
		// prefab object in that slot has to suit that element type.
		node_time2=new UIElement_node_time2();
		node_time2.name="node_time2";
		node_time2.init(export[1].obj);
		this.registChild(node_time2);

		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(export[2].obj);
		this.registChild(Button_help);

		list=new UIObject();
		list.name="list";
		list.init(export[3].obj);
		this.registChild(list);

		// Unlike the other wrappers, the scroll view on slot 4 receives a factory before init. The
		// lambda returns a brand-new UIElement_pvpMultipleRankItem on each call, so every row it
		// creates is a separate instance. Keeping setCreateFunc ahead of init means the factory is
		// already in place when init runs.
		sScrollView_list=new UISScrollView<UIElement_pvpMultipleRankItem>();
		sScrollView_list.setCreateFunc(()=>new UIElement_pvpMultipleRankItem());
		sScrollView_list.name="sScrollView_list";
		sScrollView_list.init(export[4].obj);
		this.registChild(sScrollView_list);

		// self uses the same row type as the scroll view, but it is built directly and bound to
		// fixed slot 5. It is one standing element outside the factory's rows.
		self=new UIElement_pvpMultipleRankItem();
		self.name="self";
		self.init(export[5].obj);
		this.registChild(self);

		item_prefab=new UIElement_itemCommon2();
		item_prefab.name="item_prefab";
		item_prefab.init(export[6].obj);
		this.registChild(item_prefab);

		// The prize holders take consecutive slots: prize_1_up 7, prize_1_down 8, prize_2 9,
		// prize_3 10 and prize_4 11. All five are plain UIObject wrappers, so swapping two of them
		// in the export list would swap which objects the fields point to, with no error from this
		// code.
		prize_1_up=new UIObject();
		prize_1_up.name="prize_1_up";
		prize_1_up.init(export[7].obj);
		this.registChild(prize_1_up);

		prize_1_down=new UIObject();
		prize_1_down.name="prize_1_down";
		prize_1_down.init(export[8].obj);
		this.registChild(prize_1_down);

		prize_2=new UIObject();
		prize_2.name="prize_2";
		prize_2.init(export[9].obj);
		this.registChild(prize_2);

		prize_3=new UIObject();
		prize_3.name="prize_3";
		prize_3.init(export[10].obj);
		this.registChild(prize_3);

		prize_4=new UIObject();
		prize_4.name="prize_4";
		prize_4.init(export[11].obj);
		this.registChild(prize_4);

		// Slots 12 to 16 hold Mask, Text_over, left3, bottom3 and top3 in that order. Only
		// Text_over is a text wrapper; the rest are plain objects.
		Mask=new UIObject();
		Mask.name="Mask";
		Mask.init(export[12].obj);
		this.registChild(Mask);

		Text_over=new UIText();
		Text_over.name="Text_over";
		Text_over.init(export[13].obj);
		this.registChild(Text_over);

		left3=new UIObject();
		left3.name="left3";
		left3.init(export[14].obj);
		this.registChild(left3);

		bottom3=new UIObject();
		bottom3.name="bottom3";
		bottom3.init(export[15].obj);
		this.registChild(bottom3);

		top3=new UIObject();
		top3.name="top3";
		top3.init(export[16].obj);
		this.registChild(top3);

		// Slots 17 to 24 form the constellation group. They are the panel, its title text, its
		// close button, one constelltionItem element, the constellations container, two start
		// texts and a background image, each bound under the exact field name shown.
		constellationPanel=new UIObject();
		constellationPanel.name="constellationPanel";
		constellationPanel.init(export[17].obj);
		this.registChild(constellationPanel);

		constelltion_Text_title=new UIText();
		constelltion_Text_title.name="constelltion_Text_title";
		constelltion_Text_title.init(export[18].obj);
		this.registChild(constelltion_Text_title);

		constellation_Button_colose=new UIButton();
		constellation_Button_colose.name="constellation_Button_colose";
		constellation_Button_colose.init(export[19].obj);
		this.registChild(constellation_Button_colose);

		constelltionItem=new UIElement_constelltionItem();
		constelltionItem.name="constelltionItem";
		constelltionItem.init(export[20].obj);
		this.registChild(constelltionItem);

		constellations=new UIObject();
		constellations.name="constellations";
		constellations.init(export[21].obj);
		this.registChild(constellations);

		constelltion_Text_start=new UIText();
		constelltion_Text_start.name="constelltion_Text_start";
		constelltion_Text_start.init(export[22].obj);
		this.registChild(constelltion_Text_start);

		constelltion_Text_start_2=new UIText();
		constelltion_Text_start_2.name="constelltion_Text_start_2";
		constelltion_Text_start_2.init(export[23].obj);
		this.registChild(constelltion_Text_start_2);

		constelltion_Image_bg=new UIImage();
		constelltion_Image_bg.name="constelltion_Image_bg";
		constelltion_Image_bg.init(export[24].obj);
		this.registChild(constelltion_Image_bg);

		// Slots 25 to 30 form the select group, from selectPanel through select_Button_join. The
		// pvpMultipleRankSelectItem on slot 28 is a single typed element, not a scroll view, so
		// this model holds exactly one instance of it.
		selectPanel=new UIObject();
		selectPanel.name="selectPanel";
		selectPanel.init(export[25].obj);
		this.registChild(selectPanel);

		selectPanel_root=new UIObject();
		selectPanel_root.name="selectPanel_root";
		selectPanel_root.init(export[26].obj);
		this.registChild(selectPanel_root);

		select_Text_title=new UIText();
		select_Text_title.name="select_Text_title";
		select_Text_title.init(export[27].obj);
		this.registChild(select_Text_title);

		pvpMultipleRankSelectItem=new UIElement_pvpMultipleRankSelectItem();
		pvpMultipleRankSelectItem.name="pvpMultipleRankSelectItem";
		pvpMultipleRankSelectItem.init(export[28].obj);
		this.registChild(pvpMultipleRankSelectItem);

		select_Button_colose=new UIButton();
		select_Button_colose.name="select_Button_colose";
		select_Button_colose.init(export[29].obj);
		this.registChild(select_Button_colose);

		select_Button_join=new UIButton();
		select_Button_join.name="select_Button_join";
		select_Button_join.init(export[30].obj);
		this.registChild(select_Button_join);

		// mainPanel, Button_organization and Button_person take slots 31 to 33. The two buttons
		// are wrapped here, but no click handler is attached in this class.
		mainPanel=new UIObject();
		mainPanel.name="mainPanel";
		mainPanel.init(export[31].obj);
		this.registChild(mainPanel);

		Button_organization=new UIButton();
		Button_organization.name="Button_organization";
		Button_organization.init(export[32].obj);
		this.registChild(Button_organization);

		Button_person=new UIButton();
		Button_person.name="Button_person";
		Button_person.init(export[33].obj);
		this.registChild(Button_person);

		// Slot 34 is bound as a UIElement_pvpMultipleOrganizationView element, and the name string
		// assigned is the field name, pvpMultipleOrganizaitonView.
		pvpMultipleOrganizaitonView=new UIElement_pvpMultipleOrganizationView();
		pvpMultipleOrganizaitonView.name="pvpMultipleOrganizaitonView";
		pvpMultipleOrganizaitonView.init(export[34].obj);
		this.registChild(pvpMultipleOrganizaitonView);

		// Slots 35 to 40 hold the personal lock group: its root object, rankLock_Slider as a
		// UIImage, score, content and title texts, and then personalRank_Text_title.
		personalRankLockView=new UIObject();
		personalRankLockView.name="personalRankLockView";
		personalRankLockView.init(export[35].obj);
		this.registChild(personalRankLockView);

		rankLock_Slider=new UIImage();
		rankLock_Slider.name="rankLock_Slider";
		rankLock_Slider.init(export[36].obj);
		this.registChild(rankLock_Slider);

		rankLock_Text_score=new UIText();
		rankLock_Text_score.name="rankLock_Text_score";
		rankLock_Text_score.init(export[37].obj);
		this.registChild(rankLock_Text_score);

		rankLock_Text_content=new UIText();
		rankLock_Text_content.name="rankLock_Text_content";
		rankLock_Text_content.init(export[38].obj);
		this.registChild(rankLock_Text_content);

		rankLock_Text_title=new UIText();
		rankLock_Text_title.name="rankLock_Text_title";
		rankLock_Text_title.init(export[39].obj);
		this.registChild(rankLock_Text_title);

		personalRank_Text_title=new UIText();
		personalRank_Text_title.name="personalRank_Text_title";
		personalRank_Text_title.init(export[40].obj);
		this.registChild(personalRank_Text_title);

		// Slots 41 to 47 hold the organization group: root, rank view, lock view, the lock slider
		// image, score and content texts, and finally the enterLevelBtnView element on 47.
		organizationRoot=new UIObject();
		organizationRoot.name="organizationRoot";
		organizationRoot.init(export[41].obj);
		this.registChild(organizationRoot);

		organizationRankView=new UIObject();
		organizationRankView.name="organizationRankView";
		organizationRankView.init(export[42].obj);
		this.registChild(organizationRankView);

		organizationLockView=new UIObject();
		organizationLockView.name="organizationLockView";
		organizationLockView.init(export[43].obj);
		this.registChild(organizationLockView);

		organizationLock_Slider=new UIImage();
		organizationLock_Slider.name="organizationLock_Slider";
		organizationLock_Slider.init(export[44].obj);
		this.registChild(organizationLock_Slider);

		organizationLock_Text_score=new UIText();
		organizationLock_Text_score.name="organizationLock_Text_score";
		organizationLock_Text_score.init(export[45].obj);
		this.registChild(organizationLock_Text_score);

		organizationLock_Text_content=new UIText();
		organizationLock_Text_content.name="organizationLock_Text_content";
		organizationLock_Text_content.init(export[46].obj);
		this.registChild(organizationLock_Text_content);

		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(export[47].obj);
		this.registChild(enterLevelBtnView);

		// bgPanel on slot 48 is the last and highest slot read. A new field appended after it
		// would take slot 49, so no existing binding shifts.
		bgPanel=new UIObject();
		bgPanel.name="bgPanel";
		bgPanel.init(export[48].obj);
		this.registChild(bgPanel);
	}
}
//generated end

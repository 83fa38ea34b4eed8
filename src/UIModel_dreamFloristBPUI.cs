/*
 * Binds the florist pass screen's 36 exported objects, indices 0 through 35, to typed fields in a
 * single init pass. For each entry it constructs the wrapper matching the field's type, names it
 * after the field, initializes it on the exported object, stores it and registers it as a child.
 * Two entries are scroll views that get an item factory before their init. Position in exports is
 * the only link between prefab and code, so adding or removing an export shifts every later index.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// dreamFloristBPUI(花社BP系统)
/// </summary>
public class UIModel_dreamFloristBPUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_grand;
	public UIElement_node_time node_time;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public UIButton Button_help;
	public UIElement_commonResourceColumnItem waterResourceColumnItem;
	public UIElement_btnGiftShow btnGiftShow;
	public UIButton Button_handbook;
	public UIButton Button_reap;
	public UIObject progress_groupScore;
	public UIText progress_score;
	public UISlider slider_groupScore;
	public UIElement_puzzleScoreGift reward_process;
	public UIObject sack;
	public UIObject Effect_sack;
	public UISkeletonGraphic Spine_sack;
	public UIText Text_sack;
	public UIObject potRoot;
	public UIObject flowerDisc;
	public UIButton Button_flowerDisc;
	public UIElement_dreamFloristDiscItem dreamFloristDiscItem;
	public UIObject order;
	public UIButton Button_refresh;
	public UIElement_dreamFloristItem repairItem;
	public UIButton Button_complete;
	public UISScrollView<UIElement_dreamFloristItem> needScroll;
	public UIImageLoader Image_head;
	public UIElement_dreamFloristRefreshView refreshView;
	public UIObject currencyItem;
	public UIElement_btnActivityShop btnActivityShop;
	public UIElement_activityBattlePassTopView activityBattlePassTopView;
	public UIImage flowerBookPanel;
	public UISScrollView<UIElement_dreamFloristBookItem> sScroll;
	public UIButton Button_flowerBookBg;
	public UIText Text_waterTime;
	
	/// <summary>
	/// Runs base.init before anything else, then reads exports once into ks. An exception at any
	/// index leaves every field after it unset.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] ks=obj.transform.GetComponent<UIElementComponent>().exports;
		
		var v0=new UIButton();
		v0.name="Button_close";
		v0.init(ks[0].obj);
		Button_close=v0;
		registChild(v0);
		var v1=new UIButton();
		v1.name="Button_grand";
		v1.init(ks[1].obj);
		Button_grand=v1;
		registChild(v1);
		// Composite elements such as node_time and commonResourceColumn are constructed and bound
		// the same way as the plain buttons and texts around them.
		var v2=new UIElement_node_time();
		v2.name="node_time";
		v2.init(ks[2].obj);
		node_time=v2;
		registChild(v2);
		var v3=new UIElement_commonResourceColumn();
		v3.name="commonResourceColumn";
		v3.init(ks[3].obj);
		commonResourceColumn=v3;
		registChild(v3);
		var v4=new UIElement_enterLevelBtnView();
		v4.name="enterLevelBtnView";
		v4.init(ks[4].obj);
		enterLevelBtnView=v4;
		registChild(v4);
		var v5=new UIButton();
		v5.name="Button_help";
		v5.init(ks[5].obj);
		Button_help=v5;
		registChild(v5);
		// waterResourceColumnItem reuses the UIElement_commonResourceColumnItem type. Only its
		// export index, 6, ties it to its object.
		var v6=new UIElement_commonResourceColumnItem();
		v6.name="waterResourceColumnItem";
		v6.init(ks[6].obj);
		waterResourceColumnItem=v6;
		registChild(v6);
		var v7=new UIElement_btnGiftShow();
		v7.name="btnGiftShow";
		v7.init(ks[7].obj);
		btnGiftShow=v7;
		registChild(v7);
		var v8=new UIButton();
		v8.name="Button_handbook";
		v8.init(ks[8].obj);
		Button_handbook=v8;
		registChild(v8);
		var v9=new UIButton();
		v9.name="Button_reap";
		v9.init(ks[9].obj);
		Button_reap=v9;
		registChild(v9);
		// Indices 10 to 13 bind the group score block in order: container, text, slider and reward
		// element. All four must keep this order in the prefab's exports.
		var v10=new UIObject();
		v10.name="progress_groupScore";
		v10.init(ks[10].obj);
		progress_groupScore=v10;
		registChild(v10);
		var v11=new UIText();
		v11.name="progress_score";
		v11.init(ks[11].obj);
		progress_score=v11;
		registChild(v11);
		var v12=new UISlider();
		v12.name="slider_groupScore";
		v12.init(ks[12].obj);
		slider_groupScore=v12;
		registChild(v12);
		var v13=new UIElement_puzzleScoreGift();
		v13.name="reward_process";
		v13.init(ks[13].obj);
		reward_process=v13;
		registChild(v13);
		var v14=new UIObject();
		v14.name="sack";
		v14.init(ks[14].obj);
		sack=v14;
		registChild(v14);
		var v15=new UIObject();
		v15.name="Effect_sack";
		v15.init(ks[15].obj);
		Effect_sack=v15;
		registChild(v15);
		// Spine_sack is bound through UISkeletonGraphic rather than an image wrapper, so the
		// object at index 16 goes to UISkeletonGraphic.init.
		var v16=new UISkeletonGraphic();
		v16.name="Spine_sack";
		v16.init(ks[16].obj);
		Spine_sack=v16;
		registChild(v16);
		var v17=new UIText();
		v17.name="Text_sack";
		v17.init(ks[17].obj);
		Text_sack=v17;
		registChild(v17);
		var v18=new UIObject();
		v18.name="potRoot";
		v18.init(ks[18].obj);
		potRoot=v18;
		registChild(v18);
		var v19=new UIObject();
		v19.name="flowerDisc";
		v19.init(ks[19].obj);
		flowerDisc=v19;
		registChild(v19);
		var v20=new UIButton();
		v20.name="Button_flowerDisc";
		v20.init(ks[20].obj);
		Button_flowerDisc=v20;
		registChild(v20);
		var v21=new UIElement_dreamFloristDiscItem();
		v21.name="dreamFloristDiscItem";
		v21.init(ks[21].obj);
		dreamFloristDiscItem=v21;
		registChild(v21);
		var v22=new UIObject();
		v22.name="order";
		v22.init(ks[22].obj);
		order=v22;
		registChild(v22);
		var v23=new UIButton();
		v23.name="Button_refresh";
		v23.init(ks[23].obj);
		Button_refresh=v23;
		registChild(v23);
		// repairItem is a single UIElement_dreamFloristItem bound directly at index 24. It is
		// separate from the items the needScroll factory creates.
		var v24=new UIElement_dreamFloristItem();
		v24.name="repairItem";
		v24.init(ks[24].obj);
		repairItem=v24;
		registChild(v24);
		var v25=new UIButton();
		v25.name="Button_complete";
		v25.init(ks[25].obj);
		Button_complete=v25;
		registChild(v25);
		// setCreateFunc is called before name and init, so the factory is already set when the
		// scroll view initializes. Each call returns a new UIElement_dreamFloristItem.
		var v26=new UISScrollView<UIElement_dreamFloristItem>()
		;v26.setCreateFunc(()=>
		{
			return new UIElement_dreamFloristItem();
		})
		;v26.name="needScroll";
		v26.init(ks[26].obj);
		needScroll=v26;
		registChild(v26);
		var v27=new UIImageLoader();
		v27.name="Image_head";
		v27.init(ks[27].obj);
		Image_head=v27;
		registChild(v27);
		var v28=new UIElement_dreamFloristRefreshView();
		v28.name="refreshView";
		v28.init(ks[28].obj);
		refreshView=v28;
		registChild(v28);
		var v29=new UIObject();
		v29.name="currencyItem";
		v29.init(ks[29].obj);
		currencyItem=v29;
		registChild(v29);
		var v30=new UIElement_btnActivityShop();
		v30.name="btnActivityShop";
		v30.init(ks[30].obj);
		btnActivityShop=v30;
		registChild(v30);
		var v31=new UIElement_activityBattlePassTopView();
		v31.name="activityBattlePassTopView";
		v31.init(ks[31].obj);
		activityBattlePassTopView=v31;
		registChild(v31);
		var v32=new UIImage();
		v32.name="flowerBookPanel";
		v32.init(ks[32].obj);
		flowerBookPanel=v32;
		registChild(v32);
		// The second scroll view follows the same order: factory first, then name, init, field and
		// registration, with UIElement_dreamFloristBookItem as its item type.
		var v33=new UISScrollView<UIElement_dreamFloristBookItem>()
		;v33.setCreateFunc(()=>
		{
			return new UIElement_dreamFloristBookItem();
		})
		;v33.name="sScroll";
		v33.init(ks[33].obj);
		sScroll=v33;
		registChild(v33);
		var v34=new UIButton();
		v34.name="Button_flowerBookBg";
		v34.init(ks[34].obj);
		Button_flowerBookBg=v34;
		registChild(v34);
		// Text_waterTime at index 35 is the last entry read, so the prefab must export at least 36
		// objects for init to finish.
		var v35=new UIText();
		v35.name="Text_waterTime";
		v35.init(ks[35].obj);
		Text_waterTime=v35;
		registChild(v35);
	}
}

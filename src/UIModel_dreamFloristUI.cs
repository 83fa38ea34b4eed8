/// <summary>
/// Binds the 33 exported objects of the main florist screen's GameObject, indices 0 through 32, to
/// typed wrappers and registers each as a child of the model. init reads the UIElementComponent
/// exports once and walks them in a fixed order. Each step creates a wrapper, names it after its
/// field, initialises it on one export and registers it. The field order in the class matches the
/// export indices one to one, and every field is null until init has run.
/// </summary>
public class UIModel_dreamFloristUI:ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_grand;
	public UIElement_node_time node_time;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public ShineEngine.UIButton Button_help;
	public UIElement_commonResourceColumnItem waterResourceColumnItem;
	public UIElement_btnGiftShow btnGiftShow;
	public ShineEngine.UIButton Button_phone;
	public ShineEngine.UISkeletonGraphic spinePhone;
	public ShineEngine.UIButton Button_reap;
	public ShineEngine.UIObject progress_groupScore;
	public ShineEngine.UIText progress_score;
	public ShineEngine.UISlider slider_groupScore;
	public UIElement_puzzleScoreGift reward_process;
	public ShineEngine.UIObject sack;
	public ShineEngine.UIObject Effect_sack;
	public ShineEngine.UISkeletonGraphic Spine_sack;
	public ShineEngine.UIText Text_sack;
	public ShineEngine.UIObject potRoot;
	public ShineEngine.UIObject flowerDisc;
	public ShineEngine.UIButton Button_flowerDisc;
	public UIElement_dreamFloristDiscItem dreamFloristDiscItem;
	public ShineEngine.UIObject order;
	public ShineEngine.UIButton Button_refresh;
	public UIElement_dreamFloristItem repairItem;
	public ShineEngine.UIButton Button_complete;
	public ShineEngine.UISScrollView<UIElement_dreamFloristItem> needScroll;
	public ShineEngine.UIImageLoader Image_head;
	public UIElement_dreamFloristRefreshView refreshView;
	public ShineEngine.UIObject currencyItem;
	public UIElement_btnActivityShop btnActivityShop;
	public ShineEngine.UIText Text_waterTime;

	/// <summary>
	/// The contract is the same positional one as in the order model: exports[k] feeds the k-th
	/// wrapper, so the component must export at least 33 objects in this order. Adding or removing
	/// an export shifts every later index. For example, inserting a new export at index 9 would
	/// give spinePhone the new object. Button_reap, still reading index 10, would then get the
	/// object that used to belong to spinePhone.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// If obj carries no UIElementComponent, init fails on this line or at the first indexing
		// below, before any child is created.
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		Button_grand=new ShineEngine.UIButton();
		Button_grand.name="Button_grand";
		Button_grand.init(exports[1].obj);
		this.registChild(Button_grand);
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[2].obj);
		this.registChild(node_time);
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[3].obj);
		this.registChild(commonResourceColumn);
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(exports[4].obj);
		this.registChild(enterLevelBtnView);
		Button_help=new ShineEngine.UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[5].obj);
		this.registChild(Button_help);
		waterResourceColumnItem=new UIElement_commonResourceColumnItem();
		waterResourceColumnItem.name="waterResourceColumnItem";
		waterResourceColumnItem.init(exports[6].obj);
		this.registChild(waterResourceColumnItem);
		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(exports[7].obj);
		this.registChild(btnGiftShow);
		Button_phone=new ShineEngine.UIButton();
		Button_phone.name="Button_phone";
		Button_phone.init(exports[8].obj);
		this.registChild(Button_phone);
		spinePhone=new ShineEngine.UISkeletonGraphic();
		spinePhone.name="spinePhone";
		spinePhone.init(exports[9].obj);
		this.registChild(spinePhone);
		Button_reap=new ShineEngine.UIButton();
		Button_reap.name="Button_reap";
		Button_reap.init(exports[10].obj);
		this.registChild(Button_reap);
		// The score group uses four neighbouring exports, 11 to 14: the container object, its
		// text, its slider and the reward_process element.
		progress_groupScore=new ShineEngine.UIObject();
		progress_groupScore.name="progress_groupScore";
		progress_groupScore.init(exports[11].obj);
		this.registChild(progress_groupScore);
		progress_score=new ShineEngine.UIText();
		progress_score.name="progress_score";
		progress_score.init(exports[12].obj);
		this.registChild(progress_score);
		slider_groupScore=new ShineEngine.UISlider();
		slider_groupScore.name="slider_groupScore";
		slider_groupScore.init(exports[13].obj);
		this.registChild(slider_groupScore);
		reward_process=new UIElement_puzzleScoreGift();
		reward_process.name="reward_process";
		reward_process.init(exports[14].obj);
		this.registChild(reward_process);
		// The sack uses exports 15 to 18: the container, an effect object, a skeleton graphic and
		// a text.
		sack=new ShineEngine.UIObject();
		sack.name="sack";
		sack.init(exports[15].obj);
		this.registChild(sack);
		Effect_sack=new ShineEngine.UIObject();
		Effect_sack.name="Effect_sack";
		Effect_sack.init(exports[16].obj);
		this.registChild(Effect_sack);
		Spine_sack=new ShineEngine.UISkeletonGraphic();
		Spine_sack.name="Spine_sack";
		Spine_sack.init(exports[17].obj);
		this.registChild(Spine_sack);
		Text_sack=new ShineEngine.UIText();
		Text_sack.name="Text_sack";
		Text_sack.init(exports[18].obj);
		this.registChild(Text_sack);
		potRoot=new ShineEngine.UIObject();
		potRoot.name="potRoot";
		potRoot.init(exports[19].obj);
		this.registChild(potRoot);
		flowerDisc=new ShineEngine.UIObject();
		flowerDisc.name="flowerDisc";
		flowerDisc.init(exports[20].obj);
		this.registChild(flowerDisc);
		Button_flowerDisc=new ShineEngine.UIButton();
		Button_flowerDisc.name="Button_flowerDisc";
		Button_flowerDisc.init(exports[21].obj);
		this.registChild(Button_flowerDisc);
		dreamFloristDiscItem=new UIElement_dreamFloristDiscItem();
		dreamFloristDiscItem.name="dreamFloristDiscItem";
		dreamFloristDiscItem.init(exports[22].obj);
		this.registChild(dreamFloristDiscItem);
		// The fields from order at index 23 to currencyItem at index 30 repeat names and wrapper
		// types from the order panel model, such as Button_refresh, repairItem, Button_complete,
		// needScroll, refreshView and currencyItem. Here they read this prefab's own export slots,
		// not indices 0 to 10, and Image_head sits among them at 28.
		order=new ShineEngine.UIObject();
		order.name="order";
		order.init(exports[23].obj);
		this.registChild(order);
		Button_refresh=new ShineEngine.UIButton();
		Button_refresh.name="Button_refresh";
		Button_refresh.init(exports[24].obj);
		this.registChild(Button_refresh);
		repairItem=new UIElement_dreamFloristItem();
		repairItem.name="repairItem";
		repairItem.init(exports[25].obj);
		this.registChild(repairItem);
		Button_complete=new ShineEngine.UIButton();
		Button_complete.name="Button_complete";
		Button_complete.init(exports[26].obj);
		this.registChild(Button_complete);
		needScroll=new ShineEngine.UISScrollView<UIElement_dreamFloristItem>();
		// As in the order model, the factory builds a fresh UIElement_dreamFloristItem on each
		// call and is installed before init.
		needScroll.setCreateFunc(()=>new UIElement_dreamFloristItem());
		needScroll.name="needScroll";
		needScroll.init(exports[27].obj);
		this.registChild(needScroll);
		Image_head=new ShineEngine.UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(exports[28].obj);
		this.registChild(Image_head);
		refreshView=new UIElement_dreamFloristRefreshView();
		refreshView.name="refreshView";
		refreshView.init(exports[29].obj);
		this.registChild(refreshView);
		currencyItem=new ShineEngine.UIObject();
		currencyItem.name="currencyItem";
		currencyItem.init(exports[30].obj);
		this.registChild(currencyItem);
		btnActivityShop=new UIElement_btnActivityShop();
		btnActivityShop.name="btnActivityShop";
		btnActivityShop.init(exports[31].obj);
		this.registChild(btnActivityShop);
		// Text_waterTime is the last export, at index 32. A component exporting only 32 objects
		// would throw here, after every earlier child had already been registered.
		Text_waterTime=new ShineEngine.UIText();
		Text_waterTime.name="Text_waterTime";
		Text_waterTime.init(exports[32].obj);
		this.registChild(Text_waterTime);

	}
} // end class

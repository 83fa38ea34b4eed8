/// <summary>
/// Binds the exported objects of the NPC story prefab to typed wrapper fields. init reads the
/// exports array from the UIElementComponent on the root object. It then walks the fields in
/// declaration order: for each one it creates the wrapper, sets its name to the field name,
/// initializes it with the export at the matching index, and registers it as a child of this model.
/// Every field stays null until init has run, so callers must call init before touching any of
/// them.
/// </summary>
public class UIModel_npcStoryUI:ShineEngine.UIModel
{
	/// <summary>
	/// Each field maps to one fixed slot of the exports array, from Button_close at slot 0 to
	/// Content at slot 30. Adding, removing or reordering a field has to match the prefab's export
	/// list.
	/// </summary>
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIImageLoader npcIcon;
	public ShineEngine.UIText npcName;
	public ShineEngine.UIButton btnNpc;
	public ShineEngine.UIButton btnDetail;
	public ShineEngine.UIText describe;
	public UIElement_npcStory_heart_gift heart_gift;
	public ShineEngine.UISScrollView<UIElement_npc_chapter_node> scrollview;
	public ShineEngine.UISkeletonGraphicLoader npcSpine;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIImageLoader heartIcon;
	public ShineEngine.UIText npc_describe_title;
	public ShineEngine.UIText npc_describe;
	public ShineEngine.UIObject grid;
	public ShineEngine.UIImage summay;
	public ShineEngine.UIObject normal;
	public ShineEngine.UIImage condition;
	public ShineEngine.UIText contentTmp;
	public ShineEngine.UIText conditionContent;
	public ShineEngine.UIObject Node_star;
	public ShineEngine.UIText star_Text_num;
	public ShineEngine.UIText heart_totalNumber;
	public ShineEngine.UIButton btnListen;
	public ShineEngine.UIObject bar_2;
	public ShineEngine.UIButton Button_gif;
	public ShineEngine.UIImageLoader Image_gif;
	public ShineEngine.UIObject listRoot;
	public ShineEngine.UIObject summayRoot;
	public ShineEngine.UIObject btnNpcRoot;
	public ShineEngine.UIObject btnDetailRoot;
	public ShineEngine.UIObject Content;
	/// <summary>
	/// Expects at least 31 exports. A shorter array throws IndexOutOfRangeException partway
	/// through, leaving the earlier fields bound and the rest null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// If the object has no UIElementComponent, GetComponent returns null and reading exports
		// throws before any field is bound.
		ShineEngine.ElementInfo[] exps=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exps[0].obj);
		// Registering after init hands the model a wrapper that is already bound to its object.
		// The same create, name, init, register order repeats for every field below.
		this.registChild(Button_close);
		npcIcon=new ShineEngine.UIImageLoader();
		npcIcon.name="npcIcon";
		npcIcon.init(exps[1].obj);
		this.registChild(npcIcon);
		npcName=new ShineEngine.UIText();
		npcName.name="npcName";
		npcName.init(exps[2].obj);
		this.registChild(npcName);
		btnNpc=new ShineEngine.UIButton();
		btnNpc.name="btnNpc";
		btnNpc.init(exps[3].obj);
		this.registChild(btnNpc);
		btnDetail=new ShineEngine.UIButton();
		btnDetail.name="btnDetail";
		btnDetail.init(exps[4].obj);
		this.registChild(btnDetail);
		describe=new ShineEngine.UIText();
		describe.name="describe";
		describe.init(exps[5].obj);
		this.registChild(describe);
		// heart_gift is a project element type rather than an engine widget, but it is bound the
		// same way, from slot 6.
		heart_gift=new UIElement_npcStory_heart_gift();
		heart_gift.name="heart_gift";
		heart_gift.init(exps[6].obj);
		this.registChild(heart_gift);
		scrollview=new ShineEngine.UISScrollView<UIElement_npc_chapter_node>();
		// The scroll view gets its factory for chapter node items before init runs. Each call of
		// the lambda builds a fresh UIElement_npc_chapter_node.
		scrollview.setCreateFunc(() =>
		{
			return new UIElement_npc_chapter_node();
		});
		// The name is set before init in every block, so each wrapper already carries its field
		// name when it is bound and registered.
		scrollview.name="scrollview";
		scrollview.init(exps[7].obj);
		this.registChild(scrollview);
		npcSpine=new ShineEngine.UISkeletonGraphicLoader();
		npcSpine.name="npcSpine";
		npcSpine.init(exps[8].obj);
		this.registChild(npcSpine);
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exps[9].obj);
		this.registChild(animator);
		heartIcon=new ShineEngine.UIImageLoader();
		heartIcon.name="heartIcon";
		heartIcon.init(exps[10].obj);
		this.registChild(heartIcon);
		npc_describe_title=new ShineEngine.UIText();
		npc_describe_title.name="npc_describe_title";
		npc_describe_title.init(exps[11].obj);
		this.registChild(npc_describe_title);
		npc_describe=new ShineEngine.UIText();
		npc_describe.name="npc_describe";
		npc_describe.init(exps[12].obj);
		this.registChild(npc_describe);
		grid=new ShineEngine.UIObject();
		grid.name="grid";
		grid.init(exps[13].obj);
		this.registChild(grid);
		summay=new ShineEngine.UIImage();
		summay.name="summay";
		summay.init(exps[14].obj);
		this.registChild(summay);
		normal=new ShineEngine.UIObject();
		normal.name="normal";
		normal.init(exps[15].obj);
		this.registChild(normal);
		condition=new ShineEngine.UIImage();
		condition.name="condition";
		condition.init(exps[16].obj);
		this.registChild(condition);
		contentTmp=new ShineEngine.UIText();
		contentTmp.name="contentTmp";
		contentTmp.init(exps[17].obj);
		this.registChild(contentTmp);
		conditionContent=new ShineEngine.UIText();
		conditionContent.name="conditionContent";
		conditionContent.init(exps[18].obj);
		this.registChild(conditionContent);
		Node_star=new ShineEngine.UIObject();
		Node_star.name="Node_star";
		Node_star.init(exps[19].obj);
		this.registChild(Node_star);
		star_Text_num=new ShineEngine.UIText();
		star_Text_num.name="star_Text_num";
		star_Text_num.init(exps[20].obj);
		this.registChild(star_Text_num);
		heart_totalNumber=new ShineEngine.UIText();
		heart_totalNumber.name="heart_totalNumber";
		heart_totalNumber.init(exps[21].obj);
		this.registChild(heart_totalNumber);
		btnListen=new ShineEngine.UIButton();
		btnListen.name="btnListen";
		btnListen.init(exps[22].obj);
		this.registChild(btnListen);
		bar_2=new ShineEngine.UIObject();
		bar_2.name="bar_2";
		bar_2.init(exps[23].obj);
		this.registChild(bar_2);
		Button_gif=new ShineEngine.UIButton();
		Button_gif.name="Button_gif";
		Button_gif.init(exps[24].obj);
		this.registChild(Button_gif);
		Image_gif=new ShineEngine.UIImageLoader();
		Image_gif.name="Image_gif";
		Image_gif.init(exps[25].obj);
		this.registChild(Image_gif);
		listRoot=new ShineEngine.UIObject();
		listRoot.name="listRoot";
		listRoot.init(exps[26].obj);
		this.registChild(listRoot);
		summayRoot=new ShineEngine.UIObject();
		summayRoot.name="summayRoot";
		summayRoot.init(exps[27].obj);
		this.registChild(summayRoot);
		btnNpcRoot=new ShineEngine.UIObject();
		btnNpcRoot.name="btnNpcRoot";
		btnNpcRoot.init(exps[28].obj);
		this.registChild(btnNpcRoot);
		btnDetailRoot=new ShineEngine.UIObject();
		btnDetailRoot.name="btnDetailRoot";
		btnDetailRoot.init(exps[29].obj);
		this.registChild(btnDetailRoot);
		Content=new ShineEngine.UIObject();
		Content.name="Content";
		// Content takes slot 30, the last index this init reads.
		Content.init(exps[30].obj);
		this.registChild(Content);
	}
}

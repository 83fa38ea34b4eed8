/// <summary>
/// Wraps a shop entry prefab. init passes the root object to the base element, then reads its
/// exported objects and binds twelve children by fixed index: a buy button, two plain reward
/// containers, two images, three texts and four nested UIElement_itemCommon2 elements. Each child
/// is constructed, named, initialized on its export and registered in the same sequence, so the
/// public fields stay null until init runs.
/// </summary>
public class UIElement_threeClearShopItem : ShineEngine.UIElement
{
	/** Button_buy */
	public ShineEngine.UIButton Button_buy;
	/** reward_1 */
	public ShineEngine.UIObject reward_1;
	/** reward_3 */
	public ShineEngine.UIObject reward_3;
	/** Image_icon */
	public ShineEngine.UIImage Image_icon;
	/** Image_rmb */
	public ShineEngine.UIImage Image_rmb;
	/** Text_sellOut */
	public ShineEngine.UIText Text_sellOut;
	/** Text_extra */
	public ShineEngine.UIText Text_extra;
	/** Text_buyCount */
	public ShineEngine.UIText Text_buyCount;
	/** itemCommon3_1 */
	public UIElement_itemCommon2 itemCommon3_1;
	/** itemCommon3_2 */
	public UIElement_itemCommon2 itemCommon3_2;
	/** itemCommon3_3 */
	public UIElement_itemCommon2 itemCommon3_3;
	/** itemCommon1_1 */
	public UIElement_itemCommon2 itemCommon1_1;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Indices 0 through 11 are read, so the prefab must export at least twelve objects in
		// exactly this order. Reordering the exports binds a field to a different object, and a
		// missing UIElementComponent makes the exports access throw.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		
		this.Button_buy = new ShineEngine.UIButton();
		this.Button_buy.name = "Button_buy";
		this.Button_buy.init(exports[0].obj);
		this.registChild(this.Button_buy);
		
		this.reward_1 = new ShineEngine.UIObject();
		this.reward_1.name = "reward_1";
		this.reward_1.init(exports[1].obj);
		this.registChild(this.reward_1);
		
		this.reward_3 = new ShineEngine.UIObject();
		this.reward_3.name = "reward_3";
		this.reward_3.init(exports[2].obj);
		this.registChild(this.reward_3);
		
		this.Image_icon = new ShineEngine.UIImage();
		this.Image_icon.name = "Image_icon";
		this.Image_icon.init(exports[3].obj);
		this.registChild(this.Image_icon);
		
		this.Image_rmb = new ShineEngine.UIImage();
		this.Image_rmb.name = "Image_rmb";
		this.Image_rmb.init(exports[4].obj);
		this.registChild(this.Image_rmb);
		
		this.Text_sellOut = new ShineEngine.UIText();
		this.Text_sellOut.name = "Text_sellOut";
		this.Text_sellOut.init(exports[5].obj);
		this.registChild(this.Text_sellOut);
		
		this.Text_extra = new ShineEngine.UIText();
		this.Text_extra.name = "Text_extra";
		this.Text_extra.init(exports[6].obj);
		this.registChild(this.Text_extra);
		
		this.Text_buyCount = new ShineEngine.UIText();
		this.Text_buyCount.name = "Text_buyCount";
		this.Text_buyCount.init(exports[7].obj);
		this.registChild(this.Text_buyCount);
		
		// The four itemCommon fields share the UIElement_itemCommon2 type despite their differing
		// names; each receives its own export, 8 to 11, and runs its own init before being
		// registered.
		this.itemCommon3_1 = new UIElement_itemCommon2();
		this.itemCommon3_1.name = "itemCommon3_1";
		this.itemCommon3_1.init(exports[8].obj);
		this.registChild(this.itemCommon3_1);
		
		this.itemCommon3_2 = new UIElement_itemCommon2();
		this.itemCommon3_2.name = "itemCommon3_2";
		this.itemCommon3_2.init(exports[9].obj);
		this.registChild(this.itemCommon3_2);
		
		this.itemCommon3_3 = new UIElement_itemCommon2();
		this.itemCommon3_3.name = "itemCommon3_3";
		this.itemCommon3_3.init(exports[10].obj);
		this.registChild(this.itemCommon3_3);
		
		this.itemCommon1_1 = new UIElement_itemCommon2();
		this.itemCommon1_1.name = "itemCommon1_1";
		this.itemCommon1_1.init(exports[11].obj);
		this.registChild(this.itemCommon1_1);
		
	}
}

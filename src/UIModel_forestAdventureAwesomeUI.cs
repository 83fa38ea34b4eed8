/*
 * Binds the 13 exported objects of the forest adventure chest reward screen to typed fields, at
 * indices 0 to 12 in declaration order. Each field goes through the same construct, name, init and
 * register sequence after base setup. scrollReward is a generic scroll view of
 * UIElement_forestAdventureRewardItem and gets its item factory before it is initialized.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 棋牌-森林冒险 宝箱奖励显示页(界面)
/// </summary>
public class UIModel_forestAdventureAwesomeUI:UIModel
{
	public UIButton Button_Mask;
	public UIObject effectRoot;
	public UIObject firstItemRoot;
	public UIText Text_tap;
	public UIObject grandPrizeRoot;
	public UIImage Image_grandPrize;
	public UIText Text_grandPrizeNum;
	/// <summary>
	/// Start and end positions are two separate UIObjects, bound to exports 7 and 8. This class
	/// only binds them and stores no coordinates.
	/// </summary>
	public UIObject grandPrizeStartPos;
	public UIObject grandPrizeEndPos;
	public UIObject grandPrizeEffectRoot;
	public UIImage Image_title;
	public UISScrollView<UIElement_forestAdventureRewardItem> scrollReward;
	public UIObject animator_Image_gold;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Thirteen entries are required. A shorter exports array throws IndexOutOfRangeException
		// at the first missing index.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_Mask = new UIButton();
		Button_Mask.name = "Button_Mask";
		Button_Mask.init(exports[0].obj);
		this.registChild(Button_Mask);
		effectRoot = new UIObject();
		effectRoot.name = "effectRoot";
		effectRoot.init(exports[1].obj);
		this.registChild(effectRoot);
		firstItemRoot = new UIObject();
		firstItemRoot.name = "firstItemRoot";
		firstItemRoot.init(exports[2].obj);
		this.registChild(firstItemRoot);
		Text_tap = new UIText();
		Text_tap.name = "Text_tap";
		Text_tap.init(exports[3].obj);
		this.registChild(Text_tap);
		grandPrizeRoot = new UIObject();
		grandPrizeRoot.name = "grandPrizeRoot";
		grandPrizeRoot.init(exports[4].obj);
		this.registChild(grandPrizeRoot);
		Image_grandPrize = new UIImage();
		Image_grandPrize.name = "Image_grandPrize";
		Image_grandPrize.init(exports[5].obj);
		this.registChild(Image_grandPrize);
		Text_grandPrizeNum = new UIText();
		Text_grandPrizeNum.name = "Text_grandPrizeNum";
		Text_grandPrizeNum.init(exports[6].obj);
		this.registChild(Text_grandPrizeNum);
		grandPrizeStartPos = new UIObject();
		grandPrizeStartPos.name = "grandPrizeStartPos";
		grandPrizeStartPos.init(exports[7].obj);
		this.registChild(grandPrizeStartPos);
		grandPrizeEndPos = new UIObject();
		grandPrizeEndPos.name = "grandPrizeEndPos";
		grandPrizeEndPos.init(exports[8].obj);
		this.registChild(grandPrizeEndPos);
		grandPrizeEffectRoot = new UIObject();
		grandPrizeEffectRoot.name = "grandPrizeEffectRoot";
		grandPrizeEffectRoot.init(exports[9].obj);
		this.registChild(grandPrizeEffectRoot);
		Image_title = new UIImage();
		Image_title.name = "Image_title";
		Image_title.init(exports[10].obj);
		this.registChild(Image_title);
		// setCreateFunc is called before init, so the factory is already present when the scroll
		// view initializes. The lambda returns a fresh UIElement_forestAdventureRewardItem on each
		// call.
		scrollReward = new UISScrollView<UIElement_forestAdventureRewardItem>();
		scrollReward.setCreateFunc(() => { return new UIElement_forestAdventureRewardItem();});
		scrollReward.name = "scrollReward";
		scrollReward.init(exports[11].obj);
		this.registChild(scrollReward);
		// Wrapped as a plain UIObject, this is the final export at index 12.
		animator_Image_gold = new UIObject();
		animator_Image_gold.name = "animator_Image_gold";
		animator_Image_gold.init(exports[12].obj);
		this.registChild(animator_Image_gold);

	}
}

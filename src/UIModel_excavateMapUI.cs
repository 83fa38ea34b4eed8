/*
 * Binds the 23 exported objects of the excavate activity's main screen prefab to typed wrapper
 * fields. init fetches the exports array from the UIElementComponent on the root GameObject and
 * reads it by fixed index, 0 for btn_close through 22 for spine2. Every wrapper is constructed,
 * named, initialised on its GameObject and then registered as a child. The model owns the full set
 * once init finishes, and the fields stay null before that.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 铲子活动主界面
/// </summary>
public class UIModel_excavateMapUI : UIModel
{
	public UIButton btn_close;
	public UIButton Button_help;
	public UIElement_enterLevelBtnView Button_start;
	public UIText titleText;
	/// <summary>
	/// Slider and SliderFillArea are wrapped separately, Slider at export 4 and its fill area at
	/// export 15, so each must sit at that exact position in the prefab's exports.
	/// </summary>
	public UISlider Slider;
	public UIElement_node_time node_time;
	public UIButton randReward;
	public UIObject excavateSpineTran;
	public UIObject mask;
	public UIObject uplevel;
	public UIElement_excavateGridMapUIItem excavateGridMapUIItem;
	public UIObject mid;
	public UIObject scrollview;
	public UIObject Content;
	public UIImage Background;
	public UIObject SliderFillArea;
	public UIText Text_giftShowTime;
	/// <summary>
	/// Here btnGiftShow is a plain UIButton, whereas the escape screen binds a field of the same
	/// name as UIElement_btnGiftShow.
	/// </summary>
	public UIButton btnGiftShow;
	public UIImage blackMask;
	public UIObject effect1;
	public UIObject effect2;
	/// <summary>
	/// spine1 and spine2 are the only fields in this class that use the UISkeletonGraphic wrapper.
	/// </summary>
	public UISkeletonGraphic spine1;
	public UISkeletonGraphic spine2;

	/// <summary>
	/// Requires the exports array to hold at least 23 entries in this exact order; a shorter array
	/// fails on the first missing index.
	/// </summary>
	public override void init(GameObject obj)
	{
		// Base setup completes before any child is created or registered.
		base.init(obj);
		var e = obj.transform.GetComponent<UIElementComponent>().exports;
		btn_close = new UIButton();
		btn_close.name = "btn_close";
		btn_close.init(e[0].obj);
		registChild(btn_close);
		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(e[1].obj);
		registChild(Button_help);
		// Uses the same element type as the escape screen's start button, bound here at export 2
		// instead of 10.
		Button_start = new UIElement_enterLevelBtnView();
		Button_start.name = "Button_start";
		Button_start.init(e[2].obj);
		registChild(Button_start);
		titleText = new UIText();
		titleText.name = "titleText";
		titleText.init(e[3].obj);
		registChild(titleText);
		Slider = new UISlider();
		Slider.name = "Slider";
		Slider.init(e[4].obj);
		registChild(Slider);
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(e[5].obj);
		registChild(node_time);
		randReward = new UIButton();
		randReward.name = "randReward";
		randReward.init(e[6].obj);
		registChild(randReward);
		excavateSpineTran = new UIObject();
		excavateSpineTran.name = "excavateSpineTran";
		excavateSpineTran.init(e[7].obj);
		registChild(excavateSpineTran);
		mask = new UIObject();
		mask.name = "mask";
		mask.init(e[8].obj);
		registChild(mask);
		uplevel = new UIObject();
		uplevel.name = "uplevel";
		uplevel.init(e[9].obj);
		registChild(uplevel);
		excavateGridMapUIItem = new UIElement_excavateGridMapUIItem();
		excavateGridMapUIItem.name = "excavateGridMapUIItem";
		excavateGridMapUIItem.init(e[10].obj);
		registChild(excavateGridMapUIItem);
		mid = new UIObject();
		mid.name = "mid";
		mid.init(e[11].obj);
		registChild(mid);
		scrollview = new UIObject();
		scrollview.name = "scrollview";
		scrollview.init(e[12].obj);
		registChild(scrollview);
		Content = new UIObject();
		Content.name = "Content";
		Content.init(e[13].obj);
		registChild(Content);
		Background = new UIImage();
		Background.name = "Background";
		Background.init(e[14].obj);
		registChild(Background);
		SliderFillArea = new UIObject();
		SliderFillArea.name = "SliderFillArea";
		SliderFillArea.init(e[15].obj);
		registChild(SliderFillArea);
		Text_giftShowTime = new UIText();
		Text_giftShowTime.name = "Text_giftShowTime";
		Text_giftShowTime.init(e[16].obj);
		registChild(Text_giftShowTime);
		btnGiftShow = new UIButton();
		btnGiftShow.name = "btnGiftShow";
		btnGiftShow.init(e[17].obj);
		registChild(btnGiftShow);
		blackMask = new UIImage();
		blackMask.name = "blackMask";
		blackMask.init(e[18].obj);
		registChild(blackMask);
		effect1 = new UIObject();
		effect1.name = "effect1";
		effect1.init(e[19].obj);
		registChild(effect1);
		effect2 = new UIObject();
		effect2.name = "effect2";
		effect2.init(e[20].obj);
		registChild(effect2);
		spine1 = new UISkeletonGraphic();
		spine1.name = "spine1";
		spine1.init(e[21].obj);
		registChild(spine1);
		spine2 = new UISkeletonGraphic();
		spine2.name = "spine2";
		// Index 22 is the last export read, matching the 23 declared fields.
		spine2.init(e[22].obj);
		registChild(spine2);
	}
}

/// <summary>
/// Binds the forty-one exported objects of the personal adventure room prefab to typed wrapper
/// fields. init reads the exports array from the root's UIElementComponent and walks it by fixed
/// index. For each slot it creates the wrapper, names it after its field, initializes it with that
/// export and registers it as a child. Two scroll views share the item type
/// UIElement_activityReturnFactoryItem, but each gets its own factory. Every field is null until
/// init completes, and the slot order must track the prefab's export list.
/// </summary>
public class UIModel_personalAdventureRoomUI:ShineEngine.UIModel
{
	/// <summary>
	/// Slot layout in declaration order: room at 0 through Text_level at 9; buildingFinish at 10
	/// through Button_finish at 15; progress at 16 through progress_mask at 22; taskBoard at 23
	/// through effect_complete at 32; resident at 33 through resident_sliderText at 40.
	/// </summary>
	public ShineEngine.UIObject room;
	public ShineEngine.UIButton Button_roomClose;
	public ShineEngine.UIButton Button_room;
	public ShineEngine.UIObject gifts;
	/// <summary>
	/// personalAdventureGift is a project element type, bound from slot 4 in the same way as the
	/// engine widgets.
	/// </summary>
	public UIElement_personalAdventureGift personalAdventureGift;
	public ShineEngine.UIText Text_finish;
	public ShineEngine.UIButton Button_help;
	public ShineEngine.UIButton Button_gift;
	public ShineEngine.UIButton Button_start;
	public ShineEngine.UIText Text_level;
	public ShineEngine.UIObject buildingFinish;
	/// <summary>
	/// sScroll_finish and sScroll_progress hold the same item type but are separate views with
	/// separate factories, bound from slots 11 and 20.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_activityReturnFactoryItem> sScroll_finish;
	public ShineEngine.UIText Text_finishTitle;
	public ShineEngine.UIText Text_prompt1;
	public ShineEngine.UIText Text_prompt2;
	public ShineEngine.UIButton Button_finish;
	public ShineEngine.UIObject progress;
	public ShineEngine.UIImage progress_fill;
	public ShineEngine.UIImage progressTips;
	public ShineEngine.UIText Text_progress;
	public ShineEngine.UISScrollView<UIElement_activityReturnFactoryItem> sScroll_progress;
	public ShineEngine.UIButton Button_tipsClose;
	public ShineEngine.UIObject progress_mask;
	public ShineEngine.UIObject taskBoard;
	public ShineEngine.UIText txtTaskTitle;
	public ShineEngine.UIText txtTaskReward;
	public ShineEngine.UIImageLoader imgTaskCurrency;
	public ShineEngine.UIButton btnTaskCurrency;
	public ShineEngine.UIText txtTaskCurrency;
	public ShineEngine.UIButton btnTaskOk;
	public ShineEngine.UIButton btnTaskClose;
	public ShineEngine.UIObject taskReward;
	public ShineEngine.UIObject effect_complete;
	public ShineEngine.UIImage resident;
	public ShineEngine.UIImage Image_residentProgress;
	public ShineEngine.UIImageLoader Image_residentHead;
	public ShineEngine.UIImage Image_residentProgressBg;
	public ShineEngine.UIText Text_residentProgress;
	public ShineEngine.UIText Text_residentAvailable;
	/// <summary>
	/// resident_slider is the only UISlider here. It reads slot 39, and its text at slot 40 is the
	/// last export this init touches.
	/// </summary>
	public ShineEngine.UISlider resident_slider;
	public ShineEngine.UIText resident_sliderText;
	/// <summary>
	/// Requires an exports array of at least 41 entries. If it is shorter, init throws
	/// IndexOutOfRangeException at the first missing slot, after every earlier field has already
	/// been bound and registered.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// A root without UIElementComponent makes GetComponent return null, so reading exports
		// throws before any child exists.
		ShineEngine.ElementInfo[] exps=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		room=new ShineEngine.UIObject();
		room.name="room";
		room.init(exps[0].obj);
		// Each block follows the same order: create, name, init, register. Registering last means
		// the model only ever receives wrappers that are already bound to their objects.
		this.registChild(room);
		Button_roomClose=new ShineEngine.UIButton();
		Button_roomClose.name="Button_roomClose";
		Button_roomClose.init(exps[1].obj);
		this.registChild(Button_roomClose);
		Button_room=new ShineEngine.UIButton();
		Button_room.name="Button_room";
		Button_room.init(exps[2].obj);
		this.registChild(Button_room);
		gifts=new ShineEngine.UIObject();
		gifts.name="gifts";
		gifts.init(exps[3].obj);
		this.registChild(gifts);
		personalAdventureGift=new UIElement_personalAdventureGift();
		personalAdventureGift.name="personalAdventureGift";
		personalAdventureGift.init(exps[4].obj);
		this.registChild(personalAdventureGift);
		Text_finish=new ShineEngine.UIText();
		Text_finish.name="Text_finish";
		Text_finish.init(exps[5].obj);
		this.registChild(Text_finish);
		Button_help=new ShineEngine.UIButton();
		Button_help.name="Button_help";
		Button_help.init(exps[6].obj);
		this.registChild(Button_help);
		Button_gift=new ShineEngine.UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(exps[7].obj);
		this.registChild(Button_gift);
		Button_start=new ShineEngine.UIButton();
		Button_start.name="Button_start";
		Button_start.init(exps[8].obj);
		this.registChild(Button_start);
		Text_level=new ShineEngine.UIText();
		Text_level.name="Text_level";
		Text_level.init(exps[9].obj);
		this.registChild(Text_level);
		buildingFinish=new ShineEngine.UIObject();
		buildingFinish.name="buildingFinish";
		buildingFinish.init(exps[10].obj);
		this.registChild(buildingFinish);
		sScroll_finish=new ShineEngine.UISScrollView<UIElement_activityReturnFactoryItem>();
		// The factory is set before init, so init already finds it in place. Every call returns a
		// new UIElement_activityReturnFactoryItem, so no item instance is shared between calls.
		sScroll_finish.setCreateFunc(() =>
		{
			return new UIElement_activityReturnFactoryItem();
		});
		sScroll_finish.name="sScroll_finish";
		sScroll_finish.init(exps[11].obj);
		this.registChild(sScroll_finish);
		Text_finishTitle=new ShineEngine.UIText();
		Text_finishTitle.name="Text_finishTitle";
		Text_finishTitle.init(exps[12].obj);
		this.registChild(Text_finishTitle);
		Text_prompt1=new ShineEngine.UIText();
		Text_prompt1.name="Text_prompt1";
		Text_prompt1.init(exps[13].obj);
		this.registChild(Text_prompt1);
		Text_prompt2=new ShineEngine.UIText();
		Text_prompt2.name="Text_prompt2";
		Text_prompt2.init(exps[14].obj);
		this.registChild(Text_prompt2);
		Button_finish=new ShineEngine.UIButton();
		Button_finish.name="Button_finish";
		Button_finish.init(exps[15].obj);
		this.registChild(Button_finish);
		progress=new ShineEngine.UIObject();
		progress.name="progress";
		progress.init(exps[16].obj);
		this.registChild(progress);
		// progress_fill and progressTips are plain UIImage wrappers, bound from slots 17 and 18
		// right after the progress object at 16.
		progress_fill=new ShineEngine.UIImage();
		progress_fill.name="progress_fill";
		progress_fill.init(exps[17].obj);
		this.registChild(progress_fill);
		progressTips=new ShineEngine.UIImage();
		progressTips.name="progressTips";
		progressTips.init(exps[18].obj);
		this.registChild(progressTips);
		Text_progress=new ShineEngine.UIText();
		Text_progress.name="Text_progress";
		Text_progress.init(exps[19].obj);
		this.registChild(Text_progress);
		sScroll_progress=new ShineEngine.UISScrollView<UIElement_activityReturnFactoryItem>();
		// Registered separately on this view. The items this lambda builds are new instances,
		// distinct from those of sScroll_finish.
		sScroll_progress.setCreateFunc(() =>
		{
			return new UIElement_activityReturnFactoryItem();
		});
		sScroll_progress.name="sScroll_progress";
		sScroll_progress.init(exps[20].obj);
		this.registChild(sScroll_progress);
		Button_tipsClose=new ShineEngine.UIButton();
		Button_tipsClose.name="Button_tipsClose";
		Button_tipsClose.init(exps[21].obj);
		this.registChild(Button_tipsClose);
		progress_mask=new ShineEngine.UIObject();
		progress_mask.name="progress_mask";
		progress_mask.init(exps[22].obj);
		this.registChild(progress_mask);
		taskBoard=new ShineEngine.UIObject();
		taskBoard.name="taskBoard";
		taskBoard.init(exps[23].obj);
		this.registChild(taskBoard);
		txtTaskTitle=new ShineEngine.UIText();
		txtTaskTitle.name="txtTaskTitle";
		txtTaskTitle.init(exps[24].obj);
		this.registChild(txtTaskTitle);
		txtTaskReward=new ShineEngine.UIText();
		txtTaskReward.name="txtTaskReward";
		txtTaskReward.init(exps[25].obj);
		this.registChild(txtTaskReward);
		// imgTaskCurrency is an image loader and btnTaskCurrency a button, taking adjacent slots
		// 26 and 27.
		imgTaskCurrency=new ShineEngine.UIImageLoader();
		imgTaskCurrency.name="imgTaskCurrency";
		imgTaskCurrency.init(exps[26].obj);
		this.registChild(imgTaskCurrency);
		btnTaskCurrency=new ShineEngine.UIButton();
		btnTaskCurrency.name="btnTaskCurrency";
		btnTaskCurrency.init(exps[27].obj);
		this.registChild(btnTaskCurrency);
		txtTaskCurrency=new ShineEngine.UIText();
		txtTaskCurrency.name="txtTaskCurrency";
		txtTaskCurrency.init(exps[28].obj);
		this.registChild(txtTaskCurrency);
		btnTaskOk=new ShineEngine.UIButton();
		btnTaskOk.name="btnTaskOk";
		btnTaskOk.init(exps[29].obj);
		this.registChild(btnTaskOk);
		btnTaskClose=new ShineEngine.UIButton();
		btnTaskClose.name="btnTaskClose";
		btnTaskClose.init(exps[30].obj);
		this.registChild(btnTaskClose);
		taskReward=new ShineEngine.UIObject();
		taskReward.name="taskReward";
		taskReward.init(exps[31].obj);
		this.registChild(taskReward);
		// effect_complete at slot 32 is the last of the task range, bound just before the resident
		// fields begin at 33.
		effect_complete=new ShineEngine.UIObject();
		effect_complete.name="effect_complete";
		effect_complete.init(exps[32].obj);
		this.registChild(effect_complete);
		resident=new ShineEngine.UIImage();
		resident.name="resident";
		resident.init(exps[33].obj);
		this.registChild(resident);
		Image_residentProgress=new ShineEngine.UIImage();
		Image_residentProgress.name="Image_residentProgress";
		Image_residentProgress.init(exps[34].obj);
		this.registChild(Image_residentProgress);
		// Image_residentHead sits between two UIImage wrappers at slots 34 and 36. It is the only
		// loader-type image in the resident range.
		Image_residentHead=new ShineEngine.UIImageLoader();
		Image_residentHead.name="Image_residentHead";
		Image_residentHead.init(exps[35].obj);
		this.registChild(Image_residentHead);
		Image_residentProgressBg=new ShineEngine.UIImage();
		Image_residentProgressBg.name="Image_residentProgressBg";
		Image_residentProgressBg.init(exps[36].obj);
		this.registChild(Image_residentProgressBg);
		Text_residentProgress=new ShineEngine.UIText();
		Text_residentProgress.name="Text_residentProgress";
		Text_residentProgress.init(exps[37].obj);
		this.registChild(Text_residentProgress);
		Text_residentAvailable=new ShineEngine.UIText();
		Text_residentAvailable.name="Text_residentAvailable";
		Text_residentAvailable.init(exps[38].obj);
		this.registChild(Text_residentAvailable);
		resident_slider=new ShineEngine.UISlider();
		resident_slider.name="resident_slider";
		resident_slider.init(exps[39].obj);
		this.registChild(resident_slider);
		resident_sliderText=new ShineEngine.UIText();
		resident_sliderText.name="resident_sliderText";
		resident_sliderText.init(exps[40].obj);
		this.registChild(resident_sliderText);
	}
}

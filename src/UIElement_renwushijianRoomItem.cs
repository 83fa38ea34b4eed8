/*
 * Binds 31 exported objects of a room item to typed fields. init fetches the exports of the
 * UIElementComponent on the given GameObject and walks indices 0 to 30 in field declaration order.
 * For each one it creates the wrapper, names it after its field, initialises it on the exported
 * object and registers it with this element. Several parts come in numbered pairs, such as
 * Image_finish1/2, Text_condition1/2 and condition1/2, and each member of a pair is bound at its
 * own index. Every field is null until init runs.
 */
using ShineEngine;

/// <summary>
/// 任务试剑界面按钮(auto generated)
/// </summary>
public class UIElement_renwushijianRoomItem:UIElement
{
	/// <summary>
	/// Indices 0 to 3 are Normal, ComingSoon, unlockArea and lockArea, and they are bound before
	/// any of the smaller pieces.
	/// </summary>
	public UIObject Normal;
	public UIObject ComingSoon;
	public UIObject unlockArea;
	public UIObject lockArea;
	public UIText Text_comingSoon;
	public UIImage Image_bg;
	public UIImageLoader Image_icon;
	public UIText Text_name;
	public UIButton Button_enter;
	public UIText Text_number;
	public UIText Text_time;
	public UIImage Image_finish1;
	public UIImage Image_finish2;
	public UIText Text_condition1;
	public UIText Text_condition2;
	public UIObject condition1;
	public UIObject condition2;
	public UIButton Button_receiveAward;
	public UIImage Image_time;
	public UIImageLoader Image_currencyIcon;
	public UIImage Image_red;
	public UIText Text_prompt;
	public UIText Text_enter;
	public UISkeletonGraphic spineCoin;
	public UIText Text_reward;
	public UIButton Button_lock;
	public UIImage tips;
	public UIText Text_tips;
	public UIImageLoader Image_rewardIcon;
	public UIImage Image_progress;
	public UIImage Image_progressMax;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Each field is matched to an export purely by its index, so this list needs at least 31
		// entries in this order. Inserting a slot anywhere shifts every later field.
		var list=obj.transform.GetComponent<UIElementComponent>().exports;

		Normal=new UIObject();
		Normal.name="Normal";
		Normal.init(list[0].obj);
		this.registChild(Normal);

		ComingSoon=new UIObject();
		ComingSoon.name="ComingSoon";
		ComingSoon.init(list[1].obj);
		this.registChild(ComingSoon);

		unlockArea=new UIObject();
		unlockArea.name="unlockArea";
		unlockArea.init(list[2].obj);
		this.registChild(unlockArea);

		lockArea=new UIObject();
		lockArea.name="lockArea";
		lockArea.init(list[3].obj);
		this.registChild(lockArea);

		Text_comingSoon=new UIText();
		Text_comingSoon.name="Text_comingSoon";
		Text_comingSoon.init(list[4].obj);
		this.registChild(Text_comingSoon);

		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(list[5].obj);
		this.registChild(Image_bg);

		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(list[6].obj);
		this.registChild(Image_icon);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(list[7].obj);
		this.registChild(Text_name);

		Button_enter=new UIButton();
		Button_enter.name="Button_enter";
		Button_enter.init(list[8].obj);
		this.registChild(Button_enter);

		Text_number=new UIText();
		Text_number.name="Text_number";
		Text_number.init(list[9].obj);
		this.registChild(Text_number);

		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(list[10].obj);
		this.registChild(Text_time);

		// The finish images take adjacent indices 11 and 12.
		Image_finish1=new UIImage();
		Image_finish1.name="Image_finish1";
		Image_finish1.init(list[11].obj);
		this.registChild(Image_finish1);

		Image_finish2=new UIImage();
		Image_finish2.name="Image_finish2";
		Image_finish2.init(list[12].obj);
		this.registChild(Image_finish2);

		// Both condition texts (13, 14) come before both condition containers (15, 16). The pairs
		// are therefore grouped by kind rather than text and container side by side.
		Text_condition1=new UIText();
		Text_condition1.name="Text_condition1";
		Text_condition1.init(list[13].obj);
		this.registChild(Text_condition1);

		Text_condition2=new UIText();
		Text_condition2.name="Text_condition2";
		Text_condition2.init(list[14].obj);
		this.registChild(Text_condition2);

		condition1=new UIObject();
		condition1.name="condition1";
		condition1.init(list[15].obj);
		this.registChild(condition1);

		condition2=new UIObject();
		condition2.name="condition2";
		condition2.init(list[16].obj);
		this.registChild(condition2);

		Button_receiveAward=new UIButton();
		Button_receiveAward.name="Button_receiveAward";
		Button_receiveAward.init(list[17].obj);
		this.registChild(Button_receiveAward);

		Image_time=new UIImage();
		Image_time.name="Image_time";
		Image_time.init(list[18].obj);
		this.registChild(Image_time);

		Image_currencyIcon=new UIImageLoader();
		Image_currencyIcon.name="Image_currencyIcon";
		Image_currencyIcon.init(list[19].obj);
		this.registChild(Image_currencyIcon);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(list[20].obj);
		this.registChild(Image_red);

		Text_prompt=new UIText();
		Text_prompt.name="Text_prompt";
		Text_prompt.init(list[21].obj);
		this.registChild(Text_prompt);

		Text_enter=new UIText();
		Text_enter.name="Text_enter";
		Text_enter.init(list[22].obj);
		this.registChild(Text_enter);

		// spineCoin at index 23 is the only UISkeletonGraphic in this element. It goes through the
		// same name, init and registChild steps as the plain wrappers.
		spineCoin=new UISkeletonGraphic();
		spineCoin.name="spineCoin";
		spineCoin.init(list[23].obj);
		this.registChild(spineCoin);

		Text_reward=new UIText();
		Text_reward.name="Text_reward";
		Text_reward.init(list[24].obj);
		this.registChild(Text_reward);

		Button_lock=new UIButton();
		Button_lock.name="Button_lock";
		Button_lock.init(list[25].obj);
		this.registChild(Button_lock);

		// tips is bound as a UIImage at 26, and its companion Text_tips follows at 27.
		tips=new UIImage();
		tips.name="tips";
		tips.init(list[26].obj);
		this.registChild(tips);

		Text_tips=new UIText();
		Text_tips.name="Text_tips";
		Text_tips.init(list[27].obj);
		this.registChild(Text_tips);

		Image_rewardIcon=new UIImageLoader();
		Image_rewardIcon.name="Image_rewardIcon";
		Image_rewardIcon.init(list[28].obj);
		this.registChild(Image_rewardIcon);

		// Image_progress and Image_progressMax are separate UIImage wrappers at 29 and 30, and the
		// latter is the final export read.
		Image_progress=new UIImage();
		Image_progress.name="Image_progress";
		Image_progress.init(list[29].obj);
		this.registChild(Image_progress);

		Image_progressMax=new UIImage();
		Image_progressMax.name="Image_progressMax";
		Image_progressMax.init(list[30].obj);
		this.registChild(Image_progressMax);

	}
}

/*
 * Binds a prefab's exported controls to typed widget fields. init wraps each of the eleven exports
 * entries in a UIObject, UIText, UIButton, UIImage, UISkeletonGraphic or nested
 * UIElement_escapeGoldView, names it, initialises it on that entry's GameObject and registers it
 * as a child. The fields stay null until init has run.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapeEndGame:UIElement
{
	public UIObject boxReward;
	public UIText title;
	public UIButton Button_Close;
	public UIImage addFiveIcon;
	public UIText addFiveCount;
	public UIButton Button_back;
	public UIObject rewardIcon;
	public UIText back_Text;
	public UISkeletonGraphic boxSpine;
	public UIText boxNum;
	public UIElement_escapeGoldView escapeGoldView;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Each field maps to a fixed slot, from 0 for boxReward to 10 for escapeGoldView. The
		// prefab must export at least eleven controls in this order. If the UIElementComponent is
		// missing, reading exports throws.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		boxReward=new UIObject();
		boxReward.name="boxReward";
		boxReward.init(controls[0].obj);
		registChild(boxReward);

		title=new UIText();
		title.name="title";
		title.init(controls[1].obj);
		registChild(title);

		Button_Close=new UIButton();
		Button_Close.name="Button_Close";
		Button_Close.init(controls[2].obj);
		registChild(Button_Close);

		addFiveIcon=new UIImage();
		addFiveIcon.name="addFiveIcon";
		addFiveIcon.init(controls[3].obj);
		registChild(addFiveIcon);

		addFiveCount=new UIText();
		addFiveCount.name="addFiveCount";
		addFiveCount.init(controls[4].obj);
		registChild(addFiveCount);

		Button_back=new UIButton();
		Button_back.name="Button_back";
		Button_back.init(controls[5].obj);
		registChild(Button_back);

		rewardIcon=new UIObject();
		rewardIcon.name="rewardIcon";
		rewardIcon.init(controls[6].obj);
		registChild(rewardIcon);

		back_Text=new UIText();
		back_Text.name="back_Text";
		back_Text.init(controls[7].obj);
		registChild(back_Text);

		boxSpine=new UISkeletonGraphic();
		boxSpine.name="boxSpine";
		boxSpine.init(controls[8].obj);
		registChild(boxSpine);

		boxNum=new UIText();
		boxNum.name="boxNum";
		boxNum.init(controls[9].obj);
		registChild(boxNum);

		// The nested view's own init reads the exports of the slot 10 object and binds its nine
		// controls.
		escapeGoldView=new UIElement_escapeGoldView();
		escapeGoldView.name="escapeGoldView";
		escapeGoldView.init(controls[10].obj);
		registChild(escapeGoldView);

	}
}

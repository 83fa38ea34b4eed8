/*
 * Binds the seven exported objects of a UI prefab to typed wrapper fields: a close button, title
 * and body text, a reconnect button, and reward text, image and root. init reads the exports array
 * and, for each entry in a fixed order, creates a wrapper, names it, initialises it and registers
 * it as a child.
 */
using UnityEngine;
using SObject = ShineEngine.UIObject;
using ShineEngine;
using DG.Tweening;

public class UIModel_multiCoreQuestionnaireUI:UIModel
{
	public UIButton bg_Button_close;
	public UIText Text_title;
	public UIText Text_word;
	public UIButton Button_reconnect;
	public UIText Text_reward;
	public UIImageLoader Image_reward;
	public UIObject rewardRoot;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots are matched by position, so exports needs at least 7 entries, indices 0 to 6, in
		// the order below.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		bg_Button_close = new UIButton();
		bg_Button_close.name = "bg_Button_close";
		bg_Button_close.init(exports[0].obj);
		registChild(bg_Button_close);
		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[1].obj);
		registChild(Text_title);
		Text_word = new UIText();
		Text_word.name = "Text_word";
		Text_word.init(exports[2].obj);
		registChild(Text_word);
		Button_reconnect = new UIButton();
		Button_reconnect.name = "Button_reconnect";
		Button_reconnect.init(exports[3].obj);
		registChild(Button_reconnect);
		Text_reward = new UIText();
		Text_reward.name = "Text_reward";
		Text_reward.init(exports[4].obj);
		registChild(Text_reward);
		Image_reward = new UIImageLoader();
		Image_reward.name = "Image_reward";
		Image_reward.init(exports[5].obj);
		registChild(Image_reward);
		rewardRoot = new UIObject();
		rewardRoot.name = "rewardRoot";
		rewardRoot.init(exports[6].obj);
		registChild(rewardRoot);
	}
}

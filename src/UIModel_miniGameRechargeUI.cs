/*
 * Binds eight exported objects of a recharge prefab, slots 0 to 7, to typed wrapper fields,
 * including a slider and a raw-image loader, by creating, naming, initialising and registering
 * each in order.
 */
using Game;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;

public class UIModel_miniGameRechargeUI : UIModel
{
	public ShineEngine.UIButton Button_close;

	public ShineEngine.UIText mailText;

	public ShineEngine.UIText score;

	public ShineEngine.UIRawImageLoader Image_boss;

	public ShineEngine.UISlider slider_groupScore;

	public ShineEngine.UIObject progress_groupScore;

	public ShineEngine.UIImage Image_receive;

	public ShineEngine.UIText Text_title;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// At least eight exports are required, since exports[7] is read last for Text_title.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);

		mailText = new ShineEngine.UIText();
		mailText.name = "mailText";
		mailText.init(exports[1].obj);
		this.registChild(mailText);

		score = new ShineEngine.UIText();
		score.name = "score";
		score.init(exports[2].obj);
		this.registChild(score);

		// Image_boss is the only child here bound with UIRawImageLoader; the other images use
		// UIImage.
		Image_boss = new ShineEngine.UIRawImageLoader();
		Image_boss.name = "Image_boss";
		Image_boss.init(exports[3].obj);
		this.registChild(Image_boss);

		// slider_groupScore and progress_groupScore are separate wrappers on separate slots, 4 and
		// 5, and init sets no value on the slider.
		slider_groupScore = new ShineEngine.UISlider();
		slider_groupScore.name = "slider_groupScore";
		slider_groupScore.init(exports[4].obj);
		this.registChild(slider_groupScore);

		progress_groupScore = new ShineEngine.UIObject();
		progress_groupScore.name = "progress_groupScore";
		progress_groupScore.init(exports[5].obj);
		this.registChild(progress_groupScore);

		Image_receive = new ShineEngine.UIImage();
		Image_receive.name = "Image_receive";
		Image_receive.init(exports[6].obj);
		this.registChild(Image_receive);

		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[7].obj);
		this.registChild(Text_title);
	}
}

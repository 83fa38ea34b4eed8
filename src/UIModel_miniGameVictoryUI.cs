/*
 * Binds a victory screen's eight prefab exports, slots 0 to 7, to typed fields such as texts, a
 * button, a reward element and a spine graphic, creating, naming, initialising and registering
 * each in order.
 */
using Game;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;

public class UIModel_miniGameVictoryUI : UIModel
{
	public ShineEngine.UIText Text_title;

	public ShineEngine.UIText Text_tap;

	public ShineEngine.UIObject effect;

	public UIElement_awesomeitemSimple awesomeitemSimple;

	public ShineEngine.UIImage rewardRoot;

	public ShineEngine.UIButton Button;

	public ShineEngine.UIText Text_level;

	public ShineEngine.UISkeletonGraphic spine;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// The blocks below follow the exports order, so the spine graphic in the last slot,
		// exports[7], is bound and registered after every other child.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[0].obj);
		this.registChild(Text_title);

		Text_tap = new ShineEngine.UIText();
		Text_tap.name = "Text_tap";
		Text_tap.init(exports[1].obj);
		this.registChild(Text_tap);

		effect = new ShineEngine.UIObject();
		effect.name = "effect";
		effect.init(exports[2].obj);
		this.registChild(effect);

		// awesomeitemSimple is a single composite element bound to exports[3]. rewardRoot, in the
		// next slot, is a plain UIImage wrapper.
		awesomeitemSimple = new UIElement_awesomeitemSimple();
		awesomeitemSimple.name = "awesomeitemSimple";
		awesomeitemSimple.init(exports[3].obj);
		this.registChild(awesomeitemSimple);

		rewardRoot = new ShineEngine.UIImage();
		rewardRoot.name = "rewardRoot";
		rewardRoot.init(exports[4].obj);
		this.registChild(rewardRoot);

		Button = new ShineEngine.UIButton();
		Button.name = "Button";
		Button.init(exports[5].obj);
		this.registChild(Button);

		Text_level = new ShineEngine.UIText();
		Text_level.name = "Text_level";
		Text_level.init(exports[6].obj);
		this.registChild(Text_level);

		spine = new ShineEngine.UISkeletonGraphic();
		spine.name = "spine";
		spine.init(exports[7].obj);
		this.registChild(spine);
	}
}

/*
 * Binds five exported elements (two texts, a skeleton graphic, a close button and a plain object)
 * to typed fields in init, each taken by fixed index from the root's UIElementComponent exports
 * and registered as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 小猪解锁界面
/// </summary>
public class UIModel_piggyUnlockUI:UIModel
{
	public UIText Text_word;
	public UISkeletonGraphic rewardPig;
	public UIText continue_txt;
	public UIButton close;
	public UIObject eff;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The array needs at least five entries, 0 to 4, in field order.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(_eis[0].obj);
		registChild(Text_word);
		
		rewardPig=new UISkeletonGraphic();
		rewardPig.name="rewardPig";
		rewardPig.init(_eis[1].obj);
		registChild(rewardPig);
		
		continue_txt=new UIText();
		continue_txt.name="continue_txt";
		continue_txt.init(_eis[2].obj);
		registChild(continue_txt);
		
		close=new UIButton();
		close.name="close";
		close.init(_eis[3].obj);
		registChild(close);
		
		eff=new UIObject();
		eff.name="eff";
		eff.init(_eis[4].obj);
		registChild(eff);
	}
}

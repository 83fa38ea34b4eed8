/*
 * Binds six exported elements (one skeleton graphic, three buttons and two texts) to typed fields
 * when init runs, taking each by fixed position from the root's UIElementComponent exports and
 * registering it as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 小猪存钱罐引导界面
/// </summary>
public class UIModel_pigGuidUI:UIModel
{
	public UIText Text_word;
	public UIButton Button_info;
	public UISkeletonGraphic rewardPig;
	public UIButton Button_go;
	public UIText clockTime;
	public UIButton Button_close;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// If the root has no UIElementComponent, GetComponent returns null and reading exports
		// throws; the array must hold entries 0 to 5 in field order.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(_eis[0].obj);
		registChild(Text_word);
		
		Button_info=new UIButton();
		Button_info.name="Button_info";
		Button_info.init(_eis[1].obj);
		registChild(Button_info);
		
		rewardPig=new UISkeletonGraphic();
		rewardPig.name="rewardPig";
		rewardPig.init(_eis[2].obj);
		registChild(rewardPig);
		
		Button_go=new UIButton();
		Button_go.name="Button_go";
		Button_go.init(_eis[3].obj);
		registChild(Button_go);
		
		clockTime=new UIText();
		clockTime.name="clockTime";
		clockTime.init(_eis[4].obj);
		registChild(clockTime);
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(_eis[5].obj);
		registChild(Button_close);
	}
}

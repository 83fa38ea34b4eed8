/*
 * Binds ten exported elements (two raw images, three buttons, four texts and one skeleton graphic)
 * to typed fields in init. Each is taken by fixed index from the root's UIElementComponent
 * exports, named after its field and registered as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 小猪存钱罐界面
/// </summary>
public class UIModel_piggyBankUI:UIModel
{
	public UIRawImage Image_bg;
	public UIButton Button_close;
	public UIButton Button_info;
	public UIButton Button_claim;
	public UIText gold_num;
	public UIText Text_word;
	public UIText clockTime;
	public UISkeletonGraphic rewardPig;
	public UIText text_bet;
	public UIRawImage btn_eff;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Entries 0 to 9 are read in field order; a missing UIElementComponent makes this line
		// throw before any child is bound.
		ElementInfo[] _eis=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_bg=new UIRawImage();
		Image_bg.name="Image_bg";
		Image_bg.init(_eis[0].obj);
		registChild(Image_bg);
		
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(_eis[1].obj);
		registChild(Button_close);
		
		Button_info=new UIButton();
		Button_info.name="Button_info";
		Button_info.init(_eis[2].obj);
		registChild(Button_info);
		
		Button_claim=new UIButton();
		Button_claim.name="Button_claim";
		Button_claim.init(_eis[3].obj);
		registChild(Button_claim);
		
		gold_num=new UIText();
		gold_num.name="gold_num";
		gold_num.init(_eis[4].obj);
		registChild(gold_num);
		
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(_eis[5].obj);
		registChild(Text_word);
		
		clockTime=new UIText();
		clockTime.name="clockTime";
		clockTime.init(_eis[6].obj);
		registChild(clockTime);
		
		rewardPig=new UISkeletonGraphic();
		rewardPig.name="rewardPig";
		rewardPig.init(_eis[7].obj);
		registChild(rewardPig);
		
		text_bet=new UIText();
		text_bet.name="text_bet";
		text_bet.init(_eis[8].obj);
		registChild(text_bet);
		
		// btn_eff is bound last, at index 9, as a raw image, so it must be the final export the
		// array provides.
		btn_eff=new UIRawImage();
		btn_eff.name="btn_eff";
		btn_eff.init(_eis[9].obj);
		registChild(btn_eff);
	}
}

/*
 * Binds the gift-pack collection screen: init wraps 25 exports of the root object, at indices 0 to
 * 24, in the order the fields are declared. Most are plain UIObject containers. One set is a
 * container per offer panel, from giftPackage1 through giftPackage4World, growthFund, giftBag,
 * failBundle, autoBundle, welcomeBack and freeAd. The others are layout pieces such as label_left,
 * scroll_Content, ScrollView, bg_click and giftPackGroupRoot. The remaining exports are a close
 * button, a toggle, star and gold buttons that each have a separate text, and a title text. Only
 * generic wrappers are created here; no panel-specific model is built by this init.
 */
using ShineEngine;

/// <summary>
/// 礼包合集(UIModel_giftPackGroupUI)
/// </summary>
public class UIModel_giftPackGroupUI:UIModel
{
	/// <summary>
	/// label_left
	/// </summary>	
	public UIObject label_left;
	/// <summary>
	/// Button_close
	/// </summary>	
	public UIButton Button_close;
	/// <summary>
	/// tempToggle
	/// </summary>	
	public UIToggle tempToggle;
	/// <summary>
	/// 礼包1
	/// </summary>	
	public UIObject giftPackage1;
	/// <summary>
	/// 礼包2
	/// </summary>	
	public UIObject giftPackage2;
	/// <summary>
	/// 礼包3
	/// </summary>	
	public UIObject giftPackage3;
	/// <summary>
	/// 礼包4
	/// </summary>	
	public UIObject growthFund;
	/// <summary>
	/// 礼包5
	/// </summary>	
	public UIObject giftPackage4;
	/// <summary>
	/// giftPackage4Event
	/// </summary>	
	public UIObject giftPackage4Event;
	/// <summary>
	/// giftPackage4Summer
	/// </summary>	
	public UIObject giftPackage4Summer;
	/// <summary>
	/// giftPackage4World
	/// </summary>	
	public UIObject giftPackage4World;
	/// <summary>
	/// 特价礼包（钻石）
	/// </summary>	
	public UIObject giftBag;
	/// <summary>
	/// failBundle
	/// </summary>	
	public UIObject failBundle;
	/// <summary>
	/// autoBundle
	/// </summary>	
	public UIObject autoBundle;
	/// <summary>
	/// scroll_Content
	/// </summary>	
	public UIObject scroll_Content;
	/// <summary>
	/// Button_star
	/// </summary>	
	public UIButton Button_star;
	/// <summary>
	/// Button_star_text
	/// </summary>	
	public UIText Button_star_text;
	/// <summary>
	/// Button_gold
	/// </summary>	
	public UIButton Button_gold;
	/// <summary>
	/// Button_gold_text
	/// </summary>	
	public UIText Button_gold_text;
	/// <summary>
	/// bg_click
	/// </summary>	
	public UIObject bg_click;
	/// <summary>
	/// ScrollView
	/// </summary>	
	public UIObject ScrollView;
	/// <summary>
	/// 礼包UIGroup的容器
	/// </summary>	
	public UIObject giftPackGroupRoot;
	/// <summary>
	/// Text_tltle
	/// </summary>	
	public UIText Text_tltle;
	/// <summary>
	/// 回归欢迎
	/// </summary>	
	public UIObject welcomeBack;
	/// <summary>
	/// freeAd
	/// </summary>	
	public UIObject freeAd;


	public override void init(UnityEngine.GameObject obj)
	{
		// The base model is initialised with the root object before any child is bound.
		base.init(obj);

		// Positions are fixed. growthFund is read from index 6, between giftPackage3 and
		// giftPackage4, so adding an export anywhere but the end shifts every later field onto the
		// wrong object.
		ElementInfo[] exps=obj.transform.GetComponent<UIElementComponent>().exports;
		label_left=new UIObject();
		label_left.name="label_left";
		label_left.init(exps[0].obj);
		registChild(label_left);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exps[1].obj);
		registChild(Button_close);
		// tempToggle is the only UIToggle on this screen; it is bound and registered like the
		// other children, and nothing else is set on it here.
		tempToggle=new UIToggle();
		tempToggle.name="tempToggle";
		tempToggle.init(exps[2].obj);
		registChild(tempToggle);
		giftPackage1=new UIObject();
		giftPackage1.name="giftPackage1";
		giftPackage1.init(exps[3].obj);
		registChild(giftPackage1);
		giftPackage2=new UIObject();
		giftPackage2.name="giftPackage2";
		giftPackage2.init(exps[4].obj);
		registChild(giftPackage2);
		giftPackage3=new UIObject();
		giftPackage3.name="giftPackage3";
		giftPackage3.init(exps[5].obj);
		registChild(giftPackage3);
		growthFund=new UIObject();
		growthFund.name="growthFund";
		growthFund.init(exps[6].obj);
		registChild(growthFund);
		giftPackage4=new UIObject();
		giftPackage4.name="giftPackage4";
		giftPackage4.init(exps[7].obj);
		registChild(giftPackage4);
		// The four giftPackage4 variants occupy consecutive indices 7 to 10.
		giftPackage4Event=new UIObject();
		giftPackage4Event.name="giftPackage4Event";
		giftPackage4Event.init(exps[8].obj);
		registChild(giftPackage4Event);
		giftPackage4Summer=new UIObject();
		giftPackage4Summer.name="giftPackage4Summer";
		giftPackage4Summer.init(exps[9].obj);
		registChild(giftPackage4Summer);
		giftPackage4World=new UIObject();
		giftPackage4World.name="giftPackage4World";
		giftPackage4World.init(exps[10].obj);
		registChild(giftPackage4World);
		giftBag=new UIObject();
		giftBag.name="giftBag";
		giftBag.init(exps[11].obj);
		registChild(giftBag);
		failBundle=new UIObject();
		failBundle.name="failBundle";
		failBundle.init(exps[12].obj);
		registChild(failBundle);
		autoBundle=new UIObject();
		autoBundle.name="autoBundle";
		autoBundle.init(exps[13].obj);
		registChild(autoBundle);
		scroll_Content=new UIObject();
		scroll_Content.name="scroll_Content";
		scroll_Content.init(exps[14].obj);
		registChild(scroll_Content);
		// The star and gold buttons are each followed by their own UIText at the next index, 15
		// and 16 for star and 17 and 18 for gold. The texts are separate wrappers and are not
		// reached through the buttons.
		Button_star=new UIButton();
		Button_star.name="Button_star";
		Button_star.init(exps[15].obj);
		registChild(Button_star);
		Button_star_text=new UIText();
		Button_star_text.name="Button_star_text";
		Button_star_text.init(exps[16].obj);
		registChild(Button_star_text);
		Button_gold=new UIButton();
		Button_gold.name="Button_gold";
		Button_gold.init(exps[17].obj);
		registChild(Button_gold);
		Button_gold_text=new UIText();
		Button_gold_text.name="Button_gold_text";
		Button_gold_text.init(exps[18].obj);
		registChild(Button_gold_text);
		bg_click=new UIObject();
		bg_click.name="bg_click";
		bg_click.init(exps[19].obj);
		registChild(bg_click);
		ScrollView=new UIObject();
		ScrollView.name="ScrollView";
		ScrollView.init(exps[20].obj);
		registChild(ScrollView);
		// giftPackGroupRoot at index 21 is a plain UIObject like the other containers; this method
		// places nothing under it.
		giftPackGroupRoot=new UIObject();
		giftPackGroupRoot.name="giftPackGroupRoot";
		giftPackGroupRoot.init(exps[21].obj);
		registChild(giftPackGroupRoot);
		Text_tltle=new UIText();
		Text_tltle.name="Text_tltle";
		Text_tltle.init(exps[22].obj);
		registChild(Text_tltle);
		welcomeBack=new UIObject();
		welcomeBack.name="welcomeBack";
		welcomeBack.init(exps[23].obj);
		registChild(welcomeBack);
		// freeAd at index 24 is the last export read.
		freeAd=new UIObject();
		freeAd.name="freeAd";
		freeAd.init(exps[24].obj);
		registChild(freeAd);
	}
}

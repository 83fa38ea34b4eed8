/*
 * Binds this element to thirteen nodes listed in the exports of the UIElementComponent on its root
 * object, in that order. Each node is wrapped in a typed UI object, named after its field,
 * initialised on its export, registered as a child and kept in a public field. The objects in
 * slots 8 and 9 are the UIElement subclasses UIElement_enterLevelBet2 and
 * UIElement_enterLevelConsume. Their own init runs inside this one and reads a separate exports
 * list from each child's object.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_EnterLevelMultiCore:UIElement
{
	public UIText Text_level;
	public UIImageLoader Image_reward;
	public UISkeletonGraphic spine_reward;
	public UIText Text_level2;
	public UIObject betEffectRoot;
	public UIButton Button_play;
	public UIButton Button_close;
	public UIButton Button_bet;
	/// <summary>
	/// Filled from slot 8. Building it runs UIElement_enterLevelBet2.init, which needs seventeen
	/// entries in that child's own exports.
	/// </summary>
	public UIElement_enterLevelBet2 enterLevelBet;
	/// <summary>
	/// Filled from slot 9. Its init reads fourteen entries from the exports on exports[9].obj, not
	/// from this element's list.
	/// </summary>
	public UIElement_enterLevelConsume consumeRoot;
	public UIRawImage Button_bet_effect;
	public UIImage wordMultiplier;
	public UISkeletonGraphic btnBetSpine;
	/// <summary>
	/// Every field is null until this runs. Slots 0 to 12 are read by fixed index, so the exports
	/// list must hold at least thirteen entries in the order of the fields below.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// The cast throws if the transform is not a RectTransform. If there is no
		// UIElementComponent, the .exports read fails before any child is built.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 =new UIText();
		v0.name="Text_level";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.Text_level=v0;
		var v1 =new UIImageLoader();
		v1.name="Image_reward";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.Image_reward=v1;
		var v2 =new UISkeletonGraphic();
		v2.name="spine_reward";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.spine_reward=v2;
		var v3 =new UIText();
		v3.name="Text_level2";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.Text_level2=v3;
		var v4 = new UIObject();
		v4.name="betEffectRoot";
		v4.init(exports[4].obj);
		this.registChild(v4);
		this.betEffectRoot=v4;
		var v5 =new UIButton();
		v5.name="Button_play";
		v5.init(exports[5].obj);
		this.registChild(v5);
		this.Button_play=v5;
		var v6 =new UIButton();
		v6.name="Button_close";
		v6.init(exports[6].obj);
		this.registChild(v6);
		this.Button_close=v6;
		var v7 =new UIButton();
		v7.name="Button_bet";
		v7.init(exports[7].obj);
		this.registChild(v7);
		this.Button_bet=v7;
		// Unlike the plain wrappers, this child builds its own children inside init. A missing or
		// short exports list on exports[8].obj therefore fails here, after slots 0 to 7 are
		// already set and registered.
		var v8 =new UIElement_enterLevelBet2();
		v8.name="enterLevelBet";
		v8.init(exports[8].obj);
		this.registChild(v8);
		this.enterLevelBet=v8;
		var v9 =new UIElement_enterLevelConsume();
		v9.name="consumeRoot";
		v9.init(exports[9].obj);
		this.registChild(v9);
		this.consumeRoot=v9;
		var v10 =new UIRawImage();
		v10.name="Button_bet_effect";
		v10.init(exports[10].obj);
		this.registChild(v10);
		this.Button_bet_effect=v10;
		var v11 =new UIImage();
		v11.name="wordMultiplier";
		v11.init(exports[11].obj);
		this.registChild(v11);
		this.wordMultiplier=v11;
		var v12 =new UISkeletonGraphic();
		v12.name="btnBetSpine";
		v12.init(exports[12].obj);
		this.registChild(v12);
		this.btnBetSpine=v12;
	}

}

/*
 * Binds the nine exported GameObjects of the excavate dollar reward screen to typed wrapper
 * fields. init runs the UIModel base setup, then for export indexes 0 through 8 creates each
 * wrapper, names it after its field, initializes it on that GameObject and registers it as a
 * child.
 */
using ShineEngine;

public class UIModel_excavateRewardDollarUI:UIModel
{
	public UIText dollarText;
	public UIButton btn;
	public UIText contionue;
	public UIObject coin;
	public UISkeletonGraphic dollarSpine;
	public UIObject changeEffect;
	public UIObject effect;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIText dollarDes;

	public UIModel_excavateRewardDollarUI()
	{
	}

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
	
		// Needs at least nine exports. Index 7 yields a composite commonResourceColumn element
		// that is initialized and registered in the same way as the plain widgets.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		dollarText=new UIText();
		dollarText.name="dollarText";
		dollarText.init(exports[0].obj);
		registChild(dollarText);
		
		btn=new UIButton();
		btn.name="btn";
		btn.init(exports[1].obj);
		registChild(btn);
		
		// The name string matches the field name exactly as spelled.
		contionue=new UIText();
		contionue.name="contionue";
		contionue.init(exports[2].obj);
		registChild(contionue);
		
		coin=new UIObject();
		coin.name="coin";
		coin.init(exports[3].obj);
		registChild(coin);
		
		dollarSpine=new UISkeletonGraphic();
		dollarSpine.name="dollarSpine";
		dollarSpine.init(exports[4].obj);
		registChild(dollarSpine);
		
		changeEffect=new UIObject();
		changeEffect.name="changeEffect";
		changeEffect.init(exports[5].obj);
		registChild(changeEffect);
		
		effect=new UIObject();
		effect.name="effect";
		effect.init(exports[6].obj);
		registChild(effect);
		
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[7].obj);
		registChild(commonResourceColumn);
		
		dollarDes=new UIText();
		dollarDes.name="dollarDes";
		dollarDes.init(exports[8].obj);
		registChild(dollarDes);
	}
}

/*
 * Binds fourteen exported controls of a prefab to typed fields, among them two image loaders, a
 * button, a UISkeletonGraphic and a nested UIElement_itemCommon3. init reads the
 * UIElementComponent exports array once. Slot by slot, it creates each wrapper, names it,
 * initialises it on that slot's GameObject and registers it as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_excavateItem:UIElement
{
	public UIImageLoader icon;
	public UIButton btn;
	public UIImageLoader phyIcon;
	public UIText phyNum;
	public UIObject effect1;
	public UIObject effect2;
	public UIObject effect3;
	public UIObject phy;
	public UISkeletonGraphic excavateSpine;
	public UIObject spineEffect;
	public UIImage bg;
	public UIObject item;
	public UIElement_itemCommon3 itemCommon3;
	public UIObject nor;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Slots run from 0 for icon to 13 for nor. At least fourteen entries in this order are
		// needed, or init throws at the first missing index.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(controls[0].obj);
		registChild(icon);

		btn=new UIButton();
		btn.name="btn";
		btn.init(controls[1].obj);
		registChild(btn);

		phyIcon=new UIImageLoader();
		phyIcon.name="phyIcon";
		phyIcon.init(controls[2].obj);
		registChild(phyIcon);

		phyNum=new UIText();
		phyNum.name="phyNum";
		phyNum.init(controls[3].obj);
		registChild(phyNum);

		effect1=new UIObject();
		effect1.name="effect1";
		effect1.init(controls[4].obj);
		registChild(effect1);

		effect2=new UIObject();
		effect2.name="effect2";
		effect2.init(controls[5].obj);
		registChild(effect2);

		effect3=new UIObject();
		effect3.name="effect3";
		effect3.init(controls[6].obj);
		registChild(effect3);

		phy=new UIObject();
		phy.name="phy";
		phy.init(controls[7].obj);
		registChild(phy);

		excavateSpine=new UISkeletonGraphic();
		excavateSpine.name="excavateSpine";
		excavateSpine.init(controls[8].obj);
		registChild(excavateSpine);

		spineEffect=new UIObject();
		spineEffect.name="spineEffect";
		spineEffect.init(controls[9].obj);
		registChild(spineEffect);

		bg=new UIImage();
		bg.name="bg";
		bg.init(controls[10].obj);
		registChild(bg);

		item=new UIObject();
		item.name="item";
		item.init(controls[11].obj);
		registChild(item);

		// itemCommon3 is initialised on the slot 12 object and registered like the plain widgets.
		itemCommon3=new UIElement_itemCommon3();
		itemCommon3.name="itemCommon3";
		itemCommon3.init(controls[12].obj);
		registChild(itemCommon3);

		nor=new UIObject();
		nor.name="nor";
		nor.init(controls[13].obj);
		registChild(nor);

	}
}

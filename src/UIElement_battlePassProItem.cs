/*
 * Binds one reward cell of the pass list. Eleven exports are wrapped by index into a button, an
 * item icon loader, two texts, six UIImage markers (received, lock, free, gold, diamond, claim)
 * and an EffectRoot object. UIElement_battlePassProListItem creates three of these cells. This
 * init therefore runs once each for its diamondPass, goldPass and freePass fields, each time on a
 * different exported GameObject.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 钻石对决-按钮
/// </summary>
public class UIElement_battlePassProItem:UIElement
{
	public UIButton Button;
	public UIImageLoader Image_item;
	public UIText Text_num;
	public UIText Text_claim;
	public UIImage Image_received;
	public UIImage Image_lock;
	public UIImage Image_free;
	public UIImage Image_gold;
	public UIImage Image_diamond;
	public UIImage Image_claim;
	public UIObject EffectRoot;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Each instance reads exports from the GameObject it is given. Every cell object therefore
		// needs its own UIElementComponent with at least eleven entries.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[1].obj);
		registChild(Image_item);

		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[2].obj);
		registChild(Text_num);

		Text_claim=new UIText();
		Text_claim.name="Text_claim";
		Text_claim.init(infos[3].obj);
		registChild(Text_claim);

		Image_received=new UIImage();
		Image_received.name="Image_received";
		Image_received.init(infos[4].obj);
		registChild(Image_received);

		Image_lock=new UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(infos[5].obj);
		registChild(Image_lock);

		Image_free=new UIImage();
		Image_free.name="Image_free";
		Image_free.init(infos[6].obj);
		registChild(Image_free);

		Image_gold=new UIImage();
		Image_gold.name="Image_gold";
		Image_gold.init(infos[7].obj);
		registChild(Image_gold);

		Image_diamond=new UIImage();
		Image_diamond.name="Image_diamond";
		Image_diamond.init(infos[8].obj);
		registChild(Image_diamond);

		Image_claim=new UIImage();
		Image_claim.name="Image_claim";
		Image_claim.init(infos[9].obj);
		registChild(Image_claim);

		EffectRoot=new UIObject();
		EffectRoot.name="EffectRoot";
		EffectRoot.init(infos[10].obj);
		registChild(EffectRoot);
	}
}

/*
 * Wraps a wardrobe entry with 21 children from exports 0 to 20. These are images, an icon loader,
 * price text with coin and discount loaders, a price root, a red point, a button, a prosperity
 * root with its icon and text, a use object, a select toggle, a time text, lock and unlock parts,
 * a siyec image, a pop object, a sell tip text and a reset image. init binds them by position and
 * registers each one with this element.
 */
using ShineEngine;

/// <summary>
/// 衣柜Item(UIPart)
/// </summary>
public class UIElement_wardrobeItem : UIElement
{
	public UIImage normal;
	public UIImageLoader icon;
	public UIText price;
	public UIImageLoader coin;
	public UIImageLoader discount;
	public UIObject priceRoot;
	public UIImage choose;
	public UIImage redPoint;
	public UIButton button;
	public UIObject prosperityRoot;
	public UIImageLoader Image_prosperity;
	public UIText Text_prosperity;
	public UIObject use;
	public UIToggle toggle_select;
	public UIText time;
	public UIImage Image_lock;
	public UIObject unlock;
	public UIImage siyec;
	public UIObject popItem;
	public UIText Text_sellTips;
	public UIImage Image_reset;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The exports array must hold at least 21 entries in this order. A missing entry stops
		// init with IndexOutOfRangeException, leaving later fields null while earlier ones are
		// already registered.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		normal=new UIImage();
		normal.name="normal";
		normal.init(infos[0].obj);
		registChild(normal);
		
		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(infos[1].obj);
		registChild(icon);
		
		price=new UIText();
		price.name="price";
		price.init(infos[2].obj);
		registChild(price);
		
		coin=new UIImageLoader();
		coin.name="coin";
		coin.init(infos[3].obj);
		registChild(coin);
		
		discount=new UIImageLoader();
		discount.name="discount";
		discount.init(infos[4].obj);
		registChild(discount);
		
		priceRoot=new UIObject();
		priceRoot.name="priceRoot";
		priceRoot.init(infos[5].obj);
		registChild(priceRoot);
		
		choose=new UIImage();
		choose.name="choose";
		choose.init(infos[6].obj);
		registChild(choose);
		
		redPoint=new UIImage();
		redPoint.name="redPoint";
		redPoint.init(infos[7].obj);
		registChild(redPoint);
		
		button=new UIButton();
		button.name="button";
		button.init(infos[8].obj);
		registChild(button);
		
		prosperityRoot=new UIObject();
		prosperityRoot.name="prosperityRoot";
		prosperityRoot.init(infos[9].obj);
		registChild(prosperityRoot);
		
		Image_prosperity=new UIImageLoader();
		Image_prosperity.name="Image_prosperity";
		Image_prosperity.init(infos[10].obj);
		registChild(Image_prosperity);
		
		Text_prosperity=new UIText();
		Text_prosperity.name="Text_prosperity";
		Text_prosperity.init(infos[11].obj);
		registChild(Text_prosperity);
		
		use=new UIObject();
		use.name="use";
		use.init(infos[12].obj);
		registChild(use);
		
		// toggle_select is wrapped as UIToggle, separate from the UIButton bound at index 8. Both
		// follow the same name, init and registChild sequence.
		toggle_select=new UIToggle();
		toggle_select.name="toggle_select";
		toggle_select.init(infos[13].obj);
		registChild(toggle_select);
		
		time=new UIText();
		time.name="time";
		time.init(infos[14].obj);
		registChild(time);
		
		Image_lock=new UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(infos[15].obj);
		registChild(Image_lock);
		
		unlock=new UIObject();
		unlock.name="unlock";
		unlock.init(infos[16].obj);
		registChild(unlock);
		
		// siyec is bound by its position, index 17. The name string assigned here plays no part in
		// choosing which export it gets.
		siyec=new UIImage();
		siyec.name="siyec";
		siyec.init(infos[17].obj);
		registChild(siyec);
		
		popItem=new UIObject();
		popItem.name="popItem";
		popItem.init(infos[18].obj);
		registChild(popItem);
		
		Text_sellTips=new UIText();
		Text_sellTips.name="Text_sellTips";
		Text_sellTips.init(infos[19].obj);
		registChild(Text_sellTips);
		
		// Image_reset takes the final export, index 20.
		Image_reset=new UIImage();
		Image_reset.name="Image_reset";
		Image_reset.init(infos[20].obj);
		registChild(Image_reset);
	}
}

/*
 * Binds a growth-fund card element by wrapping eight exported objects at fixed indices. These
 * cover gold and item count texts, an item icon loader, a button, front and back card loaders, an
 * unlock text and a slider object. Each wrapper is named, initialized on its object and registered
 * as a child before the next one is built.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_growthFund
/// </summary>
public class UIElement_growthFund:UIElement
{
	public UIText gold_num;
	public UIImageLoader Image_item;
	public UIText item_num;
	public UIButton Button;
	public UIImageLoader card_back;
	public UIImageLoader card_Front;
	public UIText Text_unlock;
	public UIObject slider;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// At least eight exports are needed. The card back and front sit at indices 4 and 5, and
		// both use UIImageLoader.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		gold_num=new UIText();
		gold_num.name="gold_num";
		gold_num.init(list[0].obj);
		registChild(gold_num);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(list[1].obj);
		registChild(Image_item);

		item_num=new UIText();
		item_num.name="item_num";
		item_num.init(list[2].obj);
		registChild(item_num);

		Button=new UIButton();
		Button.name="Button";
		Button.init(list[3].obj);
		registChild(Button);

		card_back=new UIImageLoader();
		card_back.name="card_back";
		card_back.init(list[4].obj);
		registChild(card_back);

		card_Front=new UIImageLoader();
		card_Front.name="card_Front";
		card_Front.init(list[5].obj);
		registChild(card_Front);

		Text_unlock=new UIText();
		Text_unlock.name="Text_unlock";
		Text_unlock.init(list[6].obj);
		registChild(Text_unlock);

		slider=new UIObject();
		slider.name="slider";
		slider.init(list[7].obj);
		registChild(slider);
	}
}

/*
 * Binds four exported objects, in array order, to a title image, a reward image, a number text and
 * a buy button, registering each as a child of this element.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_forestAdventureCloverGiftItem : UIElement
{
	public UIImage Image_title;
	public UIImage Image_reward;
	public UIText Text_num;
	public UIButton Button_buy;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Indices 0 to 3 are read, so the exports array needs at least four entries in this order.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_title=new UIImage();
		Image_title.name="Image_title";
		Image_title.init(a[0].obj);
		registChild(Image_title);
		Image_reward=new UIImage();
		Image_reward.name="Image_reward";
		Image_reward.init(a[1].obj);
		registChild(Image_reward);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(a[2].obj);
		registChild(Text_num);
		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(a[3].obj);
		registChild(Button_buy);
	}
}

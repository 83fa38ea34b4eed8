/*
 * Wraps six exports in the same order and types as UIElement_battlePassProDiamondPassItem. Text1
 * and Text2 are at 0 and 1, Button_buy at 2, Text_price at 3, Button_help at 4 and Image_add5 at
 * 5. Entries past infos[5] are ignored. A shorter array throws at the first missing index, leaving
 * the later fields null.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 钻石对决-探宝按钮
/// </summary>
public class UIElement_battlePassProGoldPassItem:UIElement
{
	public UIText Text1;
	public UIText Text2;
	public UIButton Button_buy;
	public UIText Text_price;
	public UIButton Button_help;
	public UIImage Image_add5;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Text1=new UIText();
		Text1.name="Text1";
		Text1.init(infos[0].obj);
		registChild(Text1);

		Text2=new UIText();
		Text2.name="Text2";
		Text2.init(infos[1].obj);
		registChild(Text2);

		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(infos[2].obj);
		registChild(Button_buy);

		Text_price=new UIText();
		Text_price.name="Text_price";
		Text_price.init(infos[3].obj);
		registChild(Text_price);

		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(infos[4].obj);
		registChild(Button_help);

		Image_add5=new UIImage();
		Image_add5.name="Image_add5";
		Image_add5.init(infos[5].obj);
		registChild(Image_add5);
	}
}

/*
 * Binds twenty-four exports of obj's UIElementComponent to typed wrappers by fixed position,
 * indices 0 through 23, with no checks on the array. Most are UIText, UIImage or UIObject; index 0
 * is a UIButton and index 8 a UIImageLoader. Each wrapper gets its name, then init on its exported
 * object, then registChild, so children are registered in export order. Adding or moving a field
 * means changing the export list at the same position, or every later index binds to the wrong
 * object.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// gold
/// </summary>
public class UIElement_gold:UIElement
{
	public UIButton Button;
	public UIText gold_gold_Text_name;
	public UIText gold_Text_sale1;
	public UIImage gold_Image_label;
	public UIImage gold_Image_double;
	public UIImage gold_Image_doubleBg;
	public UIObject gold;
	public UIText gold_Text_sale2;
	public UIImageLoader gold_Image_item;
	public UIImage Image_bg;
	public UIObject gold_count;
	public UIText gold_text_count;
	public UIObject vipPoints;
	public UIText vipPoints_num;
	public UIObject sale_root;
	public UIText before_price;
	public UIText after_price;
	public UIObject gift_count;
	public UIText gift_text_count;
	public UIImage gold_sale_root;
	public UIText before_gold;
	public UIText after_gold;
	public UIObject goldRoot;
	public UIObject goldRoot_1;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// The array must hold at least 24 entries. With 23, reading infos[23] for goldRoot_1
		// throws IndexOutOfRangeException after the first 23 children are already registered, and
		// the element is left part built.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);
		// The name is set before init, so the wrapper already carries it while it initialises on
		// infos[1].obj.
		gold_gold_Text_name=new UIText();
		gold_gold_Text_name.name="gold_gold_Text_name";
		gold_gold_Text_name.init(infos[1].obj);
		registChild(gold_gold_Text_name);
		gold_Text_sale1=new UIText();
		gold_Text_sale1.name="gold_Text_sale1";
		gold_Text_sale1.init(infos[2].obj);
		registChild(gold_Text_sale1);
		gold_Image_label=new UIImage();
		gold_Image_label.name="gold_Image_label";
		gold_Image_label.init(infos[3].obj);
		registChild(gold_Image_label);
		gold_Image_double=new UIImage();
		gold_Image_double.name="gold_Image_double";
		gold_Image_double.init(infos[4].obj);
		registChild(gold_Image_double);
		gold_Image_doubleBg=new UIImage();
		gold_Image_doubleBg.name="gold_Image_doubleBg";
		gold_Image_doubleBg.init(infos[5].obj);
		registChild(gold_Image_doubleBg);
		gold=new UIObject();
		gold.name="gold";
		gold.init(infos[6].obj);
		registChild(gold);
		gold_Text_sale2=new UIText();
		gold_Text_sale2.name="gold_Text_sale2";
		gold_Text_sale2.init(infos[7].obj);
		registChild(gold_Text_sale2);
		// gold_Image_item at index 8 is the only UIImageLoader here, and changing its type changes
		// which wrapper's init runs on that export.
		gold_Image_item=new UIImageLoader();
		gold_Image_item.name="gold_Image_item";
		gold_Image_item.init(infos[8].obj);
		registChild(gold_Image_item);
		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[9].obj);
		registChild(Image_bg);
		gold_count=new UIObject();
		gold_count.name="gold_count";
		gold_count.init(infos[10].obj);
		registChild(gold_count);
		gold_text_count=new UIText();
		gold_text_count.name="gold_text_count";
		gold_text_count.init(infos[11].obj);
		registChild(gold_text_count);
		vipPoints=new UIObject();
		vipPoints.name="vipPoints";
		vipPoints.init(infos[12].obj);
		registChild(vipPoints);
		vipPoints_num=new UIText();
		vipPoints_num.name="vipPoints_num";
		vipPoints_num.init(infos[13].obj);
		registChild(vipPoints_num);
		sale_root=new UIObject();
		sale_root.name="sale_root";
		sale_root.init(infos[14].obj);
		registChild(sale_root);
		before_price=new UIText();
		before_price.name="before_price";
		before_price.init(infos[15].obj);
		registChild(before_price);
		after_price=new UIText();
		after_price.name="after_price";
		after_price.init(infos[16].obj);
		registChild(after_price);
		gift_count=new UIObject();
		gift_count.name="gift_count";
		gift_count.init(infos[17].obj);
		registChild(gift_count);
		gift_text_count=new UIText();
		gift_text_count.name="gift_text_count";
		gift_text_count.init(infos[18].obj);
		registChild(gift_text_count);
		// gold_sale_root is a UIImage, not a UIObject like sale_root and goldRoot, so index 19 is
		// initialised through the image wrapper.
		gold_sale_root=new UIImage();
		gold_sale_root.name="gold_sale_root";
		gold_sale_root.init(infos[19].obj);
		registChild(gold_sale_root);
		before_gold=new UIText();
		before_gold.name="before_gold";
		before_gold.init(infos[20].obj);
		registChild(before_gold);
		after_gold=new UIText();
		after_gold.name="after_gold";
		after_gold.init(infos[21].obj);
		registChild(after_gold);
		goldRoot=new UIObject();
		goldRoot.name="goldRoot";
		goldRoot.init(infos[22].obj);
		registChild(goldRoot);
		// goldRoot_1 takes the last index, 23, so a field appended after it would need export 24.
		goldRoot_1=new UIObject();
		goldRoot_1.name="goldRoot_1";
		goldRoot_1.init(infos[23].obj);
		registChild(goldRoot_1);
	}
}

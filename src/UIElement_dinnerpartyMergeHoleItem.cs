/*
 * Binds a hole item prefab's 13 exported objects, slots 0 to 12, to a button, two images, a text
 * and several effect and state objects. After base.init, each wrapper is named after its field,
 * initialized on its slot's object and registered as a child. This is the item type the merge
 * screen's task scroll view creates.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using ShineEngine;
public class UIElement_dinnerpartyMergeHoleItem:UIElement
{
	public ShineEngine.UIButton Button;
	public ShineEngine.UIImage Image_bg;
	public ShineEngine.UIImageLoader Image_jewel;
	public ShineEngine.UIObject Effect_flyEnd;
	/// <summary>
	/// Effect_front1 to Effect_front4 take slots 4 to 7, while Effect_front5 and Effect_front6 come
	/// last at slots 11 and 12. The numbering in these names therefore does not follow slot order.
	/// </summary>
	public ShineEngine.UIObject Effect_front1;
	public ShineEngine.UIObject Effect_front2;
	public ShineEngine.UIObject Effect_front3;
	public ShineEngine.UIObject Effect_front4;
	public ShineEngine.UIObject Effect_choose;
	public ShineEngine.UIObject finish;
	public ShineEngine.UIText num;
	public ShineEngine.UIObject Effect_front5;
	public ShineEngine.UIObject Effect_front6;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// The exports array must have at least 13 entries in the order used below.
		ShineEngine.ElementInfo[] objs=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		Button=new ShineEngine.UIButton();
		Button.name="Button";
		Button.init(objs[0].obj);
		base.registChild(Button);
		Image_bg=new ShineEngine.UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(objs[1].obj);
		base.registChild(Image_bg);
		Image_jewel=new ShineEngine.UIImageLoader();
		Image_jewel.name="Image_jewel";
		Image_jewel.init(objs[2].obj);
		base.registChild(Image_jewel);
		// Effect_flyEnd is slot 3, between the jewel image loader and the first front effect.
		Effect_flyEnd=new ShineEngine.UIObject();
		Effect_flyEnd.name="Effect_flyEnd";
		Effect_flyEnd.init(objs[3].obj);
		base.registChild(Effect_flyEnd);
		Effect_front1=new ShineEngine.UIObject();
		Effect_front1.name="Effect_front1";
		Effect_front1.init(objs[4].obj);
		base.registChild(Effect_front1);
		Effect_front2=new ShineEngine.UIObject();
		Effect_front2.name="Effect_front2";
		Effect_front2.init(objs[5].obj);
		base.registChild(Effect_front2);
		Effect_front3=new ShineEngine.UIObject();
		Effect_front3.name="Effect_front3";
		Effect_front3.init(objs[6].obj);
		base.registChild(Effect_front3);
		Effect_front4=new ShineEngine.UIObject();
		Effect_front4.name="Effect_front4";
		Effect_front4.init(objs[7].obj);
		base.registChild(Effect_front4);
		Effect_choose=new ShineEngine.UIObject();
		Effect_choose.name="Effect_choose";
		Effect_choose.init(objs[8].obj);
		base.registChild(Effect_choose);
		finish=new ShineEngine.UIObject();
		finish.name="finish";
		finish.init(objs[9].obj);
		base.registChild(finish);
		// num is the only text in this element, bound from slot 10 right after finish.
		num=new ShineEngine.UIText();
		num.name="num";
		num.init(objs[10].obj);
		base.registChild(num);
		Effect_front5=new ShineEngine.UIObject();
		Effect_front5.name="Effect_front5";
		Effect_front5.init(objs[11].obj);
		base.registChild(Effect_front5);
		Effect_front6=new ShineEngine.UIObject();
		Effect_front6.name="Effect_front6";
		Effect_front6.init(objs[12].obj);
		base.registChild(Effect_front6);
	}
}

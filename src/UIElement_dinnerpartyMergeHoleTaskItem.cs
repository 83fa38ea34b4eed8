/*
 * After base.init, binds five exported objects (slots 0 to 4) to a button, a jewel image loader, a
 * choose effect object and two images, registering each as a child.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using ShineEngine;
public class UIElement_dinnerpartyMergeHoleTaskItem:UIElement
{
	public ShineEngine.UIButton Button;
	public ShineEngine.UIImageLoader Image_jewel;
	public ShineEngine.UIObject Effect_choose;
	public ShineEngine.UIImage right;
	public ShineEngine.UIImage selectImg;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// exports must hold at least five entries, or indexing throws IndexOutOfRangeException.
		ShineEngine.ElementInfo[] objs=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		Button=new ShineEngine.UIButton();
		Button.name="Button";
		Button.init(objs[0].obj);
		base.registChild(Button);
		Image_jewel=new ShineEngine.UIImageLoader();
		Image_jewel.name="Image_jewel";
		Image_jewel.init(objs[1].obj);
		base.registChild(Image_jewel);
		Effect_choose=new ShineEngine.UIObject();
		Effect_choose.name="Effect_choose";
		Effect_choose.init(objs[2].obj);
		base.registChild(Effect_choose);
		right=new ShineEngine.UIImage();
		right.name="right";
		right.init(objs[3].obj);
		base.registChild(right);
		// selectImg at slot 4 is the last binding; right at slot 3 is a separate image.
		selectImg=new ShineEngine.UIImage();
		selectImg.name="selectImg";
		selectImg.init(objs[4].obj);
		base.registChild(selectImg);
	}
}

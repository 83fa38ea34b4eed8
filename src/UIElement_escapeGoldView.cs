/*
 * Wraps the nine exported controls of a view prefab. init turns exports slots 0 to 5 into the num0
 * to num5 texts, slot 6 into title, slot 7 into icon and slot 8 into root, naming and registering
 * each as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapeGoldView:UIElement
{
	public UIText num0;
	public UIText num1;
	public UIText num2;
	public UIText num3;
	public UIText num4;
	public UIText num5;
	public UIText title;
	public UIImage icon;
	public UIObject root;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The exports array must hold at least nine entries in this order; a shorter array throws
		// at the first missing index.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		num0=new UIText();
		num0.name="num0";
		num0.init(controls[0].obj);
		registChild(num0);

		num1=new UIText();
		num1.name="num1";
		num1.init(controls[1].obj);
		registChild(num1);

		num2=new UIText();
		num2.name="num2";
		num2.init(controls[2].obj);
		registChild(num2);

		num3=new UIText();
		num3.name="num3";
		num3.init(controls[3].obj);
		registChild(num3);

		num4=new UIText();
		num4.name="num4";
		num4.init(controls[4].obj);
		registChild(num4);

		num5=new UIText();
		num5.name="num5";
		num5.init(controls[5].obj);
		registChild(num5);

		title=new UIText();
		title.name="title";
		title.init(controls[6].obj);
		registChild(title);

		icon=new UIImage();
		icon.name="icon";
		icon.init(controls[7].obj);
		registChild(icon);

		root=new UIObject();
		root.name="root";
		root.init(controls[8].obj);
		registChild(root);

	}
}

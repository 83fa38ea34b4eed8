/*
 * Binds fifteen exported controls of a prefab to typed fields: objects, a help button and a box
 * button, texts and four UISkeletonGraphic controls. init walks the UIElementComponent exports
 * array by fixed index. For each slot it creates the wrapper, names it, initialises it on that
 * slot's GameObject and registers it as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapeWayItem:UIElement
{
	public UIObject finish;
	public UIObject next;
	public UIButton Button_help;
	public UISkeletonGraphic boxSpine;
	public UIText text_one;
	public UIObject two;
	public UIText text_two;
	public UIText text_twoDes;
	public UIButton btn_box;
	public UIText text_oneDes;
	public UIObject one;
	public UISkeletonGraphic boxSpine1;
	public UISkeletonGraphic boxSpine2;
	public UIObject boxSpine1Perent;
	public UISkeletonGraphic boxSpine3;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Slots run from 0 for finish to 14 for boxSpine3. The prefab must export at least fifteen
		// controls in this order, and the GameObject must carry a UIElementComponent or reading
		// exports throws.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		finish=new UIObject();
		finish.name="finish";
		finish.init(controls[0].obj);
		registChild(finish);

		next=new UIObject();
		next.name="next";
		next.init(controls[1].obj);
		registChild(next);

		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(controls[2].obj);
		registChild(Button_help);

		boxSpine=new UISkeletonGraphic();
		boxSpine.name="boxSpine";
		boxSpine.init(controls[3].obj);
		registChild(boxSpine);

		text_one=new UIText();
		text_one.name="text_one";
		text_one.init(controls[4].obj);
		registChild(text_one);

		two=new UIObject();
		two.name="two";
		two.init(controls[5].obj);
		registChild(two);

		text_two=new UIText();
		text_two.name="text_two";
		text_two.init(controls[6].obj);
		registChild(text_two);

		text_twoDes=new UIText();
		text_twoDes.name="text_twoDes";
		text_twoDes.init(controls[7].obj);
		registChild(text_twoDes);

		btn_box=new UIButton();
		btn_box.name="btn_box";
		btn_box.init(controls[8].obj);
		registChild(btn_box);

		text_oneDes=new UIText();
		text_oneDes.name="text_oneDes";
		text_oneDes.init(controls[9].obj);
		registChild(text_oneDes);

		one=new UIObject();
		one.name="one";
		one.init(controls[10].obj);
		registChild(one);

		// boxSpine1, boxSpine2 and boxSpine3 take slots 11, 12 and 14, while boxSpine takes slot 3
		// and boxSpine1Perent takes slot 13 between them.
		boxSpine1=new UISkeletonGraphic();
		boxSpine1.name="boxSpine1";
		boxSpine1.init(controls[11].obj);
		registChild(boxSpine1);

		boxSpine2=new UISkeletonGraphic();
		boxSpine2.name="boxSpine2";
		boxSpine2.init(controls[12].obj);
		registChild(boxSpine2);

		boxSpine1Perent=new UIObject();
		boxSpine1Perent.name="boxSpine1Perent";
		boxSpine1Perent.init(controls[13].obj);
		registChild(boxSpine1Perent);

		boxSpine3=new UISkeletonGraphic();
		boxSpine3.name="boxSpine3";
		boxSpine3.init(controls[14].obj);
		registChild(boxSpine3);

	}
}

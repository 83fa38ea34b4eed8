/*
 * Builds a box item from seven exported objects: left and right buttons, a score text, three plain
 * objects and a board image. Each is named after its field and registered as a child.
 */
using ShineEngine;

public class UIElement_chart2BoxItem:UIElement
{
	public UIButton Button_left;
	public UIButton Button_right;
	public UIText Text_score;
	public UIObject eff_right;
	public UIObject eff_left;
	public UIObject Effect_tail;
	public UIImage Image_board;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Indices 0 to 6 are consumed in field order, so at least seven exports must exist.
		// eff_right comes before eff_left in the slots, which is the reverse of the button order.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_left=new UIButton();Button_left.name="Button_left";Button_left.init(exports[0].obj);registChild(Button_left);
		Button_right=new UIButton();Button_right.name="Button_right";Button_right.init(exports[1].obj);registChild(Button_right);
		Text_score=new UIText();Text_score.name="Text_score";Text_score.init(exports[2].obj);registChild(Text_score);
		eff_right=new UIObject();eff_right.name="eff_right";eff_right.init(exports[3].obj);registChild(eff_right);
		eff_left=new UIObject();eff_left.name="eff_left";eff_left.init(exports[4].obj);registChild(eff_left);
		Effect_tail=new UIObject();Effect_tail.name="Effect_tail";Effect_tail.init(exports[5].obj);registChild(Effect_tail);
		Image_board=new UIImage();Image_board.name="Image_board";Image_board.init(exports[6].obj);registChild(Image_board);
	}
}

/*
 * Wraps a button element by reading the export list of its game object and building six child
 * widgets from it: a button, two image loaders, a text, a slider and a second text. Each child is
 * created, named, initialized on its exported object and then registered as a child.
 */
using ShineEngine;

public class UIElement_Button_grand2:UIElement
{
	public UIButton Button_grand2;
	public UIImageLoader Image_grand;
	public UIImageLoader Image_prize;
	public UIText Text;
	public UISlider slider_groupScore;
	public UIText score;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The exports array is read by position, so each index below must match the slot order on
		// the object. The object needs at least six entries, or indexing throws.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_grand2=new UIButton();Button_grand2.name="Button_grand2";Button_grand2.init(exports[0].obj);registChild(Button_grand2);
		Image_grand=new UIImageLoader();Image_grand.name="Image_grand";Image_grand.init(exports[1].obj);registChild(Image_grand);
		Image_prize=new UIImageLoader();Image_prize.name="Image_prize";Image_prize.init(exports[2].obj);registChild(Image_prize);
		Text=new UIText();Text.name="Text";Text.init(exports[3].obj);registChild(Text);
		slider_groupScore=new UISlider();slider_groupScore.name="slider_groupScore";slider_groupScore.init(exports[4].obj);registChild(slider_groupScore);
		score=new UIText();score.name="score";score.init(exports[5].obj);registChild(score);
	}
}

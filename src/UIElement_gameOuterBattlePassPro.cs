/*
 * Binds eight exported objects of a prefab to typed wrappers. init reads the UIElementComponent on
 * obj and walks its exports array by fixed index. For each wrapper it sets the name, calls init on
 * the exported object and passes the wrapper to registChild. Field order and export order must
 * agree: Button takes exports[0] and countDownRoot takes exports[7].
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// gameOuterBattlePassPro
/// </summary>
public class UIElement_gameOuterBattlePassPro:UIElement
{
	public UIButton Button;
	public UIText Text_countDown;
	public UIImage Image_red;
	public UIText Text_num;
	public UIObject addStarRoot;
	public UIText Text_starNum;
	public UIObject rewardRoot;
	public UIObject countDownRoot;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// The array needs at least eight entries. A shorter array throws IndexOutOfRangeException
		// partway through, after the earlier children have already been registered.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);
		Text_countDown=new UIText();
		Text_countDown.name="Text_countDown";
		Text_countDown.init(infos[1].obj);
		registChild(Text_countDown);
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(infos[2].obj);
		registChild(Image_red);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[3].obj);
		registChild(Text_num);
		addStarRoot=new UIObject();
		addStarRoot.name="addStarRoot";
		addStarRoot.init(infos[4].obj);
		registChild(addStarRoot);
		Text_starNum=new UIText();
		Text_starNum.name="Text_starNum";
		Text_starNum.init(infos[5].obj);
		registChild(Text_starNum);
		rewardRoot=new UIObject();
		rewardRoot.name="rewardRoot";
		rewardRoot.init(infos[6].obj);
		registChild(rewardRoot);
		countDownRoot=new UIObject();
		countDownRoot.name="countDownRoot";
		countDownRoot.init(infos[7].obj);
		registChild(countDownRoot);
	}
}

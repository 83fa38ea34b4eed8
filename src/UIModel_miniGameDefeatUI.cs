/*
 * Binds the mini-game defeat screen's seven exported objects, slots 0 to 6, to typed fields,
 * wrapping, naming, initializing and registering each one in slot order after base.init.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using ShineEngine;

/// <summary>
/// miniGameDefeatUI(小游戏失败界面)
/// </summary>
public class UIModel_miniGameDefeatUI:UIModel
{
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIText Text_level;
	public ShineEngine.UIText Text_tap;
	public ShineEngine.UIButton Button;
	public UIElement_miniGameRetryPanel retryPanel;
	public ShineEngine.UIObject defeatPanel;
	public ShineEngine.UISkeletonGraphic spine;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// At least seven exports are required. retryPanel in slot 4 is a nested UIElement, and
		// spine in slot 6 is a UISkeletonGraphic.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		Text_title.init(arr[0].obj);
		this.registChild(Text_title);
		
		Text_level=new ShineEngine.UIText();
		Text_level.name="Text_level";
		Text_level.init(arr[1].obj);
		this.registChild(Text_level);
		
		Text_tap=new ShineEngine.UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(arr[2].obj);
		this.registChild(Text_tap);
		
		Button=new ShineEngine.UIButton();
		Button.name="Button";
		Button.init(arr[3].obj);
		this.registChild(Button);
		
		retryPanel=new UIElement_miniGameRetryPanel();
		retryPanel.name="retryPanel";
		retryPanel.init(arr[4].obj);
		this.registChild(retryPanel);
		
		defeatPanel=new ShineEngine.UIObject();
		defeatPanel.name="defeatPanel";
		defeatPanel.init(arr[5].obj);
		this.registChild(defeatPanel);
		
		spine=new ShineEngine.UISkeletonGraphic();
		spine.name="spine";
		spine.init(arr[6].obj);
		this.registChild(spine);
	}
}

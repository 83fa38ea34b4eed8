/*
 * Binds the last-card winner display. init attaches a root container, an image loader, a text, an
 * effect root and a skeleton graphic from export slots 0 to 4. Each wrapper is named, initialised
 * and registered as a child.
 */
using ShineEngine;

/// <summary>
/// 界面模型(脚本工具生成)(勿编辑)
/// </summary>
public class UIModel_gameInnerLastCardWinnerUI:UIModel
{
	/** 最后的获胜者根对象 */
	public UIObject lastCardWinnerRoot;
	/** 图片 */
	public UIImageLoader Image_lastCardWinner;
	/** 文本 */
	public UIText Text_lastCardWinner;
	/** 特效根对象 */
	public UIObject lastCardWinnerEffectRoot;
	/** 特效对象(最美选手) */
	public UISkeletonGraphic spine_amazing;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		lastCardWinnerRoot=new UIObject();
		lastCardWinnerRoot.name="lastCardWinnerRoot";
		lastCardWinnerRoot.init(arr[0].obj);
		registChild(lastCardWinnerRoot);
		Image_lastCardWinner=new UIImageLoader();
		Image_lastCardWinner.name="Image_lastCardWinner";
		Image_lastCardWinner.init(arr[1].obj);
		registChild(Image_lastCardWinner);
		Text_lastCardWinner=new UIText();
		Text_lastCardWinner.name="Text_lastCardWinner";
		Text_lastCardWinner.init(arr[2].obj);
		registChild(Text_lastCardWinner);
		lastCardWinnerEffectRoot=new UIObject();
		lastCardWinnerEffectRoot.name="lastCardWinnerEffectRoot";
		lastCardWinnerEffectRoot.init(arr[3].obj);
		registChild(lastCardWinnerEffectRoot);
		// The skeleton graphic is bound from arr[4], after its effect root. It is registered
		// directly on this model like the other wrappers.
		spine_amazing=new UISkeletonGraphic();
		spine_amazing.name="spine_amazing";
		spine_amazing.init(arr[4].obj);
		registChild(spine_amazing);
	}
	
	public UIModel_gameInnerLastCardWinnerUI()
	{
		
	}
}

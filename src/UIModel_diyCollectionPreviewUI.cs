/*
 * Binds two exported objects: slot 0 becomes the close button and slot 1 a UISScrollView of
 * UIElement_diyCollectionPreviewItem, each named, initialised on its GameObject and registered
 * with the base UIModel.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 集印活动预览
/// </summary>
public class UIModel_diyCollectionPreviewUI:UIModel
{
	public ShineEngine.UIButton button_close;
	public ShineEngine.UISScrollView<UIElement_diyCollectionPreviewItem> scrollView;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var es = obj.transform.GetComponent<UIElementComponent>().exports;
		button_close = new ShineEngine.UIButton();
		button_close.name = "button_close";
		button_close.init(es[0].obj);
		base.registChild(button_close);
		scrollView = new ShineEngine.UISScrollView<UIElement_diyCollectionPreviewItem>();
		// Each factory call returns a new preview item; the factory is set before init.
		scrollView.setCreateFunc(()=> { return new UIElement_diyCollectionPreviewItem(); });
		scrollView.name = "scrollView";
		scrollView.init(es[1].obj);
		base.registChild(scrollView);
	}
}

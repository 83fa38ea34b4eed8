/*
 * Binds a panel's five exports, slots 0 to 4, to an input field, two buttons, a toggle and a
 * scroll view, registering each as a child after base.init.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_communityPreviewUILogic:UIModel
{
	public UIInputField InputField;
	public UIButton clean;
	public UIButton Button;
	public UIToggle Toggle;
	public UISScrollView<UIElement_communityPreviewItem> sScrollView;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var exports=obj.transform.GetComponent<UIElementComponent>().exports;

		InputField=new UIInputField();
		InputField.name="InputField";
		InputField.init(exports[0].obj);
		registChild(InputField);

		clean=new UIButton();
		clean.name="clean";
		clean.init(exports[1].obj);
		registChild(clean);

		Button=new UIButton();
		Button.name="Button";
		Button.init(exports[2].obj);
		registChild(Button);

		Toggle=new UIToggle();
		Toggle.name="Toggle";
		Toggle.init(exports[3].obj);
		registChild(Toggle);

		sScrollView=new UISScrollView<UIElement_communityPreviewItem>();
		// The factory returns a new UIElement_communityPreviewItem on each call. It is installed
		// before init, so it is already set when the scroll view initialises.
		sScrollView.setCreateFunc(()=>{ return new UIElement_communityPreviewItem();});
		sScrollView.name="sScrollView";
		sScrollView.init(exports[4].obj);
		registChild(sScrollView);
	}
}

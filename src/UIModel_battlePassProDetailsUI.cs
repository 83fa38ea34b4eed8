/*
 * Binds the details panel to its prefab: init reads the ordered exports array from the root's
 * UIElementComponent, wraps each slot in a typed widget by position and registers it as a child.
 * The scroll view gets a factory, so its rows are UIElement_battlePassProDetailsItem objects.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 详情(UIModel_battlePassProDetailsUI)
/// </summary>
public class UIModel_battlePassProDetailsUI:UIModel
{
	/** 返回 */
	public UIButton Button_close;
	/// <summary>
	/// Export slots 1, 2 and 3 feed these three images, in the order the fields are declared.
	/// </summary>
	public UIImage Image_gold;
	public UIImage Image_diamond;
	public UIImage Image_royal;
	public UIText Text;
	public UISScrollView<UIElement_battlePassProDetailsItem> ScrollView;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Each index below must match the slot order in the prefab. An array shorter than six
		// entries throws IndexOutOfRangeException.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);

		Image_gold=new UIImage();
		Image_gold.name="Image_gold";
		Image_gold.init(exports[1].obj);
		registChild(Image_gold);

		Image_diamond=new UIImage();
		Image_diamond.name="Image_diamond";
		Image_diamond.init(exports[2].obj);
		registChild(Image_diamond);

		Image_royal=new UIImage();
		Image_royal.name="Image_royal";
		Image_royal.init(exports[3].obj);
		registChild(Image_royal);

		Text=new UIText();
		Text.name="Text";
		Text.init(exports[4].obj);
		registChild(Text);

		ScrollView=new UISScrollView<UIElement_battlePassProDetailsItem>();
		ScrollView.setCreateFunc(()=>
		{
			return new UIElement_battlePassProDetailsItem();
		});
		ScrollView.name="ScrollView";
		ScrollView.init(exports[5].obj);
		registChild(ScrollView);
	}
}

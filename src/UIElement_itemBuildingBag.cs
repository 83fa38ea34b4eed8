/*
 * Binds nine exported objects of a UI prefab to typed wrapper fields. init reads the exports list
 * from the GameObject's UIElementComponent, then builds, names, initialises and registers one
 * wrapper per field, each from its own fixed index. The fields stay null until init runs.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemBuildingBag:UIElement
{
	public UIButton Button;
	public UIImage light_line;
	public UIImageLoader icon;
	public UIImage buildicon;
	public UIText txt;
	public UIImage Image_red;
	public UIObject progress;
	public UIImage progress_fill;
	public UIText progress_txt;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// This needs a UIElementComponent on the object and at least nine exports, indexes 0 to 8.
		// A shorter list throws when the first missing index is read.
		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(a[0].obj);
		registChild(Button);

		light_line=new UIImage();
		light_line.name="light_line";
		light_line.init(a[1].obj);
		registChild(light_line);

		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(a[2].obj);
		registChild(icon);

		buildicon=new UIImage();
		buildicon.name="buildicon";
		buildicon.init(a[3].obj);
		registChild(buildicon);

		txt=new UIText();
		txt.name="txt";
		txt.init(a[4].obj);
		registChild(txt);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(a[5].obj);
		registChild(Image_red);

		progress=new UIObject();
		progress.name="progress";
		progress.init(a[6].obj);
		registChild(progress);

		// progress_fill and progress_txt are bound from their own exports, 7 and 8, separately
		// from progress at index 6.
		progress_fill=new UIImage();
		progress_fill.name="progress_fill";
		progress_fill.init(a[7].obj);
		registChild(progress_fill);

		progress_txt=new UIText();
		progress_txt.name="progress_txt";
		progress_txt.init(a[8].obj);
		registChild(progress_txt);
	}
}

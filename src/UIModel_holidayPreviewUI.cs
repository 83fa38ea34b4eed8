/*
 * Binds three exported prefab nodes by index (a button at 0, a text at 1 and another button at 2),
 * naming, initialising and registering each one as a child of this model.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_holidayPreviewUI : UIModel
{
	public UIButton Image;
	public UIText Text_hint;
	public UIButton Image_hint;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Image = new UIButton();
		Image.name = "Image";
		Image.init(exports[0].obj);
		base.registChild(Image);
		Text_hint = new UIText();
		Text_hint.name = "Text_hint";
		Text_hint.init(exports[1].obj);
		base.registChild(Text_hint);
		Image_hint = new UIButton();
		Image_hint.name = "Image_hint";
		Image_hint.init(exports[2].obj);
		base.registChild(Image_hint);
	}
}

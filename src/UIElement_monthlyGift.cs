/// <summary>
/// Binds five exported children of a gift cell to typed fields: an image loader, a text, a button,
/// a plain object and an image, taken from export indices 0 to 4 in that order. Each is named after
/// its field, initialised on its exported GameObject and registered as a child.
/// </summary>
public class UIElement_monthlyGift:ShineEngine.UIElement
{
	/// <summary>
	/// Image_box
	/// </summary>
	public ShineEngine.UIImageLoader Image_box;
	/// <summary>
	/// Text_day
	/// </summary>
	public ShineEngine.UIText Text_day;
	/// <summary>
	/// button
	/// </summary>
	public ShineEngine.UIButton button;
	/// <summary>
	/// baoxiang_case
	/// </summary>
	public ShineEngine.UIObject baoxiang_case;
	/// <summary>
	/// Image_check
	/// </summary>
	public ShineEngine.UIImage Image_check;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Fewer than five exports makes a later index throw partway through, with the earlier
		// children already registered.
		ShineEngine.ElementInfo[] items=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Image_box=new ShineEngine.UIImageLoader();
		Image_box.name="Image_box";
		((ShineEngine.UIObject)Image_box).init(items[0].obj);
		registChild((ShineEngine.UIObject)Image_box);
		Text_day=new ShineEngine.UIText();
		Text_day.name="Text_day";
		((ShineEngine.UIObject)Text_day).init(items[1].obj);
		registChild((ShineEngine.UIObject)Text_day);
		button=new ShineEngine.UIButton();
		button.name="button";
		((ShineEngine.UIObject)button).init(items[2].obj);
		registChild((ShineEngine.UIObject)button);
		// baoxiang_case is a plain UIObject, so init and registChild take it without a cast.
		baoxiang_case=new ShineEngine.UIObject();
		baoxiang_case.name="baoxiang_case";
		baoxiang_case.init(items[3].obj);
		registChild(baoxiang_case);
		Image_check=new ShineEngine.UIImage();
		Image_check.name="Image_check";
		((ShineEngine.UIObject)Image_check).init(items[4].obj);
		registChild((ShineEngine.UIObject)Image_check);
	}
}

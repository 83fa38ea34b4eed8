/// <summary>
/// Binds a prefab instance to five typed child wrappers. init first hands the root object to the
/// base element and reads the exported object list from its UIElementComponent. It then wraps
/// entries 0 through 4 in turn as a button, a text, two images and an image loader, registering
/// each as a child.
/// </summary>
public class UIElement_threeClearPropBtn : ShineEngine.UIElement
{
	/** Button */
	public ShineEngine.UIButton Button;
	/** Text_num */
	public ShineEngine.UIText Text_num;
	/** Image_add */
	public ShineEngine.UIImage Image_add;
	/** Image_num */
	public ShineEngine.UIImage Image_num;
	/** Image_bg */
	public ShineEngine.UIImageLoader Image_bg;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Binding is by position in exports, so this array must hold at least five entries in this
		// order; a shorter one throws IndexOutOfRangeException.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		
		this.Button = new ShineEngine.UIButton();
		this.Button.name = "Button";
		this.Button.init(exports[0].obj);
		this.registChild(this.Button);
		
		this.Text_num = new ShineEngine.UIText();
		this.Text_num.name = "Text_num";
		this.Text_num.init(exports[1].obj);
		this.registChild(this.Text_num);
		
		this.Image_add = new ShineEngine.UIImage();
		this.Image_add.name = "Image_add";
		this.Image_add.init(exports[2].obj);
		this.registChild(this.Image_add);
		
		this.Image_num = new ShineEngine.UIImage();
		this.Image_num.name = "Image_num";
		this.Image_num.init(exports[3].obj);
		this.registChild(this.Image_num);
		
		this.Image_bg = new ShineEngine.UIImageLoader();
		this.Image_bg.name = "Image_bg";
		this.Image_bg.init(exports[4].obj);
		this.registChild(this.Image_bg);
		
	}
}

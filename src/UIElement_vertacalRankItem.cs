/// <summary>
/// Wraps one ranking row prefab. init passes obj to the base element and then binds twelve exported
/// objects by index: four numbered images, an index text, a head button, three image loaders, a
/// name text, a background image and a value text. The row factory in UIElement_vertacalRank
/// constructs this class without calling init, so these fields stay null until init is given a row
/// object.
/// </summary>
public class UIElement_vertacalRankItem : ShineEngine.UIElement
{
	/** Image_number1 */
	public ShineEngine.UIImage Image_number1;
	/** Image_number2 */
	public ShineEngine.UIImage Image_number2;
	/** Image_number3 */
	public ShineEngine.UIImage Image_number3;
	/** Image_number4 */
	public ShineEngine.UIImage Image_number4;
	/** Text_index */
	public ShineEngine.UIText Text_index;
	/** Button_head */
	public ShineEngine.UIButton Button_head;
	/** Image_border */
	public ShineEngine.UIImageLoader Image_border;
	/** Image_head */
	public ShineEngine.UIImageLoader Image_head;
	/** Text_name */
	public ShineEngine.UIText Text_name;
	/** Image_bg_other */
	public ShineEngine.UIImage Image_bg_other;
	/** Text_val */
	public ShineEngine.UIText Text_val;
	/** icon */
	public ShineEngine.UIImageLoader icon;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Each row object needs a UIElementComponent exporting at least twelve entries in this
		// order; the four number images take entries 0 to 3 and Text_index takes entry 4.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		
		this.Image_number1 = new ShineEngine.UIImage();
		this.Image_number1.name = "Image_number1";
		this.Image_number1.init(exports[0].obj);
		this.registChild(this.Image_number1);
		
		this.Image_number2 = new ShineEngine.UIImage();
		this.Image_number2.name = "Image_number2";
		this.Image_number2.init(exports[1].obj);
		this.registChild(this.Image_number2);
		
		this.Image_number3 = new ShineEngine.UIImage();
		this.Image_number3.name = "Image_number3";
		this.Image_number3.init(exports[2].obj);
		this.registChild(this.Image_number3);
		
		this.Image_number4 = new ShineEngine.UIImage();
		this.Image_number4.name = "Image_number4";
		this.Image_number4.init(exports[3].obj);
		this.registChild(this.Image_number4);
		
		this.Text_index = new ShineEngine.UIText();
		this.Text_index.name = "Text_index";
		this.Text_index.init(exports[4].obj);
		this.registChild(this.Text_index);
		
		// Button_head, Image_border and Image_head take exports 5, 6 and 7; the two image fields
		// are UIImageLoader rather than UIImage.
		this.Button_head = new ShineEngine.UIButton();
		this.Button_head.name = "Button_head";
		this.Button_head.init(exports[5].obj);
		this.registChild(this.Button_head);
		
		this.Image_border = new ShineEngine.UIImageLoader();
		this.Image_border.name = "Image_border";
		this.Image_border.init(exports[6].obj);
		this.registChild(this.Image_border);
		
		this.Image_head = new ShineEngine.UIImageLoader();
		this.Image_head.name = "Image_head";
		this.Image_head.init(exports[7].obj);
		this.registChild(this.Image_head);
		
		this.Text_name = new ShineEngine.UIText();
		this.Text_name.name = "Text_name";
		this.Text_name.init(exports[8].obj);
		this.registChild(this.Text_name);
		
		this.Image_bg_other = new ShineEngine.UIImage();
		this.Image_bg_other.name = "Image_bg_other";
		this.Image_bg_other.init(exports[9].obj);
		this.registChild(this.Image_bg_other);
		
		this.Text_val = new ShineEngine.UIText();
		this.Text_val.name = "Text_val";
		this.Text_val.init(exports[10].obj);
		this.registChild(this.Text_val);
		
		// icon, at export 11, is an image loader like Image_border and Image_head, while
		// Image_bg_other at export 9 is a plain UIImage.
		this.icon = new ShineEngine.UIImageLoader();
		this.icon.name = "icon";
		this.icon.init(exports[11].obj);
		this.registChild(this.icon);
		
	}
}

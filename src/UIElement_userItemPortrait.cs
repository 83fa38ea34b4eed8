/// <summary>
/// Binds a portrait prefab to twelve typed children by their position in the root's exported object
/// list. After base.init takes obj, init wraps exports 0 through 11 in turn as buttons, images,
/// image loaders, texts and plain containers. It names and initializes each one before registering
/// it with this element. Every child here is a library wrapper; none is a nested custom element.
/// </summary>
public class UIElement_userItemPortrait : ShineEngine.UIElement
{
	/** Button */
	public ShineEngine.UIButton Button;
	/** Image_black */
	public ShineEngine.UIImage Image_black;
	/** root_btn */
	public ShineEngine.UIObject root_btn;
	/** use */
	public ShineEngine.UIObject use;
	/** Image_yellow */
	public ShineEngine.UIImage Image_yellow;
	/** root_img */
	public ShineEngine.UIObject root_img;
	/** Image_head */
	public ShineEngine.UIImageLoader Image_head;
	/** Image_new */
	public ShineEngine.UIImageLoader Image_new;
	/** root_img_Text_trophy */
	public ShineEngine.UIText root_img_Text_trophy;
	/** root_img_item */
	public ShineEngine.UIObject root_img_item;
	/** root_img_item_Image_star */
	public ShineEngine.UIImageLoader root_img_item_Image_star;
	/** root_img_item_Text_num */
	public ShineEngine.UIText root_img_item_Text_num;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The prefab must export at least twelve objects in this exact order. Moving one shifts
		// every later field onto a different object, and a shorter array throws
		// IndexOutOfRangeException.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		
		this.Button = new ShineEngine.UIButton();
		this.Button.name = "Button";
		this.Button.init(exports[0].obj);
		this.registChild(this.Button);
		
		// Image_black and Image_yellow are plain UIImage wrappers, whereas Image_head, Image_new
		// and the star image below are UIImageLoader, so the two kinds are not interchangeable on
		// these fields.
		this.Image_black = new ShineEngine.UIImage();
		this.Image_black.name = "Image_black";
		this.Image_black.init(exports[1].obj);
		this.registChild(this.Image_black);
		
		this.root_btn = new ShineEngine.UIObject();
		this.root_btn.name = "root_btn";
		this.root_btn.init(exports[2].obj);
		this.registChild(this.root_btn);
		
		this.use = new ShineEngine.UIObject();
		this.use.name = "use";
		this.use.init(exports[3].obj);
		this.registChild(this.use);
		
		this.Image_yellow = new ShineEngine.UIImage();
		this.Image_yellow.name = "Image_yellow";
		this.Image_yellow.init(exports[4].obj);
		this.registChild(this.Image_yellow);
		
		this.root_img = new ShineEngine.UIObject();
		this.root_img.name = "root_img";
		this.root_img.init(exports[5].obj);
		this.registChild(this.root_img);
		
		this.Image_head = new ShineEngine.UIImageLoader();
		this.Image_head.name = "Image_head";
		this.Image_head.init(exports[6].obj);
		this.registChild(this.Image_head);
		
		this.Image_new = new ShineEngine.UIImageLoader();
		this.Image_new.name = "Image_new";
		this.Image_new.init(exports[7].obj);
		this.registChild(this.Image_new);
		
		// The root_img_ fields take exports 8 to 11 and are registered as children of this element
		// itself, not of root_img.
		this.root_img_Text_trophy = new ShineEngine.UIText();
		this.root_img_Text_trophy.name = "root_img_Text_trophy";
		this.root_img_Text_trophy.init(exports[8].obj);
		this.registChild(this.root_img_Text_trophy);
		
		this.root_img_item = new ShineEngine.UIObject();
		this.root_img_item.name = "root_img_item";
		this.root_img_item.init(exports[9].obj);
		this.registChild(this.root_img_item);
		
		this.root_img_item_Image_star = new ShineEngine.UIImageLoader();
		this.root_img_item_Image_star.name = "root_img_item_Image_star";
		this.root_img_item_Image_star.init(exports[10].obj);
		this.registChild(this.root_img_item_Image_star);
		
		this.root_img_item_Text_num = new ShineEngine.UIText();
		this.root_img_item_Text_num.name = "root_img_item_Text_num";
		this.root_img_item_Text_num.init(exports[11].obj);
		this.registChild(this.root_img_item_Text_num);
		
	}
}

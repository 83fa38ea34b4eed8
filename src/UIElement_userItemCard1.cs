/// <summary>
/// Mirrors UIElement_userItemCard member for member: the same fourteen fields of the same types are
/// bound from exports 0 to 13 in the same order, so one export layout serves both classes. init
/// first hands obj to the base element and then reads the root's UIElementComponent exports. For
/// each child it constructs the wrapper, names it, initializes it on its export and registers it.
/// </summary>
public class UIElement_userItemCard1 : ShineEngine.UIElement
{
	/** Image_card */
	public ShineEngine.UIImageLoader Image_card;
	/** root_img_Image_black */
	public ShineEngine.UIImageLoader root_img_Image_black;
	/** use */
	public ShineEngine.UIObject use;
	/** use_day */
	public ShineEngine.UIObject use_day;
	/** use_day_Text */
	public ShineEngine.UIText use_day_Text;
	/** root */
	public ShineEngine.UIObject root;
	/** Image_new */
	public ShineEngine.UIImage Image_new;
	/** root_img */
	public ShineEngine.UIObject root_img;
	/** Button */
	public ShineEngine.UIButton Button;
	/** name_txt */
	public ShineEngine.UIText name_txt;
	/** name_bg_img */
	public ShineEngine.UIImage name_bg_img;
	/** experienceRoot */
	public ShineEngine.UIObject experienceRoot;
	/** Text_experience */
	public ShineEngine.UIText Text_experience;
	/** node_time */
	public UIElement_node_time node_time;
	
	public override void init(UnityEngine.GameObject obj)
	{
		// Runs before any child is built, so the element is initialized on obj by the time the
		// first registChild call reaches it.
		base.init(obj);
		
		// Binding is purely positional, so at least fourteen exports are required. A missing
		// UIElementComponent throws on the exports access, and a shorter array throws
		// IndexOutOfRangeException at the first absent index.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		
		this.Image_card = new ShineEngine.UIImageLoader();
		this.Image_card.name = "Image_card";
		this.Image_card.init(exports[0].obj);
		this.registChild(this.Image_card);
		
		this.root_img_Image_black = new ShineEngine.UIImageLoader();
		this.root_img_Image_black.name = "root_img_Image_black";
		this.root_img_Image_black.init(exports[1].obj);
		this.registChild(this.root_img_Image_black);
		
		this.use = new ShineEngine.UIObject();
		this.use.name = "use";
		this.use.init(exports[2].obj);
		this.registChild(this.use);
		
		this.use_day = new ShineEngine.UIObject();
		this.use_day.name = "use_day";
		this.use_day.init(exports[3].obj);
		this.registChild(this.use_day);
		
		// use_day_Text is bound directly from export 4 and registered with this element; nothing
		// in this method links it to the use_day container at export 3.
		this.use_day_Text = new ShineEngine.UIText();
		this.use_day_Text.name = "use_day_Text";
		this.use_day_Text.init(exports[4].obj);
		this.registChild(this.use_day_Text);
		
		this.root = new ShineEngine.UIObject();
		this.root.name = "root";
		this.root.init(exports[5].obj);
		this.registChild(this.root);
		
		this.Image_new = new ShineEngine.UIImage();
		this.Image_new.name = "Image_new";
		this.Image_new.init(exports[6].obj);
		this.registChild(this.Image_new);
		
		this.root_img = new ShineEngine.UIObject();
		this.root_img.name = "root_img";
		this.root_img.init(exports[7].obj);
		this.registChild(this.root_img);
		
		this.Button = new ShineEngine.UIButton();
		this.Button.name = "Button";
		this.Button.init(exports[8].obj);
		this.registChild(this.Button);
		
		this.name_txt = new ShineEngine.UIText();
		this.name_txt.name = "name_txt";
		this.name_txt.init(exports[9].obj);
		this.registChild(this.name_txt);
		
		this.name_bg_img = new ShineEngine.UIImage();
		this.name_bg_img.name = "name_bg_img";
		this.name_bg_img.init(exports[10].obj);
		this.registChild(this.name_bg_img);
		
		this.experienceRoot = new ShineEngine.UIObject();
		this.experienceRoot.name = "experienceRoot";
		this.experienceRoot.init(exports[11].obj);
		this.registChild(this.experienceRoot);
		
		this.Text_experience = new ShineEngine.UIText();
		this.Text_experience.name = "Text_experience";
		this.Text_experience.init(exports[12].obj);
		this.registChild(this.Text_experience);
		
		// Last binding: the composite UIElement_node_time child takes export 13, the highest index
		// this method reads.
		this.node_time = new UIElement_node_time();
		this.node_time.name = "node_time";
		this.node_time.init(exports[13].obj);
		this.registChild(this.node_time);
		
	}
}

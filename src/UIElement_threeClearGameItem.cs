/// <summary>
/// Binds five children to exports 0 to 4 of a GameObject's UIElementComponent, in the order
/// Button_item, Image_item, effect_idle, Text_debug, Image_mask. Each one is created, named,
/// initialised and registered before the next.
/// </summary>
public class UIElement_threeClearGameItem:ShineEngine.UIElement
{
    public ShineEngine.UIButton Button_item;
    public ShineEngine.UIImageLoader Image_item;
    public ShineEngine.UIObject effect_idle;
    public ShineEngine.UIText Text_debug;
    public ShineEngine.UIImage Image_mask;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// Fewer than five exports throws at the first missing index, leaving the earlier children
	// registered.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	Button_item=new ShineEngine.UIButton();
	Button_item.name="Button_item";
	Button_item.init(infos[0].obj);
	registChild(Button_item);
	Image_item=new ShineEngine.UIImageLoader();
	Image_item.name="Image_item";
	Image_item.init(infos[1].obj);
	registChild(Image_item);
	effect_idle=new ShineEngine.UIObject();
	effect_idle.name="effect_idle";
	effect_idle.init(infos[2].obj);
	registChild(effect_idle);
	Text_debug=new ShineEngine.UIText();
	Text_debug.name="Text_debug";
	Text_debug.init(infos[3].obj);
	registChild(Text_debug);
	Image_mask=new ShineEngine.UIImage();
	Image_mask.name="Image_mask";
	Image_mask.init(infos[4].obj);
	registChild(Image_mask);
}
}

/// <summary>
/// Binds four children to entries 0 to 3 of a GameObject's UIElementComponent exports, in the order
/// Image_icon, Image_ok, Effect_flyEnd, Image_bg, creating, naming, initialising and registering
/// each in turn.
/// </summary>
public class UIElement_subKlondikeBuildItem:ShineEngine.UIElement
{
    public ShineEngine.UIImageLoader Image_icon;
    public ShineEngine.UIImage Image_ok;
    public ShineEngine.UIObject Effect_flyEnd;
    public ShineEngine.UIImage Image_bg;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// Fewer than four exports makes the later indexing throw.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	Image_icon=new ShineEngine.UIImageLoader();
	Image_icon.name="Image_icon";
	Image_icon.init(infos[0].obj);
	registChild(Image_icon);
	Image_ok=new ShineEngine.UIImage();
	Image_ok.name="Image_ok";
	Image_ok.init(infos[1].obj);
	registChild(Image_ok);
	Effect_flyEnd=new ShineEngine.UIObject();
	Effect_flyEnd.name="Effect_flyEnd";
	Effect_flyEnd.init(infos[2].obj);
	registChild(Effect_flyEnd);
	Image_bg=new ShineEngine.UIImage();
	Image_bg.name="Image_bg";
	Image_bg.init(infos[3].obj);
	registChild(Image_bg);
}
}

/// <summary>
/// Binds ten children to the exports of a GameObject's UIElementComponent, taking indices 0 to 9 in
/// declaration order, from Text_level to Image_flag. Each child is created, named after its field,
/// initialised with the matching entry's object and passed to registChild. The layout matches
/// UIElement_threeClearNodePointView in wrapper types and order at every index, and differs only in
/// name at entries 3 and 5, which here hold Image_current and Image_collect.
/// </summary>
public class UIElement_subGameNodePointView:ShineEngine.UIElement
{
    public ShineEngine.UIText Text_level;
    public ShineEngine.UIImageLoader Image_pass;
    public ShineEngine.UIImageLoader Image_notPass;
    public ShineEngine.UIImageLoader Image_current;
    public ShineEngine.UIImage Image_giftBox;
    public ShineEngine.UIImage Image_collect;
    public ShineEngine.UIImage Image_check;
    public ShineEngine.UIButton Button_gift;
    public ShineEngine.UIButton Button_level;
    public ShineEngine.UIImage Image_flag;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// An exports array shorter than ten entries throws at the first missing index, after the
	// children before it have been registered.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	Text_level=new ShineEngine.UIText();
	Text_level.name="Text_level";
	Text_level.init(infos[0].obj);
	registChild(Text_level);
	Image_pass=new ShineEngine.UIImageLoader();
	Image_pass.name="Image_pass";
	Image_pass.init(infos[1].obj);
	registChild(Image_pass);
	Image_notPass=new ShineEngine.UIImageLoader();
	Image_notPass.name="Image_notPass";
	Image_notPass.init(infos[2].obj);
	registChild(Image_notPass);
	Image_current=new ShineEngine.UIImageLoader();
	Image_current.name="Image_current";
	Image_current.init(infos[3].obj);
	registChild(Image_current);
	Image_giftBox=new ShineEngine.UIImage();
	Image_giftBox.name="Image_giftBox";
	Image_giftBox.init(infos[4].obj);
	registChild(Image_giftBox);
	Image_collect=new ShineEngine.UIImage();
	Image_collect.name="Image_collect";
	Image_collect.init(infos[5].obj);
	registChild(Image_collect);
	Image_check=new ShineEngine.UIImage();
	Image_check.name="Image_check";
	Image_check.init(infos[6].obj);
	registChild(Image_check);
	// Button_gift and Button_level take entries 7 and 8 and share a type, so swapping them in the
	// exports would bind each field to the other button without any type error.
	Button_gift=new ShineEngine.UIButton();
	Button_gift.name="Button_gift";
	Button_gift.init(infos[7].obj);
	registChild(Button_gift);
	Button_level=new ShineEngine.UIButton();
	Button_level.name="Button_level";
	Button_level.init(infos[8].obj);
	registChild(Button_level);
	Image_flag=new ShineEngine.UIImage();
	Image_flag.name="Image_flag";
	Image_flag.init(infos[9].obj);
	registChild(Image_flag);
}
}

/// <summary>
/// Binds ten children to the exports of a GameObject's UIElementComponent by position, from
/// Text_level at 0 to Image_flag at 9, creating, naming, initialising and registering each in turn.
/// Its wrapper types and order match UIElement_subGameNodePointView at every index. Only entries 3
/// and 5 differ in name, here Image_passDiffcult and Image_diffcult.
/// </summary>
public class UIElement_threeClearNodePointView:ShineEngine.UIElement
{
    public ShineEngine.UIText Text_level;
    public ShineEngine.UIImageLoader Image_pass;
    public ShineEngine.UIImageLoader Image_notPass;
    public ShineEngine.UIImageLoader Image_passDiffcult;
    public ShineEngine.UIImage Image_giftBox;
    public ShineEngine.UIImage Image_diffcult;
    public ShineEngine.UIImage Image_check;
    public ShineEngine.UIButton Button_gift;
    public ShineEngine.UIButton Button_level;
    public ShineEngine.UIImage Image_flag;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// Ten exports are required, since index 9 is the last one read. A shorter array throws with
	// the earlier children already registered.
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
	// Image_passDiffcult is a UIImageLoader, while Image_diffcult at entry 5 is a plain UIImage.
	// Both name strings keep the same spelling as their fields.
	Image_passDiffcult=new ShineEngine.UIImageLoader();
	Image_passDiffcult.name="Image_passDiffcult";
	Image_passDiffcult.init(infos[3].obj);
	registChild(Image_passDiffcult);
	Image_giftBox=new ShineEngine.UIImage();
	Image_giftBox.name="Image_giftBox";
	Image_giftBox.init(infos[4].obj);
	registChild(Image_giftBox);
	Image_diffcult=new ShineEngine.UIImage();
	Image_diffcult.name="Image_diffcult";
	Image_diffcult.init(infos[5].obj);
	registChild(Image_diffcult);
	Image_check=new ShineEngine.UIImage();
	Image_check.name="Image_check";
	Image_check.init(infos[6].obj);
	registChild(Image_check);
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

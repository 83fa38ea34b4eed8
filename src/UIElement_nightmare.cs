/// <summary>
/// Binds the 22 exported objects of a prefab, slots 0 to 21, to public wrapper fields in a single
/// init pass. After the base init, it reads the exports array from the GameObject's
/// UIElementComponent. For each slot in order it builds the declared wrapper type, names it,
/// initialises it on that slot's object and registers it as a child. The slot index is the sole
/// link between a field and its object.
/// </summary>
public class UIElement_nightmare:ShineEngine.UIElement
{
	public ShineEngine.UIButton reward0;
	public ShineEngine.UIButton reward1;
	public ShineEngine.UIButton reward2;
	public ShineEngine.UISkeletonGraphic Image_star1;
	public ShineEngine.UISkeletonGraphic Image_star2;
	public ShineEngine.UIText Text_own;
	public ShineEngine.UIText Text_own1;
	public ShineEngine.UIText Text_own2;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject progress;
	public ShineEngine.UIObject progress_mask;
	public ShineEngine.UIImage progress_fill;
	public ShineEngine.UIObject star;
	public ShineEngine.UIText Text_tips;
	public ShineEngine.UIObject tips;
	public ShineEngine.UIImage close;
	public ShineEngine.UIImage open;
	public ShineEngine.UIImage close1;
	public ShineEngine.UIImage open1;
	public ShineEngine.UIImage close2;
	public ShineEngine.UIImage open2;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	// Fewer than 22 exports makes a slot access throw IndexOutOfRangeException part-way, leaving
	// the fields from that slot onward unset; a missing UIElementComponent makes the exports read
	// throw.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	// reward0 to reward2 occupy slots 0 to 2 as UIButtons.
	reward0=new ShineEngine.UIButton();
	reward0.name= "reward0";
	reward0.init(infos[0].obj);
	registChild(reward0);
	
	reward1=new ShineEngine.UIButton();
	reward1.name= "reward1";
	reward1.init(infos[1].obj);
	registChild(reward1);
	
	reward2=new ShineEngine.UIButton();
	reward2.name= "reward2";
	reward2.init(infos[2].obj);
	registChild(reward2);
	
	// Image_star1 and Image_star2 are built as UISkeletonGraphic wrappers, not UIImage, because
	// the declared field type picks the wrapper.
	Image_star1=new ShineEngine.UISkeletonGraphic();
	Image_star1.name= "Image_star1";
	Image_star1.init(infos[3].obj);
	registChild(Image_star1);
	
	Image_star2=new ShineEngine.UISkeletonGraphic();
	Image_star2.name= "Image_star2";
	Image_star2.init(infos[4].obj);
	registChild(Image_star2);
	
	Text_own=new ShineEngine.UIText();
	Text_own.name= "Text_own";
	Text_own.init(infos[5].obj);
	registChild(Text_own);
	
	Text_own1=new ShineEngine.UIText();
	Text_own1.name= "Text_own1";
	Text_own1.init(infos[6].obj);
	registChild(Text_own1);
	
	Text_own2=new ShineEngine.UIText();
	Text_own2.name= "Text_own2";
	Text_own2.init(infos[7].obj);
	registChild(Text_own2);
	
	Button_close=new ShineEngine.UIButton();
	Button_close.name= "Button_close";
	Button_close.init(infos[8].obj);
	registChild(Button_close);
	
	top=new ShineEngine.UIObject();
	top.name= "top";
	top.init(infos[9].obj);
	registChild(top);
	
	progress=new ShineEngine.UIObject();
	progress.name= "progress";
	progress.init(infos[10].obj);
	registChild(progress);
	
	progress_mask=new ShineEngine.UIObject();
	progress_mask.name= "progress_mask";
	progress_mask.init(infos[11].obj);
	registChild(progress_mask);
	
	progress_fill=new ShineEngine.UIImage();
	progress_fill.name= "progress_fill";
	progress_fill.init(infos[12].obj);
	registChild(progress_fill);
	
	star=new ShineEngine.UIObject();
	star.name= "star";
	star.init(infos[13].obj);
	registChild(star);
	
	Text_tips=new ShineEngine.UIText();
	Text_tips.name= "Text_tips";
	Text_tips.init(infos[14].obj);
	registChild(Text_tips);
	
	tips=new ShineEngine.UIObject();
	tips.name= "tips";
	tips.init(infos[15].obj);
	registChild(tips);
	
	// The close and open images alternate from slot 16: close 16, open 17, close1 18, open1 19,
	// close2 20, open2 21.
	close=new ShineEngine.UIImage();
	close.name= "close";
	close.init(infos[16].obj);
	registChild(close);
	
	open=new ShineEngine.UIImage();
	open.name= "open";
	open.init(infos[17].obj);
	registChild(open);
	
	close1=new ShineEngine.UIImage();
	close1.name= "close1";
	close1.init(infos[18].obj);
	registChild(close1);
	
	open1=new ShineEngine.UIImage();
	open1.name= "open1";
	open1.init(infos[19].obj);
	registChild(open1);
	
	close2=new ShineEngine.UIImage();
	close2.name= "close2";
	close2.init(infos[20].obj);
	registChild(close2);
	
	open2=new ShineEngine.UIImage();
	open2.name= "open2";
	open2.init(infos[21].obj);
	registChild(open2);
	
	}
}

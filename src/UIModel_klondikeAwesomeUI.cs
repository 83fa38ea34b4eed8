/// <summary>
/// Binds a prefab's exported objects to typed UI wrapper fields. init runs the base setup first,
/// then reads the exports array from the UIElementComponent on the object's transform. It then
/// fills each field from a fixed array index: four UIElement_battlePassShop children, then images,
/// texts, buttons, plain objects and an image loader. The array order is the only link between a
/// field and its object.
/// </summary>
public class UIModel_klondikeAwesomeUI:ShineEngine.UIModel
{
	/// <summary>
	/// The four battlePassShop fields take export slots 0 to 3 in order, and each gets its own
	/// UIElement_battlePassShop instance.
	/// </summary>
	public UIElement_battlePassShop battlePassShop0;
	
	public UIElement_battlePassShop battlePassShop1;
	
	public UIElement_battlePassShop battlePassShop2;
	
	public UIElement_battlePassShop battlePassShop3;
	
	public ShineEngine.UIImage Image_extra;
	
	public ShineEngine.UIText Text_extra;
	
	public ShineEngine.UIButton Button_receive;
	
	public ShineEngine.UIText Text_tap;
	
	public ShineEngine.UIButton adBtn;
	
	public ShineEngine.UIText Text_item_num;
	
	public ShineEngine.UIText Text_ad;
	
	public ShineEngine.UIObject animator;
	
	public ShineEngine.UIObject coin;
	
	public ShineEngine.UIImageLoader adIcon;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null when the component is absent, so the .exports access would
		// then throw. The array needs at least 14 entries (indices 0 to 13), or a later read
		// throws IndexOutOfRangeException.
		ShineEngine.ElementInfo[] exportInfos=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		// Every child goes through the same steps: create, name, init with its fixed slot,
		// register. If the exports array is reordered, wrappers end up bound to other objects
		// without any check here.
		battlePassShop0=new UIElement_battlePassShop();
		battlePassShop0.name="battlePassShop0";
		battlePassShop0.init(exportInfos[0].obj);
		registChild(battlePassShop0);
		battlePassShop1=new UIElement_battlePassShop();
		battlePassShop1.name="battlePassShop1";
		battlePassShop1.init(exportInfos[1].obj);
		registChild(battlePassShop1);
		battlePassShop2=new UIElement_battlePassShop();
		battlePassShop2.name="battlePassShop2";
		battlePassShop2.init(exportInfos[2].obj);
		registChild(battlePassShop2);
		battlePassShop3=new UIElement_battlePassShop();
		battlePassShop3.name="battlePassShop3";
		battlePassShop3.init(exportInfos[3].obj);
		registChild(battlePassShop3);
		Image_extra=new ShineEngine.UIImage();
		Image_extra.name="Image_extra";
		Image_extra.init(exportInfos[4].obj);
		registChild(Image_extra);
		Text_extra=new ShineEngine.UIText();
		Text_extra.name="Text_extra";
		Text_extra.init(exportInfos[5].obj);
		registChild(Text_extra);
		Button_receive=new ShineEngine.UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(exportInfos[6].obj);
		registChild(Button_receive);
		Text_tap=new ShineEngine.UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(exportInfos[7].obj);
		registChild(Text_tap);
		adBtn=new ShineEngine.UIButton();
		adBtn.name="adBtn";
		adBtn.init(exportInfos[8].obj);
		registChild(adBtn);
		Text_item_num=new ShineEngine.UIText();
		Text_item_num.name="Text_item_num";
		Text_item_num.init(exportInfos[9].obj);
		registChild(Text_item_num);
		Text_ad=new ShineEngine.UIText();
		Text_ad.name="Text_ad";
		Text_ad.init(exportInfos[10].obj);
		registChild(Text_ad);
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exportInfos[11].obj);
		registChild(animator);
		coin=new ShineEngine.UIObject();
		coin.name="coin";
		coin.init(exportInfos[12].obj);
		registChild(coin);
		// adIcon reads the last slot used here, 13, and is an image loader rather than a plain
		// image.
		adIcon=new ShineEngine.UIImageLoader();
		adIcon.name="adIcon";
		adIcon.init(exportInfos[13].obj);
		registChild(adIcon);
	}
}

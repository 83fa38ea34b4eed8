/// <summary>
/// Binds five children to exports 0 to 4 of a GameObject's UIElementComponent, namely btn,
/// img_Icon, img_lock, img_piece and eff_Star. Each is created, named, initialised with its entry's
/// object and registered in that order.
/// </summary>
public class UIElement_thePuzzleItem:ShineEngine.UIElement
{
    public ShineEngine.UIButton btn;
    public ShineEngine.UIImageLoader img_Icon;
    public ShineEngine.UIImage img_lock;
    public ShineEngine.UIObject img_piece;
    public ShineEngine.UIObject eff_Star;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// An exports array of fewer than five entries throws at the first missing index.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	btn=new ShineEngine.UIButton();
	btn.name="btn";
	btn.init(infos[0].obj);
	registChild(btn);
	img_Icon=new ShineEngine.UIImageLoader();
	img_Icon.name="img_Icon";
	img_Icon.init(infos[1].obj);
	registChild(img_Icon);
	img_lock=new ShineEngine.UIImage();
	img_lock.name="img_lock";
	img_lock.init(infos[2].obj);
	registChild(img_lock);
	img_piece=new ShineEngine.UIObject();
	img_piece.name="img_piece";
	img_piece.init(infos[3].obj);
	registChild(img_piece);
	eff_Star=new ShineEngine.UIObject();
	eff_Star.name="eff_Star";
	eff_Star.init(infos[4].obj);
	registChild(eff_Star);
}
}

/// <summary>
/// Connects ten children to the exports of a GameObject's UIElementComponent by position, from
/// btn_play at index 0 to img_badge at index 9. img_puzzle and img_line are UIRawImageLoader
/// wrappers rather than UIImageLoader, and four of the fields are buttons. Each child is built,
/// named, initialised with its entry's object and registered before the next.
/// </summary>
public class UIElement_thePuzzle:ShineEngine.UIElement
{
    public ShineEngine.UIButton btn_play;
    public ShineEngine.UIRawImageLoader img_puzzle;
    public ShineEngine.UIText txt_name;
    public ShineEngine.UIRawImageLoader img_line;
    public ShineEngine.UIText txt_percent;
    public ShineEngine.UIImage img_progress;
    public ShineEngine.UIButton btn_gift;
    public ShineEngine.UIButton btn_mask;
    public ShineEngine.UIButton btn_enter;
    public ShineEngine.UIImage img_badge;
public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	// Indices 0 through 9 are read, so the exports array needs at least ten entries. Otherwise
	// init throws partway, with the earlier children already registered.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent< ShineEngine.UIElementComponent>().exports;
	btn_play=new ShineEngine.UIButton();
	btn_play.name="btn_play";
	btn_play.init(infos[0].obj);
	registChild(btn_play);
	img_puzzle=new ShineEngine.UIRawImageLoader();
	img_puzzle.name="img_puzzle";
	img_puzzle.init(infos[1].obj);
	registChild(img_puzzle);
	txt_name=new ShineEngine.UIText();
	txt_name.name="txt_name";
	txt_name.init(infos[2].obj);
	registChild(txt_name);
	img_line=new ShineEngine.UIRawImageLoader();
	img_line.name="img_line";
	img_line.init(infos[3].obj);
	registChild(img_line);
	txt_percent=new ShineEngine.UIText();
	txt_percent.name="txt_percent";
	txt_percent.init(infos[4].obj);
	registChild(txt_percent);
	img_progress=new ShineEngine.UIImage();
	img_progress.name="img_progress";
	img_progress.init(infos[5].obj);
	registChild(img_progress);
	btn_gift=new ShineEngine.UIButton();
	btn_gift.name="btn_gift";
	btn_gift.init(infos[6].obj);
	registChild(btn_gift);
	// btn_gift, btn_mask and btn_enter occupy consecutive entries 6, 7 and 8 and have the same
	// wrapper type, so a reordering there would raise no type error.
	btn_mask=new ShineEngine.UIButton();
	btn_mask.name="btn_mask";
	btn_mask.init(infos[7].obj);
	registChild(btn_mask);
	btn_enter=new ShineEngine.UIButton();
	btn_enter.name="btn_enter";
	btn_enter.init(infos[8].obj);
	registChild(btn_enter);
	img_badge=new ShineEngine.UIImage();
	img_badge.name="img_badge";
	img_badge.init(infos[9].obj);
	registChild(img_badge);
}
}

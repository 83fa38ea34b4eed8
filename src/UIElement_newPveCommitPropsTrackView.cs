/// <summary>
/// Binds 23 exported objects of a prefab, slots 0 to 22, to typed public fields. init runs the base
/// init, reads the exports array from the UIElementComponent on the same GameObject, and for each
/// slot in fixed order creates the field's wrapper, names it, initialises it on that slot's object
/// and registers it as a child. The slot index is the only link between a field and a prefab
/// object, so reordering exports rebinds fields to other objects.
/// </summary>
public class UIElement_newPveCommitPropsTrackView:ShineEngine.UIElement
{
	public ShineEngine.UIImage bg;
	public ShineEngine.UIImageLoader playerImg;
	public ShineEngine.UIImageLoader border;
	public ShineEngine.UIObject effect;
	public ShineEngine.UIImageLoader ranking_bg;
	public ShineEngine.UIText rankTxt;
	public ShineEngine.UIImage Image_score;
	public ShineEngine.UIText Text_score;
	public ShineEngine.UIButton head;
	public ShineEngine.UIObject score;
	public ShineEngine.UIImageLoader gift;
	public ShineEngine.UIImage bg1;
	public ShineEngine.UIImage bg2;
	public ShineEngine.UIImage bg3;
	public ShineEngine.UIImage bg4;
	public ShineEngine.UIText Text_name1;
	public ShineEngine.UIText Text_name2;
	public ShineEngine.UIText Text_name3;
	public ShineEngine.UIText Text_name4;
	public ShineEngine.UIImage first;
	public ShineEngine.UIObject scoreAnctor;
	public ShineEngine.UIObject eff_guangdian;
	public ShineEngine.UIObject eff_saoguang;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	// GetComponent returns null when the component is absent, so reading exports then throws; with
	// fewer than 23 entries, the first missing index throws IndexOutOfRangeException and the
	// fields from that slot on stay unset.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	// Every block repeats these four steps, so adding a part needs a new field, a new block and a
	// matching export slot.
	bg=new ShineEngine.UIImage();
	bg.name= "bg";
	bg.init(infos[0].obj);
	registChild(bg);
	
	playerImg=new ShineEngine.UIImageLoader();
	playerImg.name= "playerImg";
	playerImg.init(infos[1].obj);
	registChild(playerImg);
	
	border=new ShineEngine.UIImageLoader();
	border.name= "border";
	border.init(infos[2].obj);
	registChild(border);
	
	// effect is a plain UIObject; the declared field type, not the name, picks which wrapper init
	// runs on the slot's object.
	effect=new ShineEngine.UIObject();
	effect.name= "effect";
	effect.init(infos[3].obj);
	registChild(effect);
	
	ranking_bg=new ShineEngine.UIImageLoader();
	ranking_bg.name= "ranking_bg";
	ranking_bg.init(infos[4].obj);
	registChild(ranking_bg);
	
	rankTxt=new ShineEngine.UIText();
	rankTxt.name= "rankTxt";
	rankTxt.init(infos[5].obj);
	registChild(rankTxt);
	
	Image_score=new ShineEngine.UIImage();
	Image_score.name= "Image_score";
	Image_score.init(infos[6].obj);
	registChild(Image_score);
	
	Text_score=new ShineEngine.UIText();
	Text_score.name= "Text_score";
	Text_score.init(infos[7].obj);
	registChild(Text_score);
	
	// head is this element's only UIButton.
	head=new ShineEngine.UIButton();
	head.name= "head";
	head.init(infos[8].obj);
	registChild(head);
	
	score=new ShineEngine.UIObject();
	score.name= "score";
	score.init(infos[9].obj);
	registChild(score);
	
	gift=new ShineEngine.UIImageLoader();
	gift.name= "gift";
	gift.init(infos[10].obj);
	registChild(gift);
	
	// bg1 to bg4 and Text_name1 to Text_name4 fill consecutive slots 11 to 18 in numeric order.
	bg1=new ShineEngine.UIImage();
	bg1.name= "bg1";
	bg1.init(infos[11].obj);
	registChild(bg1);
	
	bg2=new ShineEngine.UIImage();
	bg2.name= "bg2";
	bg2.init(infos[12].obj);
	registChild(bg2);
	
	bg3=new ShineEngine.UIImage();
	bg3.name= "bg3";
	bg3.init(infos[13].obj);
	registChild(bg3);
	
	bg4=new ShineEngine.UIImage();
	bg4.name= "bg4";
	bg4.init(infos[14].obj);
	registChild(bg4);
	
	Text_name1=new ShineEngine.UIText();
	Text_name1.name= "Text_name1";
	Text_name1.init(infos[15].obj);
	registChild(Text_name1);
	
	Text_name2=new ShineEngine.UIText();
	Text_name2.name= "Text_name2";
	Text_name2.init(infos[16].obj);
	registChild(Text_name2);
	
	Text_name3=new ShineEngine.UIText();
	Text_name3.name= "Text_name3";
	Text_name3.init(infos[17].obj);
	registChild(Text_name3);
	
	Text_name4=new ShineEngine.UIText();
	Text_name4.name= "Text_name4";
	Text_name4.init(infos[18].obj);
	registChild(Text_name4);
	
	first=new ShineEngine.UIImage();
	first.name= "first";
	first.init(infos[19].obj);
	registChild(first);
	
	scoreAnctor=new ShineEngine.UIObject();
	scoreAnctor.name= "scoreAnctor";
	scoreAnctor.init(infos[20].obj);
	registChild(scoreAnctor);
	
	eff_guangdian=new ShineEngine.UIObject();
	eff_guangdian.name= "eff_guangdian";
	eff_guangdian.init(infos[21].obj);
	registChild(eff_guangdian);
	
	eff_saoguang=new ShineEngine.UIObject();
	eff_saoguang.name= "eff_saoguang";
	eff_saoguang.init(infos[22].obj);
	registChild(eff_saoguang);
	
	}
}

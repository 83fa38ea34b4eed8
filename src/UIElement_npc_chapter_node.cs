/*
 * Binds the chapter-node prefab's widgets to typed wrapper fields so other code can drive them
 * through those fields. init runs the base setup first. It then reads the exports array from the
 * UIElementComponent on the same GameObject and wraps sixteen entries in field order. Each entry
 * is created, named after its field, initialized on its exported object and passed to registChild.
 * The fields start null and are filled by init.
 */
using ShineEngine;

/// <summary>
/// 章节界面(自动生成)
/// </summary>
public class UIElement_npc_chapter_node:UIElement
{
	///<summary>
	///组件
	///</summary>
	public UIImageLoader chapter_bg;
	/// <summary>
	/// Wrapped from exports[1]; it has no description of its own.
	/// </summary>
	public UIImage mask;
	///<summary>
	///解锁条件
	///</summary>
	public UIText unlockCondition;
	///<summary>
	///章节名
	///</summary>
	public UIText name;
	///<summary>
	///遮罩文本背景
	///</summary>
	public UIImage text_bg;
	///<summary>
	///操作热区
	///</summary>
	public UIButton bg;
	/// <summary>
	/// star, star_num and txt_Score are bound to exports[6], exports[7] and exports[8], in that
	/// order.
	/// </summary>
	public UIImage star;
	public UIText star_num;
	public UIText txt_Score;
	/// <summary>
	/// Held as a plain UIObject at exports[9], not as an image or text wrapper.
	/// </summary>
	public UIObject seasonUrge;
	///<summary>
	///收藏数量
	///</summary>
	public UIText season_text_urgeNum;
	///<summary>
	///文本（收藏次数）
	///</summary>
	public UIText season_text_tips;
	///<summary>
	///文本（活动期间累计收藏次数）
	///</summary>
	public UIText season_text_bottom;
	public UIButton season_btn_urge;
	///<summary>
	///金钱npc关卡(当1档) 金钱花费
	///</summary>
	public UIText season_cost;
	///<summary>
	///金钱npc关卡(当1档) 金钱图标
	///</summary>
	public UIImageLoader season_img_cost;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// Runs before the exports lookup, so the base element is set up on obj before any child is
		// registered.
		base.init(obj);
		
		// Array position is the only link between a prefab object and a field, so a changed export
		// order binds widgets to the wrong fields. Fewer than 16 entries makes infos[15] throw. If
		// obj has no UIElementComponent, the .exports access throws.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		chapter_bg=new UIImageLoader();
		chapter_bg.name="chapter_bg";
		chapter_bg.init(infos[0].obj);
		registChild(chapter_bg);
		
		mask=new UIImage();
		mask.name="mask";
		mask.init(infos[1].obj);
		registChild(mask);
		
		unlockCondition=new UIText();
		unlockCondition.name="unlockCondition";
		unlockCondition.init(infos[2].obj);
		registChild(unlockCondition);
		
		// Inside this class, name resolves to the UIText field declared above, so name.name sets
		// that text widget's own name.
		name=new UIText();
		name.name="name";
		name.init(infos[3].obj);
		registChild(name);
		
		text_bg=new UIImage();
		text_bg.name="text_bg";
		text_bg.init(infos[4].obj);
		registChild(text_bg);
		
		bg=new UIButton();
		bg.name="bg";
		bg.init(infos[5].obj);
		registChild(bg);
		
		star=new UIImage();
		star.name="star";
		star.init(infos[6].obj);
		registChild(star);
		
		star_num=new UIText();
		star_num.name="star_num";
		star_num.init(infos[7].obj);
		registChild(star_num);
		
		txt_Score=new UIText();
		txt_Score.name="txt_Score";
		txt_Score.init(infos[8].obj);
		registChild(txt_Score);
		
		seasonUrge=new UIObject();
		seasonUrge.name="seasonUrge";
		seasonUrge.init(infos[9].obj);
		registChild(seasonUrge);
		
		season_text_urgeNum=new UIText();
		season_text_urgeNum.name="season_text_urgeNum";
		season_text_urgeNum.init(infos[10].obj);
		registChild(season_text_urgeNum);
		
		season_text_tips=new UIText();
		season_text_tips.name="season_text_tips";
		season_text_tips.init(infos[11].obj);
		registChild(season_text_tips);
		
		season_text_bottom=new UIText();
		season_text_bottom.name="season_text_bottom";
		season_text_bottom.init(infos[12].obj);
		registChild(season_text_bottom);
		
		season_btn_urge=new UIButton();
		season_btn_urge.name="season_btn_urge";
		season_btn_urge.init(infos[13].obj);
		registChild(season_btn_urge);
		
		season_cost=new UIText();
		season_cost.name="season_cost";
		season_cost.init(infos[14].obj);
		registChild(season_cost);
		
		season_img_cost=new UIImageLoader();
		season_img_cost.name="season_img_cost";
		season_img_cost.init(infos[15].obj);
		registChild(season_img_cost);
		
	}
}

/*
 * Binds a prefab's exported child objects to typed wrapper fields. init reads the exports array
 * from the UIElementComponent on the given GameObject. For each field in turn it creates the
 * wrapper, names it, initializes it on the export at a fixed index, and registers it as a child.
 * The mapping is purely positional, so the prefab must list these 21 objects in exactly this
 * order.
 */
using ShineEngine;

/// <summary>
/// 组件UIElement_commonRankItem
/// </summary>
public class UIElement_commonRankItem:UIElement
{
	/// <summary>
	/// Each public field stays null until init runs, so callers must not touch them earlier.
	/// </summary>
	public UIImage bg;
	public UIImageLoader playerImg;
	public UIImageLoader border;
	public UIObject effect;
	public UIImageLoader ranking_bg;
	public UIText rankTxt;
	public UIImage Image_score;
	public UIText Text_score;
	public UIButton head;
	public UIObject score;
	public UIImageLoader gift;
	public UIImage bg1;
	public UIImage bg2;
	public UIImage bg3;
	public UIImage bg4;
	public UIText Text_name1;
	public UIText Text_name2;
	public UIText Text_name3;
	public UIText Text_name4;
	public UIImage first;
	public UIObject scoreAnctor;

	/// <summary>
	/// obj must carry the UIElementComponent, since every child is resolved through its exports.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base init runs first, so this element is set up on obj before any child is
		// registered under it.
		base.init(obj);
		// Indexes 0 through 20 are read below. An array with fewer than 21 entries throws at the
		// first missing index, and the earlier children stay registered.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		bg=new UIImage();
		bg.name="bg";
		bg.init(exports[0].obj);
		registChild(bg);
		playerImg=new UIImageLoader();
		playerImg.name="playerImg";
		playerImg.init(exports[1].obj);
		registChild(playerImg);
		border=new UIImageLoader();
		border.name="border";
		border.init(exports[2].obj);
		registChild(border);
		effect=new UIObject();
		effect.name="effect";
		effect.init(exports[3].obj);
		registChild(effect);
		ranking_bg=new UIImageLoader();
		ranking_bg.name="ranking_bg";
		ranking_bg.init(exports[4].obj);
		registChild(ranking_bg);
		rankTxt=new UIText();
		rankTxt.name="rankTxt";
		rankTxt.init(exports[5].obj);
		registChild(rankTxt);
		Image_score=new UIImage();
		Image_score.name="Image_score";
		Image_score.init(exports[6].obj);
		registChild(Image_score);
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(exports[7].obj);
		registChild(Text_score);
		head=new UIButton();
		head.name="head";
		head.init(exports[8].obj);
		registChild(head);
		score=new UIObject();
		score.name="score";
		score.init(exports[9].obj);
		registChild(score);
		gift=new UIImageLoader();
		gift.name="gift";
		gift.init(exports[10].obj);
		registChild(gift);
		bg1=new UIImage();
		bg1.name="bg1";
		bg1.init(exports[11].obj);
		registChild(bg1);
		bg2=new UIImage();
		bg2.name="bg2";
		bg2.init(exports[12].obj);
		registChild(bg2);
		bg3=new UIImage();
		bg3.name="bg3";
		bg3.init(exports[13].obj);
		registChild(bg3);
		bg4=new UIImage();
		bg4.name="bg4";
		bg4.init(exports[14].obj);
		registChild(bg4);
		Text_name1=new UIText();
		Text_name1.name="Text_name1";
		Text_name1.init(exports[15].obj);
		registChild(Text_name1);
		Text_name2=new UIText();
		Text_name2.name="Text_name2";
		Text_name2.init(exports[16].obj);
		registChild(Text_name2);
		Text_name3=new UIText();
		Text_name3.name="Text_name3";
		Text_name3.init(exports[17].obj);
		registChild(Text_name3);
		Text_name4=new UIText();
		Text_name4.name="Text_name4";
		Text_name4.init(exports[18].obj);
		registChild(Text_name4);
		first=new UIImage();
		first.name="first";
		first.init(exports[19].obj);
		registChild(first);
		// scoreAnctor takes the last slot, index 20. A new field needs the next index and a
		// matching prefab export.
		scoreAnctor=new UIObject();
		scoreAnctor.name="scoreAnctor";
		scoreAnctor.init(exports[20].obj);
		registChild(scoreAnctor);
	}
}

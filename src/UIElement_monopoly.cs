/*
 * Binds twenty-one exported children of a monopoly player element, slots 0 to 20, to typed
 * wrappers in declaration order. The player picture, frame, rank background and gift use
 * UIImageLoader. bg, bg1 to bg4 and first use UIImage, texts use UIText, and effect, score and
 * scoreAnctor are plain UIObject containers. Every field follows the same steps: create the
 * wrapper, name it, init it on its slot object and register it as a child.
 */
using ShineEngine;


/// <summary>
/// 大富翁
/// </summary>
public class UIElement_monopoly:UIElement
{
	/** 头像框 */
	public UIImage bg;
	/** 头像 */
	public UIImageLoader playerImg;
	/** 这是个图片加载 */
	public UIImageLoader border;
	/** 这是个容器 */
	public UIObject effect;
	/** 背景 */
	public UIImageLoader ranking_bg;
	/** 名次 */
	public UIText rankTxt;
	/** 使用金币或钻石的图标 */
	public UIImage Image_score;
	/** 使用的道具数量 */
	public UIText Text_score;
	/** 这是个按钮 */
	public UIButton head;
	/** 这是个UIObject */
	public UIObject score;
	/** 宝箱 */
	public UIImageLoader gift;
	/** 这是个图片 */
	public UIImage bg1;
	/** 这是个图片 */
	public UIImage bg2;
	/** 这是个图片 */
	public UIImage bg3;
	/** 这是个图片 */
	public UIImage bg4;
	/** 这是个文本 */
	public UIText Text_name1;
	/** 这是个文本 */
	public UIText Text_name2;
	/** 这是个文本 */
	public UIText Text_name3;
	/** 这是个文本 */
	public UIText Text_name4;
	/** 这是个图片 */
	public UIImage first;
	/** 这是个锚点 */
	public UIObject scoreAnctor;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// bg1 to bg4 sit at slots 11 to 14 and Text_name1 to Text_name4 at 15 to 18, so bgN reads
		// slot 10 + N and Text_nameN reads slot 14 + N; for example, bg3 reads 13 and Text_name3
		// reads 17. Inserting an export before slot 20 shifts all later bindings, and fewer than
		// 21 entries throws.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		bg=new UIImage();
		bg.name="bg";
		bg.init(list[0].obj);
		registChild(bg);
		playerImg=new UIImageLoader();
		playerImg.name="playerImg";
		playerImg.init(list[1].obj);
		registChild(playerImg);
		border=new UIImageLoader();
		border.name="border";
		border.init(list[2].obj);
		registChild(border);
		effect=new UIObject();
		effect.name="effect";
		effect.init(list[3].obj);
		registChild(effect);
		ranking_bg=new UIImageLoader();
		ranking_bg.name="ranking_bg";
		ranking_bg.init(list[4].obj);
		registChild(ranking_bg);
		rankTxt=new UIText();
		rankTxt.name="rankTxt";
		rankTxt.init(list[5].obj);
		registChild(rankTxt);
		Image_score=new UIImage();
		Image_score.name="Image_score";
		Image_score.init(list[6].obj);
		registChild(Image_score);
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(list[7].obj);
		registChild(Text_score);
		head=new UIButton();
		head.name="head";
		head.init(list[8].obj);
		registChild(head);
		// score at slot 9 is the container object, separate from Image_score at slot 6 and
		// Text_score at slot 7.
		score=new UIObject();
		score.name="score";
		score.init(list[9].obj);
		registChild(score);
		gift=new UIImageLoader();
		gift.name="gift";
		gift.init(list[10].obj);
		registChild(gift);
		bg1=new UIImage();
		bg1.name="bg1";
		bg1.init(list[11].obj);
		registChild(bg1);
		bg2=new UIImage();
		bg2.name="bg2";
		bg2.init(list[12].obj);
		registChild(bg2);
		bg3=new UIImage();
		bg3.name="bg3";
		bg3.init(list[13].obj);
		registChild(bg3);
		bg4=new UIImage();
		bg4.name="bg4";
		bg4.init(list[14].obj);
		registChild(bg4);
		Text_name1=new UIText();
		Text_name1.name="Text_name1";
		Text_name1.init(list[15].obj);
		registChild(Text_name1);
		Text_name2=new UIText();
		Text_name2.name="Text_name2";
		Text_name2.init(list[16].obj);
		registChild(Text_name2);
		Text_name3=new UIText();
		Text_name3.name="Text_name3";
		Text_name3.init(list[17].obj);
		registChild(Text_name3);
		Text_name4=new UIText();
		Text_name4.name="Text_name4";
		Text_name4.init(list[18].obj);
		registChild(Text_name4);
		first=new UIImage();
		first.name="first";
		first.init(list[19].obj);
		registChild(first);
		scoreAnctor=new UIObject();
		scoreAnctor.name="scoreAnctor";
		scoreAnctor.init(list[20].obj);
		registChild(scoreAnctor);
	}
}

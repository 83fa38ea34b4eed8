/*
 * Binds the exported objects of one screen prefab to typed wrapper fields. The init method reads
 * the exports array from the root's UIElementComponent and takes 30 entries by fixed position.
 * These cover the close button and bars, the video area, the question with two answers, the
 * background and hero images, the face, hair and body buttons, and the game-over, retry, gold and
 * tips groups. Each wrapper is created, named after its field, bound to its exported object and
 * registered as a child of this model. The fields are unset until init has run.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 海蜂答题(UIModel)
/// </summary>
public class UIModel_nightmareChooseUI : UIModel
{
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public UIButton Button_close;
	/// <summary>
	/// 底部按钮
	/// </summary>
	public UIObject bottom;
	/// <summary>
	/// 顶部栏
	/// </summary>
	public UIObject top;
	/// <summary>
	/// 货币栏
	/// </summary>
	public UIElement_commonResourceColumn commonResourceColumn;
	/// <summary>
	/// 视频
	/// </summary>
	public UIObject video;
	/// <summary>
	/// 视频播放
	/// </summary>
	public UIElement_videoComponent videoComponent;
	/// <summary>
	/// question
	/// </summary>
	public UIObject question;
	/// <summary>
	/// 问题描述
	/// </summary>
	public UIText Text_question;
	/// <summary>
	/// 选项1
	/// </summary>
	public UIButton Button_answer1;
	/// <summary>
	/// 选项2
	/// </summary>
	public UIButton Button_answer2;
	/// <summary>
	/// npc
	/// </summary>
	public UIObject npc;
	/// <summary>
	/// 背景图
	/// </summary>
	public UIRawImageLoader background;
	/// <summary>
	/// 主角图
	/// </summary>
	public UIRawImage hero;
	/// <summary>
	/// 选择
	/// </summary>
	public UIObject select;
	/// <summary>
	/// 面
	/// </summary>
	public UIButton Button_face;
	/// <summary>
	/// 头发
	/// </summary>
	public UIButton Button_hair;
	/// <summary>
	/// 身体
	/// </summary>
	public UIButton Button_body;
	/// <summary>
	/// gameOver
	/// </summary>
	public UIObject gameOver;
	/// <summary>
	/// 结束界面
	/// </summary>
	public UIImage Image_gameOver;
	/// <summary>
	/// again
	/// </summary>
	public UIObject again;
	/// <summary>
	/// 再次尝试
	/// </summary>
	public UIButton Button_again;
	/// <summary>
	/// 按钮
	/// </summary>
	public UIImage Image_ad;
	/// <summary>
	/// 金币获得表现
	/// </summary>
	public UIObject goldRoot;
	/// <summary>
	/// 金币图标
	/// </summary>
	public UIImageLoader Image_gold;
	/// <summary>
	/// 金币数
	/// </summary>
	public UIText Text_gold;
	/// <summary>
	/// 结束
	/// </summary>
	public UIText Text_over;
	/// <summary>
	/// tips
	/// </summary>
	public UIObject tips;
	/// <summary>
	/// 结算消息
	/// </summary>
	public UIText Text_tips;
	/// <summary>
	/// 结束点击
	/// </summary>
	public UIButton Button_over;
	/// <summary>
	/// 高亮特效
	/// </summary>
	public UIObject effect_over;

	/// <summary>
	/// Expects the prefab root whose export list holds at least 30 entries in the order below. A
	/// shorter list throws an IndexOutOfRangeException at the first missing index, after the
	/// earlier wrappers have been registered.
	/// </summary>
	public override void init(GameObject obj)
	{
		// The base model setup on the root runs before any child wrapper is built.
		base.init(obj);

		// Positions are fixed slots that must match the prefab's export order. Adding an export at
		// index 4, for example, would shift video and every later field by one unless each index
		// below is raised to match.
		ElementInfo[] elements=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every block repeats the same steps: construct, name after the field, bind to the slot's
		// object, register as a child.
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(elements[0].obj);
		registChild(Button_close);
		
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(elements[1].obj);
		registChild(bottom);
		
		top=new UIObject();
		top.name="top";
		top.init(elements[2].obj);
		registChild(top);
		
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(elements[3].obj);
		registChild(commonResourceColumn);
		
		video=new UIObject();
		video.name="video";
		video.init(elements[4].obj);
		registChild(video);
		
		videoComponent=new UIElement_videoComponent();
		videoComponent.name="videoComponent";
		videoComponent.init(elements[5].obj);
		registChild(videoComponent);
		
		question=new UIObject();
		question.name="question";
		question.init(elements[6].obj);
		registChild(question);
		
		Text_question=new UIText();
		Text_question.name="Text_question";
		Text_question.init(elements[7].obj);
		registChild(Text_question);
		
		// The two answer buttons sit at slots 8 and 9, so answer n is at index 7+n.
		Button_answer1=new UIButton();
		Button_answer1.name="Button_answer1";
		Button_answer1.init(elements[8].obj);
		registChild(Button_answer1);
		
		Button_answer2=new UIButton();
		Button_answer2.name="Button_answer2";
		Button_answer2.init(elements[9].obj);
		registChild(Button_answer2);
		
		npc=new UIObject();
		npc.name="npc";
		npc.init(elements[10].obj);
		registChild(npc);
		
		// background at slot 11 uses the loader raw-image wrapper. hero at slot 12 uses the plain
		// UIRawImage wrapper.
		background=new UIRawImageLoader();
		background.name="background";
		background.init(elements[11].obj);
		registChild(background);
		
		hero=new UIRawImage();
		hero.name="hero";
		hero.init(elements[12].obj);
		registChild(hero);
		
		select=new UIObject();
		select.name="select";
		select.init(elements[13].obj);
		registChild(select);
		
		// The face, hair and body buttons fill slots 14 to 16, directly after the select container
		// at 13.
		Button_face=new UIButton();
		Button_face.name="Button_face";
		Button_face.init(elements[14].obj);
		registChild(Button_face);
		
		Button_hair=new UIButton();
		Button_hair.name="Button_hair";
		Button_hair.init(elements[15].obj);
		registChild(Button_hair);
		
		Button_body=new UIButton();
		Button_body.name="Button_body";
		Button_body.init(elements[16].obj);
		registChild(Button_body);
		
		gameOver=new UIObject();
		gameOver.name="gameOver";
		gameOver.init(elements[17].obj);
		registChild(gameOver);
		
		Image_gameOver=new UIImage();
		Image_gameOver.name="Image_gameOver";
		Image_gameOver.init(elements[18].obj);
		registChild(Image_gameOver);
		
		again=new UIObject();
		again.name="again";
		again.init(elements[19].obj);
		registChild(again);
		
		Button_again=new UIButton();
		Button_again.name="Button_again";
		Button_again.init(elements[20].obj);
		registChild(Button_again);
		
		// Image_ad sits at slot 21, between the retry button and the gold group. It is wrapped as
		// an image, not as a button.
		Image_ad=new UIImage();
		Image_ad.name="Image_ad";
		Image_ad.init(elements[21].obj);
		registChild(Image_ad);
		
		goldRoot=new UIObject();
		goldRoot.name="goldRoot";
		goldRoot.init(elements[22].obj);
		registChild(goldRoot);
		
		Image_gold=new UIImageLoader();
		Image_gold.name="Image_gold";
		Image_gold.init(elements[23].obj);
		registChild(Image_gold);
		
		Text_gold=new UIText();
		Text_gold.name="Text_gold";
		Text_gold.init(elements[24].obj);
		registChild(Text_gold);
		
		Text_over=new UIText();
		Text_over.name="Text_over";
		Text_over.init(elements[25].obj);
		registChild(Text_over);
		
		tips=new UIObject();
		tips.name="tips";
		tips.init(elements[26].obj);
		registChild(tips);
		
		Text_tips=new UIText();
		Text_tips.name="Text_tips";
		Text_tips.init(elements[27].obj);
		registChild(Text_tips);
		
		Button_over=new UIButton();
		Button_over.name="Button_over";
		Button_over.init(elements[28].obj);
		registChild(Button_over);
		
		// effect_over takes slot 29, the last index read, so the export list must have at least 30
		// entries.
		effect_over=new UIObject();
		effect_over.name="effect_over";
		effect_over.init(elements[29].obj);
		registChild(effect_over);
	}
}

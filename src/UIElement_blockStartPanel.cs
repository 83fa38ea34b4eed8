/*
 * Binds the start panel's exported scene objects to typed wrappers in one pass of init. The
 * exports array from the object's UIElementComponent is read by fixed index, zero through nine, so
 * each field's slot must match the order of that array. If the component is missing, init throws a
 * NullReferenceException; if the array is shorter, it throws an IndexOutOfRangeException. The
 * three stone slots are composite elements whose own init reads a second exports array from their
 * own objects.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_blockStartPanel:UIElement
{
	public UIObject root;
	public UIText Text_title;
	public UIObject gameScore;
	public UIImage Image_scoreIcon;
	public UIText Text_scoreGoal;
	public UIImage bg;
	public UIObject rootBg;
	public UIElement_blockStartStoneItem gameStone1;
	public UIElement_blockStartStoneItem gameStone2;
	public UIElement_blockStartStoneItem gameStone3;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		root=new UIObject();
		root.name="root";
		root.init(infos[0].obj);
		this.registChild(root);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[1].obj);
		this.registChild(Text_title);
		gameScore=new UIObject();
		gameScore.name="gameScore";
		gameScore.init(infos[2].obj);
		this.registChild(gameScore);
		Image_scoreIcon=new UIImage();
		Image_scoreIcon.name="Image_scoreIcon";
		Image_scoreIcon.init(infos[3].obj);
		this.registChild(Image_scoreIcon);
		Text_scoreGoal=new UIText();
		Text_scoreGoal.name="Text_scoreGoal";
		Text_scoreGoal.init(infos[4].obj);
		this.registChild(Text_scoreGoal);
		bg=new UIImage();
		bg.name="bg";
		bg.init(infos[5].obj);
		this.registChild(bg);
		rootBg=new UIObject();
		rootBg.name="rootBg";
		rootBg.init(infos[6].obj);
		this.registChild(rootBg);
		// Building gameStone1 recurses: its init fetches the exports of infos[7].obj, so that
		// object needs its own UIElementComponent, and the same holds for gameStone2 and
		// gameStone3.
		gameStone1=new UIElement_blockStartStoneItem();
		gameStone1.name="gameStone1";
		gameStone1.init(infos[7].obj);
		this.registChild(gameStone1);
		gameStone2=new UIElement_blockStartStoneItem();
		gameStone2.name="gameStone2";
		gameStone2.init(infos[8].obj);
		this.registChild(gameStone2);
		gameStone3=new UIElement_blockStartStoneItem();
		gameStone3.name="gameStone3";
		gameStone3.init(infos[9].obj);
		this.registChild(gameStone3);
	}
}

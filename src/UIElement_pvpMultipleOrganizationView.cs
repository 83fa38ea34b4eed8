/*
 * Binds twelve widgets from exports 0 to 11 after the base setup. They are a gift icon and button,
 * a rank node with its icon and text, a score text, end and start point nodes, progress and
 * background images, and two effect nodes. Each is created, named after its field, initialized on
 * its entry and registered as a child. The fields start null until init runs.
 */
using ShineEngine;

/// <summary>
/// 自动生成
/// </summary>
public class UIElement_pvpMultipleOrganizationView:UIElement
{
	///<summary>
	///图标
	///</summary>
	public UIImageLoader Image_gift;
	///<summary>
	///button
	///</summary>
	public UIButton Button_gift;
	///<summary>
	///彩带节点
	///</summary>
	public UIObject rank;
	///<summary>
	///图标
	///</summary>
	public UIImageLoader Image_rank;
	///<summary>
	///Text
	///</summary>
	public UIText Text_rank;
	///<summary>
	///Text
	///</summary>
	public UIText Text_score;
	///<summary>
	///进度条终点
	///</summary>
	public UIObject endPoint;
	///<summary>
	///进度条起点
	///</summary>
	public UIObject startPoint;
	///<summary>
	///进度条
	///</summary>
	public UIImage Image_progress;
	///<summary>
	///进度条背景
	///</summary>
	public UIImage Image_bg;
	///<summary>
	///进度条底部节点
	///</summary>
	public UIObject effect_bg;
	///<summary>
	///宝箱节点
	///</summary>
	public UIObject effect_box;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Entries must follow field order. endPoint is entry 6 and startPoint is entry 7, so
		// swapping them in the prefab swaps the two fields. Fewer than 12 entries makes infos[11]
		// throw.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_gift=new UIImageLoader();
		Image_gift.name="Image_gift";
		Image_gift.init(infos[0].obj);
		registChild(Image_gift);
		
		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(infos[1].obj);
		registChild(Button_gift);
		
		rank=new UIObject();
		rank.name="rank";
		rank.init(infos[2].obj);
		registChild(rank);
		
		Image_rank=new UIImageLoader();
		Image_rank.name="Image_rank";
		Image_rank.init(infos[3].obj);
		registChild(Image_rank);
		
		Text_rank=new UIText();
		Text_rank.name="Text_rank";
		Text_rank.init(infos[4].obj);
		registChild(Text_rank);
		
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(infos[5].obj);
		registChild(Text_score);
		
		endPoint=new UIObject();
		endPoint.name="endPoint";
		endPoint.init(infos[6].obj);
		registChild(endPoint);
		
		startPoint=new UIObject();
		startPoint.name="startPoint";
		startPoint.init(infos[7].obj);
		registChild(startPoint);
		
		// Image_progress and Image_bg are plain UIImage wrappers, at entries 8 and 9.
		Image_progress=new UIImage();
		Image_progress.name="Image_progress";
		Image_progress.init(infos[8].obj);
		registChild(Image_progress);
		
		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[9].obj);
		registChild(Image_bg);
		
		// effect_bg and effect_box are UIObject nodes at entries 10 and 11, the last two exports
		// read.
		effect_bg=new UIObject();
		effect_bg.name="effect_bg";
		effect_bg.init(infos[10].obj);
		registChild(effect_bg);
		
		effect_box=new UIObject();
		effect_box.name="effect_box";
		effect_box.init(infos[11].obj);
		registChild(effect_box);
		
	}
}

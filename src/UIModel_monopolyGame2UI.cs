/*
 * Binds the Game2 screen prefab to typed wrappers. init reads the root's UIElementComponent
 * exports and fills the 18 fields from slots 0 to 17 in declaration order. Each wrapper is named,
 * initialised on its export's GameObject and registered as a child. The fields are null until init
 * runs, and reordering the prefab's exports shifts every binding that follows.
 */
using ShineEngine;

/// <summary>
/// monopolyGame2UI
/// </summary>
public class UIModel_monopolyGame2UI:UIModel
{ 
	/// <summary>
	/// Bound as a UIImage despite the Button prefix, so this field has no button wrapper.
	/// </summary>
	public UIImage Button_timeUp;
	public UIText scoreCount;
	public UIImageLoader scorerat;
	public UIObject send;
	public UIObject accept;
	public UIObject pool;
	/// <summary>
	/// Only a single fruitItem wrapper is bound. The pool, send and accept areas are bound only as
	/// containers.
	/// </summary>
	public UIImageLoader fruitItem;
	public UIObject drag;
	public UIText title;
	public UIText dse;
	public UIText timeCount;
	public UIImage timeBG;
	/// <summary>
	/// The three countdown texts are exported in descending order: count3 is slot 12 and count1 is
	/// slot 14.
	/// </summary>
	public UIText count3;
	public UIText count2;
	public UIText count1;
	public UIObject acceptBG;
	public UIObject sizeObj;
	public UISkeletonGraphic endEffect;
	
	///<summary>
	/// 构造UI ///
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base model is set up before any child is registered.
		base.init(obj);
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_timeUp=new UIImage();//时间到
		Button_timeUp.name="Button_timeUp";
		Button_timeUp.init(exports[0].obj);
		registChild(Button_timeUp);
		scoreCount=new UIText();//分数
		scoreCount.name="scoreCount";
		scoreCount.init(exports[1].obj);
		registChild(scoreCount);
		scorerat=new UIImageLoader();//分数提高
		scorerat.name="scorerat";
		scorerat.init(exports[2].obj);
		registChild(scorerat);
		send=new UIObject();//投递信箱
		send.name="send";
		send.init(exports[3].obj);
		registChild(send);
		accept=new UIObject();//收信站
		accept.name="accept";
		accept.init(exports[4].obj);
		registChild(accept);
		pool=new UIObject();//水果池子
		pool.name="pool";
		pool.init(exports[5].obj);
		registChild(pool);
		fruitItem=new UIImageLoader();//fruitItem
		fruitItem.name="fruitItem";
		fruitItem.init(exports[6].obj);
		registChild(fruitItem);
		drag=new UIObject();//drag
		drag.name="drag";
		drag.init(exports[7].obj);
		registChild(drag);
		title=new UIText();//标题
		title.name="title";
		title.init(exports[8].obj);
		registChild(title);
		dse=new UIText();//描述
		dse.name="dse";
		dse.init(exports[9].obj);
		registChild(dse);
		timeCount=new UIText();//时间
		timeCount.name="timeCount";
		timeCount.init(exports[10].obj);
		registChild(timeCount);
		timeBG=new UIImage();//时间背景
		timeBG.name="timeBG";
		timeBG.init(exports[11].obj);
		registChild(timeBG);
		count3=new UIText();//count3
		count3.name="count3";
		count3.init(exports[12].obj);
		registChild(count3);
		count2=new UIText();//count2
		count2.name="count2";
		count2.init(exports[13].obj);
		registChild(count2);
		count1=new UIText();//count1
		count1.name="count1";
		count1.init(exports[14].obj);
		registChild(count1);
		acceptBG=new UIObject();//收信站背景
		acceptBG.name="acceptBG";
		acceptBG.init(exports[15].obj);
		registChild(acceptBG);
		sizeObj=new UIObject();//格子size
		sizeObj.name="sizeObj";
		sizeObj.init(exports[16].obj);
		registChild(sizeObj);
		endEffect=new UISkeletonGraphic();//结束特效
		endEffect.name="endEffect";
		endEffect.init(exports[17].obj);
		// Slot 17 is the last one read; with fewer than 18 exports, init breaks at the first
		// missing index.
		registChild(endEffect);
	}
}

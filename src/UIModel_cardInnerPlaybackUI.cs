/*
 * Binds eight exported objects of a UIElementComponent, indices 0 to 7, to four buttons and four
 * texts by fixed position. Each wrapper is created, given its field name, initialized on its
 * exported object and passed to registChild, after base.init has run.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_cardInnerPlaybackUI:UIModel
{
	public UIButton Button_close;
	public UIText Text_interval;
	public UIText Text_commanCount;
	public UIText Text_curComman;
	public UIButton Button_sure;
	public UIButton Button_cancel;
	public UIButton Button_next;
	public UIText Text_commonDesc;
	/// <summary>
	/// Indices follow the declaration order of the fields. An export added to the prefab therefore
	/// needs its field and index inserted at the matching position. Fewer than eight exports throw
	/// at the first missing index, leaving later fields null.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Text_interval=new UIText();
		Text_interval.name="Text_interval";
		Text_interval.init(exports[1].obj);
		registChild(Text_interval);
		Text_commanCount=new UIText();
		Text_commanCount.name="Text_commanCount";
		Text_commanCount.init(exports[2].obj);
		registChild(Text_commanCount);
		Text_curComman=new UIText();
		Text_curComman.name="Text_curComman";
		Text_curComman.init(exports[3].obj);
		registChild(Text_curComman);
		Button_sure=new UIButton();
		Button_sure.name="Button_sure";
		Button_sure.init(exports[4].obj);
		registChild(Button_sure);
		Button_cancel=new UIButton();
		Button_cancel.name="Button_cancel";
		Button_cancel.init(exports[5].obj);
		registChild(Button_cancel);
		Button_next=new UIButton();
		Button_next.name="Button_next";
		Button_next.init(exports[6].obj);
		registChild(Button_next);
		Text_commonDesc=new UIText();
		Text_commonDesc.name="Text_commonDesc";
		Text_commonDesc.init(exports[7].obj);
		registChild(Text_commonDesc);
	}
}

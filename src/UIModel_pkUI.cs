/*
 * Builds the screen's control wrappers from the prefab's exported object list. init reads the
 * exports array from the root's UIElementComponent and binds each field to a fixed index. Each
 * wrapper is created, named after its field, initialised with its exported object and registered
 * as a child. Indices 0 through 33 must match the order in which the exports were stored, since
 * nothing here checks names or types.
 */
using ShineEngine;

/// <summary>
/// PK
///</summary>
public class UIModel_pkUI:UIModel
{
	public UIText Text_title;
	public UIObject left;
	public UIObject right;
	/// <summary>
	/// Its value is set from a 0–1 ratio by RushSliderAndPos.
	/// </summary>
	public UISlider Slider;
	public UIButton Button_join;
	public UIButton Button_Play;
	public UIObject leftNameBg;
	/// <summary>
	/// Image loader; the left head image is filled through the player util, while rightIcon loads
	/// robot rank avatars.
	/// </summary>
	public UIImageLoader leftIcon;
	public UIImage leftking;
	public UIText leftName;
	/// <summary>
	/// Placeholder image on the right, shown before an opponent is picked.
	/// </summary>
	public UIImage rightAnim;
	public UIImageLoader rightIcon;
	public UIObject rightNameBg;
	public UIText rightName;
	public UIImage rightking;
	public UIText reward;
	public UIText leftCount;
	public UIText rightCount;
	public UIText Button_PlayText;
	public UIText Button_joinText;
	public UIText joincostCount;
	public UIImageLoader joincosticon;
	public UIButton Button_close;
	public UIButton Button_detail;
	public UIText Text_dce;
	public UIObject leftEnd;
	public UIText battleTime;
	public UIText startTime;
	/// <summary>
	/// Spine skeleton controls that the join transition switches on and off for its effects.
	/// </summary>
	public UISkeletonGraphic nojoinSpine;
	public UISkeletonGraphic rightSpine;
	public UIObject mask;
	public UISkeletonGraphic battleSpine;
	public UIObject nan;
	public UIObject nv;

	/// <summary>
	/// Binding follows the index order of the exports, not the field declaration order; for example
	/// nan is index 32 and nv is 33.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// exports comes from the component on this root object; an array with fewer than 34
		// entries throws IndexOutOfRangeException at the first missing index.
		ElementInfo[] es=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(es[0].obj);
		registChild(Text_title);

		left=new UIObject();
		left.name="left";
		left.init(es[1].obj);
		registChild(left);

		right=new UIObject();
		right.name="right";
		right.init(es[2].obj);
		registChild(right);

		Slider=new UISlider();
		Slider.name="Slider";
		Slider.init(es[3].obj);
		registChild(Slider);

		Button_join=new UIButton();
		Button_join.name="Button_join";
		Button_join.init(es[4].obj);
		registChild(Button_join);

		Button_Play=new UIButton();
		Button_Play.name="Button_Play";
		Button_Play.init(es[5].obj);
		registChild(Button_Play);

		leftNameBg=new UIObject();
		leftNameBg.name="leftNameBg";
		leftNameBg.init(es[6].obj);
		registChild(leftNameBg);

		leftIcon=new UIImageLoader();
		leftIcon.name="leftIcon";
		leftIcon.init(es[7].obj);
		registChild(leftIcon);

		leftking=new UIImage();
		leftking.name="leftking";
		leftking.init(es[8].obj);
		registChild(leftking);

		leftName=new UIText();
		leftName.name="leftName";
		leftName.init(es[9].obj);
		registChild(leftName);

		rightAnim=new UIImage();
		rightAnim.name="rightAnim";
		rightAnim.init(es[10].obj);
		registChild(rightAnim);

		rightIcon=new UIImageLoader();
		rightIcon.name="rightIcon";
		rightIcon.init(es[11].obj);
		registChild(rightIcon);

		rightNameBg=new UIObject();
		rightNameBg.name="rightNameBg";
		rightNameBg.init(es[12].obj);
		registChild(rightNameBg);

		rightName=new UIText();
		rightName.name="rightName";
		rightName.init(es[13].obj);
		registChild(rightName);

		rightking=new UIImage();
		rightking.name="rightking";
		rightking.init(es[14].obj);
		registChild(rightking);

		reward=new UIText();
		reward.name="reward";
		reward.init(es[15].obj);
		registChild(reward);

		leftCount=new UIText();
		leftCount.name="leftCount";
		leftCount.init(es[16].obj);
		registChild(leftCount);

		rightCount=new UIText();
		rightCount.name="rightCount";
		rightCount.init(es[17].obj);
		registChild(rightCount);

		Button_PlayText=new UIText();
		Button_PlayText.name="Button_PlayText";
		Button_PlayText.init(es[18].obj);
		registChild(Button_PlayText);

		Button_joinText=new UIText();
		Button_joinText.name="Button_joinText";
		Button_joinText.init(es[19].obj);
		registChild(Button_joinText);

		joincostCount=new UIText();
		joincostCount.name="joincostCount";
		joincostCount.init(es[20].obj);
		registChild(joincostCount);

		joincosticon=new UIImageLoader();
		joincosticon.name="joincosticon";
		joincosticon.init(es[21].obj);
		registChild(joincosticon);

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(es[22].obj);
		registChild(Button_close);

		Button_detail=new UIButton();
		Button_detail.name="Button_detail";
		Button_detail.init(es[23].obj);
		registChild(Button_detail);

		Text_dce=new UIText();
		Text_dce.name="Text_dce";
		Text_dce.init(es[24].obj);
		registChild(Text_dce);

		leftEnd=new UIObject();
		leftEnd.name="leftEnd";
		leftEnd.init(es[25].obj);
		registChild(leftEnd);

		battleTime=new UIText();
		battleTime.name="battleTime";
		battleTime.init(es[26].obj);
		registChild(battleTime);

		startTime=new UIText();
		startTime.name="startTime";
		startTime.init(es[27].obj);
		registChild(startTime);

		nojoinSpine=new UISkeletonGraphic();
		nojoinSpine.name="nojoinSpine";
		nojoinSpine.init(es[28].obj);
		registChild(nojoinSpine);

		rightSpine=new UISkeletonGraphic();
		rightSpine.name="rightSpine";
		rightSpine.init(es[29].obj);
		registChild(rightSpine);

		mask=new UIObject();
		mask.name="mask";
		mask.init(es[30].obj);
		registChild(mask);

		battleSpine=new UISkeletonGraphic();
		battleSpine.name="battleSpine";
		battleSpine.init(es[31].obj);
		registChild(battleSpine);

		nan=new UIObject();
		nan.name="nan";
		nan.init(es[32].obj);
		registChild(nan);

		// es[33] is the highest index read, so the exports need at least 34 entries.
		nv=new UIObject();
		nv.name="nv";
		nv.init(es[33].obj);
		registChild(nv);
	}

}

/*
 * Binds UI controls by their hierarchy path. toSetCtrlName pairs each public field name with a
 * path under the root view, and toFindCtrl then fetches each control by that same name and casts
 * it to the field's type. Both methods list the same fields, so adding a control means adding a
 * path in one and a lookup in the other. Core holds the title, slider, timers and both contestant
 * sides, while the buttons, mask and characters sit directly under view.
 */
using ShineEngine;

public class UIModel_pkUI:UIModel
{
	/// <summary>
	/// Bound to the root view path itself and cast to the main UI logic type rather than a plain
	/// UIObject.
	/// </summary>
	public UI0_mainUILogic mainPanel;
	public ShineEngine.UIObject Text_title;
	public ShineEngine.UIObject Text_dce;
	public ShineEngine.UIObject Slider;
	public ShineEngine.UIObject startTime;
	public ShineEngine.UIObject battleTime;
	public ShineEngine.UIObject left;
	/// <summary>
	/// Animator control under the left side; the right side has a matching one.
	/// </summary>
	public ShineEngine.UIAnimator leftAnim;
	public ShineEngine.UIObject leftSpine;
	public ShineEngine.UIObject leftking;
	public ShineEngine.UIObject leftNameBg;
	public ShineEngine.UIImage leftIcon;
	public ShineEngine.UIObject right;
	public ShineEngine.UIAnimator rightAnim;
	public ShineEngine.UIObject rightSpine;
	public ShineEngine.UIObject nojoinSpine;
	public ShineEngine.UIObject battleSpine;
	public ShineEngine.UIObject rightking;
	public ShineEngine.UIObject rightNameBg;
	public ShineEngine.UIImage rightIcon;
	public ShineEngine.UIObject nv;
	public ShineEngine.UIObject nan;
	public ShineEngine.UIObject Button_close;
	public ShineEngine.UIText leftName;
	public ShineEngine.UIText leftCount;
	public ShineEngine.UIText rightName;
	public ShineEngine.UIText rightCount;
	public ShineEngine.UIText reward;
	public ShineEngine.UIObject Button_join;
	/// <summary>
	/// Currency icon on the join button, typed as a skeleton animation control.
	/// </summary>
	public ShineEngine.UISkeAnimation joincosticon;
	public ShineEngine.UIText Button_joinText;
	public ShineEngine.UIText joincostCount;
	public ShineEngine.UIObject Button_Play;
	public ShineEngine.UIText Button_PlayText;
	public ShineEngine.UIObject Button_detail;
	public ShineEngine.UIObject leftEnd;
	public ShineEngine.UIObject mask;
	
	/// <summary>
	/// Pairs each field name, given through nameof, with its path; that name is the key toFindCtrl
	/// looks up.
	/// </summary>
	protected	override void toSetCtrlName()
	{
		setCtrlName(nameof(mainPanel),"view");
		setCtrlName(nameof(Text_title),"view/core/logoHerei/Text_title");
		setCtrlName(nameof(Text_dce),"view/core/logoHerei/Text_dce");
		setCtrlName(nameof(Slider),"view/core/slider");
		setCtrlName(nameof(startTime),"view/core/time");
		setCtrlName(nameof(battleTime),"view/core/time1");
		setCtrlName(nameof(left),"view/core/left");
		setCtrlName(nameof(leftAnim),"view/core/left/leftAnim");
		setCtrlName(nameof(leftSpine),"view/core/left/leftSpine");
		// The crown object sits inside the head object that leftIcon binds, so it moves with the
		// avatar; the right crown follows the same layout.
		setCtrlName(nameof(leftking),"view/core/left/leftHead/heiba");
		setCtrlName(nameof(leftNameBg),"view/core/left/nameBg");
		setCtrlName(nameof(leftIcon),"view/core/left/leftHead");
		setCtrlName(nameof(right),"view/core/right");
		setCtrlName(nameof(rightAnim),"view/core/right/rightAnim");
		setCtrlName(nameof(rightSpine),"view/core/right/rightSpine");
		setCtrlName(nameof(nojoinSpine),"view/core/right/noBody");
		setCtrlName(nameof(battleSpine),"view/core/right/batteSpine");
		setCtrlName(nameof(rightking),"view/core/right/rightHead/heiba");
		setCtrlName(nameof(rightNameBg),"view/core/right/nameBg");
		setCtrlName(nameof(rightIcon),"view/core/right/rightHead");
		setCtrlName(nameof(nv),"view/nv");
		setCtrlName(nameof(nan),"view/nan");
		setCtrlName(nameof(Button_close),"view/Button_close");
		setCtrlName(nameof(leftName),"view/core/left/nameBg/leftName");
		setCtrlName(nameof(leftCount),"view/core/left/leftCount");
		setCtrlName(nameof(rightName),"view/core/right/nameBg/rightName");
		setCtrlName(nameof(rightCount),"view/core/right/rightCount");
		setCtrlName(nameof(reward),"view/core/IconCorn/Number");
		setCtrlName(nameof(Button_join),"view/beginButton");
		setCtrlName(nameof(joincosticon),"view/beginButton/JinbiIcon");
		// The join label and the cost text are children of the currency icon object.
		setCtrlName(nameof(Button_joinText),"view/beginButton/JinbiIcon/RestText");
		setCtrlName(nameof(joincostCount),"view/beginButton/JinbiIcon/Cost");
		setCtrlName(nameof(Button_Play),"view/beginButton1");
		setCtrlName(nameof(Button_PlayText),"view/beginButton1/SureText");
		setCtrlName(nameof(Button_detail),"view/Button_detail");
		setCtrlName(nameof(leftEnd),"view/core/leftEnd");
		setCtrlName(nameof(mask),"view/Mask");
	}
	
	/// <summary>
	/// Fetches each control registered in toSetCtrlName and casts it; a control whose runtime type
	/// differs from the field's type throws InvalidCastException at the cast.
	/// </summary>
	protected	override void toFindCtrl()
	{
		// The root view is cast to the logic type, not to a plain UIObject like the other fields.
		mainPanel=(UI0_mainUILogic)findCtrl(nameof(mainPanel));
		Text_title=(ShineEngine.UIObject)findCtrl(nameof(Text_title));
		Text_dce=(ShineEngine.UIObject)findCtrl(nameof(Text_dce));
		Slider=(ShineEngine.UIObject)findCtrl(nameof(Slider));
		startTime=(ShineEngine.UIObject)findCtrl(nameof(startTime));
		battleTime=(ShineEngine.UIObject)findCtrl(nameof(battleTime));
		left=(ShineEngine.UIObject)findCtrl(nameof(left));
		leftAnim=(ShineEngine.UIAnimator)findCtrl(nameof(leftAnim));
		leftSpine=(ShineEngine.UIObject)findCtrl(nameof(leftSpine));
		leftking=(ShineEngine.UIObject)findCtrl(nameof(leftking));
		leftNameBg=(ShineEngine.UIObject)findCtrl(nameof(leftNameBg));
		leftIcon=(ShineEngine.UIImage)findCtrl(nameof(leftIcon));
		right=(ShineEngine.UIObject)findCtrl(nameof(right));
		rightAnim=(ShineEngine.UIAnimator)findCtrl(nameof(rightAnim));
		rightSpine=(ShineEngine.UIObject)findCtrl(nameof(rightSpine));
		nojoinSpine=(ShineEngine.UIObject)findCtrl(nameof(nojoinSpine));
		battleSpine=(ShineEngine.UIObject)findCtrl(nameof(battleSpine));
		rightking=(ShineEngine.UIObject)findCtrl(nameof(rightking));
		rightNameBg=(ShineEngine.UIObject)findCtrl(nameof(rightNameBg));
		rightIcon=(ShineEngine.UIImage)findCtrl(nameof(rightIcon));
		nv=(ShineEngine.UIObject)findCtrl(nameof(nv));
		nan=(ShineEngine.UIObject)findCtrl(nameof(nan));
		Button_close=(ShineEngine.UIObject)findCtrl(nameof(Button_close));
		leftName=(ShineEngine.UIText)findCtrl(nameof(leftName));
		leftCount=(ShineEngine.UIText)findCtrl(nameof(leftCount));
		rightName=(ShineEngine.UIText)findCtrl(nameof(rightName));
		rightCount=(ShineEngine.UIText)findCtrl(nameof(rightCount));
		reward=(ShineEngine.UIText)findCtrl(nameof(reward));
		Button_join=(ShineEngine.UIObject)findCtrl(nameof(Button_join));
		joincosticon=(ShineEngine.UISkeAnimation)findCtrl(nameof(joincosticon));
		Button_joinText=(ShineEngine.UIText)findCtrl(nameof(Button_joinText));
		joincostCount=(ShineEngine.UIText)findCtrl(nameof(joincostCount));
		Button_Play=(ShineEngine.UIObject)findCtrl(nameof(Button_Play));
		Button_PlayText=(ShineEngine.UIText)findCtrl(nameof(Button_PlayText));
		Button_detail=(ShineEngine.UIObject)findCtrl(nameof(Button_detail));
		leftEnd=(ShineEngine.UIObject)findCtrl(nameof(leftEnd));
		mask=(ShineEngine.UIObject)findCtrl(nameof(mask));
	}
}

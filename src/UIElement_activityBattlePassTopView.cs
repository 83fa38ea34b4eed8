/*
 * Binds this view element to ten child widgets exported by the prefab's UIElementComponent. init
 * runs the base setup first, then reads the exports array. For each slot in index order it creates
 * the wrapper, sets its name to the field name, initializes it on that slot's GameObject and
 * registers it as a child. Each public field is null until init has run.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityBattlePassTopView
/// </summary>
public class UIElement_activityBattlePassTopView:UIElement
{
	/// <summary>
	/// Each field takes the export whose index matches its position in init, from text_countDown at
	/// 0 to Image_icon at 9; reordering the prefab's exports without changing the indices binds the
	/// wrong object to a field.
	/// </summary>
	public UIText text_countDown;
	public UIImage red;
	public UIText text_progress;
	public UIObject progrerssRoot;
	public UIButton btn_battlePass;
	public UISlider slider_groupScore;
	public UIImage Image_bg;
	public UIImageLoader scoreIcon;
	public UIText stageText;
	public UIImageLoader Image_icon;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    // GetComponent returns null when the object has no UIElementComponent, and then reading
	    // exports throws; the array also needs at least ten entries, or index 9 below throws.
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    text_countDown = new UIText();
	    text_countDown.name = "text_countDown";
	    text_countDown.init(exports[0].obj);
	    this.registChild(text_countDown);
	    red = new UIImage();
	    red.name = "red";
	    red.init(exports[1].obj);
	    this.registChild(red);
	    text_progress = new UIText();
	    text_progress.name = "text_progress";
	    text_progress.init(exports[2].obj);
	    this.registChild(text_progress);
	    progrerssRoot = new UIObject();
	    progrerssRoot.name = "progrerssRoot";
	    progrerssRoot.init(exports[3].obj);
	    this.registChild(progrerssRoot);
	    btn_battlePass = new UIButton();
	    btn_battlePass.name = "btn_battlePass";
	    btn_battlePass.init(exports[4].obj);
	    this.registChild(btn_battlePass);
	    slider_groupScore = new UISlider();
	    slider_groupScore.name = "slider_groupScore";
	    slider_groupScore.init(exports[5].obj);
	    this.registChild(slider_groupScore);
	    Image_bg = new UIImage();
	    Image_bg.name = "Image_bg";
	    Image_bg.init(exports[6].obj);
	    this.registChild(Image_bg);
	    scoreIcon = new UIImageLoader();
	    scoreIcon.name = "scoreIcon";
	    scoreIcon.init(exports[7].obj);
	    this.registChild(scoreIcon);
	    stageText = new UIText();
	    stageText.name = "stageText";
	    stageText.init(exports[8].obj);
	    this.registChild(stageText);
	    Image_icon = new UIImageLoader();
	    Image_icon.name = "Image_icon";
	    Image_icon.init(exports[9].obj);
	    this.registChild(Image_icon);
	}
}

/*
 * Binds the exported elements of a game-start animation prefab to typed UI wrapper fields. init
 * reads the root's UIElementComponent export list, then wraps, names and registers each entry by
 * fixed index; the fields stay null until init runs.
 */
using Shine;
using ShineEngine;
//Editable=false
public class UIModel_gameStartAnimationUI:UIModel
{
	public UIButton Button_mask;
	public UIImage Image_mask;
	public UISkeletonGraphic Spine;
	public UIObject SpineRoot;
	public UIObject StreakFeedRoot;
	public UIImage Image_catFood;
	public UISkeletonGraphic spine_cat;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Entries are taken by position, so the export order must match the field order, and fewer
		// than seven exports makes an index below throw.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_mask=new UIButton();
		Button_mask.name="Button_mask";
		Button_mask.init(exports[0].obj);
		registChild(Button_mask);
		Image_mask=new UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(exports[1].obj);
		registChild(Image_mask);
		Spine=new UISkeletonGraphic();
		Spine.name="Spine";
		Spine.init(exports[2].obj);
		registChild(Spine);
		SpineRoot=new UIObject();
		SpineRoot.name="SpineRoot";
		SpineRoot.init(exports[3].obj);
		registChild(SpineRoot);
		StreakFeedRoot=new UIObject();
		StreakFeedRoot.name="StreakFeedRoot";
		StreakFeedRoot.init(exports[4].obj);
		registChild(StreakFeedRoot);
		Image_catFood=new UIImage();
		Image_catFood.name="Image_catFood";
		Image_catFood.init(exports[5].obj);
		registChild(Image_catFood);
		// The last export, index 6.
		spine_cat=new UISkeletonGraphic();
		spine_cat.name="spine_cat";
		spine_cat.init(exports[6].obj);
		registChild(spine_cat);
	}
}

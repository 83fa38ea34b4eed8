/*
 * Binds six exported objects of the LTE room-completed prefab to wrappers. init reads the root's
 * UIElementComponent exports and, for slots 0 to 5, builds a raw image, a Spine skeleton graphic,
 * an image and three plain objects, naming each after its field and registering it as a child.
 */
using UnityEngine;
using ShineEngine;

//generated begin
/// <summary>
/// UIModel_roomCompletedLteUI
/// </summary>
public class UIModel_roomCompletedLteUI:UIModel
{
	/// <summary>
	/// 3D
	/// </summary>
	public UIRawImage RawImage;
	/// <summary>
	/// LTE标题
	/// </summary>
	public UISkeletonGraphic spine_title;
	/// <summary>
	/// 图片组件Image_Bg
	/// </summary>
	public UIImage Image_Bg;
	/// <summary>
	/// 动画组件animator
	/// </summary>
	public UIObject animator;
	/// <summary>
	/// 组件组件rawImageRoot
	/// </summary>
	public UIObject rawImageRoot;
	/// <summary>
	/// 组件组件effect
	/// </summary>
	public UIObject effect;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		
		RawImage=new UIRawImage();
		RawImage.name="RawImage";
		RawImage.init(export[0].obj);
		this.registChild(RawImage);

		spine_title=new UISkeletonGraphic();
		spine_title.name="spine_title";
		spine_title.init(export[1].obj);
		this.registChild(spine_title);

		Image_Bg=new UIImage();
		Image_Bg.name="Image_Bg";
		Image_Bg.init(export[2].obj);
		this.registChild(Image_Bg);

		// animator is bound only as a plain UIObject, so this class exposes no animator-specific
		// wrapper for slot 3.
		animator=new UIObject();
		animator.name="animator";
		animator.init(export[3].obj);
		this.registChild(animator);

		rawImageRoot=new UIObject();
		rawImageRoot.name="rawImageRoot";
		rawImageRoot.init(export[4].obj);
		this.registChild(rawImageRoot);

		effect=new UIObject();
		effect.name="effect";
		effect.init(export[5].obj);
		this.registChild(effect);
	}
}
//generated end

/*
 * Binds eight exported objects of the room-completed prefab to wrappers, in slot order 0 to 7. It
 * reads the exports list from the root's UIElementComponent, then names each wrapper and registers
 * it as a child of this model.
 */
using UnityEngine;
using ShineEngine;

//generated begin
/// <summary>
/// UIModel_roomCompletedUI
/// </summary>
public class UIModel_roomCompletedUI:UIModel
{
	/// <summary>
	/// 图片组件Image_Bg
	/// </summary>
	public UIRawImage Image_Bg;
	/// <summary>
	/// main
	/// </summary>
	public UIObject main;
	/// <summary>
	/// 组件组件RawImage
	/// </summary>
	public UIRawImageLoader RawImage;
	/// <summary>
	/// 动画组件animator
	/// </summary>
	public UIObject animator;
	/// <summary>
	/// old
	/// </summary>
	public UIObject old;
	/// <summary>
	/// 文本组件title
	/// </summary>
	public UIText title;
	/// <summary>
	/// 图片组件com
	/// </summary>
	public UIImage com;
	/// <summary>
	/// mainEnd
	/// </summary>
	public UIObject mainEnd;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Image_Bg is a UIRawImage on slot 0, while RawImage below is a UIRawImageLoader on slot
		// 2, so the two raw-image fields use different wrapper types.
		Image_Bg=new UIRawImage();
		Image_Bg.name="Image_Bg";
		Image_Bg.init(export[0].obj);
		this.registChild(Image_Bg);

		main=new UIObject();
		main.name="main";
		main.init(export[1].obj);
		this.registChild(main);

		RawImage=new UIRawImageLoader();
		RawImage.name="RawImage";
		RawImage.init(export[2].obj);
		this.registChild(RawImage);

		animator=new UIObject();
		animator.name="animator";
		animator.init(export[3].obj);
		this.registChild(animator);

		old=new UIObject();
		old.name="old";
		old.init(export[4].obj);
		this.registChild(old);

		title=new UIText();
		title.name="title";
		title.init(export[5].obj);
		this.registChild(title);

		com=new UIImage();
		com.name="com";
		com.init(export[6].obj);
		this.registChild(com);

		// mainEnd on slot 7 is the highest slot read, so the exports list needs at least eight
		// entries.
		mainEnd=new UIObject();
		mainEnd.name="mainEnd";
		mainEnd.init(export[7].obj);
		this.registChild(mainEnd);
	}
}
//generated end

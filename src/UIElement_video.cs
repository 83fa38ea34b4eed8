/*
 * Wraps a recorded-video list entry. After the base setup, five exported objects become a preview
 * image loader, a text, a new-marker image, a background button and a play image, and each is
 * named and registered as a child.
 */
using ShineEngine;

/// <summary>
/// 录播列表项(UIPart)
/// </summary>
public class UIElement_video : UIElement
{
	public UIImageLoader Image_preview;
	public UIText Text;
	public UIImage Image_new;
	public UIButton background;
	public UIImage Image_play;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_preview=new UIImageLoader();
		Image_preview.name="Image_preview";
		// Indices 0 to 4 follow the prefab's export order, so the prefab needs at least five
		// exports in this sequence.
		Image_preview.init(infos[0].obj);
		registChild(Image_preview);
		
		Text=new UIText();
		Text.name="Text";
		Text.init(infos[1].obj);
		registChild(Text);
		
		Image_new=new UIImage();
		Image_new.name="Image_new";
		Image_new.init(infos[2].obj);
		registChild(Image_new);
		
		background=new UIButton();
		background.name="background";
		background.init(infos[3].obj);
		registChild(background);
		
		Image_play=new UIImage();
		Image_play.name="Image_play";
		Image_play.init(infos[4].obj);
		registChild(Image_play);
	}
}

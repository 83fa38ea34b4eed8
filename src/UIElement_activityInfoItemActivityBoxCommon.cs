/*
 * Binds a box-style info element to nine exported children at indices 0 to 8. base.init runs
 * first; then each child is created as its wrapper type, named after its field, initialized on its
 * export and registered. The slots mix image loaders, plain images, a text, a skeleton graphic and
 * plain objects.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityInfoItemActivityBoxCommon
/// </summary>
public class UIElement_activityInfoItemActivityBoxCommon:UIElement
{
	public UIImageLoader ImageBox;
	public UIImage doubleImg;
	public UIObject sliderCom;
	public UIImage Image_fill;
	public UIText keyText;
	public UIImageLoader keyImage;
	public UISkeletonGraphic Spine_lock;
	public UIObject Effect_smog;
	public UIObject Effect_bet;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    // When this element is nested, as at slot 24 of UIElement_activityInfoItem, the object it
	    // receives must carry its own UIElementComponent with at least nine exports, or a read up
	    // to index 8 throws.
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    ImageBox = new UIImageLoader();
	    ImageBox.name = "ImageBox";
	    ImageBox.init(exports[0].obj);
	    this.registChild(ImageBox);
	    doubleImg = new UIImage();
	    doubleImg.name = "doubleImg";
	    doubleImg.init(exports[1].obj);
	    this.registChild(doubleImg);
	    sliderCom = new UIObject();
	    sliderCom.name = "sliderCom";
	    sliderCom.init(exports[2].obj);
	    this.registChild(sliderCom);
	    Image_fill = new UIImage();
	    Image_fill.name = "Image_fill";
	    Image_fill.init(exports[3].obj);
	    this.registChild(Image_fill);
	    keyText = new UIText();
	    keyText.name = "keyText";
	    keyText.init(exports[4].obj);
	    this.registChild(keyText);
	    keyImage = new UIImageLoader();
	    keyImage.name = "keyImage";
	    keyImage.init(exports[5].obj);
	    this.registChild(keyImage);
	    // Spine_lock is wrapped as a UISkeletonGraphic rather than an image, so the object at
	    // exports[6] must suit that wrapper's init.
	    Spine_lock = new UISkeletonGraphic();
	    Spine_lock.name = "Spine_lock";
	    Spine_lock.init(exports[6].obj);
	    this.registChild(Spine_lock);
	    Effect_smog = new UIObject();
	    Effect_smog.name = "Effect_smog";
	    Effect_smog.init(exports[7].obj);
	    this.registChild(Effect_smog);
	    Effect_bet = new UIObject();
	    Effect_bet.name = "Effect_bet";
	    Effect_bet.init(exports[8].obj);
	    this.registChild(Effect_bet);
	}
}

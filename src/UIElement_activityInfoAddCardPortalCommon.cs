/*
 * Binds a portal-style info element to ten exported children at indices 0 to 9. After base.init,
 * each slot is wrapped in its type, named, initialized on its export and registered. Plain
 * containers (UIObject) are interleaved with texts and images, so the type order in the code must
 * follow the prefab's export list.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityInfoAddCardPortalCommon
/// </summary>
public class UIElement_activityInfoAddCardPortalCommon:UIElement
{
	/// <summary>
	/// Index 4 is the addCardNum container and index 5 the Text_addCardNum text; the same kind of
	/// interleaving holds for disCount at 7 and disCountText at 8.
	/// </summary>
	public UIObject center;
	public UIObject effect;
	public UIImage Image_arrow;
	public UIObject addFiveNum;
	public UIObject addCardNum;
	public UIText Text_addCardNum;
	public UIImage Image_item;
	public UIObject disCount;
	public UIText disCountText;
	public UIObject downArrow;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    // Indices up to 9 are read; a missing component or a shorter exports array throws here or
	    // at the first out-of-range index.
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    center = new UIObject();
	    center.name = "center";
	    center.init(exports[0].obj);
	    this.registChild(center);
	    effect = new UIObject();
	    effect.name = "effect";
	    effect.init(exports[1].obj);
	    this.registChild(effect);
	    Image_arrow = new UIImage();
	    Image_arrow.name = "Image_arrow";
	    Image_arrow.init(exports[2].obj);
	    this.registChild(Image_arrow);
	    addFiveNum = new UIObject();
	    addFiveNum.name = "addFiveNum";
	    addFiveNum.init(exports[3].obj);
	    this.registChild(addFiveNum);
	    addCardNum = new UIObject();
	    addCardNum.name = "addCardNum";
	    addCardNum.init(exports[4].obj);
	    this.registChild(addCardNum);
	    Text_addCardNum = new UIText();
	    Text_addCardNum.name = "Text_addCardNum";
	    Text_addCardNum.init(exports[5].obj);
	    this.registChild(Text_addCardNum);
	    Image_item = new UIImage();
	    Image_item.name = "Image_item";
	    Image_item.init(exports[6].obj);
	    this.registChild(Image_item);
	    disCount = new UIObject();
	    disCount.name = "disCount";
	    disCount.init(exports[7].obj);
	    this.registChild(disCount);
	    disCountText = new UIText();
	    disCountText.name = "disCountText";
	    disCountText.init(exports[8].obj);
	    this.registChild(disCountText);
	    downArrow = new UIObject();
	    downArrow.name = "downArrow";
	    downArrow.init(exports[9].obj);
	    this.registChild(downArrow);
	}
}

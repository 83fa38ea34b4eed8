/*
 * Binds a help element to fourteen exported children at indices 0 to 13. base.init runs first;
 * then each slot in turn is created as its wrapper type, named after its field, initialized on its
 * export and registered as a child. The exports array must have at least fourteen entries, or the
 * later index reads throw.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityImageHelp
/// </summary>
public class UIElement_activityImageHelp:UIElement
{
	/// <summary>
	/// The fourteen fields map to export indices 0 to 13 in declaration order. Several share a base
	/// name with a number added, such as item, item0 and item1, or Image, Image1 and Image2, and
	/// only the index decides which exported object each one gets.
	/// </summary>
	public UIObject item;
	public UIObject item0;
	public UIObject items;
	public UIObject item1;
	public UIObject arrow;
	public UIImage arrow0;
	public UIObject arrows;
	public UIImage arrow1;
	public UIImageLoader Image;
	public UIText Text;
	public UIImageLoader Image1;
	public UIText Text1;
	public UIImageLoader Image2;
	public UIText Text2;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    item = new UIObject();
	    item.name = "item";
	    item.init(exports[0].obj);
	    this.registChild(item);
	    item0 = new UIObject();
	    item0.name = "item0";
	    item0.init(exports[1].obj);
	    this.registChild(item0);
	    items = new UIObject();
	    items.name = "items";
	    items.init(exports[2].obj);
	    this.registChild(items);
	    item1 = new UIObject();
	    item1.name = "item1";
	    item1.init(exports[3].obj);
	    this.registChild(item1);
	    arrow = new UIObject();
	    arrow.name = "arrow";
	    arrow.init(exports[4].obj);
	    this.registChild(arrow);
	    arrow0 = new UIImage();
	    arrow0.name = "arrow0";
	    arrow0.init(exports[5].obj);
	    this.registChild(arrow0);
	    arrows = new UIObject();
	    arrows.name = "arrows";
	    arrows.init(exports[6].obj);
	    this.registChild(arrows);
	    arrow1 = new UIImage();
	    arrow1.name = "arrow1";
	    arrow1.init(exports[7].obj);
	    this.registChild(arrow1);
	    // From here the slots alternate. An image loader sits at each even index 8, 10 and 12, and
	    // a text sits at the following odd index 9, 11 and 13.
	    Image = new UIImageLoader();
	    Image.name = "Image";
	    Image.init(exports[8].obj);
	    this.registChild(Image);
	    Text = new UIText();
	    Text.name = "Text";
	    Text.init(exports[9].obj);
	    this.registChild(Text);
	    Image1 = new UIImageLoader();
	    Image1.name = "Image1";
	    Image1.init(exports[10].obj);
	    this.registChild(Image1);
	    Text1 = new UIText();
	    Text1.name = "Text1";
	    Text1.init(exports[11].obj);
	    this.registChild(Text1);
	    Image2 = new UIImageLoader();
	    Image2.name = "Image2";
	    Image2.init(exports[12].obj);
	    this.registChild(Image2);
	    Text2 = new UIText();
	    Text2.name = "Text2";
	    Text2.init(exports[13].obj);
	    this.registChild(Text2);
	}
}

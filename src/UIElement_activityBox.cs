/*
 * Binds a box element to six exported children in index order. After base.init it creates, names,
 * initializes and registers each wrapper on its export.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// UIElement_activityBox
/// </summary>
public class UIElement_activityBox:UIElement
{
	public UIButton Button_box;
	public UIObject key;
	public UIImageLoader Image_key;
	public UIText Text_keyNum;
	public UIElement_node_time2 node_time2;
	public UISkeletonGraphic Spine_lock;
	public override void init(UnityEngine.GameObject obj)
	{
	    base.init(obj);
	    // Indices 0 to 5 are read, so the exports array must hold at least six entries.
	    ElementInfo[] exports = (obj.transform.GetComponent<UIElementComponent>()).exports;
	    Button_box = new UIButton();
	    Button_box.name = "Button_box";
	    Button_box.init(exports[0].obj);
	    this.registChild(Button_box);
	    key = new UIObject();
	    key.name = "key";
	    key.init(exports[1].obj);
	    this.registChild(key);
	    Image_key = new UIImageLoader();
	    Image_key.name = "Image_key";
	    Image_key.init(exports[2].obj);
	    this.registChild(Image_key);
	    Text_keyNum = new UIText();
	    Text_keyNum.name = "Text_keyNum";
	    Text_keyNum.init(exports[3].obj);
	    this.registChild(Text_keyNum);
	    // This slot uses the composite type UIElement_node_time2 rather than a basic widget, but
	    // it is still created, named, initialized on exports[4] and registered in the same order
	    // as the others.
	    node_time2 = new UIElement_node_time2();
	    node_time2.name = "node_time2";
	    node_time2.init(exports[4].obj);
	    this.registChild(node_time2);
	    Spine_lock = new UISkeletonGraphic();
	    Spine_lock.name = "Spine_lock";
	    Spine_lock.init(exports[5].obj);
	    this.registChild(Spine_lock);
	}
}

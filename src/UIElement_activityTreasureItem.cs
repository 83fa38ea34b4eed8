/*
 * Binds three exported objects to wrapper fields: a loaded image at slot 0, a text at slot 1 and a
 * plain object at slot 2. Each is named and registered as a child, so the prefab's export list
 * must keep that order.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_activityTreasureItem:UIElement
{
    public UIImageLoader Image_item;
    public UIText downText;
    public UIObject buff;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        Image_item=new UIImageLoader();
        Image_item.name="Image_item";
        Image_item.init(exports[0].obj);
        this.registChild(Image_item);
        downText=new UIText();
        downText.name="downText";
        downText.init(exports[1].obj);
        this.registChild(downText);
        buff=new UIObject();
        buff.name="buff";
        buff.init(exports[2].obj);
        this.registChild(buff);
    }
}

/*
 * Binds an item prefab: after base.init, export 0 becomes the image loader item and export 1 the
 * text Text_num, each named after its field and registered through registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_continuous:ShineEngine.UIElement
{
	public ShineEngine.UIImageLoader item;
	public ShineEngine.UIText Text_num;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        item=new ShineEngine.UIImageLoader();
        item.name= "item";
        item.init(infos[0].obj);
        registChild(item);
        Text_num=new ShineEngine.UIText();
        Text_num.name= "Text_num";
        Text_num.init(infos[1].obj);
        registChild(Text_num);
    }
}

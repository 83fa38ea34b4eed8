/*
 * Binds a cost item prefab: after base.init, export 0 becomes the image loader Image_cost and
 * export 1 the text Text_cost, each named after its field and registered with registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_decorateCostItem:ShineEngine.UIElement
{
	public ShineEngine.UIImageLoader Image_cost;
	public ShineEngine.UIText Text_cost;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        Image_cost=new ShineEngine.UIImageLoader();
        Image_cost.name= "Image_cost";
        Image_cost.init(infos[0].obj);
        registChild(Image_cost);
        Text_cost=new ShineEngine.UIText();
        Text_cost.name= "Text_cost";
        Text_cost.init(infos[1].obj);
        registChild(Text_cost);
    }
}

/*
 * Binds a two-part item prefab: after base.init, export 0 is wrapped as an image loader in Image
 * and export 1 as a text in Text_name, each named after its field and registered with registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_constelltion2Item:ShineEngine.UIElement
{
	public ShineEngine.UIImageLoader Image;
	public ShineEngine.UIText Text_name;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        Image=new ShineEngine.UIImageLoader();
        Image.name= "Image";
        Image.init(infos[0].obj);
        registChild(Image);
        Text_name=new ShineEngine.UIText();
        Text_name.name= "Text_name";
        Text_name.init(infos[1].obj);
        registChild(Text_name);
    }
}

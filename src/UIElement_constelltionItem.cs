/*
 * Binds an item prefab: after base.init, exports 0 to 3 are wrapped in order as Image, Text_name,
 * Text_date and Button, and each is registered with registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_constelltionItem:ShineEngine.UIElement
{
	public ShineEngine.UIImageLoader Image;
	public ShineEngine.UIText Text_name;
	public ShineEngine.UIText Text_date;
	public ShineEngine.UIButton Button;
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
        Text_date=new ShineEngine.UIText();
        Text_date.name= "Text_date";
        Text_date.init(infos[2].obj);
        registChild(Text_date);
        // The button is last, at entry 3, so an export list of only three entries fails here after
        // the image and both texts are registered.
        Button=new ShineEngine.UIButton();
        Button.name= "Button";
        Button.init(infos[3].obj);
        registChild(Button);
    }
}

/*
 * Binds a gift item prefab: after base.init, exports 0 to 3 are wrapped in order as the countdown
 * text, an icon loader, an effect object and the button, each named after its field and registered
 * with registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_cycleGiftItem:ShineEngine.UIElement
{
	public ShineEngine.UIText Text_countDown;
	public ShineEngine.UIImageLoader Image_icon;
	public ShineEngine.UIObject effect;
	public ShineEngine.UIButton Button;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        Text_countDown=new ShineEngine.UIText();
        Text_countDown.name= "Text_countDown";
        Text_countDown.init(infos[0].obj);
        registChild(Text_countDown);
        Image_icon=new ShineEngine.UIImageLoader();
        Image_icon.name= "Image_icon";
        Image_icon.init(infos[1].obj);
        registChild(Image_icon);
        // effect is wrapped as the base UIObject, with no image or text wrapper.
        effect=new ShineEngine.UIObject();
        effect.name="effect";
        effect.init(infos[2].obj);
        registChild(effect);
        Button=new ShineEngine.UIButton();
        Button.name= "Button";
        Button.init(infos[3].obj);
        registChild(Button);
    }
}

/*
 * Binds a shop tab button prefab: after base.init, exports 0 to 3 become Button, Image_icon,
 * Button_btn and Image_debris in that order, each named after its field and registered with
 * registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_debrisExchangeShopBtn:ShineEngine.UIElement
{
	public ShineEngine.UIButton Button;
	public ShineEngine.UIImage Image_icon;
	public ShineEngine.UIImage Button_btn;
	public ShineEngine.UIImageLoader Image_debris;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        Button=new ShineEngine.UIButton();
        Button.name= "Button";
        Button.init(infos[0].obj);
        registChild(Button);
        Image_icon=new ShineEngine.UIImage();
        Image_icon.name= "Image_icon";
        Image_icon.init(infos[1].obj);
        registChild(Image_icon);
        // Button_btn is declared and created as a UIImage, not a UIButton, so entry 2 is bound
        // with image behaviour only.
        Button_btn=new ShineEngine.UIImage();
        Button_btn.name= "Button_btn";
        Button_btn.init(infos[2].obj);
        registChild(Button_btn);
        Image_debris=new ShineEngine.UIImageLoader();
        Image_debris.name= "Image_debris";
        Image_debris.init(infos[3].obj);
        registChild(Image_debris);
    }
}

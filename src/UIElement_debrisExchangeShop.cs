/*
 * Binds a shop entry prefab that nests an item element. After base.init, export 0 goes to a new
 * UIElement_itemCommon2, and exports 1 to 7 are wrapped as texts, a button, an image loader and
 * plain images in field order. Every child is named after its field and registered with
 * registChild. The prefab needs at least eight exports in this order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_debrisExchangeShop:ShineEngine.UIElement
{
	public UIElement_itemCommon2 itemCommon2;
	public ShineEngine.UIText Text_limit;
	public ShineEngine.UIButton Button_buy;
	public ShineEngine.UIImageLoader Image_debris;
	public ShineEngine.UIText Text_debris;
	public ShineEngine.UIImage Image_mask;
	public ShineEngine.UIText Text_disable;
	public ShineEngine.UIImage Image_receive;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        // The nested element is built and registered first, before any of this element's own
        // widgets, and its init receives only the GameObject at entry 0.
        itemCommon2=new UIElement_itemCommon2();
        itemCommon2.name= "itemCommon2";
        itemCommon2.init(infos[0].obj);
        registChild(itemCommon2);
        Text_limit=new ShineEngine.UIText();
        Text_limit.name= "Text_limit";
        Text_limit.init(infos[1].obj);
        registChild(Text_limit);
        Button_buy=new ShineEngine.UIButton();
        Button_buy.name= "Button_buy";
        Button_buy.init(infos[2].obj);
        registChild(Button_buy);
        Image_debris=new ShineEngine.UIImageLoader();
        Image_debris.name= "Image_debris";
        Image_debris.init(infos[3].obj);
        registChild(Image_debris);
        Text_debris=new ShineEngine.UIText();
        Text_debris.name= "Text_debris";
        Text_debris.init(infos[4].obj);
        registChild(Text_debris);
        Image_mask=new ShineEngine.UIImage();
        Image_mask.name= "Image_mask";
        Image_mask.init(infos[5].obj);
        registChild(Image_mask);
        Text_disable=new ShineEngine.UIText();
        Text_disable.name= "Text_disable";
        Text_disable.init(infos[6].obj);
        registChild(Text_disable);
        Image_receive=new ShineEngine.UIImage();
        Image_receive.name= "Image_receive";
        Image_receive.init(infos[7].obj);
        registChild(Image_receive);
    }
}

/*
 * Binds a cycle item prefab: after base.init, exports 0 to 3 become Image_item, downText, addImg
 * and btn in that order, each named after its field and registered with registChild.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElement_cycleItem:ShineEngine.UIElement
{
	public ShineEngine.UIImageLoader Image_item;
	public ShineEngine.UIText downText;
	public ShineEngine.UIObject addImg;
	public ShineEngine.UIButton btn;
    public override void init(GameObject obj)
    {
        base.init(obj);
        ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        Image_item=new ShineEngine.UIImageLoader();
        Image_item.name= "Image_item";
        Image_item.init(infos[0].obj);
        registChild(Image_item);
        downText=new ShineEngine.UIText();
        downText.name= "downText";
        downText.init(infos[1].obj);
        registChild(downText);
        // addImg is a plain UIObject, so unlike Image_item it gets no image wrapper.
        addImg=new ShineEngine.UIObject();
        addImg.name="addImg";
        addImg.init(infos[2].obj);
        registChild(addImg);
        btn=new ShineEngine.UIButton();
        btn.name= "btn";
        btn.init(infos[3].obj);
        registChild(btn);
    }
}

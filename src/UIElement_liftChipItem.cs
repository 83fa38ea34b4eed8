/*
 * Binds a lift chip item's six widgets. After the base setup, exports 0 through 5 become a button,
 * an image loader, a name text, a slider, a count text and an image, each named, initialized on
 * its GameObject and registered as a child in that order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_liftChipItem:UIElement
{
    public UIButton btn;
    public UIImageLoader icon;
    public UIText itemname;
    public UISlider Slider;
    public UIText currCount;
    public UIImage red;

    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        btn=new UIButton();
        btn.name="btn";
        btn.init(exports[0].obj);
        registChild(btn);
        icon=new UIImageLoader();
        icon.name="icon";
        icon.init(exports[1].obj);
        registChild(icon);
        itemname=new UIText();
        itemname.name="itemname";
        itemname.init(exports[2].obj);
        registChild(itemname);
        // Slider is the only UISlider here and sits at index 3; moving it in the exports shifts
        // this wrapper onto another GameObject.
        Slider=new UISlider();
        Slider.name="Slider";
        Slider.init(exports[3].obj);
        registChild(Slider);
        currCount=new UIText();
        currCount.name="currCount";
        currCount.init(exports[4].obj);
        registChild(currCount);
        red=new UIImage();
        red.name="red";
        red.init(exports[5].obj);
        registChild(red);
    }
}

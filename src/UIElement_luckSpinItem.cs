/*
 * Binds a luck spin item. After the base setup, exports[0] becomes a nested UIElement_itemCommon2,
 * exports 1 and 2 the green and red images, and exports[3] a skeleton graphic, each named,
 * initialized on its GameObject and registered as a child in that order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_luckSpinItem:UIElement
{
    public UIElement_itemCommon2 itemCommon2;
    public UIImage Image_green;
    public UIImage Image_red;
    public UISkeletonGraphic SkeletonGraphic;

    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        itemCommon2=new UIElement_itemCommon2();
        itemCommon2.name="itemCommon2";
        itemCommon2.init(exports[0].obj);
        registChild(itemCommon2);
        Image_green=new UIImage();
        Image_green.name="Image_green";
        Image_green.init(exports[1].obj);
        registChild(Image_green);
        Image_red=new UIImage();
        Image_red.name="Image_red";
        Image_red.init(exports[2].obj);
        registChild(Image_red);
        SkeletonGraphic=new UISkeletonGraphic();
        SkeletonGraphic.name="SkeletonGraphic";
        SkeletonGraphic.init(exports[3].obj);
        registChild(SkeletonGraphic);
    }
}

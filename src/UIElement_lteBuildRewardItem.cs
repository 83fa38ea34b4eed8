/*
 * Binds eight widgets of an lte build reward item. init runs the base setup and reads the exports
 * array from the root's UIElementComponent. For indices 0 to 7, it builds a typed wrapper, names
 * it, initializes it on that export's GameObject and registers it as a child, in index order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_lteBuildRewardItem:UIElement
{
    public UIObject root;
    public UIImageLoader Image_build;
    public UIImage Image_lock;
    public UIImage resident;
    public UIImageLoader Image_residentIcon;
    public UIImage Image_building;
    public UIText Text_building;
    public UIButton mask;

    public override void init(GameObject obj)
    {
        base.init(obj);

        // With fewer than eight exports, the read of the first absent index throws, so the field
        // for that index is already created but never initialized or registered.
        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        root=new UIObject();
        root.name="root";
        root.init(exports[0].obj);
        registChild(root);
        Image_build=new UIImageLoader();
        Image_build.name="Image_build";
        Image_build.init(exports[1].obj);
        registChild(Image_build);
        Image_lock=new UIImage();
        Image_lock.name="Image_lock";
        Image_lock.init(exports[2].obj);
        registChild(Image_lock);
        resident=new UIImage();
        resident.name="resident";
        resident.init(exports[3].obj);
        registChild(resident);
        Image_residentIcon=new UIImageLoader();
        Image_residentIcon.name="Image_residentIcon";
        Image_residentIcon.init(exports[4].obj);
        registChild(Image_residentIcon);
        Image_building=new UIImage();
        Image_building.name="Image_building";
        Image_building.init(exports[5].obj);
        registChild(Image_building);
        Text_building=new UIText();
        Text_building.name="Text_building";
        Text_building.init(exports[6].obj);
        registChild(Text_building);
        mask=new UIButton();
        mask.name="mask";
        mask.init(exports[7].obj);
        registChild(mask);
    }
}

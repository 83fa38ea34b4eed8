/*
 * Binds a life chip's four widgets. init runs the base setup, then maps exports 0 to 3 to a
 * button, an image loader, a description text and an image, naming, initializing and registering
 * each as a child in index order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_lifeChip:UIElement
{
    public UIButton Button;
    public UIImageLoader Image;
    public UIText desc;
    public UIImage Image_find;

    public override void init(GameObject obj)
    {
        base.init(obj);

        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        Button=new UIButton();
        Button.name="Button";
        Button.init(exports[0].obj);
        registChild(Button);
        Image=new UIImageLoader();
        Image.name="Image";
        Image.init(exports[1].obj);
        registChild(Image);
        desc=new UIText();
        desc.name="desc";
        desc.init(exports[2].obj);
        registChild(desc);
        Image_find=new UIImage();
        Image_find.name="Image_find";
        Image_find.init(exports[3].obj);
        registChild(Image_find);
    }
}

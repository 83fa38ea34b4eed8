/*
 * Binds four exported objects to typed wrappers by fixed index: a button at 0, a loaded image at
 * 1, a text at 2 and an image at 3. Each is named and registered as a child, and all fields stay
 * null until init runs.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_activityReturnFactoryItem:UIElement
{
    public UIButton Button;
    public UIImageLoader Image_item;
    public UIText Text;
    public UIImage Image_select;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        // A null cast result or an array shorter than four entries throws on first use.
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        Button=new UIButton();
        Button.name="Button";
        Button.init(exports[0].obj);
        this.registChild(Button);
        Image_item=new UIImageLoader();
        Image_item.name="Image_item";
        Image_item.init(exports[1].obj);
        this.registChild(Image_item);
        Text=new UIText();
        Text.name="Text";
        Text.init(exports[2].obj);
        this.registChild(Text);
        Image_select=new UIImage();
        Image_select.name="Image_select";
        Image_select.init(exports[3].obj);
        this.registChild(Image_select);
    }
}

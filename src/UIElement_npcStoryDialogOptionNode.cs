/*
 * Binds six exported objects of a dialog option node to typed widgets: init reads the
 * UIElementComponent export array and, slot by slot, creates each widget, names it, initializes it
 * on that export and registers it as a child.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryDialogOptionNode:UIElement
{
    public UIButton btn;
    public UIText text;
    public UIImageLoader coinIcon;
    public UIText coinNum;
    public UIImage imgSelected;
    public UIImage unSelected;
    public override void init(GameObject obj)
    {
        base.init(obj);
        // Exports are read by fixed index 0 to 5, so the prefab's export order must match this
        // sequence; a shorter array throws IndexOutOfRangeException.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        btn=new UIButton();
        btn.name="btn";
        btn.init(exports[0].obj);
        registChild(btn);
        text=new UIText();
        text.name="text";
        text.init(exports[1].obj);
        registChild(text);
        coinIcon=new UIImageLoader();
        coinIcon.name="coinIcon";
        coinIcon.init(exports[2].obj);
        registChild(coinIcon);
        coinNum=new UIText();
        coinNum.name="coinNum";
        coinNum.init(exports[3].obj);
        registChild(coinNum);
        imgSelected=new UIImage();
        imgSelected.name="imgSelected";
        imgSelected.init(exports[4].obj);
        registChild(imgSelected);
        unSelected=new UIImage();
        unSelected.name="unSelected";
        unSelected.init(exports[5].obj);
        registChild(unSelected);
    }
}

/*
 * Binds eleven exported objects to typed wrappers by fixed index 0 to 10, naming each and
 * registering it as a child of this element. The normal_ fields at slots 1 to 5 become direct
 * children here, not children of the normal button wrapper. init has to run before any field is
 * used, since all start null.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_activityTreasure:UIElement
{
    public UIButton normal;
    public UIImageLoader normal_item;
    public UIImage normal_check;
    public UIText normal_count;
    public UIImage normal_arrow;
    public UIImageLoader normal_Image_bg;
    public UIImageLoader Image_center;
    public UIObject root;
    public UIText Text_progress;
    public UIImage eff1;
    public UIText Text_empty;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        // A missing UIElementComponent throws here, and a non-ElementInfo exports value throws at
        // exports[0]. The array needs at least eleven entries, with Text_empty last at slot 10.
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        normal=new UIButton();
        normal.name="normal";
        normal.init(exports[0].obj);
        this.registChild(normal);
        normal_item=new UIImageLoader();
        normal_item.name="normal_item";
        normal_item.init(exports[1].obj);
        this.registChild(normal_item);
        normal_check=new UIImage();
        normal_check.name="normal_check";
        normal_check.init(exports[2].obj);
        this.registChild(normal_check);
        normal_count=new UIText();
        normal_count.name="normal_count";
        normal_count.init(exports[3].obj);
        this.registChild(normal_count);
        normal_arrow=new UIImage();
        normal_arrow.name="normal_arrow";
        normal_arrow.init(exports[4].obj);
        this.registChild(normal_arrow);
        normal_Image_bg=new UIImageLoader();
        normal_Image_bg.name="normal_Image_bg";
        normal_Image_bg.init(exports[5].obj);
        this.registChild(normal_Image_bg);
        Image_center=new UIImageLoader();
        Image_center.name="Image_center";
        Image_center.init(exports[6].obj);
        this.registChild(Image_center);
        root=new UIObject();
        root.name="root";
        root.init(exports[7].obj);
        this.registChild(root);
        Text_progress=new UIText();
        Text_progress.name="Text_progress";
        Text_progress.init(exports[8].obj);
        this.registChild(Text_progress);
        eff1=new UIImage();
        eff1.name="eff1";
        eff1.init(exports[9].obj);
        this.registChild(eff1);
        Text_empty=new UIText();
        Text_empty.name="Text_empty";
        Text_empty.init(exports[10].obj);
        this.registChild(Text_empty);
    }
}

/*
 * Binds eight exported objects to typed wrappers by fixed index 0 to 7, naming each and
 * registering it as a child. This includes a UISkeletonGraphic at slot 4 and the button at the
 * last slot.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_adsRewardItem:UIElement
{
    public UIImage check;
    public UIText num;
    public UIImageLoader Image_item;
    public UIImage image_guang;
    public UISkeletonGraphic pig;
    public UIImage Image_double;
    public UIObject tipsRoot;
    public UIButton button;
		
    public override void init(GameObject obj)
    {
        base.init(obj);
        // Order is the contract with the prefab: check 0, num 1, Image_item 2, image_guang 3, pig
        // 4, Image_double 5, tipsRoot 6, button 7. A prefab exporting fewer than eight objects
        // makes the later indexing throw IndexOutOfRangeException.
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        check=new UIImage();
        check.name="check";
        check.init(exports[0].obj);
        this.registChild(check);
        num=new UIText();
        num.name="num";
        num.init(exports[1].obj);
        this.registChild(num);
        Image_item=new UIImageLoader();
        Image_item.name="Image_item";
        Image_item.init(exports[2].obj);
        this.registChild(Image_item);
        image_guang=new UIImage();
        image_guang.name="image_guang";
        image_guang.init(exports[3].obj);
        this.registChild(image_guang);
        pig=new UISkeletonGraphic();
        pig.name="pig";
        pig.init(exports[4].obj);
        this.registChild(pig);
        Image_double=new UIImage();
        Image_double.name="Image_double";
        Image_double.init(exports[5].obj);
        this.registChild(Image_double);
        tipsRoot=new UIObject();
        tipsRoot.name="tipsRoot";
        tipsRoot.init(exports[6].obj);
        this.registChild(tipsRoot);
        button=new UIButton();
        button.name="button";
        button.init(exports[7].obj);
        this.registChild(button);
    }
}

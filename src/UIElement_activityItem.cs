/*
 * Wraps the root's exported objects in twenty typed child wrappers, so other code can reach them
 * as fields. init first runs base.init. It then reads the ElementInfo array from the root's
 * UIElementComponent. For each field it creates a wrapper, names it after the field, initializes
 * it on the exported object at a fixed index, and registers it as a child of this element. No
 * field holds anything until init has run.
 */
using ShineEngine;
using UnityEngine;

public class UIElement_activityItem:UIElement
{
    public UIText Text_countDown;
    public UIButton Button;
    public UIImage red;
    public UIImageLoader Image_icon;
    public UIObject rank;
    public UIImage Image_rankScoreUp;
    public UIText Text_rankScoreUp;
    public UIText Text_rank;
    public UIImage Image_rank;
    public UIImage freeIcon;
    public UIObject treasure_item;
    public UIObject treasure_item_slider1;
    public UIImage treasure_item_slider1_Img;
    public UIObject effect;
    public UIText Text_progress;
    public UIObject img_deltaScore;
    public UIText txt_deltaScore;
    public UIImageLoader img_score;
    public UIObject iconParent;
    public UIObject iconEffect;
		
    /// <summary>
    /// Must be called with the element's root object before any field is read, because every field
    /// is still null until this body assigns it.
    /// </summary>
    public override void init(GameObject obj)
    {
        base.init(obj);
        // If the root has no UIElementComponent, GetComponent returns null and this line throws.
        // If exports is not an ElementInfo array, the as-cast gives null and exports[0] below
        // throws NullReferenceException.
        ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports as ElementInfo[];
        Text_countDown=new UIText();
        Text_countDown.name="Text_countDown";
        // Slots are positional: Text_countDown takes 0, Button 1, red 2, and so on up to
        // iconEffect at 19. Adding or removing an export in the prefab means renumbering every
        // later slot here.
        Text_countDown.init(exports[0].obj);
        this.registChild(Text_countDown);
        Button=new UIButton();
        Button.name="Button";
        Button.init(exports[1].obj);
        this.registChild(Button);
        red=new UIImage();
        red.name="red";
        red.init(exports[2].obj);
        this.registChild(red);
        Image_icon=new UIImageLoader();
        Image_icon.name="Image_icon";
        Image_icon.init(exports[3].obj);
        this.registChild(Image_icon);
        // rank is a plain UIObject. The rank score-up image and text, the rank text and the rank
        // image at slots 5 to 8 are registered on this element, not under rank.
        rank=new UIObject();
        rank.name="rank";
        rank.init(exports[4].obj);
        this.registChild(rank);
        Image_rankScoreUp=new UIImage();
        Image_rankScoreUp.name="Image_rankScoreUp";
        Image_rankScoreUp.init(exports[5].obj);
        this.registChild(Image_rankScoreUp);
        Text_rankScoreUp=new UIText();
        Text_rankScoreUp.name="Text_rankScoreUp";
        Text_rankScoreUp.init(exports[6].obj);
        this.registChild(Text_rankScoreUp);
        Text_rank=new UIText();
        Text_rank.name="Text_rank";
        Text_rank.init(exports[7].obj);
        this.registChild(Text_rank);
        Image_rank=new UIImage();
        Image_rank.name="Image_rank";
        Image_rank.init(exports[8].obj);
        this.registChild(Image_rank);
        freeIcon=new UIImage();
        freeIcon.name="freeIcon";
        freeIcon.init(exports[9].obj);
        this.registChild(freeIcon);
        treasure_item=new UIObject();
        treasure_item.name="treasure_item";
        treasure_item.init(exports[10].obj);
        this.registChild(treasure_item);
        // treasure_item_slider1 (slot 11) and treasure_item_slider1_Img (slot 12) are separate
        // wrappers, each registered directly on this element.
        treasure_item_slider1=new UIObject();
        treasure_item_slider1.name="treasure_item_slider1";
        treasure_item_slider1.init(exports[11].obj);
        this.registChild(treasure_item_slider1);
        treasure_item_slider1_Img=new UIImage();
        treasure_item_slider1_Img.name="treasure_item_slider1_Img";
        treasure_item_slider1_Img.init(exports[12].obj);
        this.registChild(treasure_item_slider1_Img);
        effect=new UIObject();
        effect.name="effect";
        effect.init(exports[13].obj);
        this.registChild(effect);
        Text_progress=new UIText();
        Text_progress.name="Text_progress";
        Text_progress.init(exports[14].obj);
        this.registChild(Text_progress);
        img_deltaScore=new UIObject();
        img_deltaScore.name="img_deltaScore";
        img_deltaScore.init(exports[15].obj);
        this.registChild(img_deltaScore);
        txt_deltaScore=new UIText();
        txt_deltaScore.name="txt_deltaScore";
        txt_deltaScore.init(exports[16].obj);
        this.registChild(txt_deltaScore);
        img_score=new UIImageLoader();
        img_score.name="img_score";
        img_score.init(exports[17].obj);
        this.registChild(img_score);
        iconParent=new UIObject();
        iconParent.name="iconParent";
        iconParent.init(exports[18].obj);
        this.registChild(iconParent);
        // iconEffect at slot 19 is the last binding, so the export array needs at least twenty
        // entries or indexing throws IndexOutOfRangeException.
        iconEffect=new UIObject();
        iconEffect.name="iconEffect";
        iconEffect.init(exports[19].obj);
        this.registChild(iconEffect);
    }
}

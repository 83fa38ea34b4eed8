/*
 * Binds a score panel's twenty exports, indices 0 to 19, to typed widgets: texts, buttons,
 * grouping objects, images, a cost icon loader and a raw image loader. For each index init creates
 * the widget, names it, initializes it on that export object and registers it as a child, so field
 * order here mirrors the prefab's export order.
 */
using ShineEngine;
using UnityEngine;
using UEObject = UnityEngine.Object;

public class UIElement_npcStoryScore:UIElement
{
    public UIText text_tips;
    public UIText Text_chapter;
    public UIObject starRoot;
    public UIButton btn_Fans;
    public UIButton btn_Next;
    public UIObject tagRoot;
    public UIButton btn_Tag;
    public UIImage mask;
    public UIObject scoreGroup;
    public UIObject tagGroup;
    public UIText star_num;
    public UIImage Img_TagHigh;
    public UIObject tagRow;
    public UIButton btn_NextSeason;
    public UIText txt_cost;
    public UIImageLoader img_cost;
    public UIObject costRoot;
    public UIText Text_title0;
    public UIText Text_title;
    public UIRawImageLoader Image_draw;
    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        // Twenty exports are required; with fewer, the first missing index throws
        // IndexOutOfRangeException and every field after it stays null, while extra exports are
        // ignored.
        ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
        text_tips=new UIText();
        text_tips.name="text_tips";
        text_tips.init(exports[0].obj);
        registChild(text_tips);
        Text_chapter=new UIText();
        Text_chapter.name="Text_chapter";
        Text_chapter.init(exports[1].obj);
        registChild(Text_chapter);
        starRoot=new UIObject();
        starRoot.name="starRoot";
        starRoot.init(exports[2].obj);
        registChild(starRoot);
        // Three buttons are spread across the list at 3, 4 and 6 (btn_Fans, btn_Next, btn_Tag),
        // with a fourth, btn_NextSeason, at 13.
        btn_Fans=new UIButton();
        btn_Fans.name="btn_Fans";
        btn_Fans.init(exports[3].obj);
        registChild(btn_Fans);
        btn_Next=new UIButton();
        btn_Next.name="btn_Next";
        btn_Next.init(exports[4].obj);
        registChild(btn_Next);
        tagRoot=new UIObject();
        tagRoot.name="tagRoot";
        tagRoot.init(exports[5].obj);
        registChild(tagRoot);
        btn_Tag=new UIButton();
        btn_Tag.name="btn_Tag";
        btn_Tag.init(exports[6].obj);
        registChild(btn_Tag);
        mask=new UIImage();
        mask.name="mask";
        mask.init(exports[7].obj);
        registChild(mask);
        scoreGroup=new UIObject();
        scoreGroup.name="scoreGroup";
        scoreGroup.init(exports[8].obj);
        registChild(scoreGroup);
        tagGroup=new UIObject();
        tagGroup.name="tagGroup";
        tagGroup.init(exports[9].obj);
        registChild(tagGroup);
        star_num=new UIText();
        star_num.name="star_num";
        star_num.init(exports[10].obj);
        registChild(star_num);
        Img_TagHigh=new UIImage();
        Img_TagHigh.name="Img_TagHigh";
        Img_TagHigh.init(exports[11].obj);
        registChild(Img_TagHigh);
        tagRow=new UIObject();
        tagRow.name="tagRow";
        tagRow.init(exports[12].obj);
        registChild(tagRow);
        btn_NextSeason=new UIButton();
        btn_NextSeason.name="btn_NextSeason";
        btn_NextSeason.init(exports[13].obj);
        registChild(btn_NextSeason);
        // The cost parts are bound at 14 (txt_cost), 15 (img_cost) and 16 (costRoot), so the cost
        // container comes after the text and icon in the export list.
        txt_cost=new UIText();
        txt_cost.name="txt_cost";
        txt_cost.init(exports[14].obj);
        registChild(txt_cost);
        img_cost=new UIImageLoader();
        img_cost.name="img_cost";
        img_cost.init(exports[15].obj);
        registChild(img_cost);
        costRoot=new UIObject();
        costRoot.name="costRoot";
        costRoot.init(exports[16].obj);
        registChild(costRoot);
        // Two title texts occupy 17 and 18, with Text_title0 before Text_title in the export list.
        Text_title0=new UIText();
        Text_title0.name="Text_title0";
        Text_title0.init(exports[17].obj);
        registChild(Text_title0);
        Text_title=new UIText();
        Text_title.name="Text_title";
        Text_title.init(exports[18].obj);
        registChild(Text_title);
        // Image_draw, the last export at 19, is the panel's only raw image loader, unlike the
        // plain image loader at 15.
        Image_draw=new UIRawImageLoader();
        Image_draw.name="Image_draw";
        Image_draw.init(exports[19].obj);
        registChild(Image_draw);
    }
}

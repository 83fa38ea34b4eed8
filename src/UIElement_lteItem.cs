/*
 * Binds the twenty-three widgets of an lte item. init runs the base setup, reads the exports array
 * from the root's UIElementComponent, then walks indices 0 to 22 in order. For each, it creates a
 * wrapper of the field's type, names it after the field, initializes it on that export's
 * GameObject and registers it as a child. Fields and indices are paired by position, so the
 * exports array must list its objects in the same order as the assignments below.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_lteItem:UIElement
{
    public UIButton Button;
    public UIImageLoader Image_icon;
    public UIObject dinnerParty;
    public UIText Text_dpTime;
    public UIText Text_dpGold;
    public UIObject lteLevelUp;
    public UIText Text_lteNowLevel;
    public UIText Text_lteNextLevel;
    public UIImage Image_lteLevelUpCoin;
    public UIText Text_lteLevelUpCoin;
    public UIImage Image_lteLevelUpStar;
    public UIText Text_lteLevelUpStar;
    public UIText Text_lteLevelUpItem;
    public UIObject fbLevelUp;
    public UIText Text_fbNowLevel;
    public UIText Text_fbNextLevel;
    public UIImageLoader Image_fbLevelUpProp;
    public UIText Text_fbLevelUpProp;
    public UIText Text_fbLevelUpItem;
    public UIObject lteUnlock;
    public UIText Text_lteUnlock;
    public UIText Text_lteLv;
    public UIObject Effect;

    public override void init(GameObject obj)
    {
        base.init(obj);

        // At least twenty-three entries are needed. With twenty, for example, the Text_lteUnlock
        // init at index 20 throws after twenty children are registered.
        ElementInfo[] exports= obj.transform.GetComponent<UIElementComponent>().exports;

        Button=new UIButton();
        Button.name="Button";
        Button.init(exports[0].obj);
        registChild(Button);
        Image_icon=new UIImageLoader();
        Image_icon.name="Image_icon";
        Image_icon.init(exports[1].obj);
        registChild(Image_icon);
        // Indices 2 to 4 bind the dinnerParty object followed by the Text_dpTime and Text_dpGold
        // texts.
        dinnerParty=new UIObject();
        dinnerParty.name="dinnerParty";
        dinnerParty.init(exports[2].obj);
        registChild(dinnerParty);
        Text_dpTime=new UIText();
        Text_dpTime.name="Text_dpTime";
        Text_dpTime.init(exports[3].obj);
        registChild(Text_dpTime);
        Text_dpGold=new UIText();
        Text_dpGold.name="Text_dpGold";
        Text_dpGold.init(exports[4].obj);
        registChild(Text_dpGold);
        // Indices 5 to 12 bind the lteLevelUp object followed by the now and next level texts, the
        // coin and star image-text pairs, and an item text.
        lteLevelUp=new UIObject();
        lteLevelUp.name="lteLevelUp";
        lteLevelUp.init(exports[5].obj);
        registChild(lteLevelUp);
        Text_lteNowLevel=new UIText();
        Text_lteNowLevel.name="Text_lteNowLevel";
        Text_lteNowLevel.init(exports[6].obj);
        registChild(Text_lteNowLevel);
        Text_lteNextLevel=new UIText();
        Text_lteNextLevel.name="Text_lteNextLevel";
        Text_lteNextLevel.init(exports[7].obj);
        registChild(Text_lteNextLevel);
        Image_lteLevelUpCoin=new UIImage();
        Image_lteLevelUpCoin.name="Image_lteLevelUpCoin";
        Image_lteLevelUpCoin.init(exports[8].obj);
        registChild(Image_lteLevelUpCoin);
        Text_lteLevelUpCoin=new UIText();
        Text_lteLevelUpCoin.name="Text_lteLevelUpCoin";
        Text_lteLevelUpCoin.init(exports[9].obj);
        registChild(Text_lteLevelUpCoin);
        Image_lteLevelUpStar=new UIImage();
        Image_lteLevelUpStar.name="Image_lteLevelUpStar";
        Image_lteLevelUpStar.init(exports[10].obj);
        registChild(Image_lteLevelUpStar);
        Text_lteLevelUpStar=new UIText();
        Text_lteLevelUpStar.name="Text_lteLevelUpStar";
        Text_lteLevelUpStar.init(exports[11].obj);
        registChild(Text_lteLevelUpStar);
        Text_lteLevelUpItem=new UIText();
        Text_lteLevelUpItem.name="Text_lteLevelUpItem";
        Text_lteLevelUpItem.init(exports[12].obj);
        registChild(Text_lteLevelUpItem);
        // Indices 13 to 18 bind the fbLevelUp object followed by the fb level texts, a prop image
        // loader with a text, and an item text. Unlike the lte coin and star images, this prop
        // image is a UIImageLoader.
        fbLevelUp=new UIObject();
        fbLevelUp.name="fbLevelUp";
        fbLevelUp.init(exports[13].obj);
        registChild(fbLevelUp);
        Text_fbNowLevel=new UIText();
        Text_fbNowLevel.name="Text_fbNowLevel";
        Text_fbNowLevel.init(exports[14].obj);
        registChild(Text_fbNowLevel);
        Text_fbNextLevel=new UIText();
        Text_fbNextLevel.name="Text_fbNextLevel";
        Text_fbNextLevel.init(exports[15].obj);
        registChild(Text_fbNextLevel);
        Image_fbLevelUpProp=new UIImageLoader();
        Image_fbLevelUpProp.name="Image_fbLevelUpProp";
        Image_fbLevelUpProp.init(exports[16].obj);
        registChild(Image_fbLevelUpProp);
        Text_fbLevelUpProp=new UIText();
        Text_fbLevelUpProp.name="Text_fbLevelUpProp";
        Text_fbLevelUpProp.init(exports[17].obj);
        registChild(Text_fbLevelUpProp);
        Text_fbLevelUpItem=new UIText();
        Text_fbLevelUpItem.name="Text_fbLevelUpItem";
        Text_fbLevelUpItem.init(exports[18].obj);
        registChild(Text_fbLevelUpItem);
        // Indices 19 to 21 bind the lteUnlock object and the Text_lteUnlock and Text_lteLv texts.
        lteUnlock=new UIObject();
        lteUnlock.name="lteUnlock";
        lteUnlock.init(exports[19].obj);
        registChild(lteUnlock);
        Text_lteUnlock=new UIText();
        Text_lteUnlock.name="Text_lteUnlock";
        Text_lteUnlock.init(exports[20].obj);
        registChild(Text_lteUnlock);
        Text_lteLv=new UIText();
        Text_lteLv.name="Text_lteLv";
        Text_lteLv.init(exports[21].obj);
        registChild(Text_lteLv);
        // Effect takes the last index, 22, so it is bound and registered after every other child.
        Effect=new UIObject();
        Effect.name="Effect";
        Effect.init(exports[22].obj);
        registChild(Effect);
    }
}

/*
 * Binds the children of a UI GameObject to typed public fields. init reads the exports list of the
 * object's UIElementComponent and wraps all 48 exports, indices 0 to 47, in order. Besides the
 * basic UIText, UIImage, UIRawImage, UIButton and UIObject wrappers, several slots use composite
 * UIElement_ types and UISkeletonGraphic. Each wrapper is constructed, named, initialised on its
 * export's obj and passed to registChild. The field order, the index in each list[] call and the
 * order of the exports must all agree; if one export is inserted or moved, every later field binds
 * the wrong object.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
///  auto make
/// </summary>
public class UIModel_jewelMergeUI : UIModel
{
    /// <summary>
    /// This is a UIRawImage rather than a UIImage; hero, at export 38, is the only other raw image
    /// here.
    /// </summary>
    public UIRawImage Image_bg;
    public UIButton Button_close;
    /// <summary>
    /// This field is a composite UIElement_node_time, whereas UIModel_jamClearBattleUI binds a
    /// field of the same name as a plain UIObject.
    /// </summary>
    public UIElement_node_time node_time;
    public UIButton Button_help;
    /// <summary>
    /// btnGiftShow, debrisExchangeShopBtn and enterLevelBtnView are composite elements at exports
    /// 4, 5 and 7. Their own init receives the export's obj, just as the simple wrappers' init
    /// does.
    /// </summary>
    public UIElement_btnGiftShow btnGiftShow;
    public UIElement_debrisExchangeShopBtn debrisExchangeShopBtn;
    public UIButton Button_grand;
    public UIElement_enterLevelBtnView enterLevelBtnView;
    public UIButton Button_bag;
    /// <summary>
    /// Image_bag_num and Text_bag_num bind exports 9 and 10, directly after Button_bag at 8.
    /// </summary>
    public UIImage Image_bag_num;
    public UIText Text_bag_num;
    public UIImage Image_tableBg;
    public UIObject tablePos;
    public UIObject table;
    /// <summary>
    /// jewelMergeItem binds export 14 and holds a single composite element.
    /// </summary>
    public UIElement_jewelMergeItem jewelMergeItem;
    public UIButton Button_auto;
    public UIText Text_auto;
    /// <summary>
    /// align_auto_gold (17) sits between Text_auto (16) and Text_auto_gold (18), so the three auto
    /// exports are contiguous.
    /// </summary>
    public UIObject align_auto_gold;
    public UIText Text_auto_gold;
    public UIObject flyLayer;
    public UIObject ornamentParent;
    public UIObject jewelPath;
    public UIButton Button_ornamentGift;
    /// <summary>
    /// Three fields use UISkeletonGraphic, at exports 23, 35 and 45. Each is bound next to the
    /// objects that share its ornamentGift, sack or box suffix.
    /// </summary>
    public UISkeletonGraphic Spine_ornamentGift;
    public UIImage Image_ornamentGift;
    public UIImage Image_ornamentGiftOpen;
    public UIText Text_ornamentIndex;
    public UIText Text_ornamentAll;
    /// <summary>
    /// Layout_jewel is export 28, bound after the ornament group that spans exports 20 to 27.
    /// </summary>
    public UIObject Layout_jewel;
    public UIObject conversion;
    public UIText Text_conversionWord;
    public UIButton Button_conversion;
    public UIButton Button_conversionCancel;
    /// <summary>
    /// The sack group spans exports 33 to 36: an object, an effect object, a skeleton graphic and a
    /// text.
    /// </summary>
    public UIObject sack;
    public UIObject Effect_sack;
    public UISkeletonGraphic Spine_sack;
    public UIText Text_sack;
    /// <summary>
    /// The wardrobe group spans exports 37 to 40: an object, a raw image, a text and an image.
    /// </summary>
    public UIObject wardrobe;
    public UIRawImage hero;
    public UIText Text_wardrobeSkip;
    public UIImage Image_wardrobeClick;
    public UIObject jewelPool;
    /// <summary>
    /// reward, rewardBox, Effect_box and Spine_box bind exports 42 to 45.
    /// </summary>
    public UIObject reward;
    public UIObject rewardBox;
    public UIObject Effect_box;
    public UISkeletonGraphic Spine_box;
    /// <summary>
    /// videoComponent (46) and btnActivityShop (47) are the last two exports, so the exports list
    /// needs at least 48 entries.
    /// </summary>
    public UIElement_videoComponent videoComponent;
    public UIElement_btnActivityShop btnActivityShop;

    /// <summary>
    /// All fields are bound in one pass. Nothing guards against a second call, which would
    /// construct and register a new wrapper for every field.
    /// </summary>
    public override void init(GameObject obj)
    {
        
        // The base model is set up on obj before any child is built or passed to registChild.
        base.init(obj);
        // A missing UIElementComponent makes GetComponent return null, and the exports access then
        // throws a NullReferenceException.
        var list = obj.transform.GetComponent<UIElementComponent>().exports;
        
        Image_bg=new UIRawImage();
        Image_bg.name="Image_bg";
        Image_bg.init(list[0].obj);
        registChild(Image_bg);
        
        Button_close=new UIButton();
        Button_close.name="Button_close";
        Button_close.init(list[1].obj);
        registChild(Button_close);
        
        // Composite elements are built the same way as the basic wrappers: constructor, name, init
        // on the export's obj, then registChild.
        node_time=new UIElement_node_time();
        node_time.name="node_time";
        node_time.init(list[2].obj);
        registChild(node_time);
        
        Button_help=new UIButton();
        Button_help.name="Button_help";
        Button_help.init(list[3].obj);
        registChild(Button_help);
        
        btnGiftShow=new UIElement_btnGiftShow();
        btnGiftShow.name="btnGiftShow";
        btnGiftShow.init(list[4].obj);
        registChild(btnGiftShow);
        
        debrisExchangeShopBtn=new UIElement_debrisExchangeShopBtn();
        debrisExchangeShopBtn.name="debrisExchangeShopBtn";
        debrisExchangeShopBtn.init(list[5].obj);
        registChild(debrisExchangeShopBtn);
        
        Button_grand=new UIButton();
        Button_grand.name="Button_grand";
        Button_grand.init(list[6].obj);
        registChild(Button_grand);
        
        enterLevelBtnView=new UIElement_enterLevelBtnView();
        enterLevelBtnView.name="enterLevelBtnView";
        enterLevelBtnView.init(list[7].obj);
        registChild(enterLevelBtnView);
        
        Button_bag=new UIButton();
        Button_bag.name="Button_bag";
        Button_bag.init(list[8].obj);
        registChild(Button_bag);
        
        Image_bag_num=new UIImage();
        Image_bag_num.name="Image_bag_num";
        Image_bag_num.init(list[9].obj);
        registChild(Image_bag_num);
        
        Text_bag_num=new UIText();
        Text_bag_num.name="Text_bag_num";
        Text_bag_num.init(list[10].obj);
        registChild(Text_bag_num);
        
        Image_tableBg=new UIImage();
        Image_tableBg.name="Image_tableBg";
        Image_tableBg.init(list[11].obj);
        registChild(Image_tableBg);
        
        tablePos=new UIObject();
        tablePos.name="tablePos";
        tablePos.init(list[12].obj);
        registChild(tablePos);
        
        table=new UIObject();
        table.name="table";
        table.init(list[13].obj);
        registChild(table);
        
        jewelMergeItem=new UIElement_jewelMergeItem();
        jewelMergeItem.name="jewelMergeItem";
        jewelMergeItem.init(list[14].obj);
        registChild(jewelMergeItem);
        
        Button_auto=new UIButton();
        Button_auto.name="Button_auto";
        Button_auto.init(list[15].obj);
        registChild(Button_auto);
        
        Text_auto=new UIText();
        Text_auto.name="Text_auto";
        Text_auto.init(list[16].obj);
        registChild(Text_auto);
        
        align_auto_gold=new UIObject();
        align_auto_gold.name="align_auto_gold";
        align_auto_gold.init(list[17].obj);
        registChild(align_auto_gold);
        
        Text_auto_gold=new UIText();
        Text_auto_gold.name="Text_auto_gold";
        Text_auto_gold.init(list[18].obj);
        registChild(Text_auto_gold);
        
        flyLayer=new UIObject();
        flyLayer.name="flyLayer";
        flyLayer.init(list[19].obj);
        registChild(flyLayer);
        
        ornamentParent=new UIObject();
        ornamentParent.name="ornamentParent";
        ornamentParent.init(list[20].obj);
        registChild(ornamentParent);
        
        jewelPath=new UIObject();
        jewelPath.name="jewelPath";
        jewelPath.init(list[21].obj);
        registChild(jewelPath);
        
        Button_ornamentGift=new UIButton();
        Button_ornamentGift.name="Button_ornamentGift";
        Button_ornamentGift.init(list[22].obj);
        registChild(Button_ornamentGift);
        
        // The skeleton graphic is created between Button_ornamentGift and Image_ornamentGift,
        // matching exports 22, 23 and 24.
        Spine_ornamentGift=new UISkeletonGraphic();
        Spine_ornamentGift.name="Spine_ornamentGift";
        Spine_ornamentGift.init(list[23].obj);
        registChild(Spine_ornamentGift);
        
        Image_ornamentGift=new UIImage();
        Image_ornamentGift.name="Image_ornamentGift";
        Image_ornamentGift.init(list[24].obj);
        registChild(Image_ornamentGift);
        
        Image_ornamentGiftOpen=new UIImage();
        Image_ornamentGiftOpen.name="Image_ornamentGiftOpen";
        Image_ornamentGiftOpen.init(list[25].obj);
        registChild(Image_ornamentGiftOpen);
        
        Text_ornamentIndex=new UIText();
        Text_ornamentIndex.name="Text_ornamentIndex";
        Text_ornamentIndex.init(list[26].obj);
        registChild(Text_ornamentIndex);
        
        Text_ornamentAll=new UIText();
        Text_ornamentAll.name="Text_ornamentAll";
        Text_ornamentAll.init(list[27].obj);
        registChild(Text_ornamentAll);
        
        Layout_jewel=new UIObject();
        Layout_jewel.name="Layout_jewel";
        Layout_jewel.init(list[28].obj);
        registChild(Layout_jewel);
        
        conversion=new UIObject();
        conversion.name="conversion";
        conversion.init(list[29].obj);
        registChild(conversion);
        
        Text_conversionWord=new UIText();
        Text_conversionWord.name="Text_conversionWord";
        Text_conversionWord.init(list[30].obj);
        registChild(Text_conversionWord);
        
        Button_conversion=new UIButton();
        Button_conversion.name="Button_conversion";
        Button_conversion.init(list[31].obj);
        registChild(Button_conversion);
        
        Button_conversionCancel=new UIButton();
        Button_conversionCancel.name="Button_conversionCancel";
        Button_conversionCancel.init(list[32].obj);
        registChild(Button_conversionCancel);
        
        sack=new UIObject();
        sack.name="sack";
        sack.init(list[33].obj);
        registChild(sack);
        
        Effect_sack=new UIObject();
        Effect_sack.name="Effect_sack";
        Effect_sack.init(list[34].obj);
        registChild(Effect_sack);
        
        // Spine_sack follows Effect_sack, binding export 35 between exports 34 and 36.
        Spine_sack=new UISkeletonGraphic();
        Spine_sack.name="Spine_sack";
        Spine_sack.init(list[35].obj);
        registChild(Spine_sack);
        
        Text_sack=new UIText();
        Text_sack.name="Text_sack";
        Text_sack.init(list[36].obj);
        registChild(Text_sack);
        
        wardrobe=new UIObject();
        wardrobe.name="wardrobe";
        wardrobe.init(list[37].obj);
        registChild(wardrobe);
        
        hero=new UIRawImage();
        hero.name="hero";
        hero.init(list[38].obj);
        registChild(hero);
        
        Text_wardrobeSkip=new UIText();
        Text_wardrobeSkip.name="Text_wardrobeSkip";
        Text_wardrobeSkip.init(list[39].obj);
        registChild(Text_wardrobeSkip);
        
        Image_wardrobeClick=new UIImage();
        Image_wardrobeClick.name="Image_wardrobeClick";
        Image_wardrobeClick.init(list[40].obj);
        registChild(Image_wardrobeClick);
        
        jewelPool=new UIObject();
        jewelPool.name="jewelPool";
        jewelPool.init(list[41].obj);
        registChild(jewelPool);
        
        reward=new UIObject();
        reward.name="reward";
        reward.init(list[42].obj);
        registChild(reward);
        
        rewardBox=new UIObject();
        rewardBox.name="rewardBox";
        rewardBox.init(list[43].obj);
        registChild(rewardBox);
        
        Effect_box=new UIObject();
        Effect_box.name="Effect_box";
        Effect_box.init(list[44].obj);
        registChild(Effect_box);
        
        Spine_box=new UISkeletonGraphic();
        Spine_box.name="Spine_box";
        Spine_box.init(list[45].obj);
        registChild(Spine_box);
        
        videoComponent=new UIElement_videoComponent();
        videoComponent.name="videoComponent";
        videoComponent.init(list[46].obj);
        registChild(videoComponent);
        
        // This is the final block. list[47] throws if fewer than 48 exports exist, and the fields
        // bound by the earlier blocks stay set.
        btnActivityShop=new UIElement_btnActivityShop();
        btnActivityShop.name="btnActivityShop";
        btnActivityShop.init(list[47].obj);
        registChild(btnActivityShop);
        
    }
}

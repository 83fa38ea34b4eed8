/*
 * Binds the children of a UI GameObject to typed public fields. init reads the exports list from
 * the object's UIElementComponent and wraps each exported object in a UIText, UIObject, UIButton
 * or UIImage. Fields are filled strictly by index, from export 0 (levelText) to export 43 (red),
 * so the order of the exports on the object and the order of the blocks in init must stay in step.
 * Each wrapper is named, initialised on its export's obj and then handed to registChild. Every
 * field stays null until init has run.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
///  auto make
/// </summary>
public class UIModel_jamClearBattleUI : UIModel
{
    /// <summary>
    /// Export 0, and the first wrapper bound.
    /// </summary>
    public UIText levelText;
    /// <summary>
    /// EmptyElement through BoltElement take exports 1 to 5, and BoltHTElement, LockElement and
    /// KeyElement take 9 to 11; all of these are plain UIObject wrappers.
    /// </summary>
    public UIObject EmptyElement;
    public UIObject WallElement;
    public UIObject BoxElement;
    public UIObject WarehouseElement;
    public UIObject BoltElement;
    /// <summary>
    /// levelParent, clearAreaItemParent and JamElementList take exports 6, 7 and 8. They sit
    /// between BoltElement and BoltHTElement, so the Element fields do not form one unbroken run of
    /// indices.
    /// </summary>
    public UIObject levelParent;
    public UIObject clearAreaItemParent;
    public UIObject JamElementList;
    public UIObject BoltHTElement;
    public UIObject LockElement;
    public UIObject KeyElement;
    /// <summary>
    /// This is the only Element field typed as UIButton; it binds export 12.
    /// </summary>
    public UIButton MysteryMerchantElement;
    /// <summary>
    /// rebirthRoot through rebirthdes take exports 13 to 16, in the order image, text, button,
    /// text.
    /// </summary>
    public UIImage rebirthRoot;
    public UIText rebirthPropCount;
    public UIButton rebirthclose;
    public UIText rebirthdes;
    public UIButton propIconMove;
    public UIButton propIconRevo;
    /// <summary>
    /// gmTools binds export 19, but gmOK and gmNo bind exports 24 and 25, after the back and prop
    /// buttons.
    /// </summary>
    public UIObject gmTools;
    public UIButton backBtn;
    /// <summary>
    /// prop1Btn, prop2Btn and prop3Btn bind consecutive exports 21, 22 and 23.
    /// </summary>
    public UIButton prop1Btn;
    public UIButton prop2Btn;
    public UIButton prop3Btn;
    public UIButton gmOK;
    public UIButton gmNo;
    public UIButton giftbtn;
    public UIImage rescuePropAddImage;
    public UIText weakColorText;
    public UIObject propRoot;
    public UIObject node_time;
    public UIText Text_time;
    public UIObject StorageAreaItemParent;
    public UIImage BackRoot;
    public UIButton Button_continue;
    public UIButton Button_exit;
    /// <summary>
    /// This field is typed and bound as a UIButton despite its name, so export 36 must be an object
    /// that a UIButton can initialise on.
    /// </summary>
    public UIButton weakColorImage0;
    public UIText Text_giftTime;
    public UIButton help;
    public UIObject top;
    public UIObject right;
    public UIObject down;
    public UIObject mask;
    /// <summary>
    /// This is the last field, at export 43, so exports needs at least 44 entries.
    /// </summary>
    public UIButton red;

    /// <summary>
    /// All fields are wired in one pass. Nothing checks for an earlier call, so calling init again
    /// builds a fresh wrapper for every field and passes each new one to registChild.
    /// </summary>
    public override void init(GameObject obj)
    {
        
        // The base model is initialised on obj before any child is created or passed to
        // registChild.
        base.init(obj);
        // GetComponent returns null when obj has no UIElementComponent, and reading exports then
        // throws a NullReferenceException. The root object must therefore carry that component.
        var list = obj.transform.GetComponent<UIElementComponent>().exports;
        
        // Every block below follows the same steps: construct the wrapper, set name, call init
        // with the export's obj, then registChild. Because name is assigned before init, it is
        // already set while init runs.
        levelText=new UIText();
        levelText.name="levelText";
        levelText.init(list[0].obj);
        registChild(levelText);
        
        EmptyElement=new UIObject();
        EmptyElement.name="EmptyElement";
        EmptyElement.init(list[1].obj);
        registChild(EmptyElement);
        
        WallElement=new UIObject();
        WallElement.name="WallElement";
        WallElement.init(list[2].obj);
        registChild(WallElement);
        
        BoxElement=new UIObject();
        BoxElement.name="BoxElement";
        BoxElement.init(list[3].obj);
        registChild(BoxElement);
        
        WarehouseElement=new UIObject();
        WarehouseElement.name="WarehouseElement";
        WarehouseElement.init(list[4].obj);
        registChild(WarehouseElement);
        
        BoltElement=new UIObject();
        BoltElement.name="BoltElement";
        BoltElement.init(list[5].obj);
        registChild(BoltElement);
        
        levelParent=new UIObject();
        levelParent.name="levelParent";
        levelParent.init(list[6].obj);
        registChild(levelParent);
        
        clearAreaItemParent=new UIObject();
        clearAreaItemParent.name="clearAreaItemParent";
        clearAreaItemParent.init(list[7].obj);
        registChild(clearAreaItemParent);
        
        JamElementList=new UIObject();
        JamElementList.name="JamElementList";
        JamElementList.init(list[8].obj);
        registChild(JamElementList);
        
        BoltHTElement=new UIObject();
        BoltHTElement.name="BoltHTElement";
        BoltHTElement.init(list[9].obj);
        registChild(BoltHTElement);
        
        LockElement=new UIObject();
        LockElement.name="LockElement";
        LockElement.init(list[10].obj);
        registChild(LockElement);
        
        KeyElement=new UIObject();
        KeyElement.name="KeyElement";
        KeyElement.init(list[11].obj);
        registChild(KeyElement);
        
        MysteryMerchantElement=new UIButton();
        MysteryMerchantElement.name="MysteryMerchantElement";
        MysteryMerchantElement.init(list[12].obj);
        registChild(MysteryMerchantElement);
        
        // rebirthRoot is wrapped as a UIImage, so export 13 is bound as an image.
        rebirthRoot=new UIImage();
        rebirthRoot.name="rebirthRoot";
        rebirthRoot.init(list[13].obj);
        registChild(rebirthRoot);
        
        rebirthPropCount=new UIText();
        rebirthPropCount.name="rebirthPropCount";
        rebirthPropCount.init(list[14].obj);
        registChild(rebirthPropCount);
        
        rebirthclose=new UIButton();
        rebirthclose.name="rebirthclose";
        rebirthclose.init(list[15].obj);
        registChild(rebirthclose);
        
        rebirthdes=new UIText();
        rebirthdes.name="rebirthdes";
        rebirthdes.init(list[16].obj);
        registChild(rebirthdes);
        
        propIconMove=new UIButton();
        propIconMove.name="propIconMove";
        propIconMove.init(list[17].obj);
        registChild(propIconMove);
        
        propIconRevo=new UIButton();
        propIconRevo.name="propIconRevo";
        propIconRevo.init(list[18].obj);
        registChild(propIconRevo);
        
        gmTools=new UIObject();
        gmTools.name="gmTools";
        gmTools.init(list[19].obj);
        registChild(gmTools);
        
        backBtn=new UIButton();
        backBtn.name="backBtn";
        backBtn.init(list[20].obj);
        registChild(backBtn);
        
        prop1Btn=new UIButton();
        prop1Btn.name="prop1Btn";
        prop1Btn.init(list[21].obj);
        registChild(prop1Btn);
        
        prop2Btn=new UIButton();
        prop2Btn.name="prop2Btn";
        prop2Btn.init(list[22].obj);
        registChild(prop2Btn);
        
        prop3Btn=new UIButton();
        prop3Btn.name="prop3Btn";
        prop3Btn.init(list[23].obj);
        registChild(prop3Btn);
        
        gmOK=new UIButton();
        gmOK.name="gmOK";
        gmOK.init(list[24].obj);
        registChild(gmOK);
        
        gmNo=new UIButton();
        gmNo.name="gmNo";
        gmNo.init(list[25].obj);
        registChild(gmNo);
        
        giftbtn=new UIButton();
        giftbtn.name="giftbtn";
        giftbtn.init(list[26].obj);
        registChild(giftbtn);
        
        rescuePropAddImage=new UIImage();
        rescuePropAddImage.name="rescuePropAddImage";
        rescuePropAddImage.init(list[27].obj);
        registChild(rescuePropAddImage);
        
        // weakColorText is export 28, while weakColorImage0, further down, is export 36.
        weakColorText=new UIText();
        weakColorText.name="weakColorText";
        weakColorText.init(list[28].obj);
        registChild(weakColorText);
        
        propRoot=new UIObject();
        propRoot.name="propRoot";
        propRoot.init(list[29].obj);
        registChild(propRoot);
        
        node_time=new UIObject();
        node_time.name="node_time";
        node_time.init(list[30].obj);
        registChild(node_time);
        
        // node_time and Text_time are bound back to back as exports 30 and 31.
        Text_time=new UIText();
        Text_time.name="Text_time";
        Text_time.init(list[31].obj);
        registChild(Text_time);
        
        StorageAreaItemParent=new UIObject();
        StorageAreaItemParent.name="StorageAreaItemParent";
        StorageAreaItemParent.init(list[32].obj);
        registChild(StorageAreaItemParent);
        
        BackRoot=new UIImage();
        BackRoot.name="BackRoot";
        BackRoot.init(list[33].obj);
        registChild(BackRoot);
        
        Button_continue=new UIButton();
        Button_continue.name="Button_continue";
        Button_continue.init(list[34].obj);
        registChild(Button_continue);
        
        Button_exit=new UIButton();
        Button_exit.name="Button_exit";
        Button_exit.init(list[35].obj);
        registChild(Button_exit);
        
        weakColorImage0=new UIButton();
        weakColorImage0.name="weakColorImage0";
        weakColorImage0.init(list[36].obj);
        registChild(weakColorImage0);
        
        Text_giftTime=new UIText();
        Text_giftTime.name="Text_giftTime";
        Text_giftTime.init(list[37].obj);
        registChild(Text_giftTime);
        
        help=new UIButton();
        help.name="help";
        help.init(list[38].obj);
        registChild(help);
        
        top=new UIObject();
        top.name="top";
        top.init(list[39].obj);
        registChild(top);
        
        right=new UIObject();
        right.name="right";
        right.init(list[40].obj);
        registChild(right);
        
        down=new UIObject();
        down.name="down";
        down.init(list[41].obj);
        registChild(down);
        
        mask=new UIObject();
        mask.name="mask";
        mask.init(list[42].obj);
        registChild(mask);
        
        // This is the final block. Reading list[43] throws if the export list has fewer than 44
        // entries, and the fields set by the earlier blocks stay bound when that happens.
        red=new UIButton();
        red.name="red";
        red.init(list[43].obj);
        registChild(red);
        
    }
}

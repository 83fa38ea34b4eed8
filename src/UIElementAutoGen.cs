/// <summary>
/// Wraps Unity GameObjects in typed ShineEngine widget fields, with one class per element layout.
/// Each init first runs the base UIElement setup on obj. It then reads the exports list from the
/// object's UIElementComponent and, slot by slot, creates a wrapper, names it, initialises it on
/// exports[i].obj and registers it with registChild. The numeric slot, not the field or the name
/// string, decides which object a field is bound to, so the exports list must hold its entries in
/// exactly this order and count. In UIElement_itemTips the seventh slot is a scroll view whose
/// factory produces UIElement_itemCommon2 items.
/// </summary>
public class UIElement_itemTips : ShineEngine.UIElement
{
    /// <summary>
    /// Slot 0. bg is a UIButton, while Image_bg in slot 1 is a plain UIImage, so the two similar
    /// names are bound from two separate export slots with different wrapper types.
    /// </summary>
    public ShineEngine.UIButton bg;
    public ShineEngine.UIImage Image_bg;
    public ShineEngine.UIObject item;
    public UIElement_itemCommon2 itemCommon2;
    public ShineEngine.UIImage Image_arrowDown;
    public ShineEngine.UIImage Image_arrowUp;
    /// <summary>
    /// The generic argument has to match what the factory passed to setCreateFunc returns, which is
    /// UIElement_itemCommon2.
    /// </summary>
    public ShineEngine.UISScrollView<UIElement_itemCommon2> sScrollView;

    public override void init(UnityEngine.GameObject obj)
    {
        // base.init runs before any child is bound, so the element's own setup on obj is done
        // before the first registChild call.
        base.init(obj);
        // Unity's GetComponent returns null when obj has no UIElementComponent, and reading
        // exports on null then throws a NullReferenceException, so any object passed to init needs
        // that component.
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Read once into a local. The lookups below index it at 0 through 6, so it must hold at
        // least seven entries.
        var exports = uiEc.exports;
        bg = new ShineEngine.UIButton(); 
        bg.name = "bg";
        // Every child takes the same four steps: construct, set name, init on the export's object,
        // then registChild. Dropping the registChild step leaves the widget initialised but never
        // registered with this element.
        bg.init(exports[0].obj);
        registChild(bg); 
        Image_bg = new ShineEngine.UIImage(); 
        Image_bg.name = "Image_bg";
        Image_bg.init(exports[1].obj);
        registChild(Image_bg); 
        item = new ShineEngine.UIObject(); 
        item.name = "item";
        item.init(exports[2].obj);
        registChild(item); 
        // Unlike the ShineEngine wrappers around it, this slot uses a UIElement subclass, so that
        // class's own init override runs on exports[3].obj, nesting one element layout inside
        // another.
        itemCommon2 = new UIElement_itemCommon2(); 
        itemCommon2.name = "itemCommon2";
        itemCommon2.init(exports[3].obj);
        registChild(itemCommon2); 
        Image_arrowDown = new ShineEngine.UIImage(); 
        Image_arrowDown.name = "Image_arrowDown";
        Image_arrowDown.init(exports[4].obj);
        registChild(Image_arrowDown); 
        Image_arrowUp = new ShineEngine.UIImage(); 
        Image_arrowUp.name = "Image_arrowUp";
        Image_arrowUp.init(exports[5].obj);
        registChild(Image_arrowUp); 
        sScrollView = new ShineEngine.UISScrollView<UIElement_itemCommon2>(); 
        // The factory is set before init, so it is already in place when the scroll view's init
        // runs. Each call returns a fresh UIElement_itemCommon2, the same type as the single
        // itemCommon2 field in slot 3.
        sScrollView.setCreateFunc(()=>new UIElement_itemCommon2());
        sScrollView.name = "sScrollView";
        sScrollView.init(exports[6].obj);
        registChild(sScrollView); 
    }
}

/// <summary>
/// Slots 0 to 5 match UIElement_itemTips (bg, Image_bg, item, itemCommon2 and both arrows), but
/// slot 6 holds a title text instead of a scroll view. An object's exports list therefore has to be
/// laid out for one class or the other at slot 6.
/// </summary>
public class UIElement_itemTipsTitle : ShineEngine.UIElement
{
    public ShineEngine.UIButton bg;
    public ShineEngine.UIImage Image_bg;
    public ShineEngine.UIObject item;
    public UIElement_itemCommon2 itemCommon2;
    public ShineEngine.UIImage Image_arrowDown;
    public ShineEngine.UIImage Image_arrowUp;
    public ShineEngine.UIText Text_title;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        // As in every class here, an object without a UIElementComponent makes the next line
        // throw. Seven entries, indices 0 to 6, are required.
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        var exports = uiEc.exports;
        bg = new ShineEngine.UIButton(); 
        bg.name = "bg";
        bg.init(exports[0].obj);
        registChild(bg); 
        Image_bg = new ShineEngine.UIImage(); 
        Image_bg.name = "Image_bg";
        Image_bg.init(exports[1].obj);
        registChild(Image_bg); 
        item = new ShineEngine.UIObject(); 
        item.name = "item";
        item.init(exports[2].obj);
        registChild(item); 
        // A nested element again, bound at slot 3 just as in UIElement_itemTips.
        itemCommon2 = new UIElement_itemCommon2(); 
        itemCommon2.name = "itemCommon2";
        itemCommon2.init(exports[3].obj);
        registChild(itemCommon2); 
        Image_arrowDown = new ShineEngine.UIImage(); 
        Image_arrowDown.name = "Image_arrowDown";
        Image_arrowDown.init(exports[4].obj);
        registChild(Image_arrowDown); 
        Image_arrowUp = new ShineEngine.UIImage(); 
        Image_arrowUp.name = "Image_arrowUp";
        Image_arrowUp.init(exports[5].obj);
        registChild(Image_arrowUp); 
        // Slot 6 is a UIText here. With no scroll view in this layout, there is no create factory
        // to set before init.
        Text_title = new ShineEngine.UIText(); 
        Text_title.name = "Text_title";
        Text_title.init(exports[6].obj);
        registChild(Text_title); 
    }
}

/// <summary>
/// Skin item layout with fourteen export slots, 0 through 13, mixing image loaders, plain images,
/// texts and bare objects.
/// </summary>
public class UIElement_itemUnlockSkin : ShineEngine.UIElement
{
    /// <summary>
    /// Fields are declared in slot order, from Image_item at slot 0 to scaleRoot at slot 13, so the
    /// field list doubles as a map of the exports layout.
    /// </summary>
    public ShineEngine.UIImageLoader Image_item;
    public ShineEngine.UIImage Image_bg;
    public ShineEngine.UIImage Image_bgS;
    public ShineEngine.UIImageLoader Image_spec;
    public ShineEngine.UIImage Image_selected;
    public ShineEngine.UIObject prosperity;
    public ShineEngine.UIImageLoader Image_prosperity;
    public ShineEngine.UIText Text_prosperity;
    public ShineEngine.UIImage clock;
    public ShineEngine.UIText clock_Text;
    public ShineEngine.UIImage mask;
    public ShineEngine.UIObject effTutorial;
    public ShineEngine.UIObject tipsRoot;
    public ShineEngine.UIObject scaleRoot;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Fourteen lookups follow, so exports must hold indices 0 through 13.
        var exports = uiEc.exports;
        Image_item = new ShineEngine.UIImageLoader(); 
        Image_item.name = "Image_item";
        Image_item.init(exports[0].obj);
        registChild(Image_item); 
        Image_bg = new ShineEngine.UIImage(); 
        Image_bg.name = "Image_bg";
        Image_bg.init(exports[1].obj);
        registChild(Image_bg); 
        Image_bgS = new ShineEngine.UIImage(); 
        Image_bgS.name = "Image_bgS";
        Image_bgS.init(exports[2].obj);
        registChild(Image_bgS); 
        Image_spec = new ShineEngine.UIImageLoader(); 
        Image_spec.name = "Image_spec";
        Image_spec.init(exports[3].obj);
        registChild(Image_spec); 
        Image_selected = new ShineEngine.UIImage(); 
        Image_selected.name = "Image_selected";
        Image_selected.init(exports[4].obj);
        registChild(Image_selected); 
        prosperity = new ShineEngine.UIObject(); 
        prosperity.name = "prosperity";
        prosperity.init(exports[5].obj);
        registChild(prosperity); 
        // Here the loader comes before its text: Image_prosperity is slot 6 and Text_prosperity is
        // slot 7. UIElement_itemUnlockSkin2 uses the reverse order.
        Image_prosperity = new ShineEngine.UIImageLoader(); 
        Image_prosperity.name = "Image_prosperity";
        Image_prosperity.init(exports[6].obj);
        registChild(Image_prosperity); 
        Text_prosperity = new ShineEngine.UIText(); 
        Text_prosperity.name = "Text_prosperity";
        Text_prosperity.init(exports[7].obj);
        registChild(Text_prosperity); 
        clock = new ShineEngine.UIImage(); 
        clock.name = "clock";
        clock.init(exports[8].obj);
        registChild(clock); 
        // clock is a plain image at slot 8, and its text follows at slot 9.
        clock_Text = new ShineEngine.UIText(); 
        clock_Text.name = "clock_Text";
        clock_Text.init(exports[9].obj);
        registChild(clock_Text); 
        mask = new ShineEngine.UIImage(); 
        mask.name = "mask";
        mask.init(exports[10].obj);
        registChild(mask); 
        effTutorial = new ShineEngine.UIObject(); 
        effTutorial.name = "effTutorial";
        effTutorial.init(exports[11].obj);
        registChild(effTutorial); 
        // tipsRoot and scaleRoot are bound as plain UIObject wrappers in the last two slots, 12
        // and 13.
        tipsRoot = new ShineEngine.UIObject(); 
        tipsRoot.name = "tipsRoot";
        tipsRoot.init(exports[12].obj);
        registChild(tipsRoot); 
        scaleRoot = new ShineEngine.UIObject(); 
        scaleRoot.name = "scaleRoot";
        scaleRoot.init(exports[13].obj);
        registChild(scaleRoot); 
    }
}

/// <summary>
/// Shares slots 0 to 4 with UIElement_itemUnlockSkin (Image_item, Image_bg, Image_bgS, Image_spec,
/// Image_selected), then diverges. Slot 5 is Image_cover rather than prosperity, and the list has
/// eleven entries instead of fourteen, so one object's exports cannot serve both classes past slot
/// 4.
/// </summary>
public class UIElement_itemUnlockSkin2 : ShineEngine.UIElement
{
    public ShineEngine.UIImageLoader Image_item;
    public ShineEngine.UIImage Image_bg;
    public ShineEngine.UIImage Image_bgS;
    public ShineEngine.UIImageLoader Image_spec;
    public ShineEngine.UIImage Image_selected;
    public ShineEngine.UIImage Image_cover;
    /// <summary>
    /// The only UISkeletonGraphic wrapper in this file. It sits in slot 6, between the cover image
    /// and the lock image.
    /// </summary>
    public ShineEngine.UISkeletonGraphic Image_cover_eff_lock;
    public ShineEngine.UIImage Image_cover_Image_lock;
    public ShineEngine.UIObject prosperity;
    public ShineEngine.UIText Text_prosperity;
    public ShineEngine.UIImageLoader Image_prosperity;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Eleven lookups follow, indices 0 through 10.
        var exports = uiEc.exports;
        Image_item = new ShineEngine.UIImageLoader(); 
        Image_item.name = "Image_item";
        Image_item.init(exports[0].obj);
        registChild(Image_item); 
        Image_bg = new ShineEngine.UIImage(); 
        Image_bg.name = "Image_bg";
        Image_bg.init(exports[1].obj);
        registChild(Image_bg); 
        Image_bgS = new ShineEngine.UIImage(); 
        Image_bgS.name = "Image_bgS";
        Image_bgS.init(exports[2].obj);
        registChild(Image_bgS); 
        Image_spec = new ShineEngine.UIImageLoader(); 
        Image_spec.name = "Image_spec";
        Image_spec.init(exports[3].obj);
        registChild(Image_spec); 
        Image_selected = new ShineEngine.UIImage(); 
        Image_selected.name = "Image_selected";
        Image_selected.init(exports[4].obj);
        registChild(Image_selected); 
        Image_cover = new ShineEngine.UIImage(); 
        Image_cover.name = "Image_cover";
        Image_cover.init(exports[5].obj);
        registChild(Image_cover); 
        Image_cover_eff_lock = new ShineEngine.UISkeletonGraphic(); 
        Image_cover_eff_lock.name = "Image_cover_eff_lock";
        Image_cover_eff_lock.init(exports[6].obj);
        registChild(Image_cover_eff_lock); 
        Image_cover_Image_lock = new ShineEngine.UIImage(); 
        Image_cover_Image_lock.name = "Image_cover_Image_lock";
        Image_cover_Image_lock.init(exports[7].obj);
        registChild(Image_cover_Image_lock); 
        // prosperity is slot 8 here, against slot 5 in UIElement_itemUnlockSkin.
        prosperity = new ShineEngine.UIObject(); 
        prosperity.name = "prosperity";
        prosperity.init(exports[8].obj);
        registChild(prosperity); 
        // The text comes before the loader: Text_prosperity is slot 9 and Image_prosperity is slot
        // 10. This swaps the order in UIElement_itemUnlockSkin (6 loader, 7 text), so indices for
        // these names cannot be copied between the two classes.
        Text_prosperity = new ShineEngine.UIText(); 
        Text_prosperity.name = "Text_prosperity";
        Text_prosperity.init(exports[9].obj);
        registChild(Text_prosperity); 
        Image_prosperity = new ShineEngine.UIImageLoader(); 
        Image_prosperity.name = "Image_prosperity";
        Image_prosperity.init(exports[10].obj);
        registChild(Image_prosperity); 
    }
}

/// <summary>
/// Five slots only. Three UIImageLoader fields take slots 0 to 2, then two UIText fields take slots
/// 3 and 4, with the texts in the same order as their images, gold first and prosperity second.
/// </summary>
public class UIElement_itemWardrobeTips : ShineEngine.UIElement
{
    public ShineEngine.UIImageLoader Image_item;
    public ShineEngine.UIImageLoader Image_gold;
    public ShineEngine.UIImageLoader Image_prosperity;
    public ShineEngine.UIText Text_gold;
    public ShineEngine.UIText Text_prosperity;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Needs at least five entries, indices 0 through 4.
        var exports = uiEc.exports;
        Image_item = new ShineEngine.UIImageLoader(); 
        Image_item.name = "Image_item";
        Image_item.init(exports[0].obj);
        registChild(Image_item); 
        Image_gold = new ShineEngine.UIImageLoader(); 
        Image_gold.name = "Image_gold";
        Image_gold.init(exports[1].obj);
        registChild(Image_gold); 
        Image_prosperity = new ShineEngine.UIImageLoader(); 
        Image_prosperity.name = "Image_prosperity";
        Image_prosperity.init(exports[2].obj);
        registChild(Image_prosperity); 
        // Text_gold pairs with Image_gold by name, but their slots are 3 and 1. Binding goes by
        // index alone, and nothing in this code links the pair.
        Text_gold = new ShineEngine.UIText(); 
        Text_gold.name = "Text_gold";
        Text_gold.init(exports[3].obj);
        registChild(Text_gold); 
        Text_prosperity = new ShineEngine.UIText(); 
        Text_prosperity.name = "Text_prosperity";
        Text_prosperity.init(exports[4].obj);
        registChild(Text_prosperity); 
    }
}

/// <summary>
/// Nine slots: a button, a background, a jewel loader and six effect objects. Effect_front1 to
/// Effect_front4 take the consecutive slots 4 to 7.
/// </summary>
public class UIElement_jewelMergeHoleItem : ShineEngine.UIElement
{
    public ShineEngine.UIButton Button;
    public ShineEngine.UIImage Image_bg;
    public ShineEngine.UIImageLoader Image_jewel;
    public ShineEngine.UIObject Effect_flyEnd;
    public ShineEngine.UIObject Effect_front1;
    public ShineEngine.UIObject Effect_front2;
    public ShineEngine.UIObject Effect_front3;
    public ShineEngine.UIObject Effect_front4;
    public ShineEngine.UIObject Effect_choose;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Indices 0 through 8 are read, so exports needs nine entries.
        var exports = uiEc.exports;
        Button = new ShineEngine.UIButton(); 
        Button.name = "Button";
        Button.init(exports[0].obj);
        registChild(Button); 
        Image_bg = new ShineEngine.UIImage(); 
        Image_bg.name = "Image_bg";
        Image_bg.init(exports[1].obj);
        registChild(Image_bg); 
        Image_jewel = new ShineEngine.UIImageLoader(); 
        Image_jewel.name = "Image_jewel";
        Image_jewel.init(exports[2].obj);
        registChild(Image_jewel); 
        Effect_flyEnd = new ShineEngine.UIObject(); 
        Effect_flyEnd.name = "Effect_flyEnd";
        Effect_flyEnd.init(exports[3].obj);
        registChild(Effect_flyEnd); 
        // Effect_frontN maps to slot N + 3 here, so Effect_front3 is exports[6]. The same field
        // names sit at other slots in UIElement_jewelMergeItem.
        Effect_front1 = new ShineEngine.UIObject(); 
        Effect_front1.name = "Effect_front1";
        Effect_front1.init(exports[4].obj);
        registChild(Effect_front1); 
        Effect_front2 = new ShineEngine.UIObject(); 
        Effect_front2.name = "Effect_front2";
        Effect_front2.init(exports[5].obj);
        registChild(Effect_front2); 
        Effect_front3 = new ShineEngine.UIObject(); 
        Effect_front3.name = "Effect_front3";
        Effect_front3.init(exports[6].obj);
        registChild(Effect_front3); 
        Effect_front4 = new ShineEngine.UIObject(); 
        Effect_front4.name = "Effect_front4";
        Effect_front4.init(exports[7].obj);
        registChild(Effect_front4); 
        Effect_choose = new ShineEngine.UIObject(); 
        Effect_choose.name = "Effect_choose";
        Effect_choose.init(exports[8].obj);
        registChild(Effect_choose); 
    }
}

/// <summary>
/// Seventeen slots, 0 through 16. It reuses the Button and Effect_front1 to 4 names of
/// UIElement_jewelMergeHoleItem, but at different slots, because each class indexes only its own
/// object's exports.
/// </summary>
public class UIElement_jewelMergeItem : ShineEngine.UIElement
{
    public ShineEngine.UIObject item;
    public ShineEngine.UIButton Button;
    public ShineEngine.UIImageLoader Image_diamond;
    public ShineEngine.UIImage icon_net;
    public ShineEngine.UIImage icon_reset;
    public ShineEngine.UIObject Effect_addJewel;
    public ShineEngine.UIObject Effect_mergeable;
    public ShineEngine.UIObject Effect_merge;
    public ShineEngine.UIObject Effect_flyBack1;
    public ShineEngine.UIObject Effect_flyBack2;
    public ShineEngine.UIObject Effect_flyBack3;
    public ShineEngine.UIObject Effect_front1;
    public ShineEngine.UIObject Effect_front2;
    public ShineEngine.UIObject Effect_front3;
    public ShineEngine.UIObject Effect_front4;
    public ShineEngine.UIObject Effect_netFly;
    public ShineEngine.UIObject Effect_netBreak;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Seventeen lookups follow, so exports needs indices 0 through 16.
        var exports = uiEc.exports;
        // item is slot 0 and Button is slot 1 here, whereas the hole item starts with Button at
        // slot 0.
        item = new ShineEngine.UIObject(); 
        item.name = "item";
        item.init(exports[0].obj);
        registChild(item); 
        Button = new ShineEngine.UIButton(); 
        Button.name = "Button";
        Button.init(exports[1].obj);
        registChild(Button); 
        Image_diamond = new ShineEngine.UIImageLoader(); 
        Image_diamond.name = "Image_diamond";
        Image_diamond.init(exports[2].obj);
        registChild(Image_diamond); 
        icon_net = new ShineEngine.UIImage(); 
        icon_net.name = "icon_net";
        icon_net.init(exports[3].obj);
        registChild(icon_net); 
        icon_reset = new ShineEngine.UIImage(); 
        icon_reset.name = "icon_reset";
        icon_reset.init(exports[4].obj);
        registChild(icon_reset); 
        Effect_addJewel = new ShineEngine.UIObject(); 
        Effect_addJewel.name = "Effect_addJewel";
        Effect_addJewel.init(exports[5].obj);
        registChild(Effect_addJewel); 
        Effect_mergeable = new ShineEngine.UIObject(); 
        Effect_mergeable.name = "Effect_mergeable";
        Effect_mergeable.init(exports[6].obj);
        registChild(Effect_mergeable); 
        Effect_merge = new ShineEngine.UIObject(); 
        Effect_merge.name = "Effect_merge";
        Effect_merge.init(exports[7].obj);
        registChild(Effect_merge); 
        // Effect_flyBackN maps to slot N + 7, so Effect_flyBack1 to 3 use exports[8] to
        // exports[10].
        Effect_flyBack1 = new ShineEngine.UIObject(); 
        Effect_flyBack1.name = "Effect_flyBack1";
        Effect_flyBack1.init(exports[8].obj);
        registChild(Effect_flyBack1); 
        Effect_flyBack2 = new ShineEngine.UIObject(); 
        Effect_flyBack2.name = "Effect_flyBack2";
        Effect_flyBack2.init(exports[9].obj);
        registChild(Effect_flyBack2); 
        Effect_flyBack3 = new ShineEngine.UIObject(); 
        Effect_flyBack3.name = "Effect_flyBack3";
        Effect_flyBack3.init(exports[10].obj);
        registChild(Effect_flyBack3); 
        // Effect_frontN maps to slot N + 10 here, so Effect_front1 is exports[11] and
        // Effect_front4 is exports[14]. In UIElement_jewelMergeHoleItem the mapping is N + 3.
        Effect_front1 = new ShineEngine.UIObject(); 
        Effect_front1.name = "Effect_front1";
        Effect_front1.init(exports[11].obj);
        registChild(Effect_front1); 
        Effect_front2 = new ShineEngine.UIObject(); 
        Effect_front2.name = "Effect_front2";
        Effect_front2.init(exports[12].obj);
        registChild(Effect_front2); 
        Effect_front3 = new ShineEngine.UIObject(); 
        Effect_front3.name = "Effect_front3";
        Effect_front3.init(exports[13].obj);
        registChild(Effect_front3); 
        Effect_front4 = new ShineEngine.UIObject(); 
        Effect_front4.name = "Effect_front4";
        Effect_front4.init(exports[14].obj);
        registChild(Effect_front4); 
        // The two net effects take the last slots, 15 and 16, after the four front effects.
        Effect_netFly = new ShineEngine.UIObject(); 
        Effect_netFly.name = "Effect_netFly";
        Effect_netFly.init(exports[15].obj);
        registChild(Effect_netFly); 
        Effect_netBreak = new ShineEngine.UIObject(); 
        Effect_netBreak.name = "Effect_netBreak";
        Effect_netBreak.init(exports[16].obj);
        registChild(Effect_netBreak); 
    }
}

/// <summary>
/// Four slots, indices 0 to 3: an icon loader, a text, a background image and a lock image.
/// </summary>
public class UIElement_jumpEntryItem : ShineEngine.UIElement
{
    public ShineEngine.UIImageLoader Image_icon;
    public ShineEngine.UIText Text;
    public ShineEngine.UIImage bg;
    public ShineEngine.UIImage Image_lock;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Indices 0 through 3 are read below, so exports needs four entries.
        var exports = uiEc.exports;
        Image_icon = new ShineEngine.UIImageLoader(); 
        Image_icon.name = "Image_icon";
        Image_icon.init(exports[0].obj);
        registChild(Image_icon); 
        // The field named Text is bound from slot 1. Inside this class the bare name Text refers
        // to this field.
        Text = new ShineEngine.UIText(); 
        Text.name = "Text";
        Text.init(exports[1].obj);
        registChild(Text); 
        bg = new ShineEngine.UIImage(); 
        bg.name = "bg";
        bg.init(exports[2].obj);
        registChild(bg); 
        Image_lock = new ShineEngine.UIImage(); 
        Image_lock.name = "Image_lock";
        Image_lock.init(exports[3].obj);
        registChild(Image_lock); 
    }
}

/// <summary>
/// Nineteen slots, 0 through 18, the most of any class in this file. Slots 0 to 10 are single
/// widgets, followed by two runs of four numbered fields.
/// </summary>
public class UIElement_klondike : ShineEngine.UIElement
{
    public ShineEngine.UIImage bg;
    public ShineEngine.UIImageLoader playerImg;
    public ShineEngine.UIImageLoader border;
    public ShineEngine.UIObject effect;
    public ShineEngine.UIImageLoader ranking_bg;
    public ShineEngine.UIText rankTxt;
    public ShineEngine.UIImage Image_score;
    public ShineEngine.UIText Text_score;
    public ShineEngine.UIButton head;
    public ShineEngine.UIObject score;
    public ShineEngine.UIImageLoader gift;
    public ShineEngine.UIImage bg1;
    public ShineEngine.UIImage bg2;
    public ShineEngine.UIImage bg3;
    public ShineEngine.UIImage bg4;
    public ShineEngine.UIText Text_name1;
    public ShineEngine.UIText Text_name2;
    public ShineEngine.UIText Text_name3;
    public ShineEngine.UIText Text_name4;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Nineteen lookups follow, so exports needs indices 0 through 18.
        var exports = uiEc.exports;
        bg = new ShineEngine.UIImage(); 
        bg.name = "bg";
        bg.init(exports[0].obj);
        registChild(bg); 
        playerImg = new ShineEngine.UIImageLoader(); 
        playerImg.name = "playerImg";
        playerImg.init(exports[1].obj);
        registChild(playerImg); 
        border = new ShineEngine.UIImageLoader(); 
        border.name = "border";
        border.init(exports[2].obj);
        registChild(border); 
        effect = new ShineEngine.UIObject(); 
        effect.name = "effect";
        effect.init(exports[3].obj);
        registChild(effect); 
        ranking_bg = new ShineEngine.UIImageLoader(); 
        ranking_bg.name = "ranking_bg";
        ranking_bg.init(exports[4].obj);
        registChild(ranking_bg); 
        rankTxt = new ShineEngine.UIText(); 
        rankTxt.name = "rankTxt";
        rankTxt.init(exports[5].obj);
        registChild(rankTxt); 
        Image_score = new ShineEngine.UIImage(); 
        Image_score.name = "Image_score";
        Image_score.init(exports[6].obj);
        registChild(Image_score); 
        Text_score = new ShineEngine.UIText(); 
        Text_score.name = "Text_score";
        Text_score.init(exports[7].obj);
        registChild(Text_score); 
        // head at slot 8 is the only UIButton in this layout. Every other field is an image,
        // loader, text or plain object.
        head = new ShineEngine.UIButton(); 
        head.name = "head";
        head.init(exports[8].obj);
        registChild(head); 
        score = new ShineEngine.UIObject(); 
        score.name = "score";
        score.init(exports[9].obj);
        registChild(score); 
        gift = new ShineEngine.UIImageLoader(); 
        gift.name = "gift";
        gift.init(exports[10].obj);
        registChild(gift); 
        // bgN maps to slot N + 10, so bg1 is exports[11] and bg4 is exports[14].
        bg1 = new ShineEngine.UIImage(); 
        bg1.name = "bg1";
        bg1.init(exports[11].obj);
        registChild(bg1); 
        bg2 = new ShineEngine.UIImage(); 
        bg2.name = "bg2";
        bg2.init(exports[12].obj);
        registChild(bg2); 
        bg3 = new ShineEngine.UIImage(); 
        bg3.name = "bg3";
        bg3.init(exports[13].obj);
        registChild(bg3); 
        bg4 = new ShineEngine.UIImage(); 
        bg4.name = "bg4";
        bg4.init(exports[14].obj);
        registChild(bg4); 
        // Text_nameN maps to slot N + 14. Traced for Text_name3: 14 + 3 gives exports[17], and
        // Text_name4 takes the final slot, 18.
        Text_name1 = new ShineEngine.UIText(); 
        Text_name1.name = "Text_name1";
        Text_name1.init(exports[15].obj);
        registChild(Text_name1); 
        Text_name2 = new ShineEngine.UIText(); 
        Text_name2.name = "Text_name2";
        Text_name2.init(exports[16].obj);
        registChild(Text_name2); 
        Text_name3 = new ShineEngine.UIText(); 
        Text_name3.name = "Text_name3";
        Text_name3.init(exports[17].obj);
        registChild(Text_name3); 
        Text_name4 = new ShineEngine.UIText(); 
        Text_name4.name = "Text_name4";
        Text_name4.init(exports[18].obj);
        registChild(Text_name4); 
    }
}

/// <summary>
/// Six slots: a close button, an item loader, title and content texts, and the two plain objects
/// item_normal and item_select at slots 4 and 5.
/// </summary>
public class UIElement_klondikeInfoItem : ShineEngine.UIElement
{
    public ShineEngine.UIButton Button_close;
    public ShineEngine.UIImageLoader Image_item;
    public ShineEngine.UIText Text_title;
    public ShineEngine.UIText Text_content;
    public ShineEngine.UIObject item_normal;
    public ShineEngine.UIObject item_select;

    public override void init(UnityEngine.GameObject obj)
    {
        base.init(obj);
        var uiEc = obj.transform.GetComponent<ShineEngine.UIElementComponent>();
        // Indices 0 through 5 are read below, so exports needs six entries.
        var exports = uiEc.exports;
        Button_close = new ShineEngine.UIButton(); 
        Button_close.name = "Button_close";
        Button_close.init(exports[0].obj);
        registChild(Button_close); 
        Image_item = new ShineEngine.UIImageLoader(); 
        Image_item.name = "Image_item";
        Image_item.init(exports[1].obj);
        registChild(Image_item); 
        Text_title = new ShineEngine.UIText(); 
        Text_title.name = "Text_title";
        Text_title.init(exports[2].obj);
        registChild(Text_title); 
        Text_content = new ShineEngine.UIText(); 
        Text_content.name = "Text_content";
        Text_content.init(exports[3].obj);
        registChild(Text_content); 
        item_normal = new ShineEngine.UIObject(); 
        item_normal.name = "item_normal";
        item_normal.init(exports[4].obj);
        registChild(item_normal); 
        // item_select is bound last, at slot 5, the final entry this class reads.
        item_select = new ShineEngine.UIObject(); 
        item_select.name = "item_select";
        item_select.init(exports[5].obj);
        registChild(item_select); 
    }
}

/*
 * Shows a cover alert with a title and an icon, drawn as a bare portrait, a framed image or a
 * card, and below it either a description or a button priced in gold. Each public show method
 * stores the content and callbacks and picks alertType 1 to 6 before opening. onEnter first
 * restores the shared widgets, title font size and button position to the values captured in init,
 * then lets the type choose one image helper and one bottom helper. The confirm button only
 * invokes the ok callback. The close button invokes the cancel callback and then hides.
 */
using System;
using Tripeaks.Utils;
using ShineEngine;
using DP.Resources;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DPUITools;

/// <summary>
/// 系统提示
/// </summary>
public partial class HAlertCoverUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    UIModel_alertCoverUI _model;
    /// <summary>
    /// 1 portrait with text, 2 frame with text, 3 frame with gold button, 4 portrait with gold
    /// button, 5 card with gold button, 6 card with text.
    /// </summary>
    int alertType = 1;
    private System.Action _okCallback;
    private System.Action _noCallback;
    private string _message;
    private string _title;
    private string _icon;
    private int _gold;
    
    private string _goldIcon;
    private GRoleSkinConfig _cardSkinConfig;
    /// <summary>
    /// Custom confirm label. It is cleared in onExit, so the GTextEnum.Ok text shows unless it is
    /// set for the current showing.
    /// </summary>
    private string _okStr;
    
	protected override UIModel createModel()
    {
        return _model = new UIModel_alertCoverUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        // Does not hide the alert; whether to close is left to the ok callback.
        _model.root_btn.click = () =>
        {
            _okCallback?.Invoke();
        };
        
        _model.bg_shops_Button_close.click = () =>
        {
            _noCallback?.Invoke();
            hide();
        };

        // Reapplies the confirm label whenever player event 78 fires.
        registPlayerEventListener(78, onRefreshLanguage);
        
        // Captured once, so onEnter can undo the 15-unit upward shift made by SetPortraitBtn and
        // any font size change.
        titleSize = _model.confirm_Text_title.text.fontSize;
        yesPosY = _model.root_btn.transform.localPosition.y;
    }


    /// <summary>
    /// Clears both callbacks, so callbacks from an earlier alert cannot fire. Both resulting types
    /// end in showDesc, which hides the button.
    /// </summary>
    public void ShowAlert2(string message, string title, string icon, bool isPortrait = false, bool isSub = true)
    {
        _message = message;
        _title = title;
        _icon = icon;
        _okCallback = null;
        _noCallback = null;
        this.alertType = isPortrait ? 1 : 2;
        this.Open(isSub);
    }

    /// <summary>
    /// roleSkinConfig is dereferenced here, so it must not be null. Its displayEff value controls
    /// the card effect.
    /// </summary>
    public void ShowAlert6(string message, string title, GRoleSkinConfig roleSkinConfig, bool isSub = false)
    {
        _message = message;
        _title = title;
        _icon = roleSkinConfig.iconPath;
        _cardSkinConfig = roleSkinConfig;
        _okCallback = null;
        _noCallback = null;
        
        this.alertType = 6;
        if (isSub)
        {
            this.Open(true);
        }
        else
        {
            show();
        }
    }

    /// <summary>
    /// Portrait gives type 4, which shows the icon as a portrait, and anything else gives type 5,
    /// the card.
    /// </summary>
    public void ShowAlertCard(string message, string title, GRoleSkinConfig roleSkinConfig, int gold, string goldIcon,
        System.Action okCallback, System.Action noCallback, bool isPortrait = false, bool isSub = false)
    {
        this._message = message;
        this._title = title;
        this._icon = roleSkinConfig.iconPath;
        this._gold = gold;
        this._goldIcon = goldIcon;
        this._okCallback = okCallback;
        this._noCallback = noCallback;
        this._cardSkinConfig = roleSkinConfig;
        
        this.alertType = isPortrait ? 4 : 5;
        if (isSub)
        {
            this.Open(true);
        }
        else
        {
            show();
        }
    }

    public void ShowAlert(string message, string title, string icon, int gold, string goldIcon,
        System.Action okCallback, System.Action noCallback, bool isPortrait = false, bool isSub = true)
    {
        this._message = message;
        this._title = title;
        this._icon = icon;
        this._gold = gold;
        this._goldIcon = goldIcon;
        this._okCallback = okCallback;
        this._noCallback = noCallback;
        // The frame layout is used when not portrait. The stored _cardSkinConfig is not used by
        // these types.
        this.alertType = isPortrait ? 4 : 3;
        this.Open(isSub);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        
        HGameUI.gameOuter.ShowCharmUI();

        // A previous type may have hidden these widgets, so they are all reset before the switch.
        // Types outside 1 to 6 keep this default layout.
        _model.confirm.setActive(true);
        _model.root_btn.setActive(true);
        _model.bg_shops_Button_close.setActive(true);
        _model.confirm_Text_title.text.fontSize = titleSize;
        _model.root_btn.transform.localPosition = new Vector2(0, yesPosY);
        switch (alertType)
        {
            //图文
            case 1:
                showPortarit();
                showDesc();
                break;
            //文字
            case 2:
                showFrame();
                showDesc();
                break;
            //frame金币
            case 3:
                showFrame();
                SetPortraitBtn();
                break;
            //portarit金币
            case 4:
                showPortarit();
                SetPortraitBtn();
                break;
            //card金币
            case 5:
                showCard();
                SetGoldBtn();
                break;
            //card没按钮
            case 6:
                showCard();
                showDesc();
                break;
        }

        onRefreshLanguage();
    }

    void showDesc()
    {
        // Description layouts have no button, leaving the close button as the only control.
        _model.root_btn.setActive(false);
        _model.confirm_Text_word.setActive(true);
        _model.confirm_Text_word.setString(BaseC.logic.replaceText(1, _message));
    }

    void showCard()
    {
        // The card effect is shown only when the skin's displayEff is above 0.
        if (_cardSkinConfig != null && _cardSkinConfig.displayEff > 0)
        {
            _model.confirm_card_eff.setActive(true);
        }
        else
        {
            _model.confirm_card_eff.setActive(false);
        }
        
        _model.confirm_Text_title.setString(_title);
        _model.confirm_portrait.setActive(false);
        _model.confirm_card.setActive(true);
        _model.confirm_card_Image_item.load(_icon);
    }

    void showPortarit()
    {
        // The icon is shown as the portrait itself, without the frame.
        _model.confirm_Text_title.setString(_title);
        _model.confirm_card.setActive(false);
        _model.confirm_portrait.setActive(true);
        _model.confirm_portrait_frame.setActive(false);
        _model.confirm_portrait_Image_item.setActive(true);
        _model.confirm_portrait_Image_item.load(_icon);
    }

    void showFrame()
    {
        // The icon is shown in the frame slot.
        _model.confirm_Text_title.setString(_title);
        _model.confirm_card.setActive(false);
        _model.confirm_portrait.setActive(true);
        _model.confirm_portrait_Image_item.setActive(false);
        _model.confirm_portrait_frame.setActive(true);
        _model.confirm_portrait_frame.load(_icon);
    }
    
    private void onRefreshLanguage()
    {
        // A null or empty custom label falls back to GTextEnum.Ok.
        string okStr = _okStr == null || _okStr.Equals("")
            ? GTextEnum.Ok
            : _okStr;

        _model.root_btn_Text.setString(okStr);
    }

    void SetPortraitBtn()
    {
        // Raises the button 15 units above its captured position to make room for the gold price.
        // onEnter puts it back on the next showing.
        _model.root_btn.transform.localPosition = new Vector2(0, yesPosY + 15);
        _model.root_btn_item.setActive(true);
        _model.root_btn_item_Text.setString(_gold.ToString());
        _model.root_btn_Text.setActive(false);
        _model.root_btn_item_Image.load(_goldIcon);
    }

    void SetGoldBtn()
    {
        // The card layout hides the description but keeps the button at its default position.
        _model.confirm_Text_word.setActive(false);
        _model.root_btn_item.setActive(true);
        _model.root_btn_item_Text.setString(_gold.ToString());
        _model.root_btn_Text.setActive(false);
        _model.root_btn_item_Image.load(_goldIcon);
    }

    protected override void onExit()
    {
        base.onExit();
        _okStr = "";
    }

    protected override void onResize()
    {
        base.onResize();
    }

    private int titleSize;
    private float yesPosY;
}

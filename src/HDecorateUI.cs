/*
 * Runs the decoration editing screen: its close, shop and clear-all buttons, the red dot on the
 * shop button, and the like and beautification totals, which refresh on enter and on two player
 * events. onEnter calls ShowOrHideDecorate(false), and every path that closes the screen calls
 * quitEditMode and then ShowOrHideDecorate(true). While the decoratePut panel is showing,
 * CheckPutUIState blocks the buttons and shows a tip instead. A preview flag set through
 * SetPreview hides the shop and clear buttons, and onExit resets it.
 */
using GamePlus.Analysis;
using ShineEngine;
using Tripeaks.Framework.Utility;

public class HDecorateUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_decorateUI _model;
    /// <summary>
    /// Read only on enter (RefreshPreview) and on close, and reset to false in onExit, so every
    /// opening is a normal edit session unless SetPreview is called first.
    /// </summary>
    private bool isPreview;

    protected override UIModel createModel()
    {
        return _model=new UIModel_decorateUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.button_close.click = Close;
        _model.button_items.click = OnItemClick;
        _model.button_clear.click = OnClearClick;
        registPlayerEventListener(11, RefreshRedPoint);
        registPlayerEventListener(646, RefreshTopData);
        
        OpenLog();
    }

    protected override void onEnter()
    {
        base.onEnter();
        DecorateControl.Instance.ShowOrHideDecorate(false);
        RefreshPreview();
        RefreshRedPoint();
        RefreshTopData();
        FbEventLog.Instance.Log_fb_event(4, "", "");
    }

    private void RefreshPreview()
    {
        _model.button_items.setActive(!isPreview);
        _model.button_clear.setActive(!isPreview);
    }

    private void RefreshTopData()
    {
        _model.Text_like.setString(NumberUtil.SimplifyNumberLength(DecorateControl.Instance.GetLikeCount()));
        _model.Text_beautification.setString(NumberUtil.SimplifyNumberLength(DecorateControl.Instance.GetBeautification()));
    }

    private void Close()
    {
        // Closing a preview hides an open decoratePut panel itself instead of refusing, and it
        // never opens the NPC dialog.
        if (isPreview)
        {
            if (HGameUI.decoratePut.isShow)
            {
                HGameUI.decoratePut.hide();
            }

            DecorateControl.Instance.quitEditMode();
            base.hide();
            DecorateControl.Instance.ShowOrHideDecorate(true);
            
            return;
        }

        // Outside preview, closing is refused while the decoratePut panel is open; CheckPutUIState
        // has already shown the tip.
        if (CheckPutUIState())
        {
            return;
        }


        DecorateControl.Instance.quitEditMode();
        base.hide();
        DecorateControl.Instance.ShowOrHideDecorate(true);
        DecorateControl.Instance.ShowNPCDialog();
    }

    private void OnItemClick()
    {
        if (CheckPutUIState())
        {
            return;
        }

        // Only when the player already owns decoration items are the offline int saved and the
        // tutorial UI hidden; the shop opens in either case.
        if (hme.decorate.ContainsDecorateItem())
        {
            hme.hsystem.saveKeepIntOffLine(526031, 8);
            HGameC.tutorial.func_ShowOrHideUIByName("",false);
        }

        HGameUI.decorateShop.Open();
    }

    private void OnFloorClick()
    {
        CheckPutUIState();
    }

    private void OnClearClick()
    {
        if (CheckPutUIState())
        {
            return;
        }

        // With nothing placed, a tip replaces the confirmation dialog.
        if (!DecorateControl.Instance.CheckHasItem())
        {
            HGameUI.getTips().showText(GTextEnum.Decorate_clear_all_tips);
            return;
        }

        // clearAllDecorate runs only from the confirm callback; cancel just hides the alert.
        HGameUI.alert2.showAlert3("", GTextEnum.Decorate_clear_all_ok, GTextEnum.Ok, GTextEnum.Cancel,
            () => { DecorateControl.Instance.clearAllDecorate(); },
            () => { HGameUI.alert2.hide(); });
    }

    /// <summary>
    /// Returns true and shows a tip while the placement panel is open; callers treat true as "stop
    /// this action".
    /// </summary>
    private bool CheckPutUIState()
    {
        if (HGameUI.decoratePut.isShow)
        {
            HGameUI.getTips().showText(GTextEnum.Decorate_select_put_tips);
            return true;
        }

        return false;
    }

    private void OpenLog()
    {
        EventTracker.Instance().LogEvent("diy_open");
    }

    protected override void onExit()
    {
        base.onExit();

        isPreview = false;
    }

    protected override void onRefreshLanguage()
    {
        _model.Text.setString(GTextEnum.Decorate_edit);
    }

    protected override void dispose()
    {
        base.dispose();
    }

    private void RefreshRedPoint()
    {
        // The red dot shows only when red-point entry 90 has a count above zero.
        bool isShowRedPoint = HGameC.redPoint.get(90) > 0;
        _model.Image_red.setActive(isShowRedPoint);
    }

    /// <summary>
    /// Returns this so it can be chained onto opening the screen; button visibility follows the
    /// flag only at the next onEnter.
    /// </summary>
    public HDecorateUI SetPreview(bool isPreview = true)
    {
        this.isPreview = isPreview;
        return this;
    }
    
    public bool IsPreview()
    {
        return isPreview;
    }
}

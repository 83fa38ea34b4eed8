/*
 * Drives the bag panel: it nests item, token and furniture tab logics under the function group's
 * bag container and switches between them through a tab tool bound to My_label_up. It also shows
 * the gold and star balances, with buttons that open the shop or the star details. The children
 * are registered through addLogic for lifecycle and through the tab tool for switching. On enter
 * it resets the window manager's current arguments, localizes the tab labels, sets each tab's red
 * dot, restores the default tab from the show arguments and fills both currency fields. preHide
 * then clears the show arguments, and player events for red points, language and currency refresh
 * the same fields later.
 */
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
using TriPeaks.Global;

public class HBagGroupUILogic : HGameUILogicBase
{
    private UIModel_bagGroupUILogic _model;
    
    private GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
    
    /// <summary>
    /// Created together with this object; the same instances go to both addLogic and the tab tool.
    /// </summary>
    private HBagGroupItemUILogic itemUILogic = HBagGroupItemUILogic.create();
    private HBagGroupTokenUILogic tokenUILogic = HBagGroupTokenUILogic.create();
    private HBagGroupFurnitureUILogic furnitureUILogic = HBagGroupFurnitureUILogic.create();
    public HPlayer hme = HGameC.player;

    public static HBagGroupUILogic create()
    {
        var t = new HBagGroupUILogic();
        t.construct(UIType.bagGroupUILogic);
        return t;
    }
    
    protected override void initModelObject()
    {
        // False keeps the local transform under the bag container, and the position is then
        // zeroed.
        _modelObject.transform.SetParent(HGameUI.functionGroup.getModel().bagUILogic.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        
        base.initModelObject();
    }
    
    protected override UIModel createModel()
    {
        return _model = new UIModel_bagGroupUILogic();
    }
    
    
    protected override void registLogics()
    {
        addLogic(itemUILogic);
        addLogic(tokenUILogic);
        addLogic(furnitureUILogic);
    }

    private void AddTabLogic()
    {
        _uiTabLogicTool.addLogic(itemUILogic);
        _uiTabLogicTool.addLogic(tokenUILogic);
        _uiTabLogicTool.addLogic(furnitureUILogic);
    }

    protected override void init()
    {
        base.init();
        AddTabLogic();
        
        registPlayerEventListener(PlayerEventType.RedPointChanged, RedPointCallback);
        registPlayerEventListener(PlayerEventType.RefreshLanguage, onRefreshLanguage);
        registPlayerEventListener(PlayerEventType.RefreshCurrency, onRefreshCurrency);
        // The tool gets the My_label_up toggle row plus a callback for tab clicks.
        _uiTabLogicTool.init(_model.My_label_up, onTabClick);

        _model.Button_gold.click = OnClickGold;
        _model.Button_star.click = OnClickStar;
    }

    protected override void onEnter()
    {
        base.onEnter();
        isEnterGroup = true;
        //恢复跳转界面默认参数
        WinManager.Instance.ResetCurWinArgs();
        onRefreshLanguage();
        // The callback is called directly with each of the three types, as boxed ints, so every
        // tab's dot matches the current counts before the tab is shown.
        RedPointCallback(RedPointType.bagItemUI);
        RedPointCallback(RedPointType.bagSuitsUI);
        RedPointCallback(RedPointType.bagPavilionUI);
        // The tab is picked from the show arguments, and the resulting index is passed on to
        // onTabClick.
        _uiTabLogicTool.setTabAndOnDefault(_showArgs);
        onTabClick(_uiTabLogicTool.getTab());

        // Both balances are filled on enter because the currency event only reports later changes.
        onRefreshCurrency(CurrencyType.gold);
        onRefreshCurrency(CurrencyType.star);

        //道具背包进入功能
        HGameC.playerUtil.EnterFunction(FunctionType.bag);
    }

    public UIModel_bagGroupUILogic GetModel()
    {
        return _model;
    }

    private void onRefreshLanguage()
    {
        SetLabel("label_up/toggle0/blue/Text", GTextEnum.Bag_label_item);
        SetLabel("label_up/toggle1/blue/Text", GTextEnum.Bag_label_token);
        SetLabel("label_up/toggle2/blue/Text", GTextEnum.Bag_label_furniture);
        SetLabel("label_up1/toggle0/yellow/Text", GTextEnum.Bag_label_item);
        SetLabel("label_up1/toggle1/yellow/Text", GTextEnum.Bag_label_token);
        SetLabel("label_up1/toggle2/yellow/Text", GTextEnum.Bag_label_furniture);
    }

    private void SetLabel(string path,string txt)
    {
        // Labels are looked up under My by path; a missing child makes Find return null and this
        // line throw.
        _model.My.transform.Find(path).GetComponent<Text>().text = txt;
    }

    private void RedPointCallback(object obj)
    {
        // Each known type reads its own red count and shows the matching label_up1 dot when the
        // count is above zero. For example, a bagSuitsUI count of 3 shows toggle1's dot. Unlisted
        // types change nothing.
        int rType = (int)obj;
        int red = 0;
        switch(rType)
        {
            case RedPointType.bagItemUI:
                red = HGameC.redPoint.get(RedPointType.bagItemUI);
                _model.My_label_up1_toggle0_Image_red.gameObject.SetActive(red > 0);
                break;
            case RedPointType.bagSuitsUI:
                red = HGameC.redPoint.get(RedPointType.bagSuitsUI);
                _model.My_label_up1_toggle1_Image_red.gameObject.SetActive(red > 0);
                break;
            case RedPointType.bagPavilionUI:
                red = HGameC.redPoint.get(RedPointType.bagPavilionUI);
                _model.My_label_up1_toggle2_Image_red.gameObject.SetActive(red > 0);
                break;
        }
    }

    private void onTabClick(int index)
    {
    }

    protected override void dispose()
    {
        base.dispose();
        _uiTabLogicTool.dispose();
    }
    protected override void preHide()
    {
        base.preHide();
        // Clearing the arguments before hiding means a later enter without arguments does not
        // reuse the previous ones when picking the default tab.
        _showArgs = null;
    }

    public void Close()
    {
        hide();
    }

    protected override void onExit()
    {
        _uiTabLogicTool.hide();
        base.onExit();
    }

    protected override void onResize()
    {
        base.onResize();
    }

    private void OnClickGold()
    {
        //离线时拦截
        if(!hme.hsystem.checkOnline(true))
        {
            // When the online check fails, the whole bag panel is hidden instead of opening the
            // shop.
            hide();
            return;
        }
        hme.hrole.openShop();
    }

    private void OnClickStar()
    {
        HGameUI.starDetail.Open(false);
    }

    public bool isEnterGroup = false;

    private void onRefreshCurrency(object args)
    {
        // Only the gold and star types are handled; other currency types leave the text unchanged.
        int type = (int)args;
        switch(type)
        {
            //金币
            case CurrencyType.gold:
                // Gold is shortened with SimplifyNumberLength's default form, while star is passed
                // an extra argument of 3.
                _model.txt_gold.setString(NumberUtil.SimplifyNumberLength(hme.role.getCurrency(CurrencyType.gold)));
                break;
            //房币
            case CurrencyType.star:
                _model.txt_star.setString(NumberUtil.SimplifyNumberLength(me.role.getCurrency(CurrencyType.star), 3));
                break;
        }
    }
}

/*
 * Shows a two-button confirm popup with two lines of text and a currency cost. ShowAlert stores
 * the texts, cost and callbacks in fields and then calls show(), and onEnter reads those fields to
 * fill the widgets, so they must be set before the popup opens.
 */
using System;
using UnityEngine;
using ShineEngine;
using UnityEngine.UI;

public class HAdventureBoxSearchAlertUI:HGameUIBase
{
    /** 玩家 */
    public HPlayer hme = HGameC.player;

    UIModel_adventureBoxSearchAlertUI _model;

    // 是否自动关闭界面
    private bool _needClose = true;
    // 能不能用返回来关闭
    private bool _canEscHide = true;
    private string _textTitle;
    private string _textWord1;
    private string _textWord2;
    private DIntData _cost;
    private string _textButtonYes;
    private string _textButtonCancel;
    private Action _yesCallback;
    private Action _noCallback;
    private Action _escCallback;
    private bool _swapOkAndCancelTxt;

    protected override UIModel createModel()
    {
        return _model=new UIModel_adventureBoxSearchAlertUI();
    }

    protected override void init()
    {
        base.init();
        // Each button runs its callback first. While _needClose is true, as it is initialised, the
        // button then drops that callback and hides the popup.
        _model.Button_yes.click = () =>
        {
            _yesCallback?.Invoke();
            if (!_needClose) return;
            _yesCallback = null;
            Close();
        };
        _model.Button_no.click = () =>
        {
            _noCallback?.Invoke();
            if (!_needClose) return;
            _noCallback = null;
            Close();
        };
    }
    
    void Close()
    {
        hide();
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.common.setActive(true);
        _model.twoBtn.setActive(true);
        // 设置显示
        _model.Button_yes.setActive(true);
        _model.Button_no.setActive(true);
        string yesTxt = _textButtonYes;
        // An empty cancel text falls back to the shared Cancel string. Swapping exchanges only the
        // labels, not the callbacks: yes "Buy" with an empty no and swap on shows Cancel on the
        // yes button and Buy on the no button.
        string noTxt = _textButtonCancel;
        if (string.IsNullOrEmpty(noTxt)) noTxt = GTextEnum.Cancel;
        if (_swapOkAndCancelTxt)
        {
            yesTxt = noTxt;
            noTxt = _textButtonYes;
        }
        _model.Button_yes.setTextString(yesTxt);
        _model.Button_no.setTextString(noTxt);
        
        _model.Text_word1.setString(_textWord1);
        _model.Text_word2.setString(_textWord2);
        // The cost icon is the icon of the item bound to the cost's currency, and the count is the
        // cost value as plain text.
        GCurrencyConfig currencyConfig = GCurrencyConfig.getG(_cost.key);
        int count = _cost.value;
        _model.Image_cost.load(GItemConfig.getG(currencyConfig.bindItemID).icon);
        _model.Text_cost.setString(string.Format("{0}", count ));
    }
    
    
    public void ShowAlert(string titleText1,DIntData cost, string titleText2, 
        string yesText, string noText, Action yesCallback = null,
        Action noCallback = null,bool swap = false)
    {
        _textWord1 = titleText1;
        _textWord2 = titleText2;
        _cost = cost;
        _textButtonYes = yesText;
        _textButtonCancel = noText;
        _yesCallback = yesCallback;
        _noCallback = noCallback;
        _swapOkAndCancelTxt = swap;
        show();
    }

}

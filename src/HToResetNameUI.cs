/*
 * Lets the player type a new role name and asks the server to apply it for a gold cost. Each
 * keystroke updates a weighted length counter, the input's character limit and the reset button's
 * enabled and gray state. Pressing reset checks the connection, finds the cost row for the next
 * rename, checks gold, filters the name and sends ApplyChangeRoleNameRequest. When the
 * UPDATE_ROLE_NAME player event arrives, the cost label is refreshed and the window closes.
 * OnResetName and ShowNameCost look up the cost row in the same way.
 */
using ShineEngine;
using System;
using System.Text.RegularExpressions;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;
using GamePlus.utils;
using GamePlus.Analysis;
using TriPeaks.Global;

public class HToResetNameUI : HGameUIBase
{
    private UIModel_toResetNameUI _model;
    public HPlayer hme = HGameC.player;
    protected override UIModel createModel()
    {
        return this._model = new UIModel_toResetNameUI();
    }

    protected override void registLogics()
    {

    }

    protected override void init()
    {
        base.init();
        // Clears any listeners already on the underlying Unity button before click is assigned.
        _model.Button_close.button.onClick.RemoveAllListeners();
        _model.Button_close.click = this.hide;
        _model.Button_reset.click = OnResetName;
        // The listener is added once in init, and onEnter calls the same handler directly to
        // refresh the counter for text left from an earlier opening.
        _model.InputField.inputField.onValueChanged.AddListener(OnMsgValueChanged);
        ShowNameCost();
        registPlayerEventListener(PlayerEvent.UPDATE_ROLE_NAME, RefreshName);
        registPlayerEventListener(PlayerEvent.LANGUAGE_CHANGE, onRefreshLanguage);

        _model.InputField.inputField.caretColor = Color.black;
        _model.InputField.inputField.caretWidth = 5;
        _model.InputField.inputField.placeholder.color = new Color(0.52156866f, 0.52156866f, 0.52156866f, 0.6f);
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.Text_success.setActive(false);
        _model.Text_fail.setActive(false);
        
        onRefreshLanguage();
        _model.Button_reset.button.interactable = _model.InputField.inputField.text.Length > 0;
        // OnMsgValueChanged on the next line overwrites this limit at once, using the current
        // text.
        _model.InputField.inputField.characterLimit = Global.playerNameLength;
        OnMsgValueChanged(_model.InputField.inputField.text);

    }
    private void onRefreshLanguage()
    {
        _model.Text_name.setString(GTextEnum.ResetName);
        _model.InputField.inputField.placeholder.GetComponent<Text>().text = GTextEnum.ResetName_tip;
        _model.Button_reset.setTextString(GTextEnum.Text_reset);
        ShowNameCost();
    }
    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onExit()
    {
        base.onExit();
    }

    protected override void onResize()
    {
        base.onResize();
    }
    private void OnMsgValueChanged(string text)
    {
        // Characters in 33..126 (printable ASCII without space) weigh 1; every other character,
        // space and non-ASCII included, weighs 2. E.g. "ab中" gives count 2 and total 2 + 1*2 = 4.
        int count = 0;
        foreach (var c in text)
        {
            if (c >= 33 && c <= 126)
                count++;
        }
        var total = count + (text.Length - count) * 2;
        // Lowers the limit by the number of double-weight characters typed so far; e.g.
        // playerNameLength 12 with "ab中" gives 12 + 2 - 3 = 11.
        _model.InputField.inputField.characterLimit = Global.playerNameLength + count - text.Length;
        _model.Text_num.setString(total + "/" + Global.playerNameLength);
        // Empty text gives total 0, which disables and grays the button; any character enables it
        // again and removes the gray material.
        _model.Button_reset.button.interactable = total > 0;
        if (total > 0)
        {
            GGameUtils.removeMaterial(_model.Button_reset.gameObject);
        }
        else
        {
            GGameUtils.turnGray(_model.Button_reset.gameObject);
        }
    }
    private void OnResetName()
    {
        // When checkOnline(true) fails, the press does nothing more here.
        if (!hme.hsystem.checkOnline(true))
        {
            return;
        }
        if (!_model.Button_reset.button.interactable)
        {
            return;
        }
        // The cost row is changeNameTimes + 1, capped at changeRoleNameTimesMax. If that row is
        // missing, the loop tries lower rows and stops after row 0. E.g. with a cap of 5 and 7
        // renames done, rows 5, 4, 3 and so on are tried in turn.
        var num = hme.hrole.getHPartData().changeNameTimes + 1;
        if (num > GGlobal.changeRoleNameTimesMax)
        {
            num = GGlobal.changeRoleNameTimesMax;
        }
        var nameCostConfig = GChangeRoleNameCostConfig.getG(num);
        while (nameCostConfig == null)
        {
            num--;
            if (num < 0)
                break;
            nameCostConfig = GChangeRoleNameCostConfig.getG(num);
        }
        // No row exists from the capped number down to 0, so the press is ignored.
        if (nameCostConfig == null)
        {
            return;
        }
        // Only this gold check gates the send; nothing in this method deducts the cost.
        if (hme.hrole.hasCurrency(CurrencyType.Gold, nameCostConfig.cost))
        {

            var oldName = hme.role.name;
            var name = StringUtils.trimAll(_model.InputField.inputField.text);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // The trimmed input is compared with the current role name, and an unchanged name only
            // shows a notice.
            if (name.Equals(oldName))
            {
                GameC.ui.notice(GTextEnum.Rename_nochange_tips);
                return;
            }
            // \p{Cs} matches UTF-16 surrogate code units, which .NET uses for characters outside
            // the Basic Multilingual Plane, most emoji among them; any such character rejects the
            // name.
            var emoji = new Regex(@"\p{Cs}");
            var match = emoji.Match(name);
            if (match.Success)
            {
                GameC.ui.notice("Can't use emoji expression as name");
                return;
            }
            name = Regex.Replace(name, @"\p{Cs}", "");
            // A name with a sensitive word is rejected with a notice before anything is logged or
            // sent.
            if (BaseGameUtils.hasSensitiveWord(name))
            {
                GameC.ui.notice("Illegal name");
                return;
            }
            name = StringUtils.trimAll(name);
            // The analytics event and the gold-spend log are written before the request is sent,
            // whatever the server answers.
            EventTracker.Instance().LogEvent("profile_rename");
            GamePlusLog.Instance.GpLogGoldSpend(GpLogEventName.Cash_user.GOLD_BUY_NAME, nameCostConfig.cost,"rename", "rename");
            ApplyChangeRoleNameRequest.create(name).send();

            
           
        }
        else
        {
            Debug.Log("not enough gold");
            // Without enough gold the shop opens, but only when checkOnline(true) passes.
            if (hme.hsystem.checkOnline(true))
            {
                HGameUI.shop.Open(false);
            }
        }
    }
    private void RefreshName()
    {
        // Runs on UPDATE_ROLE_NAME: it refreshes the cost label for the next rename, then closes
        // the window.
        ShowNameCost();
        hide();
    }
    private void ShowNameCost()
    {
        var num = hme.hrole.getHPartData().changeNameTimes + 1;
        if (num > GGlobal.changeRoleNameTimesMax)
        {
            num = GGlobal.changeRoleNameTimesMax;
        }
        var nameCostConfig = GChangeRoleNameCostConfig.getG(num);
        while (nameCostConfig == null)
        {
            num--;
            if (num < 0)
                break;
            nameCostConfig = GChangeRoleNameCostConfig.getG(num);
        }
        if (nameCostConfig != null)
        {
            var costValue = nameCostConfig.cost;
            // A cost of zero shows the localized Free text instead of 0, and so does finding no
            // row at all down to 0.
            if (costValue==0)
            {
                _model.Text_free.setString(GTextEnum.Free);
                return;
            }
            _model.Text_free.setString(costValue.ToString());
        }
        else
        {
            _model.Text_free.setString(GTextEnum.Free);
        }

    }
}

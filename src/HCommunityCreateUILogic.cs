/*
 * The create-community tab collects a name, a description, an open or closed type, a minimum join
 * level and a badge. It validates them and sends a CreateCommunityRequest. Its model object is
 * reparented under the create/join panel's bg, so that panel's model must exist first. Each
 * onEnter resets every input, works out the level range from the player's level, and installs a
 * default badge. Badge edits then arrive through the REFRESH_CommunityToEditorInfoTV_COM event.
 * Outcomes go to analytics through resultLog: 1 when the parent panel reports success, and 0 with
 * the tip text for each failure.
 */
using GamePlus.Analysis;
using ShineEngine;
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Regex = System.Text.RegularExpressions.Regex;

public class HCommunityCreateUILogic : HGameUILogicBase
{
    /** 客户端player */
    public HPlayer hme = HGameC.player;

    UIModel_communityCreateUILogic _model;
    private bool _isOpen = true;
    int _maxLevel;
    int _levelStep;
    hotfix.CommunityBadgesView _communityBadgesView;
    CommunityBadgeData _communityBadgeData;
    private GCommunityConfig _config;

    public HCommunityCreateUILogic()
    {
	    this.construct(PanelLogicType.CommunityCreateJoin);
    }

    public static HCommunityCreateUILogic create()
    {
        HCommunityCreateUILogic logic = new HCommunityCreateUILogic();
        logic.construct(PanelLogicType.CommunityCreateJoin);
        return logic;
    }


    protected override UIModel createModel()
    {
	    return _model = new UIModel_communityCreateUILogic();
	}

    protected override void initModelObject()
    {
        // Passing false keeps the local transform values, and the next line then pins the tab at
        // the bg's origin.
        _modelObject.transform.SetParent(HGameUI.communityCreateJoin.getModel().bg.transform, false);
        _modelObject.transform.localPosition = Vector3.zero;
        base.initModelObject();
    }

    protected override void init()
	{
		base.init();
		registPlayerEventListener(PlayerEventType.REFRESH_CommunityToEditorInfoTV_COM, OnReFreshBadges);
	 	_model.Button_Badges.click = OnClickBadges;
        _model.Button_Create.click = OnClickCreate;
        _model.InputField_Name.inputField.onValueChanged.AddListener(OnMsgValueChangedName);
        _model.InputField_Des.inputField.onValueChanged.AddListener(OnMsgValueChangedDes);
        _model.community_type.Button_left.click = OnClickCommunityType;
        _model.community_type.Button_right.click = OnClickCommunityType;
        // The left button steps the join level down and the right button steps it up; both wrap
        // around through Step.
        _model.community_level.Button_left.click = () => OnClickCommunityLevel(true);
        _model.community_level.Button_right.click = () => OnClickCommunityLevel(false);
		// Config 1 is read once here, and every later method assumes _config is set.
		_config = GCommunityConfig.getG(1);
		if (_communityBadgesView == null)
		{
			// The badge view is built once and reused across entries until dispose clears it.
			_communityBadgesView = new hotfix.CommunityBadgesView(_model.communityBadgesView);
		}
	}

	public void OnReCommunityInfo(object obj)
	{
		this.resultLog(1);
	}
    private void OnReFreshBadges(object obj)
    {
	    CommunityBadgeData data = (CommunityBadgeData)obj;
        // A null payload is ignored, so the badge chosen earlier stays selected.
        if(data == null)
        {
	        return;
        } 
        _communityBadgeData = data;
        _communityBadgesView.UpdateBadges(data);
    }

    private void OnClickBadges()
    {
        if (!hme.hsystem.checkOnline(true))
        {
	        return;
        }

        HGameUI.communityBadges.show(_communityBadgeData);
    }

    private void OnClickCreate()
    {
        if (!hme.hsystem.checkOnline(true))
        {
	        return;
        }
        string name = _model.InputField_Name.inputField.text;
        bool _isTips = false;
        // \p{Cs} matches surrogate code units, which are characters outside the Basic Multilingual
        // Plane such as most emoji. The tip is shown but checking goes on, so both fields are
        // still cleaned before the method returns.
        if (Regex.Match(name, @"\p{Cs}").Success)
		{
	        this.resultLog(0, GTextEnum.Community_tips_name_special_characters);  // 特殊字符
	        HGameUI.getTips().showText(GTextEnum.Community_tips_name_special_characters);
	        _isTips = true;
        }
        // Each surrogate unit becomes '*', so one emoji made of two units turns into "**" before
        // the sensitive-word check.
        string msg = System.Text.RegularExpressions.Regex.Replace(name, @"\p{Cs}", "*");
        if (BaseGameUtils.hasSensitiveWord(msg))
        {
	        this.resultLog(0, GTextEnum.Community_tips_name_sensitive_vocabulary);  // 名称敏感词
	        HGameUI.getTips().showText(GTextEnum.Community_tips_name_sensitive_vocabulary);
	        _isTips = true;
        }
        string str = BaseGameUtils.replaceSensitiveWord(msg);
        // An empty name stops here at once, so the description is neither checked nor cleaned.
        if (str.Length <= 0)
        {
	        this.resultLog(0, GTextEnum.Community_tips_enter_name);
	        HGameUI.getTips().showText(GTextEnum.Community_tips_enter_name);
	        return;
        }
        // The cleaned name is written back so the player sees what was changed.
        _model.InputField_Name.inputField.text = str;
        string des = _model.InputField_Des.inputField.text;
        if (BaseGameUtils.hasSensitiveWord(des))
        {
	        this.resultLog(0, GTextEnum.Community_tips_des_sensitive_vocabulary);  // 描述敏感词
	        HGameUI.getTips().showText(GTextEnum.Community_tips_des_sensitive_vocabulary);
	        _isTips = true;
        }
        string str2 = BaseGameUtils.replaceSensitiveWord(des);
        _model.InputField_Des.inputField.text = str2;
        // Any earlier tip aborts only after both fields have been rewritten with their cleaned
        // text.
        if (_isTips)
        {
	        return;
        }

        // createCost is a key/value pair: the currency ID and the amount needed.
        if (!hme.hrole.hasCurrency(_config.createCost.key, _config.createCost.value))
        {
	        this.resultLog(0, GTextEnum.Community_tips_insufficient_currency);  // 货币不足
	        HGameUI.getTips().showText(GTextEnum.Community_tips_insufficient_currency);
	        return;
        }

        // The join level sent is the step times gradeInterval, e.g. step 3 with an interval of 5
        // requests level 15.
        CreateCommunityRequest.create(_communityBadgeData, _isOpen, name, des, _levelStep * _config.gradeInterval).send();
    }
    private void OnMsgValueChangedName(string text)
    {
        int num = 0;
        foreach (char c in text)
        {
            if (33 <= (int)c && (int)c <= 126)
                num++;
        }
        // Only chars 33 to 126 (printable ASCII without space) count once, and every other char,
        // space included, shortens the limit by one. For example, with nameCharLimit 10, "ab中" has
        // num 2 and length 3, so the limit becomes 10 + 2 - 3 = 9.
        _model.InputField_Name.inputField.characterLimit = _config.nameCharLimit + num - text.Length;
        // Punctuation, other numbers, symbols, marks and separators (including spaces) are
        // refused. Every such character is removed.
        Regex pattern = new Regex("[\\p{P},\\p{No},\\p{S},\\p{M},\\p{Z}]");
        if (pattern.IsMatch(text))
        {
	        if (_model.InputField_Name.inputField.text == "") 
	        {
		        _model.InputField_Name.inputField.text = "";
	        }
	        else
	        {
		        _model.InputField_Name.inputField.text =  pattern.Replace(text, "");
	        }
        }
        else
			_model.InputField_Name.inputField.text = text;
    }
    private void OnMsgValueChangedDes(string text)
    {
        int num = 0;
        foreach (char c in text)
        {
            if (33 <= (int)c && (int)c <= 126)
                num++;
        }
        // This uses the same counting as the name, but starts from noticeCharLimit and does no
        // character filtering.
        _model.InputField_Des.inputField.characterLimit = _config.noticeCharLimit + num - text.Length;
    }

    /**
    * 公开按钮
    */
    private void OnClickCommunityType()
    {
        // Both arrow buttons only flip the flag, because there are just two types.
        _isOpen = !_isOpen;
        SetCommunityType(_isOpen);
    }

    private void SetCommunityType(bool isOpen)
    {
        // The label is the fixed text OPEN or CLOSE, not a localized string.
        string context = (_isOpen)?"OPEN":"CLOSE";
        _model.community_type.Text_context.setString(context);
    }

    
    // 向左向右  为false的时候则向右，为true的时候，向左
    private int Step(bool isLeft, int step, int maxStep)
    {
        // Step wraps within 0..maxStep. With maxStep 4, going left from 0 gives -1 + 4 + 1 = 4,
        // and going right from 4 gives 5 - 4 - 1 = 0. A maxStep of 0 always yields 0.
        if (maxStep == 0)
        {
	        return 0;
        }
        int tempStep = step;
        if (isLeft)
        {
	        tempStep = step - 1;
        }
        else
        {
	        tempStep = step + 1;
        }
        if (tempStep > maxStep)
        {
	        return tempStep - maxStep - 1;
        }
        else if (tempStep < 0)
        {
	        return tempStep + maxStep + 1;
        }
        return tempStep;
    }

    /**
    * 等级切换
    */
    private void OnClickCommunityLevel(bool isLeft)
    {
	    this._levelStep = Step(isLeft, _levelStep, _maxLevel);
        SetCommunityLevel(this._levelStep);
    }

    private void SetCommunityLevel(int step)
    {
        // The label shows the level value, not the step index, e.g. step 2 with interval 5 shows
        // "5"… rather "10".
        string context = (step * _config.gradeInterval).ToString();
        _model.community_level.Text_context.setString(context);
    }

    protected override void onRefreshLanguage()
    {
		_model.Text_Name.setString(GTextEnum.Community_name);
        _model.Text_Des.setString(GTextEnum.Community_desc);
        _model.community_type.Text_title.setString(GTextEnum.Community_type);
        _model.community_level.Text_title.setString(GTextEnum.Community_level);
        _model.Button_Badges.setTextString(GTextEnum.Community_btn_badges);
        _model.Button_Create.setTextString(GTextEnum.Community_tab_create);
        _model.InputField_Name.inputField.placeholder.GetComponent<UnityEngine.UI.Text>().text = GTextEnum.Community_input_name;
        _model.InputField_Des.inputField.placeholder.GetComponent<UnityEngine.UI.Text>().text = GTextEnum.Community_input_des;
    }

    protected override void dispose()
	{
		base.dispose();
		_communityBadgesView = null;
	}

    protected override void onEnter()
    {
        base.onEnter();
        _model.InputField_Name.inputField.text = "";
        _model.InputField_Des.inputField.text = "";
        // Integer division sets the highest step. For example, level 23 with interval 5 gives 4,
        // which offers levels 0, 5, 10, 15 and 20.
        _maxLevel = hme.hrole.getNormalLeveLevel() / _config.gradeInterval;
        _levelStep = 0;
        _isOpen = true;
        _model.Text_Consume.setString(_config.createCost.value.ToString());
        CurrencyConfig config = CurrencyConfig.get(_config.createCost.key);
        _model.Image_Consume.load(config.icon);
        SetCommunityType(_isOpen);
        SetCommunityLevel(_levelStep);
        // A fresh default badge replaces any badge chosen before, and it is the one sent unless
        // the player edits it.
        _communityBadgeData = new CommunityBadgeData();
        _communityBadgeData.border = 1;
        _communityBadgeData.icon = 2;
        _communityBadgeData.decor = 1;
        _communityBadgeData.bgColor = 1;
        _communityBadgesView.UpdateBadges(_communityBadgeData);
        this.openLog();
    }

    private void openLog()
    {
        // The same fields go to two sinks, LogEvent and LogEventThinkData.
        EventTracker.Instance().Add("can_view_community", hme.community.visibleQuantity())
            .LogEvent("communtiy_create_open");
        EventTracker.Instance().Add("can_view_community", hme.community.visibleQuantity())
            .LogEventThinkData("communtiy_create_open");
    }

    /// <summary>
    /// fail_reason holds the tip text shown to the player and is null for a success.
    /// </summary>
    private void resultLog(int _result, string fail_reason = null)
    {
        EventTracker.Instance().Add("result", _result)
            .Add("fail_reason", fail_reason)
            .LogEvent("communtiy_create_result");
        EventTracker.Instance().Add("result", _result)
            .Add("fail_reason", fail_reason)
            .LogEventThinkData("communtiy_create_result");
    }
    protected override void onExit()
	{
		base.onExit();
	}
}

/*
 * Runs the community browse-and-search panel, which is mounted inside the community create/join
 * screen's background. Entering resets the search box and the filter toggle and sends
 * GetCommunityListRequest. The list arrives through player event 687, is stored in _dataList and
 * bound to the scroll view, and OnDataAction fills each row from it. Typing is limited to letters
 * and digits, and the search button sends SearchCommunityRequest and hides the filter toggle until
 * the box is cleared or the panel is entered again. List results, search failures, row clicks and
 * exits are each reported through paired EventTracker calls.
 */
using HappyPotions;
using ShineEngine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using GamePlus.Analysis;
using System.Text.RegularExpressions;

/// <summary>
/// 预览UI(公会)
/// </summary>
public class HCommunityPreviewUILogic:HGameUILogicBase
{
    private UIModel_communityPreviewUILogic _model;

    /// <summary>
    /// Player reference read from HGameC.player once, when the panel object is created.
    /// </summary>
    public HPlayer hme=HGameC.player;

    /// <summary>
    /// Latest community list from event 687. OnDataAction indexes into it, so rows can only be
    /// bound after a list has arrived.
    /// </summary>
    private SList<CommunitySimpleData> _dataList;

    /// <summary>
    /// Whether the clear button is shown. It lets OnMsgValueChanged toggle the button only when the
    /// text flips between empty and non-empty.
    /// </summary>
    private bool _isActive=false;

    /// <summary>
    /// Whether the filter toggle is visible. A search hides it, and clearing the box or entering
    /// the panel shows it again.
    /// </summary>
    private bool _isActiveToggle=true;

    private GCommunityConfig _config;

    /// <summary>
    /// Current toggle state. It is sent with every list request and logged as view_choice_tag.
    /// </summary>
    private bool _useFilter=false;

    public static HCommunityPreviewUILogic create()
    {
        HCommunityPreviewUILogic logic = new HCommunityPreviewUILogic();
		logic.construct(62);
		return logic;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_communityPreviewUILogic();
    }

    protected override void initModelObject()
    {
        // worldPositionStays is false, so the panel keeps its local layout under the new parent,
        // and is then centred at the parent's origin.
        _modelObject.transform.SetParent(HGameUI.communityCreateJoin.getModel().bg.transform,false);
        _modelObject.transform.localPosition=Vector3.zero;

        base.initModelObject();
    }

    protected override void init()
    {
        base.init();

        _model.InputField.inputField.onValueChanged.AddListener(OnMsgValueChanged);

        _model.clean.click=OnClickClean;

        _model.Button.click=OnClick;

        _model.Toggle.onValueChanged.AddListener(OnClickToggle);

        _model.sScrollView.setDataActionWithIndex(OnDataAction);

        // Starts hidden because the input starts empty.
        _model.clean.setActive(_isActive);

        _config=GCommunityConfig.getG(1);

        // Player event 687 carries the SList that is bound to the scroll view. Event 698 only logs
        // a view count of zero.
        registPlayerEventListener(687,OnCommunityList);
        registPlayerEventListener(698,OnCode);
    }

    private void OnMsgValueChanged(string text)
    {
        // charNum counts printable ASCII characters ('!' through '~'), so the limit becomes
        // searchCharLimit minus the number of other characters, spaces included. Example:
        // searchCharLimit 10 and text "ab c" give charNum 3 and length 4, so characterLimit is 9.
        int charNum = 0;
        foreach (char c in text)
        {
            if ((c >= '!' && c <= '~'))
            {
                charNum += 1;
            }
        }
        _model.InputField.inputField.characterLimit = _config.searchCharLimit + charNum - text.Length;

        // Only letters and digits are accepted. Input that fails the pattern has every character
        // that is not a letter or digit removed in one pass.
        Regex regex = new Regex("^[a-zA-Z0-9]+$");
        if (regex.IsMatch(text))
        {
            _model.InputField.inputField.text = text;
        }
        else if (_model.InputField.inputField.text == "")
        {
            _model.InputField.inputField.text = "";
        }
        else
        {
            _model.InputField.inputField.text =Regex.Replace(text,"[^a-zA-Z0-9]","");
        }

        // Reads the field after filtering, so the clear button follows the text actually shown.
        string str=_model.InputField.inputField.text;
        if(str.Length>0&&_isActive==false)
        {
            _isActive=true;
            _model.clean.setActive(true);
        }
        else if(str.Length==0&&_isActive==true)
        {
            _isActive=false;
            _model.clean.setActive(false);
        }
    }

    /// <summary>
    /// Empties the search, restores a filter toggle that a search hid, and reloads the normal list
    /// with the current filter. The UI reset happens even when offline; only the request is
    /// skipped.
    /// </summary>
    private void OnClickClean()
    {
        _isActive=false;
        _model.clean.setActive(false);
        _model.InputField.inputField.text="";

        //初始化,显示按钮
        if(_isActiveToggle==false)
        {
            _isActiveToggle=true;
            _model.Toggle.gameObject.SetActive(true);
        }

        if(!hme.hsystem.checkOnline(true))
			return;

        GetCommunityListRequest.create(_useFilter).send();
    }

    /// <summary>
    /// Checks the typed text, then searches for it. Empty input shows a tip. Text with sensitive
    /// words is replaced in the field by its filtered form and nothing is sent, so the player must
    /// press again.
    /// </summary>
    private void OnClick()
    {
        if(!hme.hsystem.checkOnline(true))
			return;
        
        string input=_model.InputField.inputField.text;

        //为空
        if(input.Length<=0)
        {
            HGameUI.getTips().showText(GTextEnum.Community_input_id,Vector3.zero,1200);
            return;
        }

        //屏蔽字
        if(BaseGameUtils.hasSensitiveWord(input))
        {
            HGameUI.getTips().showText(GTextEnum.Func_text_filters,Vector3.zero,1200);

            string str=BaseGameUtils.replaceSensitiveWord(input);

            _model.InputField.inputField.text=str;

            return;
        }

        //隐藏按钮
        if(_isActiveToggle)
        {
            // The filter toggle stays hidden during a search until the box is cleared or the panel
            // is entered again.
            _isActiveToggle=false;
            _model.Toggle.gameObject.SetActive(false);
        }

        // Drops cached rows before the result arrives.
        _model.sScrollView.scrollView.clearDataCache();

        // Any exception thrown while converting the text with GGameUtils.getPlayerId or sending
        // the request shows the no-results tip and logs a view count of -1.
        try
        {
            SearchCommunityRequest.create(GGameUtils.getPlayerId(_model.InputField.inputField.text)).send();
        }
        catch(System.Exception)
        {
            HGameUI.getTips().showText(GTextEnum.Community_no_results_found,Vector3.zero,1200);
            openLog(-1);
        }

    }

    private void OnClickToggle(bool isOn)
    {
        // The choice is kept even when offline, so the next list request uses it.
        _useFilter=isOn;

        if(!hme.hsystem.checkOnline(true))
			return;

        GetCommunityListRequest.create(_useFilter).send();
    }

    /// <summary>
    /// Row binder called by the scroll view with a row element and that row's index into _dataList.
    /// </summary>
    private void OnDataAction(UIElement_communityPreviewItem element,int index)
    {
        CommunitySimpleData info = _dataList[index];

        // info is a local of each call, so each row's click handler keeps its own community id.
        element.Button.click = () =>
        {
            OnClickItemBtn(info.communityID);
        };

        element.Text_Name.setString(info.name);
        element.Text_help.setString(GTextEnum.Community_capacity);
        // Shows current members over the config-wide maximum, for example "12/30".
        element.Text_Num.setString(info.curNum.ToString()+"/"+_config.maxNum.ToString());

        // Each badge layer loads only when its config id resolves; a missing config leaves that
        // image as it was.
        GCommunityBadgeIconConfig _iconConfig=GCommunityBadgeIconConfig.getG(info.communityBadge.icon);
        if(_iconConfig != null)
        {
            element.communityBadgesView.Image_icon.load(_iconConfig.path);
        }

        GCommunityBadgeBorderConfig _borderConfig=GCommunityBadgeBorderConfig.getG(info.communityBadge.border);
        if(_borderConfig != null)
        {
            element.communityBadgesView.Image_border.load(_borderConfig.path);
        }

        GCommunityBadgeDecorConfig _decorConfig=GCommunityBadgeDecorConfig.getG(info.communityBadge.decor);
        if(_decorConfig != null)
        {
            element.communityBadgesView.Image_decor.load(_decorConfig.path);
        }

        GCommunityBadgeBGColorConfig _bgConfig=GCommunityBadgeBGColorConfig.getG(info.communityBadge.bgColor);
        if(_bgConfig != null)
        {
            Color color;
            // The config holds an HTML-style colour string, which Unity's ColorUtility parses.
            bool result=ColorUtility.TryParseHtmlString(_bgConfig.color,out color);

            element.communityBadgesView.Image_bg_color.image.color=color;
        }
    }

    /// <summary>
    /// Logs the close with action 0 and the chosen id, then opens the join screen for that
    /// community.
    /// </summary>
    private void OnClickItemBtn(long communityID)
    {
        if(!hme.hsystem.checkOnline(true))
			return;        

        closeLog(0,null,communityID);

        HGameUI.communityJoin.show(communityID); 
    }

    private void OnCommunityList(object obj)
    {
        // The event payload is cast directly to SList<CommunitySimpleData>, so a payload of
        // another type makes the cast throw.
        _dataList = (SList<CommunitySimpleData>)obj;

         _model.sScrollView.setDataList(_dataList);

        openLog(_dataList);
    }

    private void OnCode(object obj)
    {
        openLog(0);
    }

    protected override void onRefreshLanguage()
    {
        _model.InputField.inputField.placeholder.GetComponent<Text>().text=GTextEnum.Community_input_id;
        _model.Toggle.text=GTextEnum.Community_check_des;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        //初始化
        _isActive=false;
        _model.clean.setActive(false);

        _model.InputField.inputField.text="";

        // Sets the toggle off without firing OnClickToggle, which would otherwise send a second
        // list request.
        _model.Toggle.toggle.SetIsOnWithoutNotify(false);

        _model.sScrollView.scrollView.clearDataCache();

        if(_isActiveToggle==false)
        {
            _isActiveToggle=true;
            _model.Toggle.gameObject.SetActive(true);
        }

        _useFilter=false;
        // Unlike the other places that send requests, this one is not gated by checkOnline.
        GetCommunityListRequest.create(_useFilter).send();
    }

    /// <summary>
    /// Logs the same search-open event to two sinks, LogEvent and LogEventThinkData, with no
    /// details for each community.
    /// </summary>
    private void openLog(int num)
    {
        EventTracker.Instance().Add("community_view_num",num)
                                .Add("community_can_join_conditions",null)
                                .Add("view_choice_tag",_useFilter)
				                .LogEvent("communtiy_search_open");
        EventTracker.Instance().Add("community_view_num",num)
                                .Add("community_can_join_conditions",null)
                                .Add("view_choice_tag",_useFilter)
				                .LogEventThinkData("communtiy_search_open");
    }

    private void openLog(SList<CommunitySimpleData> _dataList)
    {
        // Builds one row for each community, holding [id, curNum]. Example: entries (id 5, 3
        // members) and (id 9, 7 members) give {{5,3},{9,7}}. Null entries stay {0,0}.
        int num=_dataList.length();

        long[,] conditions=new long[num,2];
        for(int i=0;i<num;i++)
        {
            CommunitySimpleData data=_dataList[i];
            if(data!=null)
            {
                conditions[i,0]=data.communityID;
                conditions[i,1]=data.curNum;
            }
        }

        EventTracker.Instance().Add("community_view_num",num)
                                .Add("community_can_join_conditions",conditions)
                                .Add("view_choice_tag",_useFilter)
				                .LogEvent("communtiy_search_open");
        EventTracker.Instance().Add("community_view_num",num)
                                .Add("community_can_join_conditions",conditions)
                                .Add("view_choice_tag",_useFilter)
				                .LogEventThinkData("communtiy_search_open");

        // The list size is also stored on the player's community part.
        hme.community.SetVisibleQuantity(num);
    }
    
    /// <summary>
    /// ThinkData receives community_id as a string; the other sink receives it as a long.
    /// </summary>
    private void closeLog(int _action,string _join_result=null,long _community_id=0)
    {
        EventTracker.Instance().Add("action",_action)
                                .Add("join_result",_join_result)
                                .Add("community_id",_community_id)
				                .LogEvent("communtiy_search_close");
        EventTracker.Instance().Add("action",_action)
                                .Add("join_result",_join_result)
                                .Add("community_id",_community_id.ToString())
				                .LogEventThinkData("communtiy_search_close");
    }
        
    protected override void onExit()
    {
        base.onExit();
        // Every exit logs a close with action 0 and id 0, including after a row click that already
        // logged one with the real id.
        closeLog(0,null,0);
    }
}

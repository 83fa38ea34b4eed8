/*
 * Looks up a player's recorded card games and starts the replay of a chosen record. A search reads
 * the input as a game id (converted by GGameUtils.getPlayerId) or as a plain number, depending on
 * the toggle, stores the result in _playerId and sends GetCardRecordListRequest.
 * OnGetCrdRecordListResponse sorts the list newest first and gives it to the scroll view, whose
 * bind callback wires each cell. Clicking a cell sends GetCardRecordInfoRequest with the same
 * _playerId and the record's saveKey, and OnGetCardRecordInfoResponse turns on playback, sets the
 * level and enters the Inner scene. Search and cell clicks share one click timer, so a click too
 * soon after either is dropped.
 */
using ShineEngine;
using UnityEngine;
using hotfix;

public class HCardOuterPlaybackUI : HGameUIBase
{
    private UIModel_cardOuterPlaybackUI _model;
    /// <summary>
    /// Held so OnScrollDataAction can look up data by index; each list response replaces it.
    /// </summary>
    private SList<CardRecordListItemData> _cardRecordListData;
    private long _playerId;
    private bool _isGameId;
    public HPlayer hme = HGameC.player;
    private CardRecordControl _cardRecordControl = HGameC.cardRecord;
    private SList<CardRecordListItem> _cardRecordList = new SList<CardRecordListItem>();
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);
    /// <summary>
    /// Last text that produced a request; it is restored into the input on each open and stays
    /// unchanged when a search is rejected.
    /// </summary>
    private string _playIdCache = "";

    #region override method
    protected override UIModel createModel()
    {
         return _model = new UIModel_cardOuterPlaybackUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }
    
    protected override void init()
    {
        base.init();
        
        _model.scroll.setDataAction((a, b) => { OnScrollDataAction(a,b); });
        _model.Button_close.click = OnButtonCloseClick;
        _model.Button_search.click = OnButtonSearchClick;
        _model.Toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }
    
    protected override void dispose()
    {
        base.dispose();
    }
    
    protected override void onEnter()
    {
        base.onEnter();
        // The list stays hidden on open until a non-empty response arrives.
        _model.scroll.setActive(false);
        _model.InputField.setString(_playIdCache);
        _isGameId = true;
        _model.Toggle.isOn = _isGameId;
    }
    
    protected override void onExit()
    {
        base.onExit();
    }
    #endregion
    public void OnGetCrdRecordListResponse(SList<CardRecordListItemData> cardList)
    {
        _cardRecordListData = cardList;
        _cardRecordListData.sort(OnCardRecordSort);
        _model.scroll.setDataList(_cardRecordListData);
        // On an empty response the scroll keeps its current visibility, so after an earlier hit it
        // stays shown with no rows while the tip appears.
        if (cardList.Count > 0)
        {
            _model.scroll.setActive(true);
        }
        else
        {
            HGameUI.getTips().showText("该玩家没有数据",new Vector3(),1200);
        }
    }

    /// <summary>
    /// Comparing y to x orders by descending timeStamp: for x=100 and y=200 the result is positive,
    /// so x sorts after y.
    /// </summary>
    private int OnCardRecordSort(CardRecordListItemData x, CardRecordListItemData y)
    {
        return  y.timeStamp.CompareTo(x.timeStamp);
    }
    
    public void OnGetCardRecordInfoResponse(CardRecordItemData cardRecordItemData )
    {
        // Playback state and level are set before the level scene is entered.
        _cardRecordControl.SetPlayBackState(true);
        _cardRecordControl.SetLevel(cardRecordItemData);
        HGameC.scene.applyEnterScene(SceneId.Inner);
    }

    #region 按钮事件

    private void OnButtonSearchClick()
    {
        if(!_clickTimePassData.isOver())
            return;
        
        // The timer restarts before the input is checked, so an empty or unparsable search also
        // delays the next click.
        _clickTimePassData.reStart();
        
        if (string.IsNullOrEmpty(_model.InputField.getString()))
        {
            HGameUI.getTips().showText("请输入玩家Id",new Vector3(),1200);
            return;
        }
        string cacheData = _model.InputField.getString();

        if (_isGameId)
        {
            _playerId = GGameUtils.getPlayerId(cacheData);
        }
        else
        {
            // Text that is not a valid 64-bit number shows a tip, and nothing is sent or cached.
            long parsedId;
            if (!long.TryParse(cacheData, out parsedId))
            {
                HGameUI.getTips().showText("请输入玩家Id",new Vector3(),1200);
                return;
            }
            _playerId = parsedId;
        }

        _playIdCache = cacheData;
        SearchRecordListRequest(_playerId);
    }
    
    #endregion

    private void OnToggleValueChanged(bool arg0)
    {
        _isGameId = arg0;
        var str = _isGameId ? "gameId" : "playerId";
        _model.Toggle_Label.setString(str);
    }

    #region self

    private void SearchRecordListRequest(long playId)
    {
        // The request is built from the _playerId field set by the search.
        GetCardRecordListRequest.create(_playerId).send();
    }
    
    private void OnButtonCloseClick()
    {
        hide();
    }
    
    private void OnScrollDataAction(int itemIndex, int dataIndex)
    {
        UIElement_cardOuterPlaybackItem element =_model.scroll.getGrid(itemIndex);
        CardRecordListItemData itemData = _cardRecordListData.get(dataIndex);
        // Cells are reused as the list scrolls, so the click handler is reassigned on every bind
        // and captures the record for this dataIndex.
        element.Button.click = ()=>
        {
            OnCardRecordSelect(itemData);
        };
        
        element.Text_name.setString($"Level:{itemData.level}, endState:{itemData.endState}");
        element.Text_time.setString( "Time:" + TimeUtils.getTimeStr(itemData.timeStamp, false));
    }
    
    private void OnCardRecordSelect(CardRecordListItemData itemData)
    {
        if(!_clickTimePassData.isOver())
            return;
        
        _clickTimePassData.reStart();
        GetCardRecordInfoRequest.create(_playerId, itemData.saveKey).send();
    }
    
    #endregion
}

/*
 * Shows a dialog that lets the player pick one entry from a list of function ids and send a
 * "return encore" request for it. onEnter reads an activity id and a function id list from the
 * show arguments. InitListData turns each function id into a row holding that id and a building
 * id, and selects the first row. RefreshList then binds the rows to the scroll view. Clicking a
 * row moves the highlight, updates _functionId and rewrites the duration prompt. OK sends the
 * request with the selected id, the dialog closes only when the ON_ACTIVITY_RETURN_ENCORE player
 * event arrives, and onExit resets all selection state.
 */
using ShineEngine;
using UnityEngine;
using Tripeaks.Framework.Utility;

public class HActivityReturnFactoryUI:HGameUIBase
{
    /// <summary>
    /// Read from HGameC.player once, when the object is created.
    /// </summary>
    public HPlayer hme=HGameC.player;
    
    UIModel_activityReturnFactoryUI _model;

    /// <summary>
    /// Rebuilt on every entry; InitListData and onExit both clear it.
    /// </summary>
    private SList<returnFactoryItem> _returnFactoryItems =new SList <returnFactoryItem>();

    /// <summary>
    /// Holds a grid index, not a data index, and is used to switch off the previous highlight; -1
    /// means nothing is highlighted yet.
    /// </summary>
    private int _lastSelectIndex = -1;

    private SList<int> _functionIds;
    private int _activityId;
    /// <summary>
    /// The selected function id. RefreshListItem uses it for the highlight, RefreshPrompt for the
    /// duration and OnClickBtnOk for the request.
    /// </summary>
    private int _functionId;

    protected override UIModel createModel()
    {
        return _model=new UIModel_activityReturnFactoryUI();
    }
    
    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        
        _model.Button_close.click = OnClickBtnClose; 
        _model.Button_ok.click= OnClickBtnOk;
        
        // The dialog closes only when this event arrives, not when OK is clicked.
        registPlayerEventListener(PlayerEventKeyType.ON_ACTIVITY_RETURN_ENCORE,OnActivityReturnFactory);
    }

    protected override void dispose()
    {
        base.dispose();
        
    }

    protected override void onEnter()
    {
        base.onEnter();

        // _showArgs must hold the int activity id at index 0 and an SList<int> of function ids at
        // index 1 for these casts to succeed.
        _activityId = (int)_showArgs[0];
        _functionIds =(SList<int>) _showArgs[1];

        RefreshUI();
    }

    protected override void onExit()
    {
        base.onExit();
        
        _functionIds = null;
        _activityId = 0;
        _functionId = 0;
        _lastSelectIndex=-1;
        _returnFactoryItems.clear();
    }
    
    /** 刷新ui */
    private void RefreshUI()
    {
        _model.Text_title.setString(GTextEnum.ActivityReturnFactory_title);
        _model.Text_tips.setString(GTextEnum.ActivityReturnFactory_tips);
        _model.Text_ok.setString(GTextEnum.ActivityReturnFactory_ok);
        // InitListData has to run before RefreshList, because it sets the _functionId that
        // RefreshListItem compares against when drawing the highlight.
        InitListData();
        RefreshList();
    }

    /** 刷新下方提示 */
    private void RefreshPrompt()
    {
        GActivityReturnEncoreConfig activityReturnEncoreConfig = GActivityReturnEncoreConfig.getG(_functionId);
        // The configured duration is divided by 3600 before formatting, so a duration of 7200
        // shows as 2.
        string prompt = string.Format(GTextEnum.ActivityReturnFactory_prompt,activityReturnEncoreConfig.duration/3600);
        _model.Text_prompt.setString(prompt);
    }
    
    #region 列表部分

    /** 刷新列表 */
    private void RefreshList()
    {
        _model.sScroll.setDataAction(RefreshListItem);
        _model.sScroll.setDataList(_returnFactoryItems);
        // Click handlers are bound to every grid again on each refresh.
        _model.sScroll.gridForEach(element =>
        {
            element.Button.gridClick=OnClickItem;
        });
    }

    /** 初始化数据部分 */
    private void InitListData()
    {
        _returnFactoryItems.clear();
        // For any other activity id the list stays empty, so no row is selected and the prompt is
        // left unchanged.
        if (_activityId == (int)FuncOpenType.ActivityReturnEncore)
        {
            _functionIds.forEach(functionID =>
            {
                returnFactoryItem returnFactoryItem = new returnFactoryItem();
                returnFactoryItem.functionId = functionID;
                // The building id comes from a chain of lookups: presale config, then building
                // group skin, then buildingID. It is stored as roomId so the row can show the
                // building's name.
                GBuildingGroupSkinConfig bGssc = GBuildingGroupSkinConfig.getG(
                    GActivityBuildingItemPreSaleConfig.getG(functionID)
                        .buildingGroupSkinId);
                returnFactoryItem.roomId = bGssc.buildingID;
                _returnFactoryItems.add(returnFactoryItem);
            });
        }

        if (_returnFactoryItems.Count > 0)
        {
            _functionId = _returnFactoryItems[0].functionId;
            // Assumes the first grid shows data index 0.
            _lastSelectIndex = 0;
            RefreshPrompt();
        }
    }
    
    /** 刷新列表元素 */
    private void RefreshListItem(int itemIndex, int dataIndex)
    {
        var uiItem = _model.sScroll.getGrid(itemIndex);
        var data = _returnFactoryItems.get(dataIndex);
        // The highlight is chosen by comparing function ids, so a reused grid still shows the
        // right state whichever data it is given.
        uiItem.Image_select.setActive(data.functionId == _functionId);
        
        GFunctionConfig functionConfig = GFunctionConfig.getG(data.functionId);
        uiItem.Image_item.load(functionConfig.drawIcon);

        GBuildingMainConfig buildingMainConfig = GBuildingMainConfig.getG(data.roomId);
        uiItem.Text.setString(buildingMainConfig.name);
    }

    private void OnClickItem(int index)
    {
        var uiItem = _model.sScroll.getGrid(index);
        
        // The clicked grid index is mapped to its data index before the row data is read.
        var dataIndex = _model.sScroll.getGridDataIndex(index);
        var data = _returnFactoryItems.get(dataIndex);

        if (_lastSelectIndex != -1)
        {
            var lastItem = _model.sScroll.getGrid(_lastSelectIndex);
            if(lastItem!=null)
                lastItem.Image_select.setActive(false);
        }
        uiItem.Image_select.setActive(true);
        _lastSelectIndex = index;
        _functionId = data.functionId;
        RefreshPrompt();
    }

    #endregion
    
    #region 点击部分

    /** 点击关闭 */
    void OnClickBtnClose()
    {
        hide();
    }
    
    /** 点击领取 */
    void OnClickBtnOk()
    {
        hme.activityReturnEncore.ActivityReturnEncore(_activityId, _functionId);
    }

    #endregion

    
    #region 协议部分

    private void OnActivityReturnFactory()
    {
        hide();
    }
    #endregion


    /// <summary>
    /// Pairs a function id with the building id whose name its row shows.
    /// </summary>
    private class returnFactoryItem
    {
        public int functionId;
        public int roomId;
    }
}

/*
 * Hosts four tab logics: function, achievement, bag and common settings, with a red dot on each
 * tab. The logics are created with the window, registered with the window in registLogics and
 * added to the tab tool in the same order. On enter, the first show argument chooses the tab, or
 * the tool's current tab is kept when no argument is given, and all red dots are rebuilt from the
 * global red-point state. Afterwards, red-point change events refresh only the dot for the id that
 * changed.
 */
using System;
using Tripeaks.Utils;
using GamePlus;
using GamePlus.Analysis;
using HotFix_Project;
using ShineEngine;
using hotfix;

public class HFunctionGroupUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;

    private UIModel_functionGroupUI _model;
    private GUITabLogicTool _uiTabLogicTool=new GUITabLogicTool();
    
    /// <summary>
    /// Created as a one-second timer.
    /// </summary>
    private TimePassData _passData=TimePassData.createForOver(1000);
    
    private IntObjectMap<UnityEngine.GameObject> _redPointMap = new IntObjectMap<UnityEngine.GameObject>();
    
    private HFunctionGroupUILogic functionGroupUILogic =HFunctionGroupUILogic.create();
    private HAchievementGroupUILogic achievementGroupUILogic = HAchievementGroupUILogic.create();
    private HBagGroupUILogic bagGroupUILogic = HBagGroupUILogic.create();
    private HFunctionGroupSetCommonUILogic setCommonUILogic = HFunctionGroupSetCommonUILogic.create();
    public HFunctionGroupUI()
    {
    }

    public UIModel_functionGroupUI getModel()
    {
        return _model;
    }
    
    protected override UIModel createModel()
    {
        return _model=new UIModel_functionGroupUI();
    }

    protected override void registLogics()
    {
        addLogic(functionGroupUILogic);
        addLogic(achievementGroupUILogic);
        addLogic(bagGroupUILogic);
        addLogic(setCommonUILogic);
    }

    private void AddTabLogics()
    {
        _uiTabLogicTool.addLogic(functionGroupUILogic);
        _uiTabLogicTool.addLogic(achievementGroupUILogic);
        _uiTabLogicTool.addLogic(bagGroupUILogic);
        _uiTabLogicTool.addLogic(setCommonUILogic);
    }

    /// <summary>
    /// The tab tool is initialized on the model's tab root before the logics are added to it.
    /// </summary>
    protected override void init()
    {
        base.init();
        _uiTabLogicTool.init(_model.tabRoot,onTabClick,null,true);

        AddTabLogics();
        registPlayerEventListener(PlayerEventType.TOP_RED_POINT_STATE_CHANGE, RedPointCallback);
        _model.Button_close.click=hide;
    }

    protected override void onEnter()
    {
        base.onEnter();
        OpenUILog();
        WinManager.Instance.ResetCurWinArgs();
        int index = 0;
        // The first argument must be a boxed int; the full argument array is also passed on to the
        // chosen tab.
        if (_showArgs!=null && _showArgs.Length>0)
        {
            index = (int)_showArgs[0];
        }
        else
        {
            index = _uiTabLogicTool.getTab();
        }

        // A negative index, either passed in or returned by the tool, falls back to tab 0.
        if (index < 0)
        {
            index = 0;
        }

        _uiTabLogicTool.setTabAndOn(index, _showArgs);

        RefreshRedPoint();
    }

    /// <summary>
    /// The event payload is the red-point id as a boxed int; ids other than the four tab ids are
    /// ignored.
    /// </summary>
    private void RedPointCallback(System.Object obj)
    {
        switch ((int) obj)
        {
            case GRedPointTypeConfig.Red_ID_42:
                RefreshFuncRedPoint();
                break;
            case GRedPointTypeConfig.Red_ID_61:
                RefreshAchievementRedPoint();
                break;
            case GRedPointTypeConfig.Red_ID_1:
                RefreshBagRedPoint();
                break;
            case GRedPointTypeConfig.Red_ID_89:
                RefreshCommonRedPoint();
                break;
        }
    }

    private void onTabClick(int index)
    {
        // Clicks are ignored while the window is not shown.
        if (!isShow)
            return;

        _uiTabLogicTool.setTabAndOn(index);
    }
    
    protected override void dispose()
    {
        base.dispose();
        _uiTabLogicTool.dispose();
    }
    
    protected override void preHide()
    {
        base.preHide();
        // Clearing the arguments means a later enter without arguments reopens the last-used tab
        // instead of reusing old ones.
        _showArgs = null;
    }

    protected override void onExit()
    {
        base.onExit();
    }

    /// <summary>
    /// Rebuilt on each enter; the refresh methods index this map directly, so it must already hold
    /// their id.
    /// </summary>
    private void InitRedPoint()
    {
        _redPointMap.clear();
        _redPointMap.put(GRedPointTypeConfig.Red_ID_42, _model.Image_red_1.gameObject);
        _redPointMap.put(GRedPointTypeConfig.Red_ID_61, _model.Image_red_2.gameObject);
        _redPointMap.put(GRedPointTypeConfig.Red_ID_1, _model.Image_red_3.gameObject);
        _redPointMap.put(GRedPointTypeConfig.Red_ID_89, _model.Image_red_4.gameObject);
    }

    private void RefreshRedPoint()
    {
        InitRedPoint();
        
        RefreshFuncRedPoint();
        RefreshBagRedPoint();
        RefreshAchievementRedPoint();
        RefreshCommonRedPoint();
    }

    private void RefreshFuncRedPoint()
    {
        int state = HGameC.redPoint.get(GRedPointTypeConfig.Red_ID_42);
        // Any state above zero shows the dot; zero or less hides it.
        _redPointMap[GRedPointTypeConfig.Red_ID_42].SetActive(state>0);
    }
    
    private void RefreshBagRedPoint()
    {
        int state =HGameC.redPoint.get(GRedPointTypeConfig.Red_ID_1);
        _redPointMap[GRedPointTypeConfig.Red_ID_1].SetActive(state > 0);
    }
    
    private void RefreshAchievementRedPoint()
    {
        int state = HGameC.redPoint.get(GRedPointTypeConfig.Red_ID_61);
        _redPointMap[GRedPointTypeConfig.Red_ID_61].SetActive(state>0);
    }
    
    private void RefreshCommonRedPoint()
    {
        int state = HGameC.redPoint.get(GRedPointTypeConfig.Red_ID_89);
        _redPointMap[GRedPointTypeConfig.Red_ID_89].SetActive(state>0);
    }

    private void OpenUILog()
    {
        EventTracker.Instance().LogEvent("personal_overview_open");
    }

}

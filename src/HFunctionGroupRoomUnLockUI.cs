/*
 * Shows the room-unlock popup: it displays the prosperity that an unlock task requires next to a
 * row of shortcut buttons, and it highlights the prosperity button when the player has reached the
 * next level's threshold. The buttons are wired once in init. Each enter re-reads the task config
 * chosen by the first show argument, taking it from the DLC table while a DLC is active and from
 * the main table otherwise, and then logs an analytics event.
 */
using DlcSpace;
using PeltaLor.Analysis;
using PeltaLorUiLogic;
using ShineEngine;
using TriPeaks.DLC.MainLogic.Function;
using TriPeaks.UI.Hotfix;
using UnityEngine;
using TriPeaks.Global;

public class HFunctionGroupRoomUnLockUI : HGameUIBase
{
    private UIModel_functionGroupRoomUnLockUI _model;

    public HPlayer hme = HGameC.player;
    
    /// <summary>
    /// Only one of these is assigned on each enter, depending on the DLC state, and the other keeps
    /// whatever it held before.
    /// </summary>
    private GBuildingDlcTaskConfig dlcTaskConfig;
    private GBuildingTaskConfig taskConfig;

    protected override UIModel createModel()
    {
        return _model = new UIModel_functionGroupRoomUnLockUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }
    protected override void init()
    {
        base.init();
        SetTxtsString();
        _model.panel_AreaUnlock.setActive(true);

        _model.area_btnClose.click = () =>
        {
            hide();
        };

        _model.btn_icon_2.click = () =>
        {
            HGameUI.npcStoryList.Open(false);
        };
        _model.btn_icon_3.click = () =>
        {
            // While the wardrobe is locked, the level shown in the tip is the second element of
            // the first open condition. For example, a condition {x, 12} formats 12 into the
            // unlock text.
            if(!hme.func.isFunctionOpen(FunctionType.wardrobe))
            {
                int level = GFunctionConfig.getG(FunctionType.wardrobe).openConditions[0][1];
                
                HGameUI.getTips().showText(string.Format(GTextEnum.Wardrobe_unlock, level), default, TipsShowType.feedResultText1200);
                return;
            }
            // Even after the wardrobe is open, entry waits until its delayed hotfix bundle is
            // ready, and a prompt is shown until then.
            int resultID = hme.hfunc.getBundleHotfixInfoID(FunctionType.wardrobe);
            if (!GameC.resourceInfo.checkDelayHotfix(resultID))
            {
                DelayHotfixTool.showPromptText(resultID);
                return;
            }

            HGameUI.wardrobe.Open(false);
        };
        _model.btn_Prosperity.click = () =>
        {
            HGameUI.prosperity.Open(false);
        };
        
        _model.btn_icon_1.click = () =>
        {
            // The popup hides itself before the random building task view is shown.
            hide();
            hotfix.BuildingTaskUtil.ShowRandomTaskView();
        };
    }
    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        // The first show argument must be a boxed int unlock id; opening without arguments makes
        // this line throw.
        var unlockID = (int)_showArgs[0];
        long doubleNum;
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            dlcTaskConfig = GBuildingDlcTaskConfig.getG(unlockID);
            doubleNum = dlcTaskConfig.unLockProsperity;
        }
        else
        {
            taskConfig = GBuildingTaskConfig.getG(unlockID);
            doubleNum = taskConfig.unLockProsperity;
        }
        
        _model.txt_Prosperity.setString(doubleNum.ToString());

        var nextLevelNum = hme.building.GetLevelProsperity(-1);
        var nowNum = hme.building.GetProsperity();
        
        var levelProsperityNum = _model.btn_Prosperity.gameObject.GetComponent<DoTweenScale>();
        // The effect and the scale tween turn on only when prosperity has reached a positive
        // threshold. For example, 120 against 100 turns them on, while 120 against 0 turns them
        // off. The tween component may be absent, hence the null checks.
        if (nowNum >= nextLevelNum && nextLevelNum > 0)
        {
            _model.effect_Prosperity.setActive(true);
            if(levelProsperityNum != null)
            {
                levelProsperityNum.enabled = true;
            }
        }
        else
        {
            _model.effect_Prosperity.setActive(false);
            if (levelProsperityNum != null)
            {
                levelProsperityNum.enabled = false;
            }
        }
        EventTracker.Instance().LogEvent("prosperity_unlock_open");
    }

    protected override void onExit()
    {
        base.onExit();
    }

    #region 数据

    private void SetTxtsString()
    {
        _model.txt_1.setString(GTextEnum.LockRoomBtnTitle1);
        _model.txt_2.setString(GTextEnum.LockRoomBtnTitle2);
        _model.txt_3.setString(GTextEnum.LockRoomBtnTitle3);
        _model.txt_bottomPanel.setString(GTextEnum.LockRoomBtnsTitle);
        _model.txt_topPanel.setString(GTextEnum.LockRoomProsperityTitle);
    }
    #endregion
}

/*
 * Shows a questionnaire prompt whose config id comes from the first show argument, and hides
 * itself when no argument is given. RefreshUI fills in fixed texts and, when the config has a
 * reward, the icon and count of the reward's first item. The reconnect button is rate-limited by a
 * timer. It checks eligibility, then opens the configured link with the player's game id appended
 * through the SDK and tracks result 0. Closing tracks result 1 and hides the popup.
 */
using DG.Tweening;
using GamePlus.Analysis;
using GamePlus.Utils;
using ShineEngine;
using UnityEngine;

public class HMultiCoreQuestionnaireUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_multiCoreQuestionnaireUI _model;
    /// <summary>
    /// Rate-limits reconnect clicks: a click is ignored until isOver reports the 500 period
    /// elapsed, and each accepted click restarts it.
    /// </summary>
    private TimePassData _passData = TimePassData.createForOver(500);
    
    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_multiCoreQuestionnaireUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }
    
    protected override void init()
    {
        base.init();
        _model.bg_Button_close.click = OnClickBtnClose;
        _model.Button_reconnect.click = OnClickBtnReconnect;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();

        if (_showArgs.Length == 0)
        {
            hide();
            return;
        }

        RefreshUI();
        EventTracker.Instance().LogEventThinkData("questionnaire_finish_open");
    }
	
    protected override void onExit()
    {
        base.onExit();
    }

    private void RefreshUI()
    {
        _model.Text_title.setString(GTextEnum.Multicore_desc_2);
        _model.Text_word.setString(GTextEnum.Multicore_desc_4);
        _model.Button_reconnect.setTextString(GTextEnum.Multicore_desc_5);
        GMultiCoreMainConfig mainConfig = GMultiCoreMainConfig.getG((int) _showArgs[0]);
        // The reward block shows only for an existing config with a positive reward id, and only
        // the first item is displayed. If the reward has no items, the block stays visible with
        // whatever icon and text it already held.
        if (mainConfig != null && mainConfig.questionnaireReward > 0)
        {
            _model.rewardRoot.setActive(true);
            RewardConfig rewardConfig = RewardConfig.get(mainConfig.questionnaireReward);
            if (rewardConfig.items.Length != 0)
            {
                GItemConfig gItemConfig = GItemConfig.getG(rewardConfig.items[0].key);
                _model.Image_reward.load(gItemConfig.icon);
                _model.Text_reward.setString(rewardConfig.items[0].value.ToString());
            }
        }
        else
        {
            _model.rewardRoot.setActive(false);
        }
    }

    private void OnClickBtnReconnect()
    {
        if (!_passData.isOver())
        {
            return;
        }

        // Restarts before the checks, so a failed attempt also starts the wait.
        _passData.reStart();

        if (hme.multiCore.CanJoinQuestionnaire(efq))
        {
            GMultiCoreMainConfig mainConfig = GMultiCoreMainConfig.getG(efq);

            if (!string.IsNullOrEmpty(mainConfig.questionnaireUrl))
            {
                string id = GGameUtils.getPlayerGameID(GGameC.player.role.playerID);
                // The game id is appended with no separator, so the configured url must end where
                // the id belongs.
                string url = mainConfig.questionnaireUrl + id;
                GamePlus.manager.SdkMnager.Instance.OnQnrLinkClick(mainConfig.id, url);
                // On success the popup stays open, while both failure branches below log and hide
                // it.
                EventTracker.Instance().Add("questionnaire_result", 0).LogEventThinkData("questionnaire_finish");
            }
            else
            {
                Ctrl.errorLog("调查问卷url配置有误，", mainConfig.questionnaireUrl);
                hide();
            }
        }
        else
        {
            Ctrl.errorLog("调查问卷条件不满足", efq);
            hide();
        }
    }

    private void OnClickBtnClose()
    {
        EventTracker.Instance().Add("questionnaire_result", 1).LogEventThinkData("questionnaire_finish");

        hide();
    }
}

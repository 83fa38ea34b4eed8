/*
 * Runs the screen shown before a nightmare level. On entry it reads the current nightmare id,
 * loads that nightmare's config and pre-sets its level on the player role. It then fills in the
 * images and texts, logs an open event and may show the reward tips by itself. Play enters the
 * nightmare level. Skip clears the nightmare, undoes the preset level and navigates away, while
 * Close only navigates away. A save key holds "1" from onEnter until onExit.
 */
using System;
using GamePlus.Analysis;
using ShineEngine;

/// <summary>
/// 噩梦选择关卡界面
/// </summary>
public class HNightmareEnterLevelUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Set to "1" in onEnter and to "" in onExit, so other code can tell whether this screen is
    /// showing.
    /// </summary>
    public const string NightmareEnterLevelShowKey = "NightmareEnterLevelShowKey";
    /// <summary>
    /// Holds the id of the last nightmare whose rewards were shown automatically.
    /// </summary>
    private const string FirstEnterFormat = "NIGHTMAR_EFIRST_ENTER";
    
    private UIModel_nightmareEnterLevelUI _model;

    private int nightmareLevelId;
    private GGameNightmareConfig nightmareConfig;
    private int nightmareId;

    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_nightmareEnterLevelUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        _model.Button_close.click = onCloseClick;
        _model.Button_play.click = onPlayClick;
        _model.Button_skip.click = onSkipClick;
        _model.Image_reward.click = onRewardClick;
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Stays -1 when no config is found, and nightmareConfig is then null, so every click
        // handler that checks it does nothing.
        this.nightmareLevelId = -1;
        this.nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
        nightmareConfig = GGameNightmareConfig.getG(this.nightmareId);
        if(nightmareConfig == null)
        {
            // This return also skips the open event, the skip-button setup, the first-enter check
            // and the show key.
            return;
        }
        this.nightmareLevelId = nightmareConfig.levelId;
        //预设置新关卡
        HGameC.player.hrole.preEnterLevel(this.nightmareLevelId);
        _model.Image_bg.load(nightmareConfig.enterBg);
        _model.Image_front.load(nightmareConfig.enterFront);
        
        HGameUI.curtainBg.show();
        _model.Text_play.setString(GTextEnum.Play);
        _model.Text_skip.setString(GTextEnum.Skip);
        // WildBoar and HideQuestion nightmares show an empty word line; all other types show the
        // nightmare word text.
        _model.Text_word.setString((nightmareConfig.nightmareType == (int)NightmareType.WildBoar || nightmareConfig.nightmareType == (int)NightmareType.HideQuestion) ? "" : GTextEnum.NightmareWord);
        _model.Text_level.setString(GTextEnum.NightmareEnterTitle);

        //埋点 2022-11-01
        EventTracker.Instance().Add("nightmare_level_id", nightmareConfig.levelId)
            .Add("nightmare_level_type", nightmareConfig.nightmareType)
            .LogEvent("nightmare_open");
        // Runs after nightmareConfig and nightmareId are set, because onRewardClick reads the
        // config.
        CheckIsFirstEnter();
        //检查当前关卡是否是首次触发
        if(NightmareAdCampaignUtil.Instance.CheckIsFirstTriggerStatus())
        {
            // Skip is hidden while the first-trigger status holds, so the player can only play or
            // close.
            _model.Button_skip.setActive(false);
        }
        else
        {
            _model.Button_skip.setActive(true);
        }
        HGameC.playerSave.setString(NightmareEnterLevelShowKey, "1");
    }

    private void onPlayClick()
    {
        GMainC.audio.playSoundByID(AudioEnum.CloseSoundA, true);
        if(this.nightmareConfig == null)
        {
            return;
        }
        // Uses the first show argument only when it is a bool: showing with (true) gives true, and
        // no arguments or a non-bool gives false.
        bool isFromGame = _showArgs != null && _showArgs.Length > 0 && _showArgs[0] is bool ? (bool)_showArgs[0] : false;
        hme.hrole.EnterNightmareLevel(this.nightmareConfig.id, isFromGame, false);
    }

    private void onSkipClick()
    {
        GMainC.audio.playSoundByID(AudioEnum.CloseSoundB, true);
        // The nightmare is cleared and the skipped level restored before the screen hides and
        // navigation starts.
        Singleton<CardConditionUtil>.Instance.clearNightmare(true);
        Singleton<CardConditionUtil>.Instance.skipLevelBack();
        base.hide();
        if (HGameC.scene.isSceneID(SceneType.Game))
        {
            HGameUI.gameInner.backtWallParent();
            HGameC.scene.FromGameToHall();
        }
        else if (HGameUI.nightmare.isShow)
        {
            HGameUI.loadScene.showLoad(SceneType.GameDow, () =>
            {
                // Checked again inside the load callback because the nightmare screen may already
                // be hidden by the time loading ends.
                if(HGameUI.nightmare.isShow)
                {
                    HGameUI.nightmare.hide();
                }
                HGameUI.loadScene.hideLoad();
            });
        }
        else
        {
            // Outside the game scene and with no nightmare screen showing, skipping opens the
            // level entry screen; Close has no such branch.
            HGameUI.enterLevel.Open();
        }
        // Undoes the level preset by preEnterLevel in onEnter.
        hme.hrole.preEnterLevel(-1);
        HGameC.player.dispatch(EArgEnter.OnNightmareSkip, HGameC.player.hrole.getCurLevelLevel2());
        //埋点 2022-11-01
        if(nightmareConfig != null)
        {
            // Action value 1 marks a skip in the tracked event.
            EventTracker.Instance().Add("nightmare_level_id", nightmareConfig.levelId)
                .Add("nightmare_level_action", 1)
                .Add("nightmare_level_type", nightmareConfig.nightmareType)
                .LogEvent("nightmare_action");
        }
    }

    private void onCloseClick()
    {
        GMainC.audio.playSoundByID(AudioEnum.CloseSoundC, true);

        if (HGameC.scene.isSceneID(SceneType.Game))
        {
            HGameUI.gameInner.backtWallParent();
            HGameC.scene.FromGameToHall();
        }
        else if (HGameUI.nightmare.isShow)
        {
            HGameUI.loadScene.showLoad(SceneType.GameDow, () =>
            {
                if (HGameUI.nightmare.isShow)
                {
                    HGameUI.nightmare.hide();
                }
                HGameUI.loadScene.hideLoad();
            });
        }
        base.hide();
    }

    private void onRewardClick()
    {
        if(nightmareConfig == null)
        {
            return;
        }
        // A null list shows no tips.
        SList<ItemData> list = hme.hrole.getNightmareRewardById(nightmareConfig.id);
        if(list != null)
        {
            HGameUI.itemTips.showTips(this, list, _model.Image_reward.gameObject, true);
        }
    }

    protected override void onExit()
    {
        base.onExit();
        HGameC.playerSave.setString(NightmareEnterLevelShowKey, "");
        HGameUI.curtainBg.hideCurtain();
    }

    private void CheckIsFirstEnter()
    {
        // Tips show when no id is stored or the stored id differs: stored "5" with nightmareId 7
        // shows them and stores "7", so entering 7 again shows nothing.
        if (String.IsNullOrEmpty(HGameC.playerSave.getString(FirstEnterFormat)))
        {
            onRewardClick();
        }
        else if (HGameC.playerSave.getStringNum(FirstEnterFormat) != nightmareId)
        {
            onRewardClick();
        }
        HGameC.playerSave.setString(FirstEnterFormat, nightmareId.ToString());
    }
}

/*
 * Shows a reward popup that offers its coin reward either directly or through an advertisement.
 * init binds the close, ad and receive buttons. onEnter sets the texts and reads the coin amount
 * from the reward config linked to ad placement 9, then shows it on both the ad label and the
 * receive label. Both reward paths pass rewardSource to hme.personalAdventure; rewardSource is
 * taken from LteFbControl.LteFunctionId when the popup object is built.
 */
using DG.Tweening;
using Facebook.Unity;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TriPeaks.Card.Node.Tripeaks;  using TriPeaks.Global;  using src.hotfix.component.Tripeaks.Activity.Dd;  using src.hotfix.component.Tripeaks.Part;  using TriPeaks.Skeleton.Role;  using TriPeaks.Task;  using TriPeaks.Ligthup;  using TriPeaks.Component.Utils;  using TriPeaks.Feature.TriPeaks.InstantReward;  using TriPeaks.Activity.Event;  using TriPeaks.Card.Config.Tripeaks;  using TriPeaks.PathFinding;  using TriPeaks.Chapter;  using TriPeaks;    using TriPeaks.Game.Tripeaks;  using TriPeaks.Game.Group;  using TriPeaks.Coin.adapt;  using src.hotfix.component.Tripeaks.Activity.Notification;  using Sylalio.Event;  using Game.Tripeaks;  using Newtonsoft.Json;  using GameChart.Cache;  using Feature;  using StarTrek;  using TriPeaks.Card.Node;  using switchScene = TriPeaks.Card.Node.switchScene;  using src.core.ui;  using Game.Core.Manager;  using Spine.Core.Runtime;  using spine.core.impl;  using src.hotfix.component.Tripeaks.Achievement;  using Impl;  using Sylalio.Network;  using Feature.MiniGame;  using AKit.TelemetrySystem;  using TriPeaks.Store.fsm.Tripeaks.State; using Tripeaks.Framework.CoroutineHelper;  using TriPeaks.Store.fsm.Tripeaks;      using Feature.MiniGame.BonusPopup;    using Impl.Rollover;    using Feature.TelescopicSalon;   using Feature.Base;    using TriPeaks.Factory.impl.Tripeaks;    using Feature.Chest;   using Sylalio.Effect.impl;    using Feature.Interface;    using Feature.LostConnection;

/// <summary>
/// UI脚本 对应UI  personalAdventureTwiceRewardUI
/// </summary> 

public class HPersonalAdventureTwiceRewardUI:HGameUIBase
{
    UIModel_personalAdventureTwiceRewardUI _model;
    protected override UIModel createModel() {return _model = new UIModel_personalAdventureTwiceRewardUI();}

	public HPlayer hme=HGameC.player;
    /// <summary>
    /// This is read once in the field initializer, so a later change to LteFbControl.LteFunctionId
    /// does not reach an existing popup instance.
    /// </summary>
    private int rewardSource = LteFbControl.LteFunctionId;

    protected override void registLogics()
    {
        base.registLogics();

        // 自定义逻辑

        // 自定义逻辑结束
    }

    protected override void init()
    {
        base.init();

        _model.btn_close.click = OnBtnCloseClick;
        _model.btn_ads.click = OnBtnAdsClick;
        _model.btn_receive.click = OnBtnReceiveClick;

        // 初始化UI数据
    }

	protected override void dispose()
    {
        base.dispose();

        // 自定义代码


        // 自定义代码结束
    }

    protected override void onEnter()
    {
        base.onEnter();
        _model.txt_title.setString(GTextEnum.LteTwiceRewardTitle);
        _model.txt_tips.setString(GTextEnum.LteTwiceRewardTips);
        _model.txt_receive.setString(GTextEnum.Receive);
        // The config is looked up again on every show, so a changed reward for this ad placement
        // appears the next time the popup opens.
        RewardConfig rewardConfig = RewardConfig.get(HGameC.playerUtil.GetAdPlacementData(9).rewardId);
        int coinCount = 0;
        // Only the first reward item counts. If the reward has no items, coinCount stays 0 and
        // both labels read "+" followed by the simplified 0.
        if (rewardConfig.items.Length > 0)
        {
            coinCount = rewardConfig.items[0].value;
        }
        _model.txt_adsCoin.setString("+" + NumberUtil.SimplifyNumberLength(coinCount));
        _model.txt_cost.setString("+" + NumberUtil.SimplifyNumberLength(coinCount));
    }

    protected override void onExit()
    {
        base.onExit();

        // 自定义代码


        // 自定义代码结束
    }

    // 自定义方法

    private void OnBtnReceiveClick()
    {
        // receiveReward is called with 0 and true as given. Only when it returns true is a
        // callback queued to show the coin harvest once the awesomeItem popup hides.
        if (hme.personalAdventure.receiveReward(rewardSource, 0, true))
        {
            HGameUI.awesomeItem.addHideOverCall(() => { HGameUI.gameOuter.ShowHarvestCoinFrom(); });
        }
        // The popup hides whether or not the reward was granted.
        hide();
    }

    private void OnBtnAdsClick()
    {
        // The result argument is not inspected. Whenever the callback runs, the popup hides and
        // the LTE ad entry on gameOuter is refreshed.
        hme.personalAdventure.ShowAdAndReceiveReward(result => {
            hide();
            HGameUI.gameOuter.RefreshLteAd();

        }, rewardSource);
    }

    private void OnBtnCloseClick()
    {
        hide();
    }

    // 自定义方法结束
}

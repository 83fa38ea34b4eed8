/*
 * Shows the piggy bank introduction popup with a countdown to the end time of activity config 44.
 * onEnter hides the popup right away when hme.piggyBank.canSaveCoin() is true. Otherwise it plays
 * the looping idle animation, computes the remaining milliseconds once, and starts a one-second
 * interval whose OnTime subtracts 1000 per tick and redraws the label. The popup also hides when
 * player event 41 reports activity 44, when the countdown drops below zero, or when the go button
 * sends the player on to the shop.
 */
using DG.Tweening;
using Facebook.Unity;
using ShineEngine;
using Spine;
using Spine.Unity;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TriPeaks.Card.Node.Tripeaks;  using TriPeaks.Global;  using src.hotfix.component.Tripeaks.Activity.Dd;  using src.hotfix.component.Tripeaks.Part;  using TriPeaks.Skeleton.Role;  using TriPeaks.Task;  using TriPeaks.Ligthup;  using TriPeaks.Component.Utils;  using TriPeaks.Feature.TriPeaks.InstantReward;  using TriPeaks.Activity.Event;  using TriPeaks.Card.Config.Tripeaks;  using TriPeaks.PathFinding;  using TriPeaks.Chapter;  using TriPeaks;    using TriPeaks.Game.Tripeaks;  using TriPeaks.Game.Group;  using TriPeaks.Coin.adapt;  using src.hotfix.component.Tripeaks.Activity.Notification;  using Sylalio.Event;  using Game.Tripeaks;  using Newtonsoft.Json;  using GameChart.Cache;  using Feature;  using StarTrek;  using TriPeaks.Card.Node;  using switchScene = TriPeaks.Card.Node.switchScene;  using src.core.ui;  using Game.Core.Manager;  using Spine.Core.Runtime;  using spine.core.impl;  using src.hotfix.component.Tripeaks.Achievement;  using Impl;  using Sylalio.Network;  using Feature.MiniGame;  using AKit.TelemetrySystem;  using TriPeaks.Store.fsm.Tripeaks.State; using Tripeaks.Framework.CoroutineHelper;  using TriPeaks.Store.fsm.Tripeaks;      using Feature.MiniGame.BonusPopup;    using Impl.Rollover;    using Feature.TelescopicSalon;   using Feature.Base;    using TriPeaks.Factory.impl.Tripeaks;    using Feature.Chest;   using Sylalio.Effect.impl;    using Feature.Interface;    using Feature.LostConnection;

/// <summary>
/// UI脚本 对应UI  pigGuidUI
/// </summary> 

public class HPigGuidUI:HGameUIBase
{
    UIModel_pigGuidUI _model;
    protected override UIModel createModel() {return _model = new UIModel_pigGuidUI();}

	public HPlayer hme=HGameC.player;
    long cowntDown;
    /// <summary>
    /// The value stays -1 until onEnter starts the interval.
    /// </summary>
    int timeIndex = -1;
    protected override void registLogics()
    {
        base.registLogics();

        // 自定义逻辑

        // 自定义逻辑结束
    }

    protected override void init()
    {
        base.init();

        // 初始化UI数据
        _model.Text_word.setString(GTextEnum.Piggy_start_tips);
        _model.Button_go.setTextString(GTextEnum.Text_go);
        _model.Button_info.click = this.OnButtonInfo;
        _model.Button_close.click = Close;
        _model.Button_go.click = OnOpenPiggy;
        // The listener is registered once in init, so it serves every later show of this instance.
        registPlayerEventListener(41, onRefreshActivity);

    }

	protected override void dispose()
    {
        base.dispose();

        // 自定义代码


        // 自定义代码结束
    }

    private void onRefreshActivity(object obj)
    {
        // The event payload must be a boxed int. A payload of -1, or an id with no config, is
        // ignored.
        if (obj is int)
        {
            int id = (int)obj;
            if (id == -1) return;
            GActivityConfig config = GActivityConfig.getG(id);
            if (config == null) return;
            if (config.id == 44)
                hide();
        }
    }
    protected override void onEnter()
    {
        base.onEnter();

        if (hme.piggyBank.canSaveCoin()) 
        {
            hide();
            // Returning here skips the animation and the timer, so timeIndex keeps its earlier
            // value and no countdown runs.
            return;
        }
        _model.rewardPig.skeleton.AnimationState.SetAnimation(0, "idle", true);

        GActivityConfig config = GActivityConfig.getG(44);
        // The remaining time is read from the clock only once per show. OnTime then counts it down
        // locally by 1000 ms per tick.
        cowntDown = config.endTimeT.getNextTime() - DateControl.getTimeMillis();
        string cowntDownStr = TimeUtils.getDayOrTimeStringByMillis2(cowntDown);
        string last = string.Format(GTextEnum.Piggy_time_tips2, cowntDownStr);
        _model.clockTime.setString(last);
        timeIndex = setInterval(OnTime, 1000);
    }

    protected override void onExit()
    {
        base.onExit();

        if (timeIndex > 0)
        {
            this.clearInterval(timeIndex);
        }
        // 自定义代码


        // 自定义代码结束
    }
    void OnTime(int delay) { 
        cowntDown -= 1000;
        // Example: with 2500 ms left, the ticks bring the count to 1500, then 500, then -500. On
        // that third tick the timer is cleared and the popup hides. The label is still redrawn
        // afterwards with the negative value.
        if (cowntDown < 0)
        {
            if (timeIndex > 0)
            {
                TimeDriver.instance.clearInterval(timeIndex);
                hide();
            }
        }
        string cowntDownStr = TimeUtils.getDayOrTimeStringByMillis2(cowntDown);
        string last = string.Format(GTextEnum.Piggy_time_tips2, cowntDownStr);
        _model.clockTime.setString(last);
    }

    void OnButtonInfo()
    {
        HGameUI.pigInfo.Open2(true);
    }

    void Close()
    {
        hide();
    }

    void OnOpenPiggy()
    {
        // This popup hides first, and then the shop opens.
        hide();
        HGameUI.shop.Open2(true);
    }
    // 自定义方法

    // 自定义方法结束
}

/*
 * Shows the piggy bank help screen. init sets the title, the three step captions and the help text
 * once, and binds the close button to hide. It also listens for player event 41, so the screen
 * closes when activity 44 is refreshed. onEnter and onExit add nothing beyond the base class.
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
/// UI脚本 对应UI  pigInfoUI
/// </summary> 

public class HPigInfoUI:HGameUIBase
{
    UIModel_pigInfoUI _model;
    /// <summary>
    /// _model is set as a side effect of createModel. init uses it, so it relies on createModel
    /// having run first.
    /// </summary>
    protected override UIModel createModel() {return _model = new UIModel_pigInfoUI();}

	public HPlayer hme=HGameC.player;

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
        _model.title_big.setString(GTextEnum.HowToPlay_piggy_title);
        _model.step_1_desc.setString(GTextEnum.HowToPlay_piggy_pictureName_1);
        _model.step_2_desc.setString(GTextEnum.HowToPlay_piggy_pictureName_2);
        _model.step_3_desc.setString(GTextEnum.HowToPlay_piggy_pictureName_3);
        // The texts are set in init and not in onEnter, so showing the screen again does not
        // rewrite them.
        _model.desc_word.setString(GTextEnum.Piggy_help_tips);
        _model.close.click = OnClose;
        // The listener is added once per instance in init. Its handler below follows the same
        // steps as the one in HPigGuidUI.
        registPlayerEventListener(41, onRefreshActivity);
    }

    private void onRefreshActivity(object obj)
    {
        // Only a boxed int payload is handled; a payload of any other type is ignored.
        if (obj is int)
        {
            int id = (int)obj;
            // An id of -1, or an id with no GActivityConfig, is dropped before the id is compared.
            if (id == -1) return;
            GActivityConfig config = GActivityConfig.getG(id);
            if (config == null) return;
            // Only config 44 closes the screen; other activity refreshes leave it open.
            if (config.id == 44)
                hide();
        }
    }
    void OnClose() 
    {
        hide();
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

        // 自定义代码


        // 自定义代码结束
    }

    protected override void onExit()
    {
        base.onExit();

        // 自定义代码


        // 自定义代码结束
    }

    // 自定义方法

    // 自定义方法结束
}

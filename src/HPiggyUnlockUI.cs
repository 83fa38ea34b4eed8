/*
 * Shows the piggy bank unlock or level-up notice. onEnter reads the piggyBank value from
 * playerSave, picks the unlock text when it is 1 and the level-up text otherwise, and then writes
 * 0 back. It also resets the pig's position and scale, the animator child and the idle animation.
 * Close either hides at once or, after a first unlock, flies the pig off toward the right side and
 * hides when the flight ends.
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
/// UI脚本 对应UI  piggyUnlockUI
/// </summary> 

public class HPiggyUnlockUI:HGameUIBase
{
    UIModel_piggyUnlockUI _model;
    /// <summary>
    /// firstUnlock is set in onEnter and read in Close, so Close uses the state of the latest show.
    /// </summary>
    bool firstUnlock;
    protected override UIModel createModel() {return _model = new UIModel_piggyUnlockUI();}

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

        _model.continue_txt.setString(GTextEnum.Click_to_continue);
        _model.close.click = Close;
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

        int bankLevel = HGameC.playerSave.getInt(ConstData.piggyBank);
        firstUnlock = bankLevel == 1;
        string cowntDownStr =firstUnlock? GTextEnum.Piggy_unlock_tips : GTextEnum.Piggy_lvup_tips;
        _model.Text_word.setString(cowntDownStr);
        // Writing 0 consumes the value, so a second show without a new write from elsewhere gets
        // the level-up text.
        HGameC.playerSave.setInt(ConstData.piggyBank, 0);
        // The flight in Close leaves the pig at the end of the path at half scale, so the start
        // position and scale are restored on each show.
        _model.rewardPig.transform.localPosition = new Vector3(0, -253, 0);
        _model.rewardPig.transform.localScale = new Vector3(1, 1, 1);
        _model.transform.Find("animator").gameObject.SetActive(true);
        _model.rewardPig.skeleton.AnimationState.SetAnimation(0, "idle", true);
    }

    protected override void onExit()
    {
        base.onExit();

        // 自定义代码


        // 自定义代码结束
    }

    // 自定义方法
    void Close()
    {
        if (firstUnlock) {
            _model.transform.Find("animator").gameObject.SetActive(false);
            // Example: with a realWidth of 1080, the pig ends at x 440, which is 100 units short
            // of half the width.
            float xPos = ImageMatch.realWidth / 2f - 100;
            Vector3[] path = { new Vector3(0, -253, 0), new Vector3(306, 130, 0), new Vector3(xPos, -30, 0) };
            var seq = DOTween.Sequence();
            // The popup hides only when the path tween completes. The 0.5 scale tween is inserted
            // at time 0, so both tweens run over the same second.
            var t = _model.rewardPig.transform.DOLocalPath(path, 1, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).OnComplete(hide);
            _model.rewardPig.skeleton.AnimationState.SetAnimation(0, "fly", true);
            var s = _model.rewardPig.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f),1);
            seq.Append(t);
            seq.Insert(0, s);
            // Returning here keeps the hide below from cutting the flight short.
            return;
        }
        hide();
    }
    // 自定义方法结束
}

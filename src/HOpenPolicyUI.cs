/*
 * Shows the privacy consent popup. init fills in the localized labels of the privacy button, the
 * terms button, the accept button and the content text, and binds the three buttons to handlers.
 * The privacy and terms buttons open the addresses held in GGlobal with Application.OpenURL and
 * leave the popup open. Accepting stores 1 under ConstData.PrivacyStatus in PlayerPrefs and then
 * hides the popup. onEnter turns touch input on through GUIControl each time the popup is shown.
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
/// UI脚本 对应UI  openPolicyUI
/// </summary> 

public class HOpenPolicyUI:HGameUIBase
{
    UIModel_openPolicyUI _model;
    /// <summary>
    /// Creating the model also stores it in _model, so init and the click handlers can reach the
    /// typed widgets. init dereferences _model, so it relies on createModel having run first.
    /// </summary>
    protected override UIModel createModel() {return _model = new UIModel_openPolicyUI();}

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
        _model.privacy_btn.setTextString(GTextEnum.PrivacyPolicy);
        _model.term_btn.setTextString(GTextEnum.TermsOfService);
        _model.keepOn.setTextString(GTextEnum.Privacy_ui_accept);
        _model.content.setString(GTextEnum.Privacy_ui_content);

        // Only the accept button records consent; the privacy and terms buttons never close the
        // popup.
        _model.keepOn.click = OnClose;
        _model.privacy_btn.click = OnPolicy;
        _model.term_btn.click = OnTerm;
    }

    private void OnTerm() {
        Application.OpenURL(GGlobal.termsOfUse);
    }
    private void OnPolicy() {
        Application.OpenURL(GGlobal.privacyPolicy);
    }

    private void OnClose() {
        // The flag is written before hide, and PlayerPrefs keeps it beyond this popup and into
        // later sessions of the app.
        PlayerPrefs.SetInt(ConstData.PrivacyStatus, 1);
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
        GUIControl.setTouchEnabled(true, 30000);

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

/*
 * Shows the piggy bank: the saved coin total, a claim button with a countdown until claiming is
 * allowed, and a bet bonus percentage. Pending increases are kept in playerSave under
 * piggyBankCoinAdd and piggyBankBetAdd. RushUi shows the old value, tweens up to the current one
 * over about a second, and only then writes the pending amount back to 0, so each increase is
 * animated once. Claim plays the non-looping idle3 animation; when it ends, the popup hides and
 * ClainRewardOffline is called.
 */
using DG.Tweening;
using Facebook.Unity;
using ShineEngine;
using Spine;
using Spine.Unity;
using src.hotfix.component.Tripeaks.Utils;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using TriPeaks.Card.Node.Tripeaks;  using TriPeaks.Global;  using src.hotfix.component.Tripeaks.Activity.Dd;  using src.hotfix.component.Tripeaks.Part;  using TriPeaks.Skeleton.Role;  using TriPeaks.Task;  using TriPeaks.Ligthup;  using TriPeaks.Component.Utils;  using TriPeaks.Feature.TriPeaks.InstantReward;  using TriPeaks.Activity.Event;  using TriPeaks.Card.Config.Tripeaks;  using TriPeaks.PathFinding;  using TriPeaks.Chapter;  using TriPeaks;    using TriPeaks.Game.Tripeaks;  using TriPeaks.Game.Group;  using TriPeaks.Coin.adapt;  using src.hotfix.component.Tripeaks.Activity.Notification;  using Sylalio.Event;  using Game.Tripeaks;  using Newtonsoft.Json;  using GameChart.Cache;  using Feature;  using StarTrek;  using TriPeaks.Card.Node;  using switchScene = TriPeaks.Card.Node.switchScene;  using src.core.ui;  using Game.Core.Manager;  using Spine.Core.Runtime;  using spine.core.impl;  using src.hotfix.component.Tripeaks.Achievement;  using Impl;  using Sylalio.Network;  using Feature.MiniGame;  using AKit.TelemetrySystem;  using TriPeaks.Store.fsm.Tripeaks.State; using Tripeaks.Framework.CoroutineHelper;  using TriPeaks.Store.fsm.Tripeaks;      using Feature.MiniGame.BonusPopup;    using Impl.Rollover;    using Feature.TelescopicSalon;   using Feature.Base;    using TriPeaks.Factory.impl.Tripeaks;    using Feature.Chest;   using Sylalio.Effect.impl;    using Feature.Interface;    using Feature.LostConnection;

/// <summary>
/// UI脚本 对应UI  piggyBankUI
/// </summary> 

public class HPiggyBankUI:HGameUIBase
{
    UIModel_piggyBankUI _model;
    protected override UIModel createModel() {return _model = new UIModel_piggyBankUI();}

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

        _model.Button_close.click = Close;
        _model.Button_info.click = OnButtonInfo;
        _model.Button_claim.click = Claim;

        // 初始化UI数据
        InitUi();
    }
    protected override void onEnter()
    {
        base.onEnter();

        // A finished piggy bank hides the popup right away, and RushUi is skipped.
        if (hme.piggyBank.isPiggyFinish()) 
        {
            hide();
            return;
        }
        RushUi();
    }


    private void RushUi() 
    {
        // Claim turns the animator child off, so it is switched back on each time the popup is
        // shown.
        _model.transform.Find("animator").gameObject.SetActive(true);
        int coinAdd = HGameC.playerSave.getInt(ConstData.piggyBankCoinAdd);
        long coinNew = hme.piggyBank.AccCoin();
        // Example: AccCoin 1200 with coinAdd 200 shows 1000 first and then counts up to 1200. With
        // coinAdd 0, the label shows 1200 and no tween starts.
        long coinLast = coinNew - coinAdd;
        _model.gold_num.setString(coinLast.ToString());
        if(coinAdd > 0)
        {
            DOTween.To(() => coinLast, x => { _model.gold_num.setString(x.ToString());}, coinNew, 1).OnComplete(() => {
                HGameC.playerSave.setInt(ConstData.piggyBankCoinAdd, 0);
            });
        }
        _model.Button_claim.setTextString(GTextEnum.Text_claim);
        bool canClaim = hme.piggyBank.canClaimReward();
        // The countdown label and the button effect are always set to opposite states, following
        // canClaim.
        _model.clockTime.setActive(!canClaim);
        _model.btn_eff.setActive(canClaim);
        if (canClaim)
        {
            GGameUtils.removeMaterial(_model.Button_claim.gameObject);
        }
        else {
            CowntDown cowntDown = new CowntDown();
            Text cowntDownText = _model.clockTime.text;
            GGameUtils.turnGray(_model.Button_claim.gameObject);
            // The end time is divided by 1000 before it is passed on. The first callback ungrays
            // the button and hides the clock when the countdown ends. The second callback formats
            // each tick into Piggy_time_tips.
            long endTime = hme.piggyBank.EndTime() / 1000;
            cowntDown.SetTimeIntervel2(cowntDownText, endTime, () => {
                GGameUtils.removeMaterial(_model.Button_claim.gameObject);
                _model.clockTime.setActive(false);
            }, (string s) => {
                string all = string.Format(GTextEnum.Piggy_time_tips, s);
                _model.clockTime.setString(all);
            });
        }


        int coinBetAdd = HGameC.playerSave.getInt(ConstData.piggyBankBetAdd);
        int coinBetNew = hme.piggyBank.CoinBet();
        // Example: CoinBet 15 with betAdd 5 shows "+10%" first and then counts up to "+15%".
        long coinBetLast = coinBetNew - coinBetAdd;
        _model.text_bet.setString(string.Format("+{0}%", coinBetLast));
        if (coinBetAdd > 0) {
            var seq = DOTween.Sequence();
            var t = DOTween.To(() => coinBetLast, x => { _model.text_bet.setString(string.Format("+{0}%", x)); }, coinBetNew, 1);
            var s1 = _model.text_bet.transform.DOScale(1.1f, 0.1f);
            var s2 = _model.text_bet.transform.DOScale(1f, 0.1f);
            // The count runs from 0 s to 1 s. The scale-up to 1.1 is inserted at 0 s and lasts 0.1
            // s. The scale back to 1 runs from 1 s to 1.1 s, after the count.
            seq.Append(t); 
            seq.Insert(0,s1);
            seq.Append(s2);
            seq.Play();
            // On completion the saved bet increase is cleared and the final percentage is written
            // once more.
            seq.OnComplete(() => {
                HGameC.playerSave.setInt(ConstData.piggyBankBetAdd,0);
                _model.text_bet.setString(string.Format("+{0}%", coinBetNew));
            });
        }
        string state = "idle2";
        _model.rewardPig.skeleton.AnimationState.SetAnimation(0, state, true);
    }
    public void Test() {
        _model.rewardPig.skeleton.AnimationState.SetAnimation(0, EditorHelper.Ins.firebaseToken, true);
    }

    private void InitUi() {
        _model.Text_word.setString(GTextEnum.Piggybank_buycoin_tip);
    }

    void Close() 
    {
        hide();
    }
    void OnButtonInfo()
    {
        HGameUI.pigInfo.Open(false);
    }

    void Claim() {
        // The handler checks canClaimReward itself, so a click while the button is gray does
        // nothing.
        if (!hme.piggyBank.canClaimReward()) return;
        _model.transform.Find("animator").gameObject.SetActive(false);
        // idle3 plays once. hide and then ClainRewardOffline run only when it completes.
        _model.rewardPig.skeleton.AnimationState.SetAnimation(0, "idle3", false).Complete += delegate (TrackEntry t) {
            hide();
            hme.piggyBank.ClainRewardOffline();
        };
    }
    // 自定义方法

    // 自定义方法结束
}

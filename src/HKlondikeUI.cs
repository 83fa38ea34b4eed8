/*
 * Runs the panel for a card-solitaire vault activity: the bet multiplier, the entry cost or free
 * entry, a ranking list and a vertical milestone bar with gift boxes. On enter it reads the
 * player's activity data, picks a starting multiplier and builds the bar. Player events then drive
 * refreshes: currency changes update the counter, point changes reload the bar, and reward events
 * play a claim animation. The state shared across calls is _rateIndex, the gift elements (built
 * once per visit and destroyed on exit) and _isFlyingScore, which blocks bar reloads while gained
 * points are animating. needScoreDic must be set in onEnter before LoadGroupScore runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using SubsectionRank;
using TriPeaks.Card;
using TriPeaks.MiniGame.HCardSolitaire;
using Tripeaks.Framework.Utility;

/// <summary>
/// 纸牌保险柜
/// </summary>
public class HKlondikeUI : HGameUIBase
{
    private UIModel_klondikeUI _model;

    private const int FunctionId = 357;

    private const int ActivityId = 57;
    private bool isActivityEnd;

    public HPlayer hme = HGameC.player;

    private readonly HPlayer _hme = HGameC.player;

    /// <summary>
    /// Multipliers are the keys of the free-rate config, in config order. The matching value
    /// decides whether free entries may be used at that multiplier (see OnClickStart).
    /// </summary>
    private int[] RateList => GGlobal.cardSolitaireRateFree.Select(d => d.key).ToArray();


    private int _rateIndex;

    /// <summary>
    /// Throws if _rateIndex is outside RateList, so every write to _rateIndex goes through the
    /// index checks in RushRate.
    /// </summary>
    private int Rate => RateList[_rateIndex];

    private EnterLevelBetShowTool _betShowTool;

    /// <summary>
    /// Bet-change cooldown: RushRate() ignores taps until this timer reports over, then restarts
    /// it. onEnter also restarts it, so the bet button is locked briefly after the panel opens.
    /// </summary>
    private TimePassData _betPassData = TimePassData.createForOver(600);

    public Vector2 avatarSize = new Vector2(252, 252);
    public Vector2 avatarFbSize = new Vector2(176, 176);

    /// <summary>
    /// Height of a full milestone bar. Bar heights and gift positions are both fractions of this
    /// value.
    /// </summary>
    private const float GroupScoreFullHeight = 515f;

    // 飞行中
    private bool _isFlyingScore;

    protected override UIModel createModel()
    {
        return _model = new UIModel_klondikeUI();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void init()
    {
        base.init();

        _model.Button_close.click = hide;
        _model.Button_letsgo.click = OnClickStart;
        _model.Button_help.click = () =>
        {
            HGameUI.activityImageHelp.ShowTips(GTextEnum.Klondike_help_title, "",
                ActivityId);
        };


        _model.Button_bet.click = RushRate;
        _betShowTool = new EnterLevelBetShowTool(_model.enterLevelBet);


        // Each handler below receives the event argument. OnRefreshCurrency casts it to int, and
        // OnReceiveGroupScoreReward expects an int milestone index.
        registPlayerEventListener(PlayerEvent.LOCAL_ROLE_CURRENCY_CHANGE, OnRefreshCurrency);

        registPlayerEventListener(PlayerEvent.KLONDIKE_POINT_CHANGE, LoadGroupScore);

        registPlayerEventListener(PlayerEvent.KLONDIKE_POINT_REWARD, OnReceiveGroupScoreReward);


        // Picks the ranking manager variant from config by this function id. A config value of 1
        // or 2 selects a variant; a missing entry gives the default 0, which falls to the general
        // manager.
        _subsectionRankManager = GGlobal.subsectionRankManagerType.Where(funType => funType.key == FunctionId)
            .Select(funType => funType.value).FirstOrDefault() switch
        {
            1 => new SubsectionRankNoScrollManager<UIElement_klondike>(new KlondikeRankUtil(), FunctionId),
            2 => new SubsectionRankNoAnimManager<UIElement_klondike>(new KlondikeRankUtil(), FunctionId),
            _ => new SubsectionRankManager<UIElement_klondike>(new KlondikeRankUtil(), FunctionId)
        };
        // The manager calls ShowItem for each visible row and for the player's own row (index
        // below zero).
        _subsectionRankManager.SetShowItemCallback(ShowItem);
        registPlayerEventListener(
            PlayerEvent.REFRESH_SUBSECTIONPAGE_SHOW,
            _subsectionRankManager.OnFuncRefreshSubsectionPageShow);
    }

    private void OnRefreshCurrency(object args)
    {
        var key = (int) args;
        // Only the activity's own currency key updates the counter; other currency changes are
        // ignored.
        if (key == GGlobal.cardSolitaireStarNum.key)
        {
            _model.Text_clover.setString(
                NumberUtil.SimplifyNumberLength(
                    ((Player) hme).role.getCurrency(GGlobal.cardSolitaireStarNum.key), 3));
            _model.Image_currency.load(GCurrencyConfig.getG(GGlobal.cardSolitaireStarNum.key).icon);
        }
    }


    protected override void onEnter()
    {
        base.onEnter();

        // The data object is read once here. Later reads in the method (accCoin, accPoints,
        // dayFreeEnterNum) all come from the same activity data.
        var partData = hme.cardSolitaire.getHPartData();

        /// 押注倒计时
        _betPassData.reStart();


        // 累计分数需要配置表
        needScoreDic = hme.cardSolitaire.scoreSectionTool.needScoreDic.get(FunctionId);

        _model.Integral.setActive(true);
        _model.gold.setActive(false);
        ////文字
        // title
        _model.Text_title.setString(GTextEnum.Klondike_title);
        // 纸牌保险柜
        _model.Text_gold_tips.setString(GTextEnum.Klondike_goldTips);
        // 金币
        _model.Text_word.setString(GTextEnum.Klondike_word);
        _model.Text_word.setActive(false);
        // 爆出金币数量
        _model.Text_gold_num.setString($"{hme.cardSolitaire.getHPartData().accCoin}");

        // Called directly with the currency key so the counter is filled at once instead of
        // waiting for an event.
        OnRefreshCurrency(GGlobal.cardSolitaireStarNum.key);
        //  累计得分
        _model.Text_score.setText(NumberUtil.SimplifyNumberLength(partData.accPoints, 3));

        _model.Button_bet.setActive(true);
        GGameUtils.setGrayButton(_model.Button_bet, false);

        _betShowTool.SetBetLock(true, true, GTextEnum.KlondikeBetLock, GTextEnum.KlondikeBetLock);

        _model.Text_reward.setActive(true);


        // 押注   初始为1,
        InitTime();

        // 免费次数 > 0
        if (partData.dayFreeEnterNum > 0)
        {
            // With free entries left, the first multiplier is always chosen, whatever was picked
            // last time.
            _rateIndex = 0;
        }
        else
        {
            // 上一次选择的押注倍率
            int oldRate = (int) partData.enterRate2;

            // Starts from the last chosen multiplier, or index 0 if it is no longer configured,
            // then walks down to the highest index the player can afford.
            int index = 0;
            if (RateList.Contains(oldRate))
            {
                index = Array.IndexOf(RateList, oldRate);
            }

            // Example: RateList {1,2,3}, last rate 3, unit cost 5, balance 12. Index 2 needs 15
            // and fails; index 1 needs 10 and is chosen. If no index is affordable, the loop never
            // breaks and the starting index is kept.
            for (var i = index; i >= 0; i--)
            {
                if (((Player) me).role.getCurrency(GGlobal.cardSolitaireStarNum.key) >=
                    GGlobal.cardSolitaireStarNum.value * RateList[i])
                {
                    index = i;
                    break;
                }
            }

            _rateIndex = index;
        }

        // Called without animation, so there is no sound. The scale pulse still plays if the
        // chosen index differs from the value left by the previous visit.
        RushRate(_rateIndex);


        // 回转动画
        _model.Image_max.transform.localRotation = Quaternion.Euler(0, 90, 0);
        // The badge starts turned edge-on (90° around Y) and spins back to face the viewer over
        // 0.3 s once the panel's open animation time has passed.
        setTimeOut(() => { _model.Image_max.transform.DORotate(Vector3.zero, 300 / 1000f); }, GGlobal.uiOpenCloseAnimationTime);


        /** 排行榜 */
        bool isFb = "facebook".Equals(((Player) me).role.getPartData().platform);
        // Facebook accounts use the smaller avatar size for their own row in the ranking.
        curPlayerSize = isFb ? avatarFbSize : avatarSize;
        _subsectionRankManager.InitUi(_model.rank_sScrollView, _model.self, _model.Text_rank);
        _subsectionRankManager.OnEnter();

        PlayerSubsectionPageShowTool subsectionPageShowTool =
            ((Player) _hme).func.getSubsectionPageShowTool(FunctionId);
        // Without a page-show tool, the method returns here and the milestone bar is not loaded on
        // this entry.
        if (subsectionPageShowTool is null)
        {
            return;
        }

        SList<KeyData> scoreList = subsectionPageShowTool.getList();
        // With no ranking data yet, a prompt to score points is shown only when online; once any
        // ranking rows exist, ShowItem also hides this text.
        if (scoreList is null || scoreList.Count == 0)
        {
            if (hme.hsystem.checkOnline(isNotice: false))
            {
                _model.Text_rank.setActive(true);
                _model.Text_rank.setString(GTextEnum.PointToRank);
            }
            else
            {
                _model.Text_rank.setActive(false);
            }
        }
        else
        {
            _model.Text_rank.setActive(false);
        }

        // 进度领取
        _isFlyingScore = false;
        LoadGroupScore();
    }

    protected override void onActivityEnd()
    {
        // Hides every betting and start control and shows the "over" text plus the mask. InitTime
        // restores these same objects when an active activity is entered.
        _model.Button_bet.setActive(false);
        _model.Text_reward.setActive(false);
        _model.enterLevelBet.setActive(false);
        _model.Button_letsgo.setActive(false);
        _model.Text_over.setActive(true);
        _model.Text_over.setString(GTextEnum.Rank_over_desc);
        _model.Integral.setActive(false);
        _model.Text_rank.setActive(false);
        _model.Image_max.setActive(false);
        _model.ActivityEnd.setActive(false);
        _model.Mask.setActive(true);
        isActivityEnd = true;
    }

    private void OnClickStart()
    {
        // The currency check is skipped only when free entries remain and the selected
        // multiplier's config value is at least 1. This is the same condition RushRate uses to
        // show the free-start text.
        if (hme.cardSolitaire.getHPartData().dayFreeEnterNum <= 0 || GGlobal.cardSolitaireRateFree[_rateIndex].value < 1)
        {
            if (!hme.hrole.hasCurrency(GGlobal.cardSolitaireStarNum.key,
                    GGlobal.cardSolitaireStarNum.value * Rate))
            {
                HGameUI.getTips().showText(GTextEnum.Klondike_no_clover);
                return;
            }
        }

        // Any cost deduction is left to StartGame; this panel only checks the balance.
        hme.cardSolitaire.StartGame(Rate);
    }

    private void InitTime()
    {
        _model.Mask.setActive(false);
        _model.ActivityEnd.setActive(true);
        _model.Integral.setActive(true);
        _model.Image_max.setActive(true);
        _model.Text_over.setActive(false);
        // 活动倒计时
        initTime(ActivityId, _model.Node_time.transform);
    }


    protected override void onExit()
    {
        base.onExit();
        clearTime();
        _subsectionRankManager?.OnExit();
        // The gifts are destroyed here, so the next onEnter rebuilds them and replays the fade-in
        // sequence.
        DestroyGifts();
    }

    protected override void dispose()
    {
        base.dispose();
        _betShowTool?.Dispose();
        _betShowTool = null;
    }

    /// <summary>
    /// Bet button handler: cycles to the next multiplier and wraps from the last back to the first.
    /// For three rates the order is 0→1→2→0.
    /// </summary>
    private void RushRate()
    {
        // 倒计时锁定
        if (!_betPassData.isOver())
        {
            return;
        }

        if (_rateIndex >= RateList.Length - 1)
        {
            // The wrap also catches an index past the end, so Rate never reads out of range.
            RushRate(0, true);
        }
        else if (_rateIndex < 0)
        {
            RushRate(0, true);
        }
        else
        {
            RushRate(_rateIndex + 1, true);
        }

        // 倒计时
        _betPassData.reStart();
    }

    private const float ImageMaxScale = 1.3f;

    private const float ImageMaxScaleTime = 0.5f;

    private Tweener _maxTweener;

    /// <summary>
    /// 刷新入场券
    /// </summary>
    private void RushRate(int rateIndex, bool animation = false)
    {
        #region 特效

        // The scale pulse compares against the old _rateIndex, so this block must run before the
        // assignment below.
        var trans = _model.Image_max.transform;

        // Kills any running pulse and resets the scale, so rapid changes cannot leave the badge
        // stuck enlarged.
        _maxTweener?.Kill();
        trans.localScale = Vector3.one;

        if (_rateIndex != rateIndex)
        {
            // Grows to 1.3× in 0.25 s and then shrinks back in 0.25 s. The second tween is stored
            // so the next call can kill it as well.
            _maxTweener = trans.DOScale(Vector3.one * ImageMaxScale, ImageMaxScaleTime / 2)
                .OnComplete(() => { _maxTweener = trans.DOScale(Vector3.one, ImageMaxScaleTime / 2); });
        }

        #endregion

        // Negative indexes are clamped to 0; the upper bound is handled by the caller.
        if (rateIndex < 0)
        {
            rateIndex = 0;
        }

        _rateIndex = rateIndex;
        var partData = hme.cardSolitaire.getHPartData();

        #region 数值

        var rate = Rate;

        _model.Text_bet.setString(string.Format("x{0}", rate));
        _model.Text_reward.setString(string.Format(GTextEnum.Solitaire_rewardTip, rate));
        _betShowTool.RefreshBet(rate, animation);

        _model.border_1.setActive(false);
        _model.border_2.setActive(false);
        _model.border_3.setActive(false);
        // Displayed top score for this multiplier: (max + extra) times the multiplier's score
        // rate, rounded with ChinaRound. Example: (1000 + 200) × 1.5 = 1800. Note it indexes the
        // score-rate list by position, not by rate value.
        var score = GGlobal.cardSolitairePointsMax + GGlobal.cardSolitairePointsMaxExtra;
        score = (int) (score * GGlobal.cardSolitaireScoreRate[_rateIndex]).ChinaRound();
        _model.Text_value.setString(string.Format("{0}", score));
        // Art and border are chosen by the multiplier's value, not its index. Any value other than
        // 2 or 3, including 1, gets the level-1 art.
        switch (rate)
        {
            case 2:
                _model.Button_bet.gameObject.GetComponent<ImageLoader>().load(GGlobal.path_bet_2);
                _model.border_2.setActive(true);
                break;
            case 3:
                _model.Button_bet.gameObject.GetComponent<ImageLoader>().load(GGlobal.path_bet_3);
                _model.border_3.setActive(true);
                break;
            default:
                _model.Button_bet.gameObject.GetComponent<ImageLoader>().load(GGlobal.path_bet_1);
                _model.border_1.setActive(true);
                break;
        }

        if (animation)
        {
            // Sounds are chosen by index. Every index from 2 upward shares the last sound.
            if (_rateIndex == 0)
            {
                PlaySoundByID(160);
            }
            else if (_rateIndex == 1)
            {
                PlaySoundByID(161);
            }
            else
            {
                PlaySoundByID(162);
            }
        }

        #endregion

        // Shows either the remaining free entries or the currency cost, which is the unit cost
        // times the multiplier (for example 5 × 3 = 15).
        if (partData.dayFreeEnterNum > 0 && GGlobal.cardSolitaireRateFree[_rateIndex].value >= 1)
        {
            _model.Text_free.setActive(true);
            _model.start_clover.setActive(false);
            _model.Text_free.setString(string.Format(GTextEnum.Klondike_free_start, partData.dayFreeEnterNum));
        }
        else
        {
            _model.Text_free.setActive(false);
            _model.start_clover.setActive(true);
            _model.Text_start_clover.setString(GTextEnum.Klondike_clover_start);
            _model.Text_start_num.setString($"{GGlobal.cardSolitaireStarNum.value * Rate}");
            _model.Image_start.load(GCurrencyConfig.getG(GGlobal.cardSolitaireStarNum.key).icon);
        }
    }

    #region 排行榜模块

    private List<GSubsectionRankRewardConfig> _rankingRewards;


    private ISubsectionRankManager<UIElement_klondike> _subsectionRankManager;

    private UISScrollView<UIElement_klondike> _scrollView;

    private UIElement_klondike _self;
    private Vector2 curPlayerSize;

    /// <summary>
    /// Fills one ranking row. Index below zero means the player's own row; null data leaves the row
    /// hidden.
    /// </summary>
    private void ShowItem(int index, SubsectionRankUtil.RankShowData data)
    {
        _model.Text_rank.setActive(false);
        var element = index >= 0 ? _model.rank_sScrollView.getGrid(index) : _model.self;
        // 隐藏
        element.setActive(false);
        if (data is null)
        {
            return;
        }

        element.setActive(true);
        /*
         * 存在以下情况:
         * 1.活动刚刚开始，下方是随机的名字和头像
         * 2.最后一名时
         */

        // 是否是自己
        element.effect.setActive(data.isSelf);
        // 排名
        element.rankTxt.setString(data.number > 0 && data.count > 0 ? $"{data.number}" : "--");
        // 没有名次，那么图标偏上一点
        element.rankTxt.transform.localPosition = new Vector2(0, data.number <= 3 && data.number > 0 ? 12 : 0);
        // 得分
        element.Text_score.setString($"{data.count}");
        // A role with portrait id 0 gets the smaller avatar size. The player's own row then
        // overrides this with the size chosen in onEnter.
        var otherHeadSize = data.role is not null && data.role.portraitID == 0 ? avatarFbSize : avatarSize;

        if (data.isSelf)
        {
            otherHeadSize = curPlayerSize;
        }

        // Resets to the full size every time, because rows are reused and a previous load may have
        // changed it.
        element.playerImg.transform.sizeDelta = avatarSize;
        // 设置排行的头像
        if (data.role is not null)
        {
            HGameC.playerUtil.SetHeadImg(element.playerImg.imageLoader, data.role, otherHeadSize);
            element.border.load(GRoleSkinConfig.getG((int)ERoleResType.PICTURE, (data.role.frameID)).iconPath);
        }
        else
        {
            // 编辑器过来的，不是role
            element.playerImg.imageLoader.load(data.avatar);
            // For a non-role entry, the size is applied only after the image finishes loading.
            element.playerImg.imageLoader.setOverFunc(() => { element.playerImg.transform.sizeDelta = otherHeadSize; });
            // Frame 12 is used as a default frame here; a configured ranking border below replaces
            // it.
            element.border.load(GRoleSkinConfig.getG((int)ERoleResType.PICTURE, 12).iconPath);
        }

        if (!string.IsNullOrWhiteSpace(data.rankingBg))
        {
            element.ranking_bg.load(data.rankingBg);
            element.ranking_bg.setActive(true);
        }
        else
        {
            element.ranking_bg.setActive(false);
        }

        if (!string.IsNullOrWhiteSpace(data.rankingBorder))
        {
            element.border.load(data.rankingBorder);
        }

        if (!string.IsNullOrWhiteSpace(data.rankingGift))
        {
            element.gift.load(data.rankingGift);
            element.gift.setActive(true);
        }
        else
        {
            element.gift.setActive(false);
        }

        if (data.rankingReward is not null && data.rankingReward.Count > 0)
        {
            // A reward preview opens on tapping the head only when the rank has rewards. Otherwise
            // the handler is cleared so a reused row does not keep an old preview.
            element.head.click = () =>
            {
                HGameUI.itemTips.showTips(this, data.rankingReward, element.head.gameObject, true);
            };
        }
        else
        {
            element.head.click = null;
        }

        // 名称
        element.bg1.setActive(false);
        element.bg2.setActive(false);
        element.bg3.setActive(false);
        element.bg4.setActive(false);
        element.Text_name1.setActive(false);
        element.Text_name2.setActive(false);
        element.Text_name3.setActive(false);
        element.Text_name4.setActive(false);


        // 昵称
        //防止nickName过长，超过10个字符时取前8个字符
        var nickName = data.nickname;
        // Names longer than 10 characters are cut to 8 plus an ellipsis. A 12-character name
        // becomes 11 characters.
        if (nickName != null && nickName.Length > 10)
        {
            nickName = nickName.Substring(0, 8) + "...";
        }

        switch (data.number)
        {
            case 1:
                element.bg1.setActive(true);
                element.Text_name1.setActive(true);
                element.Text_name1.setText(nickName);
                break;
            case 2:
                element.bg2.setActive(true);
                element.Text_name2.setActive(true);
                element.Text_name2.setText(nickName);
                break;
            case 3:
                element.bg3.setActive(true);
                element.Text_name3.setActive(true);
                element.Text_name3.setText(nickName);
                break;
            default:
                element.bg4.setActive(true);
                element.Text_name4.setActive(true);
                element.Text_name4.setText(nickName);
                break;
        }
    }

    #endregion

    #region 里程碑

    /// <summary>
    /// Milestone thresholds for this function, read in onEnter. The last entry is treated as the
    /// full bar.
    /// </summary>
    private SList<int> needScoreDic;

    /// <summary>
    /// Delays in milliseconds for the gift intro: extra wait after opening, tail lead time, gap
    /// between gifts, and fade length.
    /// </summary>
    private int ShowGiftEffect = 200;

    private int ShowGiftDelay = 100;

    private int ShowGiftInterval = 150;

    private int ShowGiftFadeTime = 150;

    SList<UIElement_klondikeScoreGift> _giftElements = new SList<UIElement_klondikeScoreGift>();

    /// <summary>
    /// Shows the milestone bar. When gained points are waiting, it hands off to ShowScore's
    /// animation; otherwise it sets the bar, text and glow directly. It then creates the gift boxes
    /// once, or refreshes their opened and claimable state.
    /// </summary>
    private void LoadGroupScore()
    {
        if (_isFlyingScore)
        {
            return;
        }

        // The player level picks which reward each threshold gives, through the section map.
        var level = hme.hrole.getHPartData().levelLevel;

        var partData = hme.cardSolitaire.getHPartData();
        var groupScore = partData.accPoints;
        var map = hme.cardSolitaire.scoreSectionTool.sectionToolDic.get(FunctionId);

        var count = needScoreDic.Count;
        var total = needScoreDic[count - 1];

        // 显示飞行动画
        if (hme.cardSolitaire.scoreToShow > 0)
        {
            ShowScore(hme.cardSolitaire.scoreToShow, total);
            hme.cardSolitaire.scoreToShow = 0;
        }
        else
        {
            // 进度闪烁
            var progress = (float) groupScore / total;
            // The steady glow shows only when progress is strictly between the two configured
            // fractions of the last threshold.
            if (progress <= GGlobal.progressFlashMin || progress >= GGlobal.progressFlashMax)
            {
                _model.Effect_score_up.setActive(false);
                _model.Effect_score_keep.setActive(false);
            }
            else
            {
                _model.Effect_score_up.setActive(false);
                _model.Effect_score_keep.setActive(true);
            }


            var height = GetScoreHeight(groupScore);
            _model.slider_groupScore.transform.sizeDelta = new Vector2(_model.slider_groupScore.transform.sizeDelta.x,
                height);
            _model.Text_groupScore.setString(NumberUtil.SimplifyNumberLength(groupScore, 3) ?? "");
            _model.Effect_score_keep.transform.localPosition = new Vector3(0, height);
        }

        // Gifts sit at equal steps. With 5 thresholds each step is 103, so gift i sits at 103 × (i
        // + 1) + 10 (113 for the first, 525 for the last).
        var itemHeight = GroupScoreFullHeight / count;

        if (_giftElements.Count <= 0)
        {
            for (var i = 0; i < count; i++)
            {
                var needScore = needScoreDic[i];
                var reward = map.get(needScore).get(level);

                var y = itemHeight * (i + 1) + 10;
                var element = CreateGiftElement(y, i, groupScore, needScore, reward);
                // Starts invisible at 0.1 scale for the pop-in. The glow's prepared state is saved
                // and only restored once the pop finishes.
                element.Image.image.color = new Color(1, 1, 1, 0);
                element.Image.transform.localScale = Vector3.one * 0.1f;
                var effActive = element.eff.gameObject.activeSelf;
                element.eff.setActive(false);

                element.Effect_tail.setActive(false);

                if (i == 0)
                {
                    // Only the first gift gets the tail trail. It starts 100 ms before the open
                    // animation ends and moves along a curve from (500,200) through (100,-100) to
                    // the origin in 0.2 s.
                    setTimeOut(() =>
                        {
                            // 尾迹动画
                            var Effect_tailEffect = element.Effect_tail;
                            Effect_tailEffect.setActive(true);

                            var points = CardUtility.CalculateQuadraticParameter(
                                new Vector2(500, 200),
                                Vector3.zero,
                                new Vector2(100, -100));

                            Effect_tailEffect.transform
                                .DOLocalPath(points, 200 / 1000f, PathType.Linear, PathMode.Full3D, 10);
                        },
                        GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay);
                }


                // Gift i fades and pops in 150 ms, starting at open time + 200 + 150·i ms, so the
                // gifts appear one after another from the bottom.
                setTimeOut(() =>
                {
                    element.Image.image.DOFade(1, ShowGiftFadeTime / 1000f);
                    element.Image.transform.DOScale(1, ShowGiftFadeTime / 1000f)
                        .SetEase(Ease.OutBack)
                        .OnComplete(() => { element.eff.setActive(effActive); });
                }, GGlobal.uiOpenCloseAnimationTime + ShowGiftEffect + i * ShowGiftInterval);

                _giftElements.add(element);
            }
        }
        else
        {
            // Refresh path: the existing gifts are reused in threshold order, so their indexes
            // match the reward indexes.
            for (var i = 0; i < _giftElements.Count; i++)
            {
                var needScore = needScoreDic[i];
                var element = _giftElements[i];
                var animator = element.Button.transform.GetComponent<Animator>();
                animator.enabled = false;
                element.eff.setActive(false);

                element.Image.load(hme.cardSolitaire.IsGetPointReward(i)
                    ? GGlobal.cardSolitaireGroupRewardOpen
                    : GGlobal.cardSolitaireGroupRewardClose);
                // Claimable means the score reached the threshold and the reward is unclaimed.
                // Only then do the bounce animation and glow run.
                if (groupScore >= needScore && !hme.cardSolitaire.IsGetPointReward(i))
                {
                    animator.enabled = true;
                    element.eff.setActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Maps a score to a bar height. Each threshold owns an equal slice of the bar, and the score
    /// is interpolated within the slice between the previous threshold and the first one it does
    /// not exceed.
    /// </summary>
    private float GetScoreHeight(long score)
    {
        float currentBarHeight;
        var singleScore = GroupScoreFullHeight / needScoreDic.Count;
        var i = needScoreDic.Count;
        for (var j = 0; j < needScoreDic.Count; j++)
        {
            if (score <= needScoreDic[j])
            {
                i = j;
                break;
            }
        }

        // A score above every threshold gives a full bar.
        if (i == needScoreDic.Count)
        {
            currentBarHeight = GroupScoreFullHeight;
        }
        else
        {
            var baseScore = singleScore * i;
            var currentScore = needScoreDic[i];
            // 进度条从前一个分数点开始计算
            var previewTotal = 0;

            if (i != 0)
            {
                previewTotal = needScoreDic[i - 1];
            }

            var current = score - previewTotal;

            // Example: thresholds {100, 300, 600} give slices of 171.67. A score of 200 falls in
            // slice 1: 171.67 + 171.67 × (200 − 100) / (300 − 100) ≈ 257.5.
            currentBarHeight = singleScore * current / (currentScore - previewTotal);

            // Clamped to 0 to 515, so a score of 0 or below cannot give a negative height.
            currentBarHeight = MathUtils.clamp(baseScore + currentBarHeight, 0, GroupScoreFullHeight);
        }

        return currentBarHeight;
    }

    private UIElement_klondikeScoreGift CreateGiftElement(float y, int index, long currentScore, long score,
        int reward)
    {
        // Clones the hidden template into the bar container. The gift is positioned by its
        // anchored Y while keeping the template's X.
        var obj =
            GameObject.Instantiate(_model.klondikeScoreGift.transform, _model.progress_groupScore.transform);
        var gift = new UIElement_klondikeScoreGift();
        gift.init(obj.gameObject);
        gift.setActive(true);
        gift.transform.anchoredPosition = new Vector2(gift.transform.anchoredPosition.x, y);
        var animator = gift.Button.transform.GetComponent<Animator>();
        animator.enabled = false;
        gift.eff.setActive(false);

        gift.Image.load(hme.cardSolitaire.IsGetPointReward(index)
            ? GGlobal.cardSolitaireGroupRewardOpen
            : GGlobal.cardSolitaireGroupRewardClose);
        gift.Image_board.load(GGlobal.klondikeScoreGiftBoardPath);
        gift.Text_number.setString(NumberUtil.SimplifyNumberLength(score, 3) ?? "");

        if (currentScore >= score && !hme.cardSolitaire.IsGetPointReward(index))
        {
            animator.enabled = true;
            gift.eff.setActive(true);
        }

        // Already claimed gifts get no click handler.
        if (hme.cardSolitaire.IsGetPointReward(index))
        {
            return gift;
        }

        gift.Button.click = () =>
        {
            // The click re-reads current points and claim state, because the gift stays in place
            // after later point changes. A reached gift is claimed only when online; an unreached
            // gift shows a reward preview.
            if (hme.cardSolitaire.getHPartData().accPoints >= score)
            {
                if (hme.cardSolitaire.IsGetPointReward(index))
                {
                    return;
                }

                if (!hme.hsystem.checkOnline())
                {
                    return;
                }

                hme.cardSolitaire.GetPointReward(index);
            }
            else
            {
                HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(),
                    gift.Button.gameObject, true, true);
            }
        };

        return gift;
    }

    private void DestroyGifts()
    {
        for (var j = 0; j < _giftElements.Count; j++)
        {
            GameObject.Destroy(_giftElements[j].gameObject);
        }

        _giftElements.clear();
    }

    /// <summary>
    /// Plays the claim animation for one milestone, then shows the reward items and reloads the
    /// bar. If anything throws, it logs the error and shows the items without the animation.
    /// </summary>
    private void OnReceiveGroupScoreReward(object obj)
    {
        int index;
        if (obj is int intData)
        {
            index = intData;
        }
        else
        {
            return;
        }

        try
        {
            var level = hme.hrole.getHPartData().levelLevel;
            var reward = hme.cardSolitaire.scoreSectionTool.GetRewardIDByIndex(FunctionId, index, level);
            // A dimming overlay: a 1×1 rect scaled to the real screen size with 70% black. It
            // stays hidden until the spine asset has loaded.
            var mask = new GameObject();
            mask.AddComponent<Image>().color = new Color(0, 0, 0, 0.7f);
            mask.transform.parent = _model.transform;
            if (mask.transform is RectTransform rect)
            {
                rect.sizeDelta = new Vector2(1, 1);
            }

            mask.transform.localScale = new Vector3(BaseSetting.Real_Width, BaseSetting.Real_Height, 1);
            mask.transform.localPosition = new Vector3(1, 1, 1);
            mask.SetActive(false);

            // The spine asset loads asynchronously, so the mask, effect and reward popup all run
            // from this callback.
            LoadControl.loadOne(GGlobal.cardSolitaireGroupRewardSpine, () =>
                {
                    var temp = new GameObject();
                    var spine = temp.AddComponent<Spine.Unity.SkeletonGraphic>();
                    var tempTrans = spine.transform;
                    tempTrans.parent = _model.transform;
                    tempTrans.localScale = new Vector3(1.2f, 1.2f, 1);
                    tempTrans.localPosition = Vector3.zero;
                    spine.gameObject.SetActive(true);
                    spine.skeletonDataAsset =
                        LoadControl.getResource(GGlobal.cardSolitaireGroupRewardSpine) as
                            Spine.Unity.SkeletonDataAsset;
                    spine.Initialize(false);
                    mask.SetActive(true);
                    spine.gameObject.SetActive(true);

                    // The animation plays once. On completion the temporary objects are destroyed,
                    // the items are shown and the bar is reloaded to show the opened gift.
                    spine.AnimationState.SetAnimation(0, GGlobal.cardSolitaireGroupRewardSpineAction, loop: false)
                        .Complete += entry =>
                    {
                        spine.gameObject.SetActive(false);
                        mask.SetActive(false);
                        GameObject.Destroy(temp);
                        GameObject.Destroy(mask);
                        HGameUI.awesomeItem.show(RewardConfig.get(reward).getShowItems());
                        LoadGroupScore();
                    };
                },
                -1);
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            var level = hme.hrole.getHPartData().levelLevel;
            var reward = hme.cardSolitaire.scoreSectionTool.GetRewardIDByIndex(FunctionId, index, level);
            HGameUI.awesomeItem.show(RewardConfig.get(reward).getShowItems());
        }
    }

    /// <summary>
    /// Animates a gain. The bar starts at the score before the gain and icons fly toward its tip.
    /// After one icon's flight time, the counter and bar tween up to the new total over 10 × 0.2 =
    /// 2 s.
    /// </summary>
    private void ShowScore(long score, long total)
    {
        _isFlyingScore = true;
        var iconNum = 10;
        var speed = 1000;
        float interval = 0.2f;


        var groupScore = hme.cardSolitaire.getHPartData().accPoints;

        // Example: total 500 after gaining 120 means the animation starts from 380.
        var currentScore = groupScore - score;
        var height = GetScoreHeight(currentScore);
        _model.slider_groupScore.transform.sizeDelta = new Vector2(
            _model.slider_groupScore.transform.sizeDelta.x,
            height);

        _model.Text_groupScore.setString(NumberUtil.SimplifyNumberLength(currentScore, 3) ?? "");
        _model.Effect_score_keep.transform.localPosition = new Vector3(0, height);
        FlyIcon(_model.enterLevelBet.transform.position,
            _model.progress_groupScore.transform,
            _model.progress_groupScore.transform.localPosition + new Vector3(-10, height),
            iconNum,
            GGlobal.cardSolitairePointsIcon,
            Vector3.one,
            out var duration,
            () => { _isFlyingScore = false; },
            speed, interval);
        setTimeOut(() =>
        {
            _model.Effect_score_up.setActive(true);
            _model.Effect_score_keep.setActive(false);
            _model.Effect_score_up.transform.localPosition = new Vector3(0, height);
            DOTween.To(() => currentScore, s =>
            {
                var inner_height = GetScoreHeight(s);
                _model.slider_groupScore.transform.sizeDelta = new Vector2(
                    _model.slider_groupScore.transform.sizeDelta.x,
                    inner_height);
                _model.Effect_score_up.transform.localPosition = new Vector3(0, inner_height);
                _model.Text_groupScore.setString(NumberUtil.SimplifyNumberLength(s, 3) ?? "");
            }, groupScore, iconNum * interval).OnComplete(() =>
            {
                // Uses the same glow rule as LoadGroupScore, applied once the count has finished.
                var progress = (float) groupScore / total;
                if (progress <= GGlobal.progressFlashMin || progress >= GGlobal.progressFlashMax)
                {
                    _model.Effect_score_up.setActive(false);
                    _model.Effect_score_keep.setActive(false);
                }
                else
                {
                    _model.Effect_score_up.setActive(false);
                    _model.Effect_score_keep.setActive(true);
                }

                var inner_height = GetScoreHeight(groupScore);
                _model.Effect_score_keep.transform.localPosition = new Vector3(0, inner_height);
            });
        }, (int) (duration * 1000));
    }

    /// <summary>
    /// Spawns num icons at a world start point and moves each in local space to end, with icon i
    /// launching at i × interval + delay seconds. The out duration is one icon's flight time,
    /// distance divided by speed; all icons share the same path, so they share this time.
    /// </summary>
    private void FlyIcon(Vector3 start, Transform parent, Vector3 end, int num, string iconPath,
        Vector3 scale, out float duration, Action callback = null, float speed = 1000, float interval = 0.05f,
        float delay = 0.01f, string name = "icon")
    {
        duration = 0f;
        for (var i = 0; i < num; i++)
        {
            var icon = new GameObject(name);
            icon.transform.SetParent(parent);
            icon.AddComponent<ImageLoader>().load(iconPath);
            var iconRectTransform = icon.transform;
            iconRectTransform.position = start;
            iconRectTransform.localScale = scale;
            icon.SetActive(false);

            // The distance uses the local position after the world position is set, so it is
            // measured in the parent's space, like the move target.
            var distance = Vector3.Distance(iconRectTransform.localPosition, end);
            // 计算时间
            duration = distance / speed;
            var time = duration;
            setTimeOut(() =>
            {
                icon.SetActive(true);
                icon.transform.DOLocalMove(end, time).SetEase(Ease.InCubic).OnComplete(() =>
                {
                    VibrationControl.play(VibrationType.crit);
                    GameObject.Destroy(icon);
                });
            }, (int) (i * interval * 1000 + delay * 1000));
        }

        // The callback fires when the last icon should land, at num × interval + duration seconds.
        setTimeOut(() => { callback?.Invoke(); }, (int) ((num * interval + duration) * 1000));
    }

    #endregion
}

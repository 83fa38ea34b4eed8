/*
 * Runs the in-game streak reward panel. It slides the panel in and out and shows a reward image
 * picked by the bonus config's type. It keeps a row of dot prefabs under PosBg, one per step of
 * the streak, lights them in order as cards are cleared, and shows a timed tip when the background
 * is clicked. SetData must run first for each level, because it stores the level config, wires the
 * click handler and resets the panel through InitStreakUI. ShowReward then sizes the dot row,
 * AddRewardType lights the dot at _tipCount, and BreakRewardTip unlights them all. TimeDriver
 * handles for the tip countdown and the click re-enable timeout live in fields, and OnTouch and
 * Dispose clear them.
 */
using DG.Tweening;
using Framework;
using Framework.Tools;
using ShineEngine;
using src.hotfix.view.game;
using TriPeaks.Config;
using TriPeaks.EnumDeclare;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     连消对外显示接口
/// </summary>
public class GameInnerRewardView
{
    /// <summary>
    /// Reward type from the last bonus config given to ShowReward; SelectRoleSkinCallback reloads
    /// the card-back image only while this is 2.
    /// </summary>
    private int _curRewardType;

    private UIElement_gameInnerReward2 _element;
    public HPlayer hme = HGameC.player;
    private GMapLevelConfig _levelData;
    private bool _needStreakDouble;

    /// <summary>
    /// Gate for ShowStreakTips; OnTouch clears it and a 100 ms timeout sets it again, so a click
    /// arriving within 100 ms of the touch that hid the tip is ignored.
    /// </summary>
    private bool _canTipsClick;
    /// <summary>
    /// Seconds the tip stays open; set to 5 and counted down by a 1000 ms interval.
    /// </summary>
    private int _streakTipTick;

    /// <summary>
    /// Interval handle from setInterval; ClearStreakTipTickTag only clears it when it is greater
    /// than zero.
    /// </summary>
    private int _streakTipWaitTag;
    private readonly RectTransform _rewardBgTrans;
    /// <summary>
    /// Resting local position captured once at construction; PlayAppear slides back to it and
    /// Dispose restores it.
    /// </summary>
    private readonly Vector3 _rewardPos;
    /// <summary>
    /// Hidden position computed in PlayAppear, so PlayDisAppear only has a valid target after
    /// PlayAppear has run.
    /// </summary>
    private Vector3 _originPos;
    private readonly Transform _rewardBgParent;
    private readonly string _rewardDotPath;
    /// <summary>
    /// Count of lit dots, which is also the child index AddRewardType fills next; RefreshRewardBg
    /// hides every dot from this index on.
    /// </summary>
    private int _tipCount;
    /// <summary>
    /// Timeout handle from OnTouch; -1 means no timeout is pending.
    /// </summary>
    private int _tipTag = -1;

    public GameInnerRewardView(UIElement_gameInnerReward2 uiElement)
    {
        _element = uiElement;
        _rewardPos = _element.transform.localPosition;
        _rewardBgTrans = _element.Bg.gameObject.GetComponent<RectTransform>();
        _rewardBgParent = _element.PosBg.transform;
        _rewardDotPath = CardResource.BG_DOT2_PREFABS_PATH_S;
    }

    public void SetData(GMapLevelConfig levelData)
    {
        _levelData = levelData;
        _needStreakDouble = false;
        _canTipsClick = true;
        _element.Bg.click = OnStreakClick;
        InitStreakUI();
    }

    public void PlayAppear()
    {
        // Starts above the resting spot by the panel height plus 38. Example: rest y 0 and height
        // 120 give a start at y 158, which then tweens down to 0 over 0.8 s.
        _originPos = _rewardPos + new Vector3(0, _element.gameObject.GetComponent<RectTransform>().sizeDelta.y + 38);
        _element.setActive(true);
        _element.transform.localPosition = _originPos;
        _element.transform.DOLocalMoveY(_rewardPos.y, 0.8f);
    }

    public void PlayDisAppear()
    {
        _element.transform.DOLocalMoveY(_originPos.y, CardResource.UI_DISAPPEAR_TIME).SetEase(Ease.Linear);
    }

    private void InitStreakUI()
    {
        _element.setActive(false);
        _element.Image_clover.transform.GetComponent<Image>().fillAmount = 0;
        _element.tips.setActive(false);
        _element.Image_treasure.setActive(false);
        ClearReward();
        ShowStreakDouble(_needStreakDouble);
        _element.streak_star.setActive(false);
        // The streak star icon shows only when the level's useType is 1 and the activity check for
        // 34 passes; otherwise it stays hidden from the line above.
        if(_levelData.useType == 1 && hme.hactivity.checkCanJoinActivityForG(34, false))
        {
            _element.streak_star.load(GItemConfig.getG(GGlobal.streakRankItemId).icon);
            _element.streak_star.setActive(true);
        }
    }

    public void ShowStreakDouble(bool showStreakDouble)
    {
        _needStreakDouble = showStreakDouble;
        // Before the inner game view is initialised, the requested value is kept as given; after
        // that, a true request is consumed and the flag returns to false.
        if (!HGameUI.gameInner.inited)
        {
            return;
        }

        if (showStreakDouble)
        {
            _needStreakDouble = false;
        }
    }

    private void OnStreakClick()
    {
        _element.Text.setString(GTextEnum.Streak_clover_tip2);
        // Puts the tip at the left edge of the background (its centre x minus half its width) at a
        // fixed y of -130.
        _element.tips.transform.anchoredPosition = new Vector3(_element.Bg.transform.localPosition.x -
                                                               _rewardBgTrans.sizeDelta.x / 2, -130, 0);

        ShowStreakTips();
    }

    private void ShowStreakTips()
    {
        // A click is ignored during the 100 ms after OnTouch hid the tip.
        if (!_canTipsClick)
        {
            return;
        }

        _element.tips.setActive(true);

        HGameC.tutorial.func_HideNewDialog();
        _streakTipTick = 5;
        // Ticks once a second; after five ticks _streakTipTick reaches 0 and the tip hides and the
        // interval is cleared, so the tip lasts about 5 s.
        _streakTipWaitTag = TimeDriver.instance.setInterval(time =>
        {
            _streakTipTick--;
            if (_streakTipTick <= 0)
            {
                ClearStreakTipTickTag();
            }
        }, 1000);
    }

    private void ClearStreakTipTickTag()
    {
        _element.tips.setActive(false);
        if (_streakTipWaitTag > 0)
        {
            TimeDriver.instance.clearInterval(_streakTipWaitTag);
        }
    }

    private void ClearTipTag()
    {
        if (_tipTag > 0)
        {
            TimeDriver.instance.clearTimeOut(_tipTag);
            _tipTag = -1;
        }
    }

    public void OnTouch()
    {
        // Acts only while the tip is visible: it hides the tip, blocks new clicks, and restarts
        // the 100 ms timer, clearing any pending one first so timeouts do not stack.
        if (_element.tips.gameObject.activeSelf)
        {
            ClearStreakTipTickTag();
            _canTipsClick = false;
            ClearTipTag();
            _tipTag = TimeDriver.instance.setTimeOut(() =>
            {
                _canTipsClick = true;
            }, 100);
        }
    }

    private void RefreshRewardBg()
    {
        // Hides the Tip child of every dot at or past _tipCount and leaves lit dots alone.
        // Example: 5 dots and _tipCount 2 hide children 2, 3 and 4.
        for (var i = _tipCount; i < _rewardBgParent.childCount; i++)
        {
            _rewardBgParent.GetChild(i).Find("Tip").gameObject.SetActive(false);
        }
    }

    /// 通关重置下突奖励节点
    public void ClearReward()
    {
        // Removes every dot and resets the lit count, so the next ShowReward rebuilds the row from
        // scratch.
        Utility.clearPanel(_rewardBgParent);

        _tipCount = 0;
    }

    /// 初始化突袭奖励节点
    public void ShowReward(int InMaxCount, GStreakBonusConfig bonusConfig)
    {
        _curRewardType = bonusConfig.rewardType;
        // Type 3 shows the wild card image, type 2 the current card back, and types 7 and 10 the
        // clover icon and background from config; any other type leaves the previous image as it
        // was.
        switch (_curRewardType)
        {
            case 3:
                ChangeRewardShow(true);
                RefreshLoadImg(GGlobal.card_wild);
                break;
            case 2:
                ChangeRewardShow(true);
                RefreshLoadImg(HGameC.card.CardBackPath);
                break;
            case 7:
            case 10:
                ChangeRewardShow(false);
                _element.Image_clover.load(GStreakRewardTypeConfig.getG(bonusConfig.rewardType).icon);
                _element.clover_bg.load(GStreakRewardTypeConfig.getG(bonusConfig.rewardType).iconBg);
                break;
        }

        // The first build creates InMaxCount dots at scale 1; later calls add or remove only the
        // difference, and added dots get scale 1.1. Example: 4 existing and InMaxCount 6 adds 2;
        // InMaxCount 3 destroys the last child once.
        if (_rewardBgParent.childCount == 0)
        {
            CreateRewardTip(InMaxCount, false);
        }
        else
        {
            var countOffset = InMaxCount - _rewardBgParent.childCount;
            if (countOffset != 0)
            {
                if (countOffset > 0)
                {
                    CreateRewardTip(countOffset, true);
                }
                else
                {
                    for (var i = 0; i < -countOffset; i++)
                    {
                        // DestroyImmediate drops childCount at once, so each pass removes
                        // whichever child is now last.
                        Object.DestroyImmediate(_rewardBgParent.GetChild(_rewardBgParent.childCount - 1).gameObject);
                    }
                }
            }
        }

        RefreshRewardBg();
        // Width is 100 plus 53 per dot; 6 dots give 418.
        _rewardBgTrans.sizeDelta = new Vector2(100 + 53 * InMaxCount, _rewardBgTrans.sizeDelta.y);
    }

    //生成突奖励节点
    private void CreateRewardTip(int InMaxCount, bool extendScale)
    {
        for (var i = 0; i < InMaxCount; i++)
        {
            var obj = LoadControl.getAsset(_rewardDotPath);
            Utility.SetCusParent(obj.transform, _rewardBgParent);
            obj.transform.localScale = extendScale ? Vector3.one * 1.1f : Vector3.one;
        }
    }

    /// 更新奖励节点状态
    public void AddRewardType(CardSuit InSuit)
    {
        if (null == _rewardBgParent)
        {
            return;
        }

        // Once every dot is lit, further calls do nothing until BreakRewardTip or ClearReward
        // resets the count.
        if (_tipCount >= _rewardBgParent.childCount || _tipCount < 0)
        {
            return;
        }

        var bgGrid = _rewardBgParent.GetChild(_tipCount); //最大取值有判断，不用判空处理
        if (null == bgGrid)
        {
            return;
        }

        var rewardTip = bgGrid.Find("Tip");
        if (null == rewardTip)
        {
            return;
        }

        rewardTip.gameObject.SetActive(true);
        rewardTip.GetComponent<ImageLoader>().load(GetTipIconPath(InSuit));

        // From 0 to 0.2 s the dot rises 10 units while scaling to 1.1; from 0.2 to 0.4 s it drops
        // back to 0 while scaling to 1.0.
        var seq = DOTween.Sequence();
        var tween = rewardTip.DOLocalMoveY(10f, 0.2f);
        var tween2 = rewardTip.DOScale(1.1f, 0.2f);
        var tween3 = rewardTip.DOLocalMoveY(0f, 0.2f);
        var tween4 = rewardTip.DOScale(1.0f, 0.2f);
        seq.Append(tween);
        seq.Insert(0.0f, tween2);
        seq.Append(tween3);
        seq.Insert(0.2f, tween4);

        // Advances after the animation is set up so the next call fills the next dot;
        // RefreshRewardBg then keeps every dot past it hidden.
        _tipCount++;
        RefreshRewardBg();
    }

    /// 获取对应的突奖励小图标
    private string GetTipIconPath(CardSuit InSuit)
    {
        // Hearts and diamonds get the red dot; spades, clubs and any other suit get the black dot.
        switch(InSuit)
        {
            case CardSuit.Heart:
            case CardSuit.Dia:
                return CardResource.DOT_RED_PATH_S;
            case CardSuit.Spade:
            case CardSuit.Club:
                return CardResource.DOT_BLACK_PATH_S;
        }

        return CardResource.DOT_BLACK_PATH_S;
    }

    /// 消牌之后奖励节点飞行动画
    public bool PlayFinishStreakAnim(int index)
    {
        // Plays the same rise as AddRewardType but shrinks to 0.8 while falling, then fades the
        // image out from 0.4 to 0.6 s; returns true when the child check passes.
        if (null != _rewardBgParent.GetChild(index))
        {
            var tipObj = _rewardBgParent.GetChild(index).Find("Tip");
            var seq = DOTween.Sequence();
            var tween = tipObj.DOLocalMoveY(10f, 0.2f);
            var tween2 = tipObj.DOScale(1f, 0.2f);
            var tween3 = tipObj.DOLocalMoveY(0f, 0.2f);
            var tween4 = tipObj.DOScale(0.8f, 0.2f);
            var tween5 = tipObj.GetComponent<Image>().DOFade(0f, 0.2f);
            seq.Append(tween);
            seq.Insert(0.0f, tween2);
            seq.Append(tween3);
            seq.Insert(0.2f, tween4);
            seq.Append(tween5);
            return true;
        }

        return false;
    }

    ///奖励节点发光动画
    public void HideCloverTipAnim()
    {
        // The "idle" trigger stops the glow that ShowCloverTipAnim starts with "jump".
        _element.clover_bg.transform.GetComponent<Animator>().SetTrigger("idle");
    }

    public void ShowCloverTipAnim()
    {
        _element.clover_bg.transform.GetComponent<Animator>().SetTrigger("jump");
    }

    /// 突奖进度更新
    public void RefreshProcess(float fillAmount)
    {
        // Fill of the clover progress image; InitStreakUI sets it to 0.
        _element.Image_clover.transform.GetComponent<Image>().fillAmount = fillAmount;
    }

    /// 突奖范围断开
    public void BreakRewardTip()
    {
        // Unlights every dot but keeps them, so the row length from ShowReward stays.
        _tipCount = 0;
        RefreshRewardBg();
    }

    public Vector3 GetRewardStartPos()
    {
        // Adds the local offsets of the nested chain, which gives the clover image's position in
        // the panel's parent space when no scale or rotation lies between them.
        return _element.transform.localPosition + _element.Bg.transform.localPosition +
            _element.clover_bg.transform.localPosition + _element.Image_clover.transform.localPosition;
    }

    public void Dispose()
    {
        // Puts the panel back at rest and cancels both timers so no callback touches the panel
        // later.
        _element.transform.localPosition = _rewardPos;
        ClearStreakTipTickTag();
        ClearTipTag();
    }

    public void SelectRoleSkinCallback(object typeObj, bool isExperience = false)
    {
        // Only role skin type 4 is handled. The skin id comes from the experience skin or the
        // selected skin map, and the name falls back to "Card_Back_1" when no config is found. The
        // image reloads only while the card-back reward (type 2) is showing.
        if ((int)typeObj == 4)
        {
            int skinId;
            if (isExperience)
            {
                skinId = hme.hrole.GetExperienceRoleSkinId(4);
            }
            else
            {
                skinId = hme.hrole.getHPartData().selectRoleSkinMap[4];
            }

            GRoleSkinConfig g = GRoleSkinConfig.getG(4, skinId);
            string cardBackName = "Card_Back_1";
            if (g != null)
            {
                cardBackName = g.name;
            }
            string InPath = string.Format(CardResource.BACK_NODE_BUNDLE_PATH_S, cardBackName);
            if (_curRewardType == 2)
            {
                RefreshLoadImg(InPath);
            }
        }
    }

    private void RefreshLoadImg(string InPath)
    {
        _element.Image_reward.load(InPath);
    }

    private void ChangeRewardShow(bool isShowCard)
    {
        // The clover and the card image are mutually exclusive: exactly one of the two is active.
        _element.clover_bg.gameObject.SetActive(!isShowCard);
        _element.Image_reward.gameObject.SetActive(isShowCard);
    }
}

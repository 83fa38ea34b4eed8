/*
 * Runs a one-on-one score contest screen against a robot opponent through three stages: not
 * joined, battle and reward. onEnter reads the player's contest data and picks the stage from the
 * join time and the level end time. The join and reward server replies (OnJoinBack, OnRewardBack)
 * start animated DOTween transitions between stages. The scores shown on the previous visit are
 * kept in player save under two keys, and the slider, count labels and crowns animate from those
 * saved values to the current ones before SaveLastData overwrites them. One interval handle drives
 * whichever countdown is active, and one timeout handle guards closing while a reward claim is
 * pending.
 */
using System;
using UnityEngine;
using DG.Tweening;
using ShineEngine;
using GamePlus.Analysis;
using Tripeaks.Framework.Utility;
using src.hotfix.logUtils;

public class HPkUI:HGameUIBase
{
    private UIModel_pkUI _model;
    private Stage currStage;
    /// <summary>
    /// Captured in init from the right icon's starting position; GetIconPos mirrors it so both
    /// icons sit symmetrically in the not-joined stage.
    /// </summary>
    Vector3 noJoinOffect;
    /// <summary>
    /// Slider width, which RushSliderAndPos uses to turn a 0–1 ratio into x positions for the count
    /// labels.
    /// </summary>
    private float sliderX;
    /// <summary>
    /// Icon position for the battle and reward stages, taken from leftEnd with x made positive so
    /// GetIconPos can mirror it to either side.
    /// </summary>
    Vector3 joinOffect;
    private PkData pkData;
    /// <summary>
    /// Handle of the running countdown interval, or -1 when none. RushNoJoinTime and
    /// RushBattingTime share it, and ClearTimeID resets it.
    /// </summary>
    private int timeID = -1;
    private GPkLevelConfig levelConfig;
    /// <summary>
    /// Player-save key for the player's score as last shown; RushSldierAnim and RushLastKing
    /// animate from the value stored under it.
    /// </summary>
    private string lastMyScoreKey = "lastMyScore";
    private string lastRobotScoreKey = "lastRobotScore";
    int _activityId;
    int _functionId;
    CanvasGroup sliderGroup;
    /// <summary>
    /// Throttle for OnClickJoin: a join click is ignored until 100 ms have passed since the last
    /// accepted one.
    /// </summary>
    private TimePassData _clickTimePassData = TimePassData.createForOver(100);//ms
    public HPlayer hme = HGameC.player;
    /// <summary>
    /// Timeout handle for the fallback hide that OnClickClose arms in the reward stage; -1 when
    /// none is pending.
    /// </summary>
    private int closeID = -1;
    /// <summary>
    /// When set before the screen opens in the not-joined stage, onEnter schedules OnClickJoin
    /// after 200 ms and clears the flag.
    /// </summary>
    public bool IsWillToJoin;
    /// <summary>
    /// Set when close is pressed in the reward stage, so that OnRewardBack hides the screen instead
    /// of returning to the not-joined stage.
    /// </summary>
    public bool isWillToClose;
    protected override UIModel createModel()
    {
        return _model = new UIModel_pkUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    /// <summary>
    /// Binds the buttons, records the layout offsets and slider width that every stage method
    /// reads, and subscribes to the join and reward replies.
    /// </summary>
    protected override void init()
    {
        base.init();

        _model.Button_close.click = OnClickClose;
        _model.Button_detail.click = OnClickDetail;
        _model.Button_join.click = OnClickJoin;
        _model.Button_Play.click = OnClickPlay;
        noJoinOffect = _model.right.transform.localPosition;
        joinOffect = _model.leftEnd.transform.localPosition;
        // Example: leftEnd at (-250, 40) gives joinOffect (250, 40); GetIconPos restores the sign
        // for each side.
        joinOffect.x = Math.Abs(joinOffect.x);
        sliderX = _model.Slider.transform.sizeDelta.x;
        this.registPlayerEventListener(GameEvents.Pk_ReceivePkSuccess, OnJoinBack);
        this.registPlayerEventListener(GameEvents.Pk_RewardSuccess, OnRewardBack);

        this.sliderGroup = this._model.Slider.gameObject.GetComponent<CanvasGroup>();
    }
    /// <summary>
    /// Stops any countdown interval so it no longer writes to this screen's texts.
    /// </summary>
    protected override void dispose()
    {
        base.dispose();
        this.ClearTimeID();
    }
    /// <summary>
    /// Reward count and win result captured before a claim request and read by OnRewardBack when
    /// the reply arrives; RushModelAnim also sets them in the reward stage.
    /// </summary>
    private int lastRewardCount = 0;
    private bool lastReslt = false;
    protected override void onEnter()
    {
        base.onEnter();
        // The characters are hidden here and shown 500 ms later, together with the stage animation
        // from RushModelAnim.
        _model.nv.setActive(false);
        _model.nan.setActive(false);
        this.isWillToClose = false;
        this.hme.pk.InitRobotScore();
        _functionId = FunctionId.pk;
        _activityId = GActivityConfig.getIDByFunctionID(_functionId);
        InitTime();
        // Contest data for this function; its joinTime and scores, together with the level end
        // time, decide the stage below.
        pkData = this.hme.pk.getHPartData().funcMap[_functionId];
        this.levelConfig = GPkLevelConfig.getG(_functionId, pkData.level);
        // Stage choice: a joinTime of 0 means not joined; otherwise the stage is battle until the
        // level end time and reward after it.
        if (pkData.joinTime == 0)
        {
            ShowNoJoin();
            if (IsWillToJoin)
            {
                this.setTimeOut(OnClickJoin, 200);
                IsWillToJoin = false;
            }
        }
        else
        {
            if (DateControl.getTimeMillis() < this.hme.pk.GetLevelEndTime())
            {
                ShowBatting();
            }
            else
            {
                ShowRewardStage();
            }
        }
        // Runs after the stage display has already read the old saved scores, so the next visit
        // animates from the scores shown now.
        SaveLastData();
        _model.mask.setActive(false);
        this.setTimeOut(() =>
        {
            _model.nv.setActive(true);
            _model.nan.setActive(true);
            this.RushModelAnim();
        }, 500);
        EventTracker.Instance().Add("competition_robots_score", this.hme.pk.GetRobotScore()).Add("competition_player_score", this.pkData.currRoundScore).Add("round_id", this.pkData.level).LogEventThinkData("open_competition");
        this.closeID = -1;

    }

    protected override void onExit()
    {
        base.onExit();
    }

    /// <summary>
    /// Arms a timer that ends the screen when the activity's end time arrives. If that time has
    /// already passed, the screen ends at once, and with no activity config no timer is set.
    /// </summary>
    void InitTime()
    {
        var config = GActivityConfig.getG(_activityId);
        if (config == null)
        {
            return;
        }
        var currTime = DateControl.getTimeMillis();
        // Example: an end at 10,000 ms with now at 9,400 ms gives a delay of 600 ms.
        var delay = config.endTimeT.getNextTime() - currTime;
        if (delay <= 0)
        {
            onActivityEnd();
            return;
        }
        initTime(delay, () => { onActivityEnd(); });
    }

    /// <summary>
    /// Shows the activity-ended alert and closes the screen; the timer from InitTime calls it.
    /// </summary>
    protected override void onActivityEnd()
    {
        HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, null);
        base.hide();
    }

    //剧情1
    private void ShowNoJoin()
    {
        // Sets the not-joined stage without animation: icons mirrored around the centre, slider
        // hidden, join button with its cost, and a countdown until joining is allowed.
        currStage = Stage.NoJoin;
        _model.left.transform.localPosition = GetIconPos(true, noJoinOffect);
        _model.right.transform.localPosition = GetIconPos(false, noJoinOffect);
        RushTitle(currStage);
        ToOnJoinStation();
        _model.Slider.setActive(false);
        LoadLeftIcon();
        RushNoJoinBtn();
        RushNoJoinTime();
        RushReward();

    }

    /// <summary>
    /// Puts both sides into the look used before an opponent exists: no names, no crowns, and the
    /// right side shows its placeholder image instead of an avatar.
    /// </summary>
    void ToOnJoinStation()
    {
        _model.leftNameBg.setActive(false);
        _model.rightNameBg.setActive(false);
        _model.rightAnim.setActive(true);
        _model.rightIcon.setActive(false);
        _model.leftking.setActive(false);
        _model.rightking.setActive(false);
    }
    //奖励换剧情1
    private void RewardToNoJoin()
    {
        // Animated return from reward to not joined after a claim, with the mask blocking input
        // and click tweens off until onComplete. In order: the play button shrinks while both
        // icons return to scale 1, the callback swaps in the not-joined visuals, the icons slide
        // to their symmetric spots as the slider fades out, then the join button scales in.
        _model.mask.setActive(true);
        _model.Button_join.setActive(true);
        _model.Button_join.transform.localScale = Vector3.zero;
        this.ButtonClick(false);
        _model.Slider.setActive(true);
        sliderGroup.alpha = 1;
        Sequence sequence = DOTween.Sequence();
        sequence.Append(_model.Button_Play.transform.DOScale(0, 0.2f));
        sequence.Join(_model.right.transform.DOScale(1, 0.3f));
        sequence.Join(_model.left.transform.DOScale(1, 0.3f));
        sequence.AppendCallback(() =>
        {
            ToOnJoinStation();
            currStage = Stage.NoJoin;
            RushTitle(currStage);
            RushNoJoinBtn();
        });
        sequence.Append(_model.left.transform.DOLocalMove(GetIconPos(true, noJoinOffect), 0.3f, false));
        sequence.Join(_model.right.transform.DOLocalMove(GetIconPos(false, noJoinOffect), 0.3f, false));
        sequence.Join(sliderGroup.DOFade(0, 0.4f));
        sequence.Append(_model.Button_join.transform.DOScale(1, 0.2f));
        sequence.onComplete = new TweenCallback(() =>
        {
            RushNoJoinTime();
            RushReward();
            ButtonClick(true);
            _model.mask.setActive(false);
            RushModelAnim();
        });
    }
    /// <summary>
    /// Mirrors one offset to a side by forcing the sign of x and keeping the other axes. Example:
    /// (120, 30, 0) gives (-120, 30, 0) for the left and (120, 30, 0) for the right, whatever sign
    /// x had.
    /// </summary>
    Vector3 GetIconPos(bool isLeft, Vector3 offect)
    {
        var newPos = offect;
        newPos.x = isLeft ? Math.Abs(offect.x) * -1 : Math.Abs(offect.x);
        return newPos;
    }

    /// <summary>
    /// Shows the time left until joining is allowed again, refreshed each second through the shared
    /// timeID. Once the wait passes zero, the text is cleared and the interval stops.
    /// </summary>
    void RushNoJoinTime()
    {
        _model.battleTime.setString("");
        if (DateControl.getTimeMillis() < pkData.nextCanJoinTime)
        {
            var delay = pkData.nextCanJoinTime - DateControl.getTimeMillis();
            _model.startTime.setString(GTextEnum.Pk_dse_3 + TimeUtils.getTimeStringByMillis(delay));
            timeID = this.setInterval((id) =>
            {
                // delay is recomputed from the clock on each tick rather than counted down, so a
                // late tick still shows the true remainder.
                delay = pkData.nextCanJoinTime - DateControl.getTimeMillis();
                if (delay < 0)
                {
                    _model.startTime.setString("");
                    ClearTimeID();
                    return;
                }
                _model.startTime.setString(GTextEnum.Pk_dse_3 + TimeUtils.getTimeStringByMillis(delay));
            }, 1000);

        }
        else
        {
            _model.startTime.setString("");
        }

    }

    /// <summary>
    /// Shows the join button with its cost: a currency icon and amount when the level config has a
    /// positive cost, otherwise the free text.
    /// </summary>
    void RushNoJoinBtn()
    {
        _model.Button_Play.setActive(false);
        _model.Button_join.transform.localScale = Vector3.one;
        _model.Button_join.setActive(true);
        _model.Button_joinText.setString(GTextEnum.Text_start);
        if (levelConfig.cost != null && levelConfig.cost.value > 0)
        {
            _model.joincostCount.setString(levelConfig.cost.value.ToString());
            _model.joincosticon.setActive(true);
            _model.joincosticon.load(GCurrencyConfig.getG((int)levelConfig.cost.key).icon);
        }
        else
        {
            _model.joincosticon.setActive(false);
            _model.joincostCount.setString(GTextEnum.Free);
        }
    }

    //对战
    private void ShowBatting()
    {
        // Sets the battle stage without animation when the screen opens mid-round. It places the
        // icons at the mirrored leftEnd spots, animates the slider and counts from the saved
        // scores, sets the crowns and starts the countdown to the round end.
        currStage = Stage.Battle;
        _model.left.transform.localPosition = GetIconPos(true, _model.leftEnd.transform.localPosition);
        _model.right.transform.localPosition = GetIconPos(false, _model.leftEnd.transform.localPosition);
        _model.Slider.setActive(true);
        RushSldierAnim();
        RushName();
        this.sliderGroup.alpha = 1;
        RushTitle(currStage);

        RushLastKing();

        RushBattingTime();
        RushBattleBtn();
        RushReward();
    }

    void RushLastKing()
    {
        // Crowns are first placed for the saved scores at once and then animated to the current
        // leader, so a lead change since the last visit shows as a move.
        long myscore = (int)HGameC.playerSave.getStringLong(lastMyScoreKey);
        long robotScore = (int)HGameC.playerSave.getStringLong(lastRobotScoreKey);
        //直接刷新王冠
        this.RushKing(myscore, robotScore, false);
        this.RushKing(this.pkData.currRoundScore, this.hme.pk.GetRobotScore(), true);
    }
    //剧情1换对战
    private void NoJoinToBatting()
    {
        // Animated join transition run on the join reply. The right avatar cycles through robot
        // rank avatars before RushName shows the real opponent from pkData.robotId; then the icons
        // slide apart, the slider fades in and the play button scales in. The stage becomes Battle
        // only inside the sequence, while the mask blocks input.
        _model.mask.setActive(true);
        var sequence = DOTween.Sequence();
        this.ButtonClick(false);
        sequence.Append(_model.Button_join.transform.DOScale(0, 0.2f));
        sequence.Append(_model.right.transform.DOScale(1.2f, 0.3f));
        //播放触发对手剧情
        var last = UnityEngine.Random.Range(10, 30);
        var robotRank = last + 20;
        sequence.AppendCallback(() =>
        {
            var rankConfig = GRobotRankConfig.getG(last);
            _model.rightIcon.load(rankConfig.avatar);
            _model.rightIcon.setActive(true);
            _model.rightAnim.setActive(false);
            _model.rightSpine.setActive(true);
            _model.rightSpine.PlayAnim("touxiangsuiji", true);//动画
        });
        sequence.Append(DOTween.To(() => last,
          value =>
          {
              var rankConfig = GRobotRankConfig.getG(value);
              _model.rightIcon.load(rankConfig.avatar);
          }, robotRank, 2.0f).SetEase(Ease.OutCubic));
        sequence.AppendCallback(() =>
        {
            RushName();
            _model.rightSpine.PlayAnim("touxiangxuanzhong", true);//动画
        });
        sequence.Append(_model.right.transform.DOScale(1, 0.2f));
        sequence.AppendInterval(0.7f);
        sequence.AppendCallback(() =>
        {
            _model.rightSpine.setActive(false);
            _model.nojoinSpine.setActive(true);
        });
        sequence.AppendInterval(1);
        sequence.AppendCallback(() =>
        {
            _model.nojoinSpine.setActive(false);
        });
        // These steps run at once, outside the sequence: the slider is active but transparent so
        // its score animation starts now and the later fade reveals it, and the play button waits
        // at scale 0 to scale in.
        this.sliderGroup.alpha = 0;
        _model.Slider.setActive(true);
        RushSldierAnim();

        _model.Button_Play.gameObject.SetActive(true);
        _model.Button_Play.transform.localScale = Vector3.zero;

        sequence.Append(_model.left.transform.DOLocalMove(GetIconPos(true, joinOffect), 0.2f, false).SetEase(Ease.InQuad));
        sequence.Join(_model.right.transform.DOLocalMove(GetIconPos(false, joinOffect), 0.2f, false).SetEase(Ease.InQuad));
        sequence.Join(sliderGroup.DOFade(1, 0.3f));
        sequence.AppendCallback(() =>
        {
            _model.battleSpine.setActive(true);
            currStage = Stage.Battle;
        });
        sequence.Append(_model.Button_Play.transform.DOScale(1, 0.2f));
        sequence.AppendCallback(() =>
        {
            RushBattingTime();
            RushBattleBtn();
            this.ButtonClick(true);
            RushReward();
            _model.mask.setActive(false);

        });
        sequence.AppendInterval(0.7f);
        sequence.AppendCallback(() =>
        {
            _model.battleSpine.setActive(false);
            this.RushModelAnim();

        });

    }

    void RushBattleBtn()
    {
        _model.Button_join.setActive(false);
        _model.Button_Play.transform.localScale = Vector3.one;
        _model.Button_Play.setActive(true);
        _model.Button_PlayText.setString(GTextEnum.Play);
    }

    /// <summary>
    /// Counts down to the earlier of the level end and the activity end. When the remainder passes
    /// zero, the interval stops and the screen switches to the reward stage without animation. With
    /// no activity config, nothing is shown or timed.
    /// </summary>
    void RushBattingTime()
    {
        _model.startTime.setString("");
        //计算下活动结束时间
        var endTime = this.hme.pk.GetLevelEndTime();
        var config = GActivityConfig.getG(_activityId);
        if (config == null)
        {
            return;
        }
        var activityEndTime = config.endTimeT.getNextTime();
        // Example: a level end of 5,000 and an activity end of 3,000 gives 3,000.
        endTime = endTime > activityEndTime ? activityEndTime : endTime;
        ClearTimeID();
        var delay = endTime - DateControl.getTimeMillis();
        _model.battleTime.setString(TimeUtils.getTimeStringByMillis(delay));
        // If the end has already passed, only the single text update above is made and no interval
        // is set.
        if (endTime > DateControl.getTimeMillis())
        {
            timeID = this.setInterval((id) =>
            {
                delay = endTime - DateControl.getTimeMillis();
                if (delay < 0)
                {
                    ClearTimeID();
                    ShowRewardStage();
                    _model.battleTime.setString(TimeUtils.getTimeStringByMillis(0));
                    return;
                }
                _model.battleTime.setString(TimeUtils.getTimeStringByMillis(delay));
            }, 1000);
        }
    }
    //剧情2
    private void ShowRewardStage()
    {
        // Sets the reward stage without animation. The play button becomes claim or retry, and
        // pressing it goes through OnClickPlay, which sends the claim for either result.
        currStage = Stage.Reward;
        // A tie counts as a win because of >=; for example 80 vs 80 is a win and 79 vs 80 is not.
        var isWin = pkData.currRoundScore >= this.hme.pk.GetRobotScore();
        _model.left.transform.localPosition = GetIconPos(true, joinOffect);
        _model.right.transform.localPosition = GetIconPos(false, joinOffect);
        _model.Text_title.setString(isWin ? GTextEnum.Pk_dse_5 : GTextEnum.Pk_dse_6);
        _model.Text_dce.setString(isWin ? GTextEnum.Pk_dse_8 : GTextEnum.Pk_dse_7);
        RushName();
        _model.Slider.setActive(true);
        this.sliderGroup.alpha = 1;
        RushSldierAnim();
        RushLastKing();

        _model.Button_join.setActive(false);
        _model.Button_Play.transform.localScale = Vector3.one;
        _model.Button_Play.setActive(true);
        _model.Button_PlayText.setString(isWin ? GTextEnum.Text_claim : GTextEnum.ReTry);
        _model.startTime.setString("");
        _model.battleTime.setString(TimeUtils.getTimeStringByMillis(0));
        //真正开启领奖按钮
        RushReward();
        RushModelAnim();




    }

    private void BattingToReward()
    {

    }

    /// <summary>
    /// Sets the title and description for the not-joined and battle stages; ShowRewardStage sets
    /// its own texts, so the reward stage changes nothing here.
    /// </summary>
    private void RushTitle(Stage stage)
    {
        if (stage == Stage.NoJoin)
        {
            _model.Text_title.setString(GTextEnum.Pk_dse_1);
            _model.Text_dce.setString(GTextEnum.Pk_dse_2);
            return;
        }
        if (stage == Stage.Battle)
        {
            _model.Text_title.setString(GTextEnum.Pk_dse_1);
            _model.Text_dce.setString(GTextEnum.Pk_dse_4);
        }
    }

    /// <summary>
    /// Shows both names and avatars; the opponent's avatar and name come from the rank config of
    /// the robot found through pkData.robotId.
    /// </summary>
    private void RushName()
    {
        LoadLeftIcon();
        _model.leftNameBg.setActive(true);
        _model.leftName.setString(GGameUtils.SubName(hme.role.name));

        _model.rightNameBg.setActive(true);
        var rankConfig = GRobotRankConfig.getG(GPkRobotConfig.getG(pkData.robotId).robtRankID);
        _model.rightIcon.load(rankConfig.avatar);
        _model.rightName.setString(rankConfig.name);

        _model.rightAnim.setActive(false);
    }
    void LoadLeftIcon()
    {
        HGameC.playerUtil.SetHeadImg(_model.leftIcon.imageLoader, _model.leftIcon.transform.sizeDelta);
    }
    /// <summary>
    /// Chooses the crowned side from two scores. On a tie both crowns hide and both icons return to
    /// scale 1 at once, even when isAnim is set.
    /// </summary>
    private void RushKing(long left, long right, bool isAnim)
    {
        if (left > right)
        {
            this.RushKing(_model.left.transform, _model.leftking.transform, _model.right.transform, _model.rightking.transform, isAnim);
        }
        else if (left < right)
        {
            this.RushKing(_model.right.transform, _model.rightking.transform, _model.left.transform, _model.leftking.transform, isAnim);
        }
        else
        {
            _model.leftking.setActive(false);
            _model.rightking.setActive(false);
            _model.left.transform.localScale = _model.right.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// The winner ends at scale 1.1 with its crown and the loser at scale 1 without one. With
    /// isAnim, the loser shrinks and loses its crown first, then the winner grows and gains its
    /// crown.
    /// </summary>
    private void RushKing(Transform winRoot, Transform winKing, Transform loseRoot, Transform loseKing, bool isAnim)
    {
        if (!isAnim)
        {

            winRoot.localScale = Vector3.one * 1.1f;
            winKing.gameObject.SetActive(true);
            loseRoot.localScale = Vector3.one;
            loseKing.gameObject.SetActive(false);
            return;
        }
        Sequence sequence = DOTween.Sequence();
        sequence.AppendInterval(0.1f);
        sequence.Append(loseRoot.DOScale(1, 0.3f));
        sequence.AppendCallback(() =>
        {
            loseKing.gameObject.SetActive(false);
        });
        sequence.AppendInterval(0.1f);
        sequence.Append(winRoot.DOScale(1.1f, 0.3f));
        sequence.AppendCallback(() =>
        {
            winKing.gameObject.SetActive(true);
        });

    }

    /// <summary>
    /// Animates the bar and both counts from the saved scores to the current ones: after a 1 s
    /// wait, the ratio and both counts tween together for 1 s. The player's share is mapped into
    /// 0.3–0.7 so neither side fills the bar, and a zero total keeps 0.5. Example: saved 30 vs 70
    /// gives 0.3 + 0.4×0.3 = 0.42, and current 60 vs 40 gives 0.54, so the bar moves from 0.42 to
    /// 0.54.
    /// </summary>
    private void RushSldierAnim()
    {
        //加载数字
        float lastRat = 0.5f;
        float rat = 0.5f;
        long lastMyScore = (int)HGameC.playerSave.getStringLong(lastMyScoreKey);
        long lastRobotScore = (int)HGameC.playerSave.getStringLong(lastRobotScoreKey);
        float sum = (float)lastMyScore + (float)lastRobotScore;
        // With a zero saved total, the bar and labels are not moved here; only the label texts are
        // set.
        if (sum != 0)
        {
            lastRat = Mathf.Lerp(0.3f, 0.7f, ((float)lastMyScore) / sum);
            this.RushSliderAndPos(_model.leftCount, _model.rightCount, lastRat);
        }
        _model.leftCount.setString(lastMyScore.ToString());
        _model.rightCount.setString(lastRobotScore.ToString());

        var robotScore = this.hme.pk.GetRobotScore();
        sum = (float)pkData.currRoundScore + (float)robotScore;
        if (sum != 0)
        {
            rat = Mathf.Lerp(0.3f, 0.7f, ((float)pkData.currRoundScore) / sum);
        }
        var sequence = DOTween.Sequence();
        sequence.AppendInterval(1);
        sequence.Append(DOTween.To(() => lastRat,
            value =>
            {
                RushSliderAndPos(_model.leftCount, _model.rightCount, value);
            }, rat, 1f).SetEase(Ease.OutCubic));
        sequence.Join(DOTween.To(() => lastMyScore,
            value =>
            {
                _model.leftCount.setString(Mathf.RoundToInt(value).ToString());
            }, pkData.currRoundScore, 1.0f).SetEase(Ease.OutCubic));
        sequence.Join(DOTween.To(() => lastRobotScore,
            value =>
            {
                _model.rightCount.setString(Mathf.RoundToInt(value).ToString());
            }, robotScore, 1.0f).SetEase(Ease.OutCubic));
    }
    /// <summary>
    /// Sets the bar value and moves both count labels along x with it. Example with a sliderX of
    /// 400: rat 0.5 puts the labels at -100 and 100, and rat 0.7 puts them at -60 and 140; they
    /// always stay sliderX/2 apart.
    /// </summary>
    void RushSliderAndPos(UIText leftTran, UIText rightTran, float rat)
    {
        var newPos = (rat - 1) / 2 * sliderX;
        var pos = leftTran.transform.localPosition;
        pos.x = newPos;
        leftTran.transform.localPosition = pos;

        newPos = rat / 2 * sliderX;
        pos = rightTran.transform.localPosition;
        pos.x = newPos;
        _model.Slider.value = rat;
        rightTran.transform.localPosition = pos;
    }

    /// <summary>
    /// Stops the shared countdown interval if one is running and marks the handle as free.
    /// </summary>
    void ClearTimeID()
    {
        if (timeID > 0f)
        {
            this.clearInterval(timeID);
            timeID = -1;
        }
    }

    private void RushReward()
    {
        // Shows the reward amount for the current contest level in shortened form.
        _model.reward.setString(NumberUtil.SimplifyNumberLength(GetRewardCount(pkData.level)));
    }
    /// <summary>
    /// Finds the reward id in the section table by function id, then by the given level, then by
    /// the player's levelLevel.
    /// </summary>
    public int GetRewardId(int rand)
    {
        var lv = this.hme.hrole.getHPartData().levelLevel;
        return GPkLevelConfig.scoreSectionTool.sectionToolDic.get((int)_functionId).get(rand).get(lv);
    }
    /// <summary>
    /// Uses the same lookup as GetRewardId, then returns the count of the first item the reward
    /// config shows.
    /// </summary>
    public int GetRewardCount(int rand)
    {
        var lv = this.hme.hrole.getHPartData().levelLevel;
        var id = GPkLevelConfig.scoreSectionTool.sectionToolDic.get((int)_functionId).get(rand).get(lv);
        return RewardConfig.get(id).getShowItems()[0].num;
    }
    #region 消息解析
    //消息解析
    private void OnClickClose()
    {
        // In the reward stage, closing claims first; offline it only hides. The screen hides
        // after 1.5 s unless the reply arrives, and the reply then hides it after the reward
        // display.
        if (currStage == Stage.Reward)
        {//奖励阶段不直接关闭了
            if (!HGameC.player.hsystem.checkOnline())
            {
                base.hide();
                return;
            }
            // Only the first close click arms the fallback hide; later clicks reuse the same
            // timeout.
            if (this.closeID < 0)
            {
                this.closeID = this.setTimeOut(this.hide, 1500);
            }
            this.isWillToClose = true;
            // In the reward stage this sends the claim; OnRewardBack then cancels the fallback
            // hide and finishes the close.
            this.OnClickPlay();
            return;
        }
        base.hide();
    }
    private void OnClickDetail()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", (int)FunctionId.pk);
    }

    /// <summary>
    /// Sends the join request only when the player is online, outside the 100 ms throttle, has
    /// enough currency for the level cost and is past the next allowed join time. With too little
    /// currency it opens the shop instead. The result arrives through OnJoinBack.
    /// </summary>
    private void OnClickJoin()
    {
        if (!HGameC.player.hsystem.checkOnline())
        {
            return;
        }
        if (!_clickTimePassData.isOver())
        {
            return;
        }
        // The throttle restarts before the later checks, so a click that opens the shop also
        // blocks the next 100 ms.
        _clickTimePassData.reStart();

        if (levelConfig.cost != null && !HGameC.player.hrole.hasCurrency((int)levelConfig.cost.key, levelConfig.cost.value))
        {
            HGameUI.shop.Open();
            return;
        }
        if (DateControl.getTimeMillis() < pkData.nextCanJoinTime)
        {
            return;
        }
        PkJoinRequest.create((int)_functionId).send();
        EventTracker.Instance().Add("function_id", (int)FunctionId.pk).Add("lv_id", this.hme.hrole.getHPartData().levelLevel).LogEventThinkData("join_competition");

    }

    /// <summary>
    /// Saves the current scores first, so the slider and crowns in the join transition start from
    /// them.
    /// </summary>
    private void OnJoinBack()
    {
        this.SaveLastData();
        this.NoJoinToBatting();
    }
    /// <summary>
    /// In battle it starts a game level. Otherwise, when online, it sends the claim with the robot
    /// score; the reward count and result are captured before sending because OnRewardBack reads
    /// them when the reply arrives.
    /// </summary>
    private void OnClickPlay()
    {
        if (currStage == Stage.Battle)
        {
            this.hme.hrole.enterMainLevel(null);
            return;
        }
        if (!HGameC.player.hsystem.checkOnline())
        {
            return;
        }
        lastRewardCount = GetRewardCount(pkData.level);
        lastReslt = pkData.currRoundScore >= this.hme.pk.GetRobotScore();
        PkGotRewardRequest.create((int)_functionId, (int)this.hme.pk.GetRobotScore()).send();
        var rewardId = GetRewardId(pkData.level);
        EventTracker.Instance().Add("function_id", (int)FunctionId.pk)
            .Add("competition_result", lastReslt ? 1 : 2)
            .Add("reward_id", rewardId)
            .Add("reward_array", ItemLogUtils.GetItemArrayByReward(RewardConfig.get(rewardId).getShowItems()))
            .Add("competition_robots_score", this.hme.pk.GetRobotScore())
            .Add("competition_player_score", this.pkData.currRoundScore)
            .Add("round_id", this.pkData.level)
            .Add("lv_id", this.hme.hrole.getHPartData().levelLevel).LogEventThinkData("emigrated_pkcompetition_phase_finish");
    }

    /// <summary>
    /// Handles the claim reply and cancels the fallback hide from OnClickClose. On a win the
    /// characters react, and after 1 s the coin popup opens; when the popup closes, the screen
    /// either hides (close was pressed) or returns to not joined. On a loss it hides at once when
    /// closing, or else returns to not joined after 1 s.
    /// </summary>
    private void OnRewardBack()
    {
        this.clearTimeOut(this.closeID);
        this.closeID = -1;
        if (this.lastReslt)
        {
            _model.nv.gameObject.GetComponent<Animator>().Play("kaixin");
            _model.nan.gameObject.GetComponent<Animator>().Play("jusang");
            this.setTimeOut(() =>
            {
                var datas = new SList<ItemData>();
                // The coin amount shown is lastRewardCount, captured before the request, not
                // reread from the config.
                datas.add(this.hme.hbag.createItem((int)GameConfig.MasterID.coin, this.lastRewardCount));
                HGameUI.awesomeItem.show(datas);
                HGameUI.awesomeItem.setHideOverCall(() =>
                {
                    if (this.isWillToClose)
                    {
                        isWillToClose = false;
                        this.hide();
                        return;
                    }
                    this.RewardToNoJoin();
                });
            }, 1000);
        }
        else
        {
            if (this.isWillToClose)
            {
                this.hide();
                this.isWillToClose = false;
                return;
            }
            this.setTimeOut(() =>
            {
                this.RewardToNoJoin();

            }, 1000);
        }
    }
    void SaveLastData()
    {
        // Stores the current scores as the starting point for the next slider and crown
        // animations.
        HGameC.playerSave.setStringLong(lastMyScoreKey, pkData.currRoundScore);
        HGameC.playerSave.setStringLong(lastRobotScoreKey, this.hme.pk.GetRobotScore());
    }
    void ButtonClick(bool isAnim)
    {
        // Turns the press tween of both buttons on or off; the transitions turn it off while the
        // mask is up.
        _model.Button_join.getPointer().IsShowClickTween(isAnim);
        _model.Button_Play.getPointer().IsShowClickTween(isAnim);
    }

    void RushModelAnim()
    {
        // Cross-fades both characters into the clip for the current stage. In the reward stage it
        // also recomputes lastRewardCount and lastReslt, and the two clips swap sides depending on
        // the result.
        var leftAnimator = _model.nv.gameObject.GetComponent<Animator>();
        var rightAnimator = _model.nan.gameObject.GetComponent<Animator>();
        if (currStage == Stage.NoJoin)
        {
            leftAnimator.CrossFade("daiji", 0.2f);
            rightAnimator.CrossFade("daiji", 0.2f);
        }
        else if (currStage == Stage.Battle)
        {
            leftAnimator.CrossFade("changge", 0.2f);
            rightAnimator.CrossFade("changge", 0.2f);
        }
        else if(currStage == Stage.Reward)
        {
            this.lastRewardCount = GetRewardCount(pkData.level);
            this.lastReslt = pkData.currRoundScore >= this.hme.pk.GetRobotScore();
            if (this.lastReslt)
            {
                leftAnimator.CrossFade("kaixin", 0.2f);
                rightAnimator.CrossFade("jusang", 0.2f);
            }
            else
            {
                leftAnimator.CrossFade("jusang", 0.2f);
                rightAnimator.CrossFade("kaixin", 0.2f);
            }
        }
    }

    #endregion

    /// <summary>
    /// Screen stages; currStage decides the button behaviour in OnClickPlay and OnClickClose and
    /// the character clips in RushModelAnim.
    /// </summary>
    private enum Stage
    {
        NoJoin,//左右中轴对称
        Battle,//左移
        Reward,
    }
}

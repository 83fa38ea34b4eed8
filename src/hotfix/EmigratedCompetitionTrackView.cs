/*
 * Clones a template UI element into one race-track row and moves a ship along the line from the
 * start point to the end point in proportion to score, with a name, avatar, spine figure, rank
 * badge and reward box for a player or a robot. SetTrackId must run before SetData, because
 * SetData and every position, reward and animation lookup read the group config, function id and
 * track id it stores. SetData draws the row at the score and rank from the view cache. PlayShipAni
 * then tweens to the current score and, if the rank changed, shrinks the box and badge and regrows
 * them for the new rank. Dispose kills running tweens, destroys the clone and any bonus icon, and
 * disposes both spine tools.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UXExtension;

namespace hotfix;

public class EmigratedCompetitionTrackView
{
    /// <summary>
    /// The cloned row, not the template passed to the constructor; Dispose destroys it.
    /// </summary>
    private UIElement_emigratedCompetitionTrackView _uiElement;

    /// <summary>
    /// Read once when the view is created, so this row keeps that player reference.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private int _trackId;
    private int _functionId;

    /** 当前组配置 */
    private GEmigratedCompetitionGroupConfig _groupConfig;

    /** 玩家单位数据 */
    private EmigratedCompetitionMemberData _memberData;

    /** 人物终点位置 */
    private Vector2 _endPosition;

    /** 人物起始位置 */
    private Vector2 _startPosition;

    /** 缓存当前奖励等级 */
    private int _rank;

    /** 缓存曾经的奖励等级 */
    private int _viewBeforeRank;

    /** 缓存曾经的分数 */
    private int _viewBeforeScore;

    /** 领取奖励回调 */
    private Action _openRewardHandler;

    /** npc形象 */
    private GameSkeletonGraphicTool _showSpinTool;

    /** 宝箱npc形象 */
    private GameSkeletonGraphicTool _spineGiftTool;

    /// <summary>
    /// The label color read from the prefab in the constructor, used for every rank except 1.
    /// </summary>
    private Color _starRankTextColor;

    /// <summary>
    /// Parsed from a fixed hex literal in the constructor and used only for the rank 1 label.
    /// </summary>
    private Color _firstRankTextColor;

    /** 默认头像偏移位置 */
    private Vector2 _headStartPos;

    /** 宝箱初始缩放 */
    private Vector2 _giftStartScale;

    /** 头像tween */
    private Tweener _openTweener;

    /** 宝箱tween */
    private Sequence _giftSequence;

    /// <summary>
    /// Created on demand by PlayBonusAnim and destroyed when its fly-in ends or in Dispose.
    /// </summary>
    private GameObject bonusObj;

    /// <summary>
    /// Start and end points, label color and (through InitAni) head position and gift scale are
    /// read before any animation changes them, because later tweens use these values as targets.
    /// </summary>
    public EmigratedCompetitionTrackView(UIElement uiElement)
    {
        _uiElement = CreateTrackView(uiElement);
        _startPosition = _uiElement.startPoint.transform.localPosition;
        _endPosition = _uiElement.endPoint.transform.localPosition;
        _uiElement.Button_gift.click = OnButtonGiftClick;
        _showSpinTool = new GameSkeletonGraphicTool(_uiElement.showSpine);
        _spineGiftTool = new GameSkeletonGraphicTool(_uiElement.spineGift);
        _starRankTextColor = _uiElement.Text_rank.text.color;
        ColorUtility.TryParseHtmlString("#FD7201", out _firstRankTextColor);
        InitAni();
    }

    public void RegisterHandler(Action openRewardHandler)
    {
        _openRewardHandler = openRewardHandler;
    }

    public void Dispose()
    {
        // The bonus icon is parented outside the row, so destroying the row would not remove it.
        if (bonusObj != null)
        {
            GameObject.Destroy(bonusObj);
            bonusObj = null;
        }

        // Unity's overloaded null check also skips a row object that is already destroyed.
        if (_uiElement.gameObject != null)
        {
            GameObject.Destroy(_uiElement.gameObject);
        }

        _openRewardHandler = null;
        ClearGiftTweener();
        ClearOpenTweener();
        _showSpinTool.Dispose();
        _showSpinTool = null;
        _spineGiftTool.Dispose();
        _spineGiftTool = null;
    }

    private UIElement_emigratedCompetitionTrackView CreateTrackView(UIElement uiElement)
    {
        // The copy gets the template's parent, so each track row becomes a sibling of the
        // template.
        var trackObj = GameObject.Instantiate(uiElement.gameObject, uiElement.transform.parent);
        var view = new UIElement_emigratedCompetitionTrackView();
        view.init(trackObj);
        return view;
    }

    /** 是否显示奖励界面 */
    public void SetActive(bool b)
    {
        _uiElement.setActive(b);
    }

    /** 点击进度板子上的箱子 */
    private void OnButtonGiftClick()
    {
        // Reward id comes from function id, current one-based rank and group level; the tips are
        // anchored to the gift button.
        var rewardConfig = RewardConfig.get(hme.emigratedCompetition.GetRankReward(_functionId, _rank, _groupConfig.groupLv));
        HGameUI.itemTips.showTips(HGameUI.emigratedCompetition, rewardConfig.items, _uiElement.Button_gift.gameObject);
    }

    /** 设置组，和该组下这个界面的id */
    public void SetTrackId(int functionId, int trackId, GEmigratedCompetitionGroupConfig groupConfig, float duration)
    {
        _functionId = functionId;
        _trackId = trackId;
        _groupConfig = groupConfig;
    }

    /** 初始设置 */
    public void SetData(EmigratedCompetitionMemberData memberData, int rank, bool isInit)
    {
        // The server rank is zero-based, so server 0 becomes rank 1 here.
        _memberData = memberData;
        // 计算名次,服务器传过来的数据是从0开始的
        _rank = rank + 1;
        // The cached score and rank are what the player last saw, so the row first appears in that
        // state and PlayShipAni animates from it.
        var view = hme.emigratedCompetition.GetViewOpenBeforeDataByTrack(_functionId, _trackId);
        _viewBeforeScore = view.Score;
        _viewBeforeRank = view.Rank;
        // 显示相关板子
        if (_memberData.type == 2)
        {
            // 刷新机器人信息
            RefreshRobotInfo();
            _uiElement.image_bg_player.setActive(false);
            _uiElement.image_bg_robot.setActive(true);
            _uiElement.meRoot.setActive(false);
            _uiElement.effect_track_own.setActive(false);
        }
        else
        {
            // 刷新玩家数据
            RefreshOwnerInfo();
            _uiElement.image_bg_player.setActive(true);
            _uiElement.image_bg_robot.setActive(false);
            _uiElement.meRoot.setActive(true);
            _uiElement.effect_track_own.setActive(true);
        }

        // 设置位置
        _uiElement.playerRoot.transform.localPosition = GetShipPositionByScore(_viewBeforeScore);

        // With isInit the server rank is replaced by 1, and that value feeds RefreshBonus, reward
        // lookups and PlayShipAni.
        _rank = isInit ? 1 : _rank;
       
        // Badge and box use the old rank so that a later rank change can be animated; the bonus
        // badge already uses the current rank.
        RefreshRank(_viewBeforeRank);
        RefreshGift(_viewBeforeRank);
        RefreshBonus(_rank);
        SetFx(true);
        // Odd track ids show bg2 and even ones bg1, for example 3 % 2 = 1 shows bg2; bg1 reads
        // bg2's state, so this order matters.
        _uiElement.bg2.setActive(_trackId % 2 > 0);
        _uiElement.bg1.setActive(!_uiElement.bg2.gameObject.activeSelf);
    }

    private void SetFx(bool isIdle)
    {
        if (isIdle)
        {
            _uiElement.fx_idle.setActive(true);
            _uiElement.fx_run.setActive(false);
        }
        else
        {
            _uiElement.fx_idle.setActive(false);
            _uiElement.fx_run.setActive(true);
        }
    }

    /** 根据分数获取船相关点位置 */
    private Vector2 GetShipPositionByScore(int score)
    {
        // Scores above maxScore are clamped, then mapped linearly: with maxScore 200 and score 50,
        // t = 0.25 and the ship sits a quarter of the way from start to end.
        if (score > _groupConfig.maxScore)
        {
            score = _groupConfig.maxScore;
        }

        var t = (float) score / _groupConfig.maxScore;
        var ve2 = (_endPosition - _startPosition) * t;
        return new Vector2(_startPosition.x + ve2.x, _startPosition.y + ve2.y);
    }

    /** 船动的方法 */
    private void ShipPlayForward(float duration, Action callback)
    {
        // The ship is snapped back to the cached score first, so every call replays the whole
        // move.
        _uiElement.playerRoot.transform.localPosition = GetShipPositionByScore(_viewBeforeScore);
        // Run animation and run effect start only when the score grew; with an equal score the
        // tween still runs and ends back on idle.
        if (_memberData.score > _viewBeforeScore)
        {
            _showSpinTool.NpcSpinePlayAni(GetRunAnim(), true);
            SetFx(false);
        }

        _uiElement.playerRoot.transform.DOLocalMove(GetShipPositionByScore(_memberData.score), duration).OnComplete(() =>
        {
            _showSpinTool.NpcSpinePlayAni(GetIdleAnim(), false);
            callback?.Invoke();
            SetFx(true);
        });
    }

    /** 刷新名称,形象,分数 */
    private void RefreshRobotInfo()
    {
        // If the robot id has no config, an error is logged and name, avatar, score and spine keep
        // their previous content.
        var robotConfig = GRobotRankConfig.getG(_memberData.robotId);
        if (robotConfig == null)
        {
            Ctrl.errorLog("机器人不存在： " + _memberData.robotId);
            return;
        }

        _uiElement.Text_name.setString(robotConfig.name);
        _uiElement.Image_head.load(robotConfig.avatar);
        if (_groupConfig.robotNpcId > 0)
        {
            _showSpinTool.ShowNpc(_groupConfig.robotNpcId, GetIdleAnim());
        }

        _uiElement.Text_score.setString(_memberData.score.ToString());
    }

    /** 刷新名称,形象,分数 */
    private void RefreshOwnerInfo()
    {
        _uiElement.Text_name.setString(hme.role.name);
        HGameC.playerUtil.SetHeadImg(_uiElement.Image_head.imageLoader, new Vector2(150, 150));
        if (_groupConfig.playerNpcId > 0)
        {
            _showSpinTool.ShowNpc(_groupConfig.playerNpcId, GetIdleAnim());
        }

        _uiElement.Text_score.setString(_memberData.score.ToString());
    }

    private string GetIdleAnim()
    {
        return _memberData.type == 1 ? _groupConfig.playerIdleAnim : _groupConfig.robotIdleAnim;
    }

    private string GetRunAnim()
    {
        return _memberData.type == 1 ? _groupConfig.playerRunAnim : _groupConfig.robotRunAnim;
    }

    /** 刷新箱子形象 */
    private void RefreshGift(int rank, bool isAni = false)
    {
        // giftNpcId is indexed by rank - 1, and the length check skips ranks past its end; with
        // three entries rank 3 uses index 2.
        if (_groupConfig.giftNpcId.Length >= rank)
        {
            var npcId = _groupConfig.giftNpcId[rank - 1];
            if (npcId > 0)
            {
                _spineGiftTool.ShowNpc(npcId, GetGiftAnim());
            }
        }
    }

    /** 刷新名称表情 */
    private void RefreshRank(int rank)
    {
        // Ranks that have an entry in rankIcon hide the text badge, so only ranks beyond that list
        // show text; with three icons, rank 4 shows "4th".
        if (_groupConfig.rankIcon.Length >= rank)
        {
            _uiElement.rank.setActive(false);
            return;
        }

        _uiElement.rank.setActive(true);
        _uiElement.Text_rank.setString(EmigratedCompetitionUtil.GetRankStr(rank));
        _uiElement.Text_rank.text.color = rank == 1 ? _firstRankTextColor : _starRankTextColor;
    }

    /** 刷新设置箱子动画 */
    private string GetGiftAnim()
    {
        //机器人：一直idle
        if (_memberData.type == 2)
        {
            return _groupConfig.giftIdleAnim;
        }

        // Player boxes switch to the can-receive animation once the score reaches maxScore.
        return _memberData.score >= _groupConfig.maxScore ? _groupConfig.giftCanReceiveAnim : _groupConfig.giftIdleAnim;
    }

    /** 设置useui上的动效参数 */
    private void InitAni()
    {
        _headStartPos = _uiElement.avta4.transform.anchoredPosition;
        _giftStartScale = _uiElement.spineGift.transform.localScale;
    }

    private void ClearOpenTweener()
    {
        // Only a playing tweener is killed; its OnKill callback clears the field.
        if (_openTweener != null && _openTweener.IsPlaying())
        {
            _openTweener.Kill();
        }
    }

    /** 清除动画 */
    private void ClearGiftTweener()
    {
        if (_giftSequence != null && _giftSequence.IsPlaying())
        {
            _giftSequence.Kill();
        }
    }

    /** 播放头像动效 */
    public void PlayerHeadAni(float duration)
    {
        // Box and badge are hidden by zero scale while the head drops to y = -88 and tweens back
        // to its cached position.
        _uiElement.spineGift.transform.localScale = Vector2.zero;
        _uiElement.rank.transform.localScale = Vector2.zero;
        ClearOpenTweener();
        _uiElement.avta4.transform.anchoredPosition = new Vector2(_headStartPos.x, -88);
        _openTweener = _uiElement.avta4.transform.DOAnchorPos(_headStartPos, duration).OnKill(() => { _openTweener = null; }
        );
    }

    /** 播放领取offlinerward动画,只会有一个播放 */
    public void PlayRankRewardInitAni(int index)
    {
        // Both are hidden for every row, and only a type 1 row restores them, opens the reward
        // tips and plays the bonus animation.
        _uiElement.spineGift.transform.localScale = Vector2.zero;
        _uiElement.rank.transform.localScale = Vector2.zero;
        if (_memberData.type == 1)
        {  
            _uiElement.spineGift.setActive(true);
            _uiElement.spineGift.transform.localScale = _giftStartScale;
            _uiElement.rank.transform.localScale = Vector2.one;
            OnButtonGiftClick();
            PlayBonusAnim(_rank);
        }

        _uiElement.Button_gift.setActive(_memberData.type == 1);
    }

    /** 播放领取奖励动画 */
    public void PlayRankRewardAni(int index,float duration = 0.5f)
    {
        ClearGiftTweener();
        _uiElement.spineGift.transform.localScale = Vector2.zero;
        _uiElement.rank.transform.localScale = Vector2.zero;
        // 领取奖励后原位置脱离并放大到100%
        _uiElement.Button_gift.setActive(true);
        // Box and badge grow together; the start is delayed by index × 0.2 s, so index 3 starts
        // 0.6 s later and the rows follow one another.
        _giftSequence = DOTween.Sequence();
        _giftSequence.Join(_uiElement.spineGift.transform.DOScale(_giftStartScale, duration));
        _giftSequence.Join(_uiElement.rank.transform.DOScale(Vector2.one, duration));
        _giftSequence.SetDelay(index * 0.2f).OnStart(() => { _uiElement.spineGift.setActive(true); }).OnKill(() => { _giftSequence = null; });
    }

    /** 播放缩小动效 */
    public void PlayRankRewardZooInAni(Action callback)
    {
        ClearGiftTweener();
        _uiElement.spineGift.transform.localScale = _giftStartScale;
        _uiElement.rank.transform.localScale = Vector2.one;
        var timeZoomIn = 0.5f;
        // The reverse of PlayRankRewardAni with a fixed 0.5 s; the callback runs once both have
        // shrunk.
        _giftSequence = DOTween.Sequence();
        _giftSequence.Join(_uiElement.spineGift.transform.DOScale(Vector2.zero, timeZoomIn));
        _giftSequence.Join(_uiElement.rank.transform.DOScale(Vector2.zero, timeZoomIn));
        _giftSequence.SetDelay(0).OnStart(() => { _uiElement.spineGift.setActive(true); }).OnComplete(() => { callback?.Invoke(); }).OnKill(() => { _giftSequence = null; });
    }

    /** 播放船动效 */
    public void PlayShipAni(float duration, bool isBonusAnim = true)
    {
        ShipPlayForward(duration, () =>
        {
            // With an unchanged rank the box and badge are refreshed at once; otherwise the cached
            // rank is updated, the old box shrinks, and the new one regrows in 0.3 s with no
            // delay.
            if (_rank == _viewBeforeRank)
            {
                RefreshGift(_rank);
                RefreshRank(_rank);
                return;
            }

            _viewBeforeRank = _rank;
            PlayRankRewardZooInAni(() =>
            {
                RefreshGift(_rank);
                RefreshRank(_rank);
                PlayRankRewardAni(0, 0.3f);
            });
        });
    }

    /** 当前分数是否高于显示分数 */
    public bool IsNeedShipAni()
    {
        return _memberData.score > _viewBeforeScore;
    }

    private void RefreshBonus(int rank)
    {
        // The bonus badge appears only for rank 1 when the group has enhanceShow set.
        if (rank == 1 && _groupConfig.enhanceShow)
        {
            _uiElement.Bonus.setActive(true);
        }
        else
        {
            _uiElement.Bonus.setActive(false);
        }
    }

    private void PlayBonusAnim(int rank)
    {
        if (!_groupConfig.enhanceShow)
        {
            return;
        }

        // The box must be active; for player rows PlayRankRewardInitAni activates it just before
        // calling here.
        if (rank == 1 && _uiElement.spineGift.gameObject.activeSelf)
        {
            if (bonusObj == null)
            {
                bonusObj = new GameObject("emigratedBonus");
                var imageLoader = bonusObj.AddComponent<ImageLoader>();
                imageLoader.setAutoNativeSize(true);
                imageLoader.load(_groupConfig.infiniteIcon);
            }

            // The icon is attached two levels above the row so it can fly across rows; scale and
            // position are then reset to local zero.
            bonusObj.transform.parent = _uiElement.gameObject.transform.parent.transform.parent;
            bonusObj.transform.localScale = Vector3.zero;
            bonusObj.transform.localPosition = Vector3.zero;
            // The icon pops to 1.2× and back in 0.2 s each, flies 0.5 s to the gift button in
            // world space, and then box and badge pulse 1.2× from their current scale.
            bonusObj.transform.DOScale(Vector3.one * 1.2f, 0.2f).onComplete += () =>
            {
                bonusObj.transform.DOScale(Vector3.one, 0.2f).onComplete += () =>
                    {
                        bonusObj.transform.DOMove(_uiElement.Button_gift.transform.position, 0.5f).onComplete += () =>
                        {
                            var giftScale = _uiElement.spineGift.transform.localScale;
                            var rankScale = _uiElement.rank.transform.localScale;
                            _uiElement.spineGift.transform.DOScale(giftScale * 1.2f, 0.2f);
                            _uiElement.rank.transform.DOScale(rankScale * 1.2f, 0.2f).onComplete += () =>
                            {
                                _uiElement.spineGift.transform.DOScale(giftScale, 0.2f);
                                _uiElement.rank.transform.DOScale(rankScale, 0.2f);
                            };
                            // The icon is destroyed as soon as the pulse starts, not after it
                            // ends.
                            GameObject.Destroy(bonusObj);
                            bonusObj = null;
                        };
                    };
            };
        }
    }
}

/*
 * Represents one avatar on the race track. SetData binds a member, derives its displayed rank,
 * loads the score and rank cached for its track before the view opened, shows either a robot head
 * or the owner's head, and maps the old and new scores to way indices. SetBeforePosition places
 * the avatar at the old index and claims a seat there. PlayForwardAni hops it index by index to
 * the new one, reclaiming a seat at the destination when the sequence starts. The show-in scale
 * animation and the forward animation share one sequence field, so starting either kills the
 * other.
 */
using DG.Tweening;
using ShineEngine;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class NewEmigratedCompetitionPlayerView
    {
        public HPlayer hme = HGameC.player;

        private UIElement_newEmigratedCompetitionPlayer _uiElement;
        public EmigratedCompetitionMemberData _memberData;
        private int _functionId;
        public int _rank;
        public int TrackId => _trackId;
        private int _trackId;
        private int _viewBeforeRank;
        private int _viewBeforeScore;
        private NewEmigratedCompetitionWay _wayTool;
        private GEmigratedCompetitionGroupConfig _groupConfig;
        /// <summary>
        /// Range for the random root offset used when a point's center is taken: x within ±30 and y
        /// within 0 to 20.
        /// </summary>
        private Vector2 _robotPosOffset = new Vector2(30, 20);
        /// <summary>
        /// 动效开始前对应的方格坐标
        /// </summary>
        public int BeforeWayIndex;
        /// <summary>
        /// 动效结束后对应的方格坐标
        /// </summary>
        public int NowWayIndex;
        /// <summary>
        /// Duration of each hop's move and of the final fade in PlayForwardAni.
        /// </summary>
        private float _openDuration = .3f;
        private CanvasGroup _rootCanvasGroup;
        private Sequence _openSequence;
        private Vector2 _startRootPosition;


        /// <summary>
        /// The CanvasGroup on the root drives the fade-out at the finish and is reset to opaque
        /// before positioning and animating.
        /// </summary>
        public NewEmigratedCompetitionPlayerView(UIElement_newEmigratedCompetitionPlayer playerPrefab, NewEmigratedCompetitionWay wayTool)
        {
            _uiElement = CreateTrackView(playerPrefab);
            _wayTool = wayTool;
            _rootCanvasGroup = _uiElement.root.transform.GetComponent<CanvasGroup>();
        }

        public void Dispose()
        {
           
        }

        /// <summary>
        /// Clones the prefab under the prefab's own parent, so all avatars share one container and
        /// their sibling order sets draw order.
        /// </summary>
        private UIElement_newEmigratedCompetitionPlayer CreateTrackView(UIElement uiElement)
        {
            GameObject go = GameObject.Instantiate(uiElement.gameObject, uiElement.transform.parent);
            UIElement_newEmigratedCompetitionPlayer uiItem = new UIElement_newEmigratedCompetitionPlayer();
            uiItem.init(go);
            return uiItem;
        }

        public void SetActive(bool b)
        {
            _uiElement.setActive(b);
        }

        public void SetTrackId(int functionId, int trackId)
        {
            _functionId = functionId;
            _trackId = trackId;
        }

        /// <summary>
        /// The rank argument is zero-based, so index 2 becomes displayed rank 3. When isInit is
        /// true the displayed rank is forced to 1. Member type 2 is treated as a robot, and any
        /// other type as the owner.
        /// </summary>
        public void SetData(EmigratedCompetitionMemberData memberData, int rank, bool isInit)
        {
            _memberData = memberData;
            _rank = rank + 1;
            int lv = hme.emigratedCompetition.GetEmigratedCompetitionData(_functionId).curLv;
            // Uses the player's current level, so maxScore checks here match the level being
            // shown.
            _groupConfig = hme.emigratedCompetition.GetGroupConfigByLv(_functionId, lv);
            EmigratedCompetitionViewCache cacheData = hme.emigratedCompetition.GetViewOpenBeforeDataByTrack(_functionId, _trackId);
            _viewBeforeScore = cacheData.Score;
            _viewBeforeRank = cacheData.Rank;
            _rank = isInit ? 1 : _rank;
            _uiElement.player.setActive(false);
            _uiElement.player_other.setActive(false);
            if (_memberData.type == 2)
            {
                RefreshRobotInfo();
            }
            else
            {
                RefreshOwnerInfo();
            }

            // Both indices depend on the way tool mapping scores to points. IsNeedForwardAni and
            // PlayForwardAni rely on them.
            BeforeWayIndex = _wayTool.GetPositionByScore(_viewBeforeScore).Index;
            NowWayIndex = _wayTool.GetPositionByScore(_memberData.score).Index;
        }

        /// <summary>
        /// An avatar whose cached score had already reached maxScore is hidden. The root position
        /// is captured after ResetWayPoint.
        /// </summary>
        public void SetBeforePosition()
        {
            if (_viewBeforeScore >= _groupConfig.maxScore)
            {
                _uiElement.setActive(false);
                
            }
            else 
            {
                _uiElement.setActive(true);
            }
            // Resets the alpha because a previous forward animation may have faded the avatar out
            // at the finish.
            _rootCanvasGroup.alpha = 1;
            _uiElement.transform.localPosition = _wayTool.GetPositionByScore(_viewBeforeScore).Trans.localPosition;
            int beforeIndex = _wayTool.GetPositionByScore(_viewBeforeScore).Index;
            int nowIndex = _wayTool.GetPositionByScore(_memberData.score).Index;
            // The seat claim sets the root offset, so _startRootPosition is captured only after
            // it.
            ResetWayPoint(beforeIndex);
            _startRootPosition = _uiElement.root.transform.localPosition;
            Ctrl.localLog(_memberData.trackId + " " + _memberData.score + " " + _viewBeforeScore + " " + nowIndex + " " + beforeIndex);
            _uiElement.effect_jumpEnd.setActive(false);
            // Brings back the jump effect that PlayForwardAni moved under the way root.
            _uiElement.effect_jumpEnd.transform.setCusParent(_uiElement.transform);
        }

        /// <summary>
        /// If the robot config is missing, the error is logged and both heads stay hidden, because
        /// SetData hid them beforehand.
        /// </summary>
        private void RefreshRobotInfo()
        {
            GRobotRankConfig gConfig = GRobotRankConfig.getG(_memberData.robotId);
            if (gConfig == null)
            {
                Ctrl.errorLog("机器人不存在： " + _memberData.robotId);
                return;
            }
            _uiElement.player_other.setActive(true);
            _uiElement.Image_head.load(gConfig.avatar);
            _uiElement.other_Text_num.setString(_rank.ToString());
        }

        private void RefreshOwnerInfo()
        {
            _uiElement.player.setActive(true);
            HGameC.playerUtil.SetHeadImg(_uiElement.Image_head.imageLoader, new Vector2(110, 110));
            _uiElement.Text_num.setString(_rank.ToString());
            RefreshOwnerLastSibling();
        }

        /// <summary>
        /// Applies only to the owner: moving it to the last sibling draws it above the robots, and
        /// the root is recentered.
        /// </summary>
        public void RefreshOwnerLastSibling()
        {
            if (_memberData.type != 1)
            {
                return;
            }
            _uiElement.transform.SetAsLastSibling();
            _uiElement.root.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// True only when the avatar advances. An equal or lower index means no forward animation.
        /// </summary>
        public bool IsNeedForwardAni()
        {
            if (NowWayIndex > BeforeWayIndex)
            {
                return true;
            }
            return false;
        }

        public bool CheckIsComplete()
        {
            return _memberData.score >= _groupConfig.maxScore;
        }

        public bool CheckBeforeIdComplete()
        {
            return _viewBeforeScore >= _groupConfig.maxScore;
        }

        /// <summary>
        /// If the point's center is already claimed, the avatar sits at a random offset. Otherwise
        /// it takes the center and registers its track id. Example: two avatars at index 4; the
        /// first claims the center at (0,0) and the second lands at an offset such as (-12, 7).
        /// </summary>
        private void ResetWayPoint(int wayIndex)
        {
            // 占座
            bool isHasCenter = _wayTool.CheckCenterPoint(wayIndex);
            if (isHasCenter)
            {
                // 没位置了居中显示
                float xRan = MathUtils.randomRangeF(-_robotPosOffset.x, _robotPosOffset.x);
                float yRan = MathUtils.randomRangeF(0, _robotPosOffset.y);
                _uiElement.root.transform.localPosition = new Vector2(xRan, yRan);
            }
            else
                {
                _uiElement.root.transform.localPosition = Vector3.zero;
                _wayTool.SetCenterPoint(wayIndex, _trackId);
                // 动效期间 让当前点位在顶层显示，之后可能要重排所有点位的层级关系
                _uiElement.transform.SetAsLastSibling();
            }
            Ctrl.localLog("trackId:" + _trackId + ", wayIndex:" + wayIndex + ", hasCenter:" + isHasCenter);
        }

        /// <summary>
        /// Kills only a sequence that is playing. Its OnKill handler clears the field so a new
        /// sequence can be stored.
        /// </summary>
        public void ClearOpenTweener()
        {
            if (_openSequence != null && _openSequence.IsPlaying())
            {
                _openSequence.Kill();
            }
        }

        public void ShowAniPrepare()
        {
            _uiElement.root.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Scales the root to 1.1 over 0.3 seconds and back to 1 over 0.2 seconds, 0.5 seconds in
        /// total. Pair it with ShowAniPrepare, which starts the scale at zero.
        /// </summary>
        public void PlayShowAni(Action callback)
        {
            ClearOpenTweener();
            _openSequence = DOTween.Sequence();
            _openSequence.Append(_uiElement.root.transform.DOScale(Vector3.one * 1.1f, .3f));
            _openSequence.Append(_uiElement.root.transform.DOScale(Vector3.one, .2f));
            _openSequence.OnComplete(() =>
            {
                callback?.Invoke();
            });
            _openSequence.OnKill(() =>
            {
                _openSequence = null;
            });
        }

        /// <summary>
        /// Builds one hop per index after BeforeWayIndex. Example: Before 2 and Now 5 give hops at
        /// 0.05, 0.40 and 0.75. Each hop moves for 0.3 seconds, and within it the root rises 100
        /// over 0.14 seconds and drops 100 over the next 0.15, landing just before the move ends.
        /// </summary>
        public void PlayForwardAni(float delay, Action callback)
        {
            _rootCanvasGroup.alpha = 1;
            ClearOpenTweener();
            _openSequence = DOTween.Sequence();
            float tweenAdd = -.3f;
            for (int i = BeforeWayIndex + 1; i <= NowWayIndex; i++)
            {
                tweenAdd += .35f;
                var posData = _wayTool.GetPositionByIndex(i);
                // On landing, the effect is put back under the avatar, then moved under the way
                // root so it stays at the landing point, and toggled off and on to show again.
                _openSequence.Insert(tweenAdd, _uiElement.transform.DOLocalMove(posData.Trans.localPosition, _openDuration).OnComplete(() =>
                {
                    _uiElement.effect_jumpEnd.transform.setCusParent(_uiElement.transform);
                    _uiElement.effect_jumpEnd.transform.SetParent(_wayTool.GetRoot);
                    _uiElement.effect_jumpEnd.setActive(false);
                    _uiElement.effect_jumpEnd.setActive(true);
                }));
                _openSequence.Insert(tweenAdd, _uiElement.root.transform.DOLocalMoveY(100, 0.14f).SetRelative().OnComplete(() =>
                {
                    GMainC.audio.playSoundByID(348, true);
                }));
                _openSequence.Insert(tweenAdd + 0.14f, _uiElement.root.transform.DOLocalMoveY(-100, 0.15f).SetRelative());

            }

            // An avatar reaching the max score fades out over 0.3 seconds, starting at its last
            // hop.
            if (_memberData.score >= _groupConfig.maxScore)
            {
                _openSequence.Insert(tweenAdd, _rootCanvasGroup.DOFade(0f, _openDuration));
            }
            // The delay comes from the tool's stagger. The destination seat is claimed when the
            // sequence starts, so earlier movers take the center first.
            _openSequence.SetDelay(delay);
            _openSequence.OnStart(() =>
            {
                ResetWayPoint(NowWayIndex);
            });
            // Puts the owner back on top after moving, then reports completion to the tool's
            // counter.
            _openSequence.OnComplete(() =>
            {
                if (_memberData.type == 1)
                {
                    _uiElement.transform.SetAsLastSibling();
                }
                callback?.Invoke();
            });
            _openSequence.OnKill(() =>
            {
                _openSequence = null;
            });
        }
    }
}

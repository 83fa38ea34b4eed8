/*
 * Drives the on-screen tokens for the escape mini-game. These are the local player's token plus a
 * crowd of cloned robot tokens that hop along the waypoints of HGameUI.escape.wayTool.
 * EscapePlayerTool is the entry point: on first InitPlayer it builds one EscapePlayerView, which
 * places the tokens with SetData, plays the pop-in via ShowAniPrepare and then PlayersShowAni, and
 * moves or fails them through PlayForward and File. Each EscapePlayerItemView tracks one DOTween
 * sequence for its token, and the view counts the items' completion callbacks before it runs its
 * next stage. The forward and fail flows share the view's counters and pending handler, so only
 * one of them should run at a time.
 */
using DG.Tweening;
using ShineEngine;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace hotfix
{
    /// <summary>
    /// 逃离游戏-玩家setview
    /// </summary>
    public class EscapePlayerView
    {

        /// <summary>
        /// Animates one token, either the player or a robot. It holds the token's UI element, its
        /// offset from the waypoint it stands on, and the waypoint indices it is at and heading to.
        /// Only one sequence is tracked in _openSequence, and every animation that stores one calls
        /// ClearOpenTweener first.
        /// </summary>
        public class EscapePlayerItemView
        {
            /// <summary>
            /// 1-based position of a robot in the robot list; the player's own token keeps 0.
            /// </summary>
            public int index;
            public UIElement_escapePlayerItem element;
            /// <summary>
            /// Offset from the waypoint centre, scaled by the waypoint's scale (capped at 1) each
            /// time the token is placed or hops, so a robot keeps its place in the crowd from
            /// waypoint to waypoint.
            /// </summary>
            public Vector3 offest;

            private CanvasGroup _rootCanvasGroup;
            /// <summary>
            /// Target waypoint for the next PlayForwardAni; NowWayIndex is set to it when that
            /// sequence completes.
            /// </summary>
            public int ToWayIndex;
            public int NowWayIndex;
            /// <summary>
            /// Base height for the hop and bounce offsets of the root; nothing in this class
            /// assigns it, so it keeps its default of zero.
            /// </summary>
            private Vector2 _startRootPosition;
            private Sequence _openSequence;
            /// <summary>
            /// Looked up on every access rather than cached, so it follows whatever way tool the
            /// escape UI holds at that moment.
            /// </summary>
            private EscapeWay _wayTool
            {
                get
                {
                    return HGameUI.escape.wayTool;

                }
            }

            /// <summary>
            /// 详情页跳转动画时长
            /// </summary>
            private float _openDuration = 0.3f;
            /// <summary>
            /// 路径跳跃高度
            /// </summary>
            private int playerJumpHeight = 100;
            /// <summary>
            /// 最大偏移旋转
            /// </summary>
            private int playerRot = 25;
            /// <summary>
            /// Caches the root's CanvasGroup so PlayForwardAni can force the token visible; a zero
            /// offset puts the token exactly on its waypoint.
            /// </summary>
            public EscapePlayerItemView(UIElement_escapePlayerItem obj)
            {
                element = obj;
                _rootCanvasGroup = element.root.transform.GetComponent<CanvasGroup>();
                offest = Vector3.zero;
            }

            /// <summary>
            /// Kills the tracked sequence without completing it, so its OnComplete and the caller's
            /// callback do not fire; OnKill then clears the field. A sequence that exists but is
            /// not playing is left alone.
            /// </summary>
            public void ClearOpenTweener()
            {
                if (_openSequence != null && _openSequence.IsPlaying())
                {
                    _openSequence.Kill(false);
                }
            }


            /// <summary>
            /// Pop-in bounce on the sequence clock. The root rises 30 units over 0-0.2 s. Append
            /// queues after everything already added, so the token grows to 1.1 over 0.2-0.4 s and
            /// returns to 1 over 0.4-0.5 s. The root drops back over 0.3-0.4 s, squashes to 0.9
            /// high over 0.5-0.6 s and restores over 0.6-0.7 s. All of this starts after the given
            /// delay.
            /// </summary>
            public void PlayersShowAni(float delay, Action callback = null)
            {
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();

                _openSequence.Insert(0,
                    element.root.transform.DOLocalMoveY(_startRootPosition.y + 30, 0.2f));

                _openSequence.Append(
                    element.transform.DOScale(Vector3.one * 1.1f, 0.2f));

                _openSequence.Append(
                    element.transform.DOScale(Vector3.one, 0.1f));

                _openSequence.Insert(0.3f,
                    element.root.transform.DOLocalMoveY(_startRootPosition.y, 0.1f));

                _openSequence.Append(
                    element.root.transform.DOScale(new Vector3(1, 0.9f, 1), 0.1f));

                _openSequence.Append(
                    element.root.transform.DOScale(Vector3.one, 0.1f));


                _openSequence.SetDelay(delay);

                _openSequence.OnComplete(() =>
                {
                    callback?.Invoke();
                });

                // Clearing the field on kill lets ClearOpenTweener and later calls see that no
                // sequence is tracked.
                _openSequence.OnKill(() =>
                {
                    _openSequence = null;
                });
            }

            /// <summary>
            /// Hops the token through waypoints NowWayIndex+1 to ToWayIndex, one step each; no step
            /// is added when ToWayIndex is not larger. Each step moves and scales over 0.3 s while
            /// the root hops 100 up in 0.14 s and back down in 0.15 s. Example: offset (40, 60, 0)
            /// on a waypoint scaled 0.8 lands at the waypoint plus (32, 48, 0).
            /// </summary>
            public void PlayForwardAni(float delay,Action callback)
            {
                // Forces the token fully visible before it moves, in case its group was faded.
                _rootCanvasGroup.alpha = 1f;
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();
                // Starts at -0.3 so that, after the +0.35 below, steps begin at 0.05, 0.40, 0.75 s
                // and so on.
                float _delay = -0.3f;
                for (int i = NowWayIndex + 1; i <= ToWayIndex; i++)
                {
                    _delay += 0.35f;
                    RectTransform gettrasn = _wayTool.GetPositionByIndex(i).Trans;
                    var _stepPos = gettrasn.localPosition;
                    var _stepScale = gettrasn.localScale;
                    float setScale = _stepScale.x;
                    // Waypoints scaled above 1 are treated as 1, so a token never grows past
                    // normal size and its offset never spreads wider than its base value.
                    if (setScale > 1f)
                    {
                        _stepScale = Vector3.one;
                        setScale = 1;
                    }
                    var _tempPos = new Vector3(_stepPos.x + offest.x * setScale
                        , _stepPos.y + offest.y * setScale
                        , _stepPos.z  + offest.z * setScale);

                    _openSequence.Insert(_delay,
                        element.transform.DOLocalMove(_tempPos, 0.3f)
                        .OnComplete(() =>
                    {
                        // Re-parents the landing effect to the token and toggles it off and on so
                        // the effect restarts on every landing.
                        GGameUtils.setCusParent(element.effect_jumpEnd.transform, this.element.transform);
                        element.effect_jumpEnd.setActive(false);
                        element.effect_jumpEnd.setActive(true);
                    }));

                    _openSequence.Insert(_delay,
                        element.transform.DOScale(_stepScale, 0.3f));

                    _openSequence.Insert(_delay,
                        element.root.transform.DOLocalMoveY(_startRootPosition.y + 100, 0.14f)
                        .OnComplete(() => {
                            GMainC.audio.playSoundByID(360);
                        }));

                    _openSequence.Insert(_delay + 0.14f,
                   element.root.transform.DOLocalMoveY(_startRootPosition.y, 0.15f));
                }

                _openSequence.SetDelay(delay);

                _openSequence.OnStart(() =>
                {

                });

                // NowWayIndex catches up only when the whole run completes; a killed sequence
                // leaves it at the old waypoint.
                _openSequence.OnComplete(() =>
                {
                    NowWayIndex = ToWayIndex;
                    callback?.Invoke();
                });

                _openSequence.OnKill(() =>
                {
                    _openSequence = null;
                });
            }

            /// <summary>
            /// Public entry for the fall-off animation; cb runs when the sink at the end has
            /// finished.
            /// </summary>
            public void Die(Vector3 endPos, Action cb = null)
            {
                DieAnim(endPos, cb);
            }

            /// <summary>
            /// 玩家死亡动画
            /// </summary>
            private void DieAnim(Vector3 endPos, Action cb = null)
            {
                // Tilts the figure toward the side it falls to and jumps it along a parabola to
                // endPos in 0.3 s. It then shows the effect and rocks the figure between the small
                // and full tilt four times (0.8 s) while sinking it to y -134 over 1 s. Finally it
                // hides the effect and calls cb.
                float _duration = 0.3f;
                float _moveDuration = 1f;
                bool _isRight = true;
                int _rot = playerRot;
                int _minRot = 10;

                // An endPos further right flips both tilts to -25 and -10; an equal or smaller x
                // keeps +25 and +10.
                if (endPos.x > element.transform.localPosition.x)
                {
                    _isRight = false;
                }
                if (_isRight == false)
                {
                    _rot = -playerRot;
                    _minRot = -_minRot;
                }
                element.playerRoot.transform.DOLocalRotate(new Vector3(0, 0, _rot), _duration);
                var start = element.transform.localPosition;
                GMainC.audio.playSoundByID(360);
                // Drives a 0-to-1 parameter into Parabola over _duration; this tween is not stored
                // in _openSequence, so ClearOpenTweener does not stop it.
                DOTween.To(value =>
                    {
                        element.transform.localPosition = Parabola(start, endPos, playerJumpHeight, value);

                    }, 0, 1, _duration).onComplete = () =>
                    {
                        element.effect.setActive(true);
                        GMainC.audio.playSoundByID(361);
                        // The wobble replaces any tracked sequence, so a later ClearOpenTweener or
                        // Dispose can stop it.
                        ClearOpenTweener();
                        _openSequence = DOTween.Sequence();
                        _openSequence.Append(element.playerRoot.transform.DOLocalRotate(new Vector3(0, 0, _minRot), 0.2f));
                        _openSequence.Append(element.playerRoot.transform.DOLocalRotate(new Vector3(0, 0, _rot), 0.2f));
                        _openSequence.Append(element.playerRoot.transform.DOLocalRotate(new Vector3(0, 0, _minRot), 0.2f));
                        _openSequence.Append(element.playerRoot.transform.DOLocalRotate(new Vector3(0, 0, _rot), 0.2f));

                        _openSequence.OnKill(() =>
                        {
                            _openSequence = null;
                        });
                        // The sink runs alongside the 0.8 s wobble and lasts 1 s, so its
                        // completion ends the death.
                        var playTween = element.playerRoot.transform.DOLocalMoveY(-134, _moveDuration);
                        playTween.onComplete = () =>
                        {
                            element.effect.setActive(false);
                            cb?.Invoke();
                        };
                    };
            }

            /// <summary>
            /// 抛物线
            /// </summary>
            /// <param name="start">起始位置</param>
            /// <param name="end">结束位置</param>
            /// <param name="height">高度</param>
            Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
            {
                // 4h(x - x^2) is 0 at both ends and peaks at h when x = 0.5; with height 100, t =
                // 0.25 lifts the token 75 above the straight line between start and end.
                Func<float, float> f = x =>
                {

                    return 4 * (-height * x * x + height * x);
                };
                var Mp = Vector3.Lerp(start, end, t);

                // x and z follow the straight lerp, while y adds the arc to the lerped height.
                return new Vector3(Mp.x, f(t) + Mathf.Lerp(start.y, end.y, t), Mp.z);
            }

            /// <summary>
            /// Stops only the tracked sequence; destroying the GameObject is left to the owner.
            /// </summary>
            public void Dispose()
            {
                ClearOpenTweener();
            }

        }

        /// <summary>
        /// Live player display: the element handed in by EscapePlayerTool is used directly. Its
        /// escapePlayerItem becomes the player's token and the template for the robot clones.
        /// </summary>
        private UIElement_escapePlayer _uiElement;

        private EscapePlayerItemView selfElement;

        /// <summary>
        /// Robot tokens, all cloned under otherPlayer; Dispose destroys them and sets this to null.
        /// </summary>
        private SList<EscapePlayerItemView> robotList;

        private int _functionId;

        /// <summary>
        /// Crowd grid spacing: rows are layerHeight apart and columns layerWidth apart, and each
        /// coordinate is jittered by up to randomRage either way.
        /// </summary>
        private int layerHeight = 30;

        private int layerWidth = 40;

        private int randomRage = 10;

        /// <summary>
        /// Read from HGameC.player when the view is constructed.
        /// </summary>
        public HPlayer hme = HGameC.player;

        private CanvasGroup _rootCanvasGroup;
        private EscapeWay _wayTool
        {
            get
            {
                return HGameUI.escape.wayTool;

            }
        }
        /// <summary>
        /// Target waypoint of the pending move, set by CheckisComplete. NowWayIndex is where the
        /// crowd stands and is updated once the advancing robots finish.
        /// </summary>
        public int ToWayIndex;
        public int NowWayIndex;

        /// <summary>
        /// 详情页跳转动画时长
        /// </summary>
        private float _openDuration = 0.3f;

        private Sequence _openSequence;

        /// <summary>
        /// 需要播放动画数量
        /// </summary>
        private int _needAniCount;

        /// <summary>
        /// 当前执行动画数量
        /// </summary>
        private int _curAniCount;

        /// <summary>
        /// 玩家前进完成回调
        /// </summary>
        private System.Action _playerForwardAniHandler;



        /// <summary>
        /// Fallback fall-off spread: x lands 250 to 300 units to either side and y within 50 of the
        /// start.
        /// </summary>
        private int randomDieY = 50;

        private int randomDieX = 50;

        private int dieWidth = 250;

        /// <summary>
        /// Builds the player token, clones the robots and loads the heads; positions come later
        /// from SetData. isLoding picks which robot-count config field is used.
        /// </summary>
        public EscapePlayerView(UIElement_escapePlayer playerPrefab,bool isLoding = false)
        {
            _uiElement = playerPrefab;
            _rootCanvasGroup = _uiElement.root.transform.GetComponent<CanvasGroup>();
            selfElement = new EscapePlayerItemView( _uiElement.escapePlayerItem);
            InitRobot(isLoding);
            RefreshOwnerInfo();
        }

        /// <summary>
        /// Robot clones are destroyed because this view created them; the player token belongs to
        /// the passed element, so only its tweens are stopped.
        /// </summary>
        public void Dispose()
        {
            if (selfElement != null)
            {
                selfElement.Dispose();
            }
            if (robotList != null)
            {
                for (int i = 0; i < robotList.Count; i++)
                {
                    robotList[i].Dispose();
                    UnityEngine.Object.Destroy(robotList[i].element.gameObject);
                    
                }
                robotList = null;
            }
        }

        /// <summary>
        /// Clones the template under parent, names it by index and wraps it in a new
        /// UIElement_escapePlayerItem. Scale is reset to 1 so the clone does not inherit the
        /// template's scale.
        /// </summary>
        private UIElement_escapePlayerItem CreatPlayerItem(GameObject uiElement,Transform parent,int index)
        {
            var obj = GameObject.Instantiate(uiElement, parent.transform);
            obj.name = index.ToString();
            var uiClone = new UIElement_escapePlayerItem();
            uiClone.init(obj);
            uiClone.gameObject.transform.localScale = Vector3.one;
            return uiClone;
        }


        public void SetActive(bool b)
        {
            _uiElement.setActive(b);
        }

        /// <summary>
        /// Places the player on its waypoint. The passed level index from the player's escape data
        /// is used unless it is -1; otherwise the UI's current index is used. The waypoint scale is
        /// capped at 1 before it sizes the player and the robot offsets.
        /// </summary>
        public void SetData(int funcId)
        {
            _functionId = funcId;
            var moveIndex = hme.escape.GetPassLevelIndex();
            if (moveIndex != -1)
            {
                NowWayIndex = moveIndex;
            }
            else
            {
                NowWayIndex = HGameUI.escape.GetCurIndex();
            }
            var widget = _wayTool.GetPositionByIndex(NowWayIndex).Trans;
            var pos = widget.localPosition;
            var scale = widget.localScale.x;
            if (scale > 1)
            {
                scale = 1f;
            }
            SetPosition(selfElement.element,pos, scale);
            SetRobotPos(pos,scale);
        }

        /// <summary>
        /// 设置位置
        /// </summary>
        private void SetPosition(UIElement_escapePlayerItem tran, Vector3 pos,float itemScale)
        {
            // Resets the player's token to stand still on pos: both indices equal, figure upright
            // at the centre, landing effect hidden and parented back to the token.
            _rootCanvasGroup.alpha = 1f;
            selfElement.NowWayIndex = NowWayIndex;
            selfElement.ToWayIndex = NowWayIndex;
            selfElement.element.transform.localPosition = pos;
            selfElement.element.playerRoot.transform.localPosition = Vector3.zero;
            selfElement.element.playerRoot.transform.localRotation = Quaternion.identity;
            selfElement.element.effect_jumpEnd.setActive(false);
            GGameUtils.setCusParent(selfElement.element.effect_jumpEnd.transform, tran.transform);

            selfElement.element.root.transform.localPosition = Vector3.zero;
            selfElement.element.transform.localScale = Vector3.one * itemScale;
        }

        /// <summary>
        /// 重置位置点
        /// </summary>
        private void ResetWayPoint(int wayIndex)
        {
            // Marks the waypoint after wayIndex as next, wayIndex itself as current and the one
            // before as finished. A lookup may return null at either end of the way, and that
            // waypoint is then skipped.
            var nextWay = _wayTool.GetPositionByIndex(wayIndex + 1);
            if (nextWay != null)
            {
                nextWay.RefreshWayItem(EscapeWayState.Next);
            }
            var curWay = _wayTool.GetPositionByIndex(wayIndex);
            if (curWay != null)
            {
                curWay.RefreshWayItem(EscapeWayState.CurIndexOrOther);
            }
            var lastWay = _wayTool.GetPositionByIndex(wayIndex-1);
            if (lastWay != null)
            {
                lastWay.RefreshWayItem(EscapeWayState.Finish);
            }
        }

        /// <summary>
        /// 初始化部分机器人
        /// </summary>
        private void InitRobot(bool isLoding)
        {
            robotList = new SList<EscapePlayerItemView>();

            // The robot count comes from config entry 795, split by isLoding; without that entry
            // 10 robots are made.
            var t = GEscapeMainConfig.getG(795);

            int max = 10;
            if (t != null)
            {
                max = isLoding?t.lodingRobotShowCount: t.robotShowCount;
            }

            for (int i = 0; i < max; i++)
            {
                var uiClone = CreatPlayerItem(_uiElement.escapePlayerItem.gameObject, _uiElement.otherPlayer.transform,i);

              
                var _robotItem = new EscapePlayerItemView(uiClone);
                _robotItem.index = i+1;
                // Clones show the other-player look instead of the player's own.
                uiClone.player.setActive(false);
                uiClone.player_other.setActive(true);
                robotList.add(_robotItem);
            }
            // Pool of head numbers 1 to realHeadCount, formatted into GGlobal.escapeRobotIconPath;
            // it is empty when the config is missing.
            var headList = new SList<int>();
            for (int j = 0; t != null && j < t.realHeadCount; j++)
            {
                headList.add(j + 1);
            }
            for (int i = 0; i < robotList.Count; i++)
            {
                // Even positions get a random avatar from the robot rank config. Odd positions
                // draw a random head from the pool and fall back to a rank avatar once the pool is
                // empty.
                if (i % 2 == 0)
                {
                    RefreshRobotInfo(robotList[i].element, "");
                }
                else
                {
                    if (headList.Count > 0)
                    {
                        int head = MathUtils.randomRange(0, headList.Count);
                        string path = string.Format(GGlobal.escapeRobotIconPath,headList[head]);
                        RefreshRobotInfo(robotList[i].element, path);
                        headList.remove(head);
                    }
                    else
                    {
                        RefreshRobotInfo(robotList[i].element, "");
                    }
                    
                }
                
            }

            

        }

        /// <summary>
        /// 根据行列处理随机出一部分位置
        /// </summary>
        public void SetRobotPos(Vector3 rootPos,float setScale = 1f)
        {
            // Rebuilds the whole crowd around rootPos. Each robot is put on the current waypoint
            // with a fresh random offset, scaled by setScale, and the offset is stored so later
            // hops keep the same formation.
            Vector3 _pos = rootPos;
            // Rows for the grid: fewer than 10 robots give 1, 10 to 19 give 2, and 20 give 3.
            var row = Mathf.FloorToInt(robotList.Count / 10) + 1;
            for (int i = 0; i < robotList.Count; i++)
            {
                robotList[i].NowWayIndex = NowWayIndex;
                robotList[i].ToWayIndex = NowWayIndex;
                var movepos = RandomRobotPos(robotList, i, row);
                robotList[i].offest = movepos;

                var _tempPos = new Vector3(_pos.x + movepos.x * setScale, _pos.y + movepos.y * setScale , _pos.z + movepos.z * setScale);
                robotList[i].element.transform.localPosition = _tempPos;
                robotList[i].element.transform.localScale = Vector3.one * setScale;
                robotList[i].element.playerRoot.transform.localPosition = Vector3.zero;
                robotList[i].element.playerRoot.transform.localRotation = Quaternion.identity;
            }
        }

        

        private Vector3 RandomRobotPos(SList<EscapePlayerItemView> list, int index,int layerCount)
        {
            if (index >= list.Count)
            {
                return Vector3.zero;
            }
            index++;

            // index / layerCount is integer division, so Ceil does not round up. With 10 robots
            // and 2 layers, positions 1-3 land in layer 1 and positions 4-10 in layer 2 after the
            // clamps below.
            float layer = Mathf.Ceil(index / layerCount);

            if (layer > layerCount)
            {
                layer = layerCount;
            }
            if (layer <= 0)
            {
                layer = 1f;
            }

            // Earlier layers sit higher: with 2 layers, layer 1 is at y 60 and layer 2 at y 30,
            // each then jittered by up to 10.
            float layerPosY = ((layerCount - (layer - 1)) * layerHeight  );
            layerPosY = MathUtils.randomRange2((int)(layerPosY - randomRage), (int)(layerPosY + randomRage));

            // Columns per row: 10 robots over 2 layers give 5. index2 becomes the 1-based column,
            // and a remainder of 0 maps to the last column.
            float lineCount = Mathf.Floor(list.Count / layerCount);
            float posLinelayer = Mathf.Ceil(index / lineCount);
            float index2 = index % lineCount;
            if (posLinelayer > lineCount)
            {
                index2 = lineCount + index2;
            }
            
            if (index2 <= 0)
            {
                index2 = lineCount;
            }

            // Columns up to the middle go left and the rest go right. With 5 columns (middle 2.5)
            // the centres are -100, -60, 20, 60 and 100; the jitter is applied before the sign, so
            // it spreads both ways.
            float middle = lineCount / 2;
            float layerPosX = 0;
            int overSign = 1;


            if (index2 <= middle)
            {
                layerPosX = (middle - (index2 - 1)) * layerWidth;
                overSign = -1;
            }
            else
            {
                layerPosX = (index2 - middle) * layerWidth;
                overSign = 1;
            }

            layerPosX = MathUtils.randomRange2((int)(layerPosX - randomRage), (int)(layerPosX + randomRage));

            layerPosX = layerPosX * overSign;
            return new Vector3(layerPosX, layerPosY, 0);
        }

        /// <summary>
        /// 刷新座位信息
        /// </summary>
        private void RefreshOwnerInfo()
        {
            // Shows the player look and loads the local player's head at 110 by 110.
            selfElement.element.player.setActive(true);
            selfElement.element.player_other.setActive(false);
            HGameC.playerUtil.SetHeadImg(selfElement.element.Image_head.imageLoader,new Vector2(110,110));
            selfElement.element.root.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// 刷新机器人信息
        /// </summary>
        private void RefreshRobotInfo(UIElement_escapePlayerItem roboElement, string path = "")
        {
            // An empty path means no pool head was assigned, so a random entry of the robot rank
            // config supplies the avatar. A missing config logs an error and leaves the image
            // unchanged.
            roboElement.player_other.setActive(true);
            if (string.IsNullOrEmpty(path))
            {
                var id = 1;
                var map = GRobotRankConfig.getGDic();
                var values = map.getValueArr();
                var index = MathUtils.randomRange(0, values.Length);
                id = values[index].id;
                var config = GRobotRankConfig.getG(id);
                if(config == null)
                {
                    Ctrl.errorLog("机器人不存在： "+ id.ToString());
                    return;
                }
                roboElement.Image_head.load(config.avatar);
                return;
            }
            roboElement.Image_head.load(path);
        }

        /// <summary>
        /// 玩家-和小怪-展示动画
        /// </summary>
        public void PlayersShowAni(Action callback = null)
        {
            // Only robot completions are counted; the player's own pop-in is not.
            int countInteger = 0;

            Action _callback = () =>
            {
                countInteger++;
                // Robots are animated from the last index down to 0, so Count completions mean
                // every started robot has finished.
                if (countInteger >= robotList.Count)
                {
                    callback?.Invoke();
                }
            };

            selfElement.PlayersShowAni(0,() => { });

            if (robotList.Count > 0)
            {
                // Robots pop in from the last to the first. The first starts at 0.05 s, the next
                // ones 0.05 s apart until the delay passes 0.5 s, then 0.03 s apart.
                float _delay = 0.05f;
                for (int i = robotList.Count - 1; i >= 0; i--)
                {
                    robotList[i].PlayersShowAni(_delay, _callback);
                    if (_delay > 0.5f)
                    {
                        _delay += 0.03f;
                    }
                    else
                    {
                        _delay += 0.05f;
                    }
                }
            }
        }

        /// <summary>
        /// 动画准备
        /// </summary>
        public void ShowAniPrepare()
        {
            // Shrinks every token to zero so the pop-in grows it from nothing; call this before
            // PlayersShowAni.
            selfElement.element.transform.localScale = Vector3.zero;
            if (robotList != null)
            {
                for (int i = 0; i < robotList.Count; i++)
                {
                    robotList[i].element.transform.localScale = Vector3.zero;
                }
            }
        }

        /// <summary>
        /// 玩家向前动画
        /// </summary>
        public void PlayForward(Action callback)
        {
            // Splits a copy of the robots into those that fall off and those that advance. The
            // advancing ones play first, and once all report back the handler sends each fallen
            // robot to a spot near the waypoint before the target. When the last one has landed,
            // it refreshes the waypoint states and calls back.
            var dielist = new SList<EscapePlayerItemView>();
            var mylist = robotList.clone();
            _playerForwardAniHandler = () =>
            {
                int dieCurAniCount = 0;
                for (int i = 0; i < dielist.Count; i++)
                {
                    // OnPlayerForwardAniCallback has already set NowWayIndex to the target, so
                    // NowWayIndex - 1 is the waypoint one before it.
                    var pos = GetDiePos(dielist[i].element.transform.localPosition, NowWayIndex - 1);
                    dielist[i].Die(pos, () =>
                    {
                        dieCurAniCount++;
                        if (dieCurAniCount >= dielist.Count)
                        {
                            ResetWayPoint(NowWayIndex);
                            callback?.Invoke();
                        }
                    });
                }
            };


            var config = GEscapeMainConfig.getG(_functionId);
            // Number of robots that fall: random between the config pair's key and value, or 2
            // when the config is missing.
            int diedown = 2;
            if(config != null)
            {
                diedown = MathUtils.randomRange(config.forwardDieRobot.key, config.forwardDieRobot.value);
            }

            
            // i advances only when the drawn robot is not yet in dielist, so the loop keeps
            // drawing until diedown robots are chosen.
            for (int i = 0; i < diedown;)
            {
                var index = MathUtils.randomRange(0, mylist.Count);
                if (dielist.indexOf(mylist[index]) < 0)
                {
                    dielist.add(mylist[index]);
                    mylist.remove(index);
                    i++;
                }
            }

            PlayForwardAni(mylist);
        }

        /// <summary>
        /// 正常前进动画
        /// </summary>
        private void PlayForwardAni(SList<EscapePlayerItemView> list)
        {
            // The player hops first. Robots start only in its completion callback, each 0.1-0.2 s
            // after the previous one, and each is counted in _needAniCount before it starts.
            selfElement.ToWayIndex = ToWayIndex;
            _needAniCount = 0;
            _curAniCount = 0;
            selfElement.PlayForwardAni(0, () =>
            {
                float _delay = 0;
                float _rate = 0f;
                for (int i = 0; i < list.Count; i++)
                {

                    list[i].ToWayIndex = ToWayIndex;
                    _needAniCount++;
                    list[i].PlayForwardAni(_delay, OnPlayerForwardAniCallback);
                    _rate = MathUtils.randomRangeF(0.1f, 0.2f);
                    _delay += _rate;
                }
            });
        }

        /// <summary>
        /// Fires the pending handler once every advancing robot has finished. NowWayIndex is
        /// updated before the handler runs, so the fall-off targets use the new waypoint.
        /// </summary>
        private void OnPlayerForwardAniCallback()
        {
            _curAniCount++;
            if (_curAniCount >= _needAniCount)
            {
                NowWayIndex = ToWayIndex;
                _playerForwardAniHandler?.Invoke();
            }
        }

        /// <summary>
        /// 结束动画
        /// </summary>
        public void File(Action cb)
        {
            // Fail flow: the player falls near its current waypoint first, then every robot
            // advances one waypoint, and cb runs after the last robot arrives. It reuses
            // _playerForwardAniHandler and the counters, so it must not overlap PlayForward.
            _playerForwardAniHandler = cb;
            var pos = GetDiePos(selfElement.element.transform.localPosition, NowWayIndex);
            selfElement.Die(pos, () =>
            {
                FileForwardAnim();
            });
        }

        /// <summary>
        /// 失败向前动画
        /// </summary>
        private void FileForwardAnim()
        {
            float _delay = 0;
            float _rate = 0f;
            _needAniCount = 0;
            _curAniCount = 0;
            for (int i = 0; i < robotList.Count; i++)
            {
                // Each robot targets the waypoint after its own rather than the view's ToWayIndex,
                // and the view's NowWayIndex is not changed.
                robotList[i].ToWayIndex = robotList[i].NowWayIndex + 1;
                _needAniCount++;
                robotList[i].PlayForwardAni(_delay, OnFileForwardAniCallback);
                _rate = MathUtils.randomRangeF(0.1f, 0.2f);
                _delay += _rate;
            }
        }

        private void OnFileForwardAniCallback()
        {
            _curAniCount++;
            if (_curAniCount >= _needAniCount)
            {
                _playerForwardAniHandler?.Invoke();
            }
        }

        /// <summary>
        /// 获取死亡坐标
        /// </summary>
        private Vector3 GetDiePos(Vector3 startPos, int index)
        {
            // The fallback spot is computed first; it is used when the waypoint at index is
            // missing or offers no die transform.
            var pos = RandomDiePos(startPos);
            var item = _wayTool.GetPositionByIndex(index);
            if (item != null)
            {
               
                int randomY = 10;
                int randomX = 10;
                var dietans = item.RandomDieTrans();
                if (dietans != null)
                {
                    // Otherwise the die transform's local position is added to the start as an
                    // offset and jittered by up to 10 each way, while z comes from the die
                    // transform alone.
                    var diepos = dietans.transform.localPosition;
                    int y = MathUtils.randomRange(-randomY, randomY);
                    int x = MathUtils.randomRange(-randomX, randomX);
                    return new Vector3(startPos.x + diepos.x + x, startPos.y + diepos.y + y, diepos.z);
                }
               
            }
            return pos;
        }

        /// <summary>
        /// Pushes x out of a 250-unit dead zone: a roll of -20 becomes -270, and a roll of 0
        /// becomes 250.
        /// </summary>
        private Vector3 RandomDiePos(Vector3 startPos)
        {
            int y = MathUtils.randomRange(-randomDieY, randomDieY);
            int x = MathUtils.randomRange(-randomDieX, randomDieX);
            if (x >= 0)
            {
                x = dieWidth + x;
            }
            else
            {
                x = -dieWidth + x;
            }
            return new Vector3(startPos.x + x, startPos.y + y, startPos.z);
        }

        /// <summary>
        /// 点击前进，检查是否达到目的位置
        /// </summary>
        public bool CheckisComplete(int toIndex)
        {
            // ToWayIndex is stored even when false is returned. False means the target equals the
            // current waypoint, so nothing needs to move.
            ToWayIndex = toIndex;
            if (toIndex == NowWayIndex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only a target beyond the current waypoint needs the forward animation.
        /// </summary>
        public bool IsNeedForwardAni()
        {
            if (ToWayIndex > NowWayIndex)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Window-facing wrapper: it hides the template on construction, creates one EscapePlayerView
    /// for it on the first InitPlayer, and forwards the animation calls to it.
    /// </summary>
    public class EscapePlayerTool
    {
        
        /// <summary>
        /// 玩家管理类
        /// </summary>
        private EscapePlayerView _playerViews;

        /// <summary>
        /// 玩家UI样板
        /// </summary>
        private UIElement_escapePlayer _playerPrefab;

        private EscapeWay _wayTool
        {
            get
            {
                return HGameUI.escape.wayTool;

            }
        }

        private int _functionId;
        public HPlayer hme = HGameC.player;
        public EscapePlayerTool(UIElement_escapePlayer elemet)
        {
            _playerPrefab = elemet;
            _playerPrefab.setActive(false);
        }

        public void InitPlayer(int functionId,bool isInit)
        {
            _functionId = functionId;
            RefreshTrack(isInit);
        }
        /// <summary>
        /// Later calls reuse the existing view and only re-place its tokens.
        /// </summary>
        private void RefreshTrack(bool isInit)
        {
            if (_playerViews == null)
            {
                _playerViews = new EscapePlayerView(_playerPrefab,false);
            }
            _playerViews.SetActive(true);
           
            _playerViews.SetData(_functionId);

        }

        /// <summary>
        /// 展示玩家UI动画
        /// </summary>
        public void PlayShowAni(Action cb = null)
        {
            _playerViews?.PlayersShowAni(cb);
        }


        public void ShowAniPrepare()
        {
            _playerViews?.ShowAniPrepare();
        }

        /// <summary>
        /// 向前动画
        /// </summary>
        public void ForwardAni(int toIndex, Action cb = null)
        {

            // A target equal to the current waypoint finishes at once. Only a larger target starts
            // the forward animation, whose callback arrives after the fall-offs.
            if (_playerViews.CheckisComplete(toIndex) == false)
            {
                cb?.Invoke();
                return;
            }
            if (_playerViews.IsNeedForwardAni())
            {
                _playerViews.PlayForward(cb);
            }
        }

        public void FailAnim(Action cb = null)
        {
            // InitPlayer must have run first, since the view is used here without a null check.
            _playerViews.File(cb);
        }

        /// <summary>
        /// 窗口销毁
        /// </summary>
        public void Dispose()
        {
            _playerViews?.Dispose();
        }
    }
}

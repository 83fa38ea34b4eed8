/*
 * Builds and drives the on-screen route of a stage from a prefab hierarchy. The constructor walks
 * every RectTransform under the root and turns nodes named start, end and point_N into PointItem
 * records, sorted by N. Every record except the end gets a WayItem cloned from the UI model's
 * template. Route positions are plain integers: 0 is the start, 1..N are the sorted points, and
 * anything above N is the end; GetPositionByIndex maps such an integer back to a record.
 * RefrehsWay compares each record's position with the player's to choose a finished, next or other
 * look, then fills the end node with the stage's final reward, and OpenAniPrepare is meant to run
 * before OpenAni.
 */
using DG.Tweening;
using ShineEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    /// <summary>
    /// 虎鲸宝藏-路
    /// </summary>
    public class EscapeWay
    {
        /// <summary>
        /// 根节点
        /// </summary>
        private RectTransform _root;

        /// <summary>
        /// 中间节点
        /// </summary>
        private SList<PointItem> _pointItems;

        /// <summary>
        /// 起点
        /// </summary>
        private PointItem _startPointItem;

        /// <summary>
        /// 终点
        /// </summary>
        private PointItem _endPointItem;

        private CanvasGroup _wayCanvasGroup;

        private Sequence _openSequence;

        /// <summary>
        /// Looked up on every access rather than cached, so it follows whatever HGameUI.escape
        /// holds at the time; CreatePointItem reads the WayItem template from its model.
        /// </summary>
        private HEscapeUI perentUI
        {
            get { return HGameUI.escape; }
        }

        public RectTransform GetRoot
        {
            get { return _root; }
        }

        public PointItem StartPointItem
        {
            get { return _startPointItem; }
        }

        public PointItem EndPointItem
        {
            get { return _endPointItem; }
        }

        /// <summary>
        /// 已被占用的位置
        /// </summary>
        public Dictionary<int, int> _pointHasEmploy = new Dictionary<int, int>();

        private float _openDuration = 0.3f;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EscapeWay(RectTransform root)
        {
            _root = root;
            _pointItems = new SList<PointItem>();
            // Unity returns a snapshot array that also includes the root itself, so WayItem clones
            // that CreatePointItem adds during this loop are not visited by it.
            var textArray = root.GetComponentsInChildren<RectTransform>();
            for (int i = 0; i < textArray.Length; i++)
            {
                if(textArray[i].name.StartsWith("point"))
                {
                    // The index is the text after the first underscore, so point_3 gets Index 3; a
                    // name with no underscore or a non-numeric part makes the Split indexing or
                    // int.Parse throw.
                    int index = int.Parse(textArray[i].name.Split('_')[1]);
                    _pointItems.add(CreatePointItem(textArray[i],index));
                }else if(textArray[i].name.StartsWith("start"))
                {
                    // The start is always position 0, and since 0 passes the index >= 0 test in
                    // CreatePointItem it gets a WayItem like the points.
                    _startPointItem = CreatePointItem(textArray[i],0);
                }else if(textArray[i].name.StartsWith("end"))
                {
                    // Created with -1 so CreatePointItem skips the WayItem; its real position is
                    // assigned below, after sorting.
                    _endPointItem = CreatePointItem(textArray[i], -1);
                }
            }
            // A missing start or end node is only logged here; construction carries on.
            if(_startPointItem == null)
            {
                Ctrl.localLogError("没有start节点");
            }
            if(_endPointItem == null)
            {
                Ctrl.localLogError("没有end节点");
            }
            //排序
            _pointItems.sort(OnPointItemSort);
            // The end sits one past the last point: with point_1..point_3, Count is 3 and the end
            // gets Index 4, which GetPositionByIndex reaches through its index > Count branch.
            _endPointItem.Index = _pointItems.Count+1;//这里+1
            // Read with GetComponent, so the CanvasGroup has to be on the root object itself, not
            // on a child.
            _wayCanvasGroup = _root.GetComponent<CanvasGroup>();
        }

        /// <summary>
        /// 刷新路
        /// </summary>
        public void RefrehsWay()
        {
            // The start follows the same state rule as the points; the end has no WayItem, so its
            // look comes from InitEndPoint instead.
            _startPointItem.Refresh();
            for (int i = 0; i < _pointItems.Count; i++)
            {
                _pointItems[i].Refresh();
            }
            InitEndPoint();
        }

        private void InitEndPoint()
        {
            // Each lookup in this method returns or skips quietly when its node, component or
            // config is missing, so a partial end-node layout shows whatever parts exist.
            if (_endPointItem == null || _endPointItem.Trans == null)
                return;

            var escapeStepConfig = HGameUI.escape.GetCurEscapeStageConfig();
            if (escapeStepConfig == null)
                return;

           // data.value becomes the displayed count, and data.key selects the currency config
           // whose icon is loaded.
           DIntData data = HGameUI.escape.GetFinalReward(escapeStepConfig.rewardGroupId);

            // 文本
            Transform finalRewardNum_trans = _endPointItem.Trans.Find("finalRewardNum");
            if (finalRewardNum_trans != null)
            {
                var text = finalRewardNum_trans.GetComponent<Text>();
                if(text != null)
                {
                    text.text = data.value.ToString();
                }              
            }

            // 图标
            Transform mainIcon_trans = _endPointItem.Trans.Find("mainIcon");
            if (mainIcon_trans != null)
            {
                var Mainicon = mainIcon_trans.GetComponent<ImageLoader>();
                if(Mainicon != null)
                {
                    var Cconfig = GCurrencyConfig.getG(data.key);
                    if(Cconfig != null)
                    {
                        Mainicon.load(Cconfig.icon);
                    }
                }
                
            }
        }

        /// <summary>
        /// 路排序
        /// </summary>
        private int OnPointItemSort(PointItem x,PointItem y)
        {
            // Ascending by Index, so list slot i holds the point numbered i+1 when the names run
            // 1..N without gaps; GetPositionByIndex relies on that layout.
            return x.Index.CompareTo(y.Index);
        }

        /// <summary>
        /// 创建节点
        /// </summary>
        private PointItem CreatePointItem(RectTransform transform,int index)
        {
            PointItem pointItem = new PointItem();
            pointItem.Index = index;
            pointItem.Trans = transform;

            // Only the end, created with -1, gets no WayItem; the start and every point get a
            // clone of the template parented under their own transform.
            if (index >=0)
            {
                pointItem.wayItem = new WayItem(perentUI.model.escapeWayItem.gameObject, transform,transform.name, index);              
            }
			pointItem.dieTrans = new SList<RectTransform>();
			// This scan runs after the WayItem clone is parented under transform, so
			// diePoint-named nodes inside the clone are collected along with the layout's own.
			var textArray = transform.GetComponentsInChildren<RectTransform>();
			for (int i = 0; i < textArray.Length; i++)
            {
				if (textArray[i].name.StartsWith("diePoint"))
				{
                    pointItem.dieTrans.add(textArray[i]);
				}
			}
			return pointItem;
        }

        /// <summary>
        /// 根据索引获取节点
        /// </summary>
        public PointItem GetPositionByIndex(int index)
        {
            // With 3 points, 0 gives the start, 2 gives _pointItems[1], and both 4 and 10 give the
            // end, because anything past Count is treated as the end; negatives give null.
            if(index<0)
            {
                return null;
            }else if(index>_pointItems.Count)
            {
                return _endPointItem;
            }else if(index == 0)
            {
                return _startPointItem;
            }
            else
            {
                return _pointItems.get(index-1);
            }
        }

        /// <summary>
        /// 刷新指定节点的状态
        /// </summary>
        public void RefreshPointState(int index)
        {
            // Applies the same rule as RefrehsWay to a single position; a negative index resolves
            // to null and is ignored.
            PointItem pointItem = GetPositionByIndex(index);
            if(pointItem !=null)
            {
                pointItem.Refresh();
            }
        }

        /// <summary>
        /// 重置位置
        /// </summary>
        public void ResetPosition()
        {
            // SetCenterPoint uses Dictionary.Add, which throws for an index already present, so a
            // position can only be occupied again after this clears the map.
            _pointHasEmploy.Clear();
        }

        /// <summary>
        /// 设置该位置已经被占用
        /// </summary>
        public void SetCenterPoint(int index,int trackId)
        {
            _pointHasEmploy.Add(index, trackId);
        }

        /// <summary>
        /// 中间路点是否有角色或者怪物
        /// </summary>
        public bool CheckCenterPoint(int index)
        {
            // Only the key is checked; this class never reads the stored trackId.
            return _pointHasEmploy.ContainsKey(index);
        }

        /// <summary>
        /// 清除序列
        /// </summary>
        private void ClearOpenTweener()
        {
            // Kills the sequence only while it is playing; a paused or finished sequence is left
            // as is.
            if (_openSequence != null && _openSequence.IsPlaying())
            {
                _openSequence.Kill();
            }
        }

        /// <summary>
        /// 播放打开动画之前的准备
        /// </summary>
        public void OpenAniPrepare()
        {
            // Collapses each finish marker to zero scale so OpenAni can pop it back in; the end
            // point has no WayItem and is not included.
            _startPointItem.ShowAnimPrepare();
            for (int i = 0; i < _pointItems.Count; i++)
            {
                _pointItems[i].ShowAnimPrepare();
            }
        }

        /// <summary>
        /// 播放打开动画
        /// </summary>
        public void OpenAni(Action callback)
        {
            // The start and all points begin their pop tweens in the same frame, so they animate
            // together rather than in turn.
            _startPointItem.PlayShowAnim();
            PlayItemAnim(callback);
        }

        /// <summary>
        /// 播放节点动画
        /// </summary>
        private void PlayItemAnim(Action cb)
        {
            for (int i = 0; i < _pointItems.Count; i++)
            {
                _pointItems[i].PlayShowAnim();
            }
            // The callback fires right after the tweens are started, not when they finish, because
            // PointItem.PlayShowAnim is called here without it.
            cb?.Invoke();
        }

        /// <summary>
        /// 打开动画结束
        /// </summary>
        private void OpenAniEnd()
        {
            _wayCanvasGroup.alpha = 1;          
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Destroys each cloned WayItem GameObject before the records are dropped; the end is
            // checked too, though it is created without a WayItem.
            if(_pointItems !=null)
            {
                for (int i = 0; i < _pointItems.Count; i++)
                {
                    if (_pointItems[i].wayItem != null)
                    {
                        _pointItems[i].wayItem.Dispose();
                    }
                }
                _pointItems.clear();
            }
            if(_startPointItem !=null)
            {
                if (_startPointItem.wayItem != null)
                {
                    _startPointItem.wayItem.Dispose();
                }
                _startPointItem = null;
            }
            if(_endPointItem !=null)
            {
                if (_endPointItem.wayItem != null)
                {
                    _endPointItem.wayItem.Dispose();
                }
                _endPointItem = null;
            }
            _wayCanvasGroup = null;
        }

        /// <summary>
        /// 节点
        /// </summary>
        public class PointItem
        {
            /// <summary>
            /// 索引
            /// </summary>
            public int Index;

            /// <summary>
            /// 坐标
            /// </summary>
            public RectTransform Trans;

            /// <summary>
            /// 路
            /// </summary>
            public WayItem wayItem;

			/// <summary>
			/// 死亡坐标
			/// </summary>
			public SList<RectTransform> dieTrans;

			/// <summary>
			/// 随机返回一个死亡坐标
			/// </summary>
			public RectTransform RandomDieTrans()
			{
                // Returns null when the node has no diePoint descendants; otherwise
                // MathUtils.randomRange over the list bounds picks one of them.
                if (dieTrans != null && dieTrans.Count >0)
                {
                    int rand = MathUtils.randomRange(0, dieTrans.Count);
                    return dieTrans[rand];
                }
                return null;
            }

            /// <summary>
            /// 刷新
            /// </summary>
            public void Refresh()
            {
                if (wayItem == null)
                    return;
                // A pass-level index other than -1 takes priority over the UI's current index as
                // the player's position.
                int userCurIndex = 0;
                int passIndex = HGameC.player.escape.GetPassLevelIndex();
                if (passIndex != -1)
                    userCurIndex = passIndex;
                else
                    userCurIndex = HGameUI.escape.GetCurIndex();
                // With the player at 2, Index 3 shows Next, Indexes 0 and 1 show Finish, and Index
                // 2 and anything from 4 up fall to CurIndexOrOther, so the player's own spot is
                // not marked finished.
                if (userCurIndex +1  == Index)
                {
                    wayItem.Refresh(EscapeWayState.Next);
                }else if(userCurIndex > Index)
                {
                    wayItem.Refresh(EscapeWayState.Finish);
                }
                else
                {
                    wayItem.Refresh(EscapeWayState.CurIndexOrOther);
                }
            }

            /// <summary>
            /// 刷新路
            /// </summary>
            public void RefreshWayItem(EscapeWayState state)
            {
                if (wayItem == null)
                    return;
                // Unlike Refresh, the caller chooses the state, and showAnim is passed as true, so
                // a Finish state replays the pop animation.
                wayItem.Refresh(state,true);
            }

            /// <summary>
            /// 播放显示点位的动画
            /// </summary>
            public void PlayShowAnim(Action cb = null)
            {
                if (wayItem != null)
                {
                    wayItem.PlayShowAnim(cb);
                }
            }

            /// <summary>
            /// 动画准备
            /// </summary>
            public void ShowAnimPrepare()
            {
                if (wayItem != null)
                {                  
                    wayItem.ShowAnimPrepare();
                }
            }
        }

        /// <summary>
        /// 路节点
        /// </summary>
        public class WayItem
        {
            public UIElement_escapeWayItem element;

            private int rewardId;

            private int Index;
            /// <summary>
            /// 构造函数
            /// </summary>
            public WayItem(GameObject obj, Transform root,string name,int index)
            {
                element = new UIElement_escapeWayItem();
                element.name = name;
                // The template is cloned under the point's transform, then reset to unit scale and
                // zero local position so it sits centred on the point.
                element.init(GameObject.Instantiate(obj, root));
                element.transform.localScale = Vector3.one;
                element.transform.localPosition = Vector3.zero;
                element.setActive(true);
                // Both handlers are wired once here; OnReward then depends on the rewardId that
                // FinishState stores.
                element.Button_help.click = OnClickHelp;
                element.btn_box.click = OnReward;
                Index = index;
            }

            /// <summary>
            /// 动画准备
            /// </summary>
            public void ShowAnimPrepare()
            {
                element.finish.transform.localScale = Vector3.zero;
            }

            /// <summary>
            /// 播放显示点位的动画
            /// </summary>
            public void PlayShowAnim(Action cb = null)
            {
                // Three chained tweens overshoot to 1.1 over 0.3s, shrink to 0.9 over 0.2s and
                // settle at 1 over 0.1s, so cb runs about 0.6s after the call; each tween starts
                // from the previous one's onComplete.
                element.finish.transform.DOScale(Vector3.one * 1.1f, 0.3f).onComplete =()=> {
                    element.finish.transform.DOScale(Vector3.one * 0.9f, 0.2f).onComplete = () => {
                        element.finish.transform.DOScale(Vector3.one, 0.1f).onComplete = () => {
                            cb?.Invoke();
                        };

                    };
                };
            }

            /// <summary>
            /// 刷新状态
            /// </summary>
            public void Refresh(EscapeWayState state,bool showAnim = false)
            {
                // showAnim only affects the Finish case; Next and every other state ignore it.
                switch(state)
                {
                    case EscapeWayState.Finish:
                        FinishState(showAnim);
                        break;
                    case EscapeWayState.Next:
                        NextState();
                        break;
                    default:
                        OtherState();
                        break;
                }
            }

            /// <summary>
            /// 宝箱状态
            /// </summary>
            private void BoxState()
            {
                // The spine name and level are both looked up by this item's position; the level
                // is the same value FinishState shows as the multiplier.
                string name = HGameUI.escape.GetIndexSpine(Index);
                int spineLevel = HGameUI.escape.GetIndexRate(Index);
                // Level n turns on n box spines: boxSpine alone for 1, plus boxSpine1 through its
                // parent for 2, plus boxSpine2 for 3, plus boxSpine3 for 4; a level outside 1..4
                // leaves the spines as they were.
                if (spineLevel == 1)
                {
                    element.boxSpine1Perent.setActive(false);
                    element.boxSpine2.setActive(false);
                    element.boxSpine.setActive(true);
                    element.boxSpine3.setActive(false);
                    HGameUI.escape.LoadSpine(element.boxSpine, name, "idle", false);
                    return;
                }
                else if (spineLevel == 2)
                {
                    element.boxSpine1Perent.setActive(true);
                    element.boxSpine2.setActive(false);
                    element.boxSpine.setActive(true);
                    element.boxSpine3.setActive(false);
                    HGameUI.escape.LoadSpine(element.boxSpine, name, "idle", false);
                    HGameUI.escape.LoadSpine(element.boxSpine1, name, "idle", false);
                    return;
                }
                else if (spineLevel == 3)
                {
                    element.boxSpine1Perent.setActive(true);
                    element.boxSpine2.setActive(true);
                    element.boxSpine.setActive(true);
                    element.boxSpine3.setActive(false);
                    HGameUI.escape.LoadSpine(element.boxSpine, name, "idle", false);
                    HGameUI.escape.LoadSpine(element.boxSpine1, name, "idle", false);
                    HGameUI.escape.LoadSpine(element.boxSpine2, name, "idle", false);
                    return;
                }
                else if (spineLevel == 4)
                {
                    element.boxSpine1Perent.setActive(true);
                    element.boxSpine2.setActive(true);
                    element.boxSpine3.setActive(true);
                    element.boxSpine.setActive(true);
                    HGameUI.escape.LoadSpine(element.boxSpine, name, "idle", false);
                    HGameUI.escape.LoadSpine(element.boxSpine1, name, "idle", false);
                    HGameUI.escape.LoadSpine(element.boxSpine2, name, "idle", false);
                    HGameUI.escape.LoadSpine(element.boxSpine3, name, "idle", false);
                }
            }
            private void FinishState(bool showAnim = false )
            {
                // The stored rewardId is what OnReward reads later, so a finished node without a
                // reward also leaves its box button doing nothing.
                rewardId = HGameUI.escape.GetIndexRewardId(Index, -1);
                if(rewardId <= 0)
                {
                    element.finish.setActive(false);
                    element.next.setActive(false);
                    return;
                }
                BoxState();
                int l = HGameUI.escape.GetIndexRate(Index);
                // A multiplier above 1 uses the two layout and 1 or less uses the one layout; for
                // example, level 3 shows the two group with the text x3.
                if (l > 1)
                {
                    element.two.setActive(true);
                    element.one.setActive(false);
                    element.text_twoDes.setString(GTextEnum.Pubg_pass);
                    element.text_two.setString($"x{l}");
                }
                else
                {
                    element.two.setActive(false);
                    element.one.setActive(true);
                    element.text_oneDes.setString(GTextEnum.Pubg_pass);
                    element.text_one.setString($"x{l}");
                }
                // Resetting to zero scale first makes the pop start from nothing; the node itself
                // is activated just below in the same call.
                if(showAnim)
                {
                    ShowAnimPrepare();
                    PlayShowAnim();
                }
                element.finish.setActive(true);
                element.next.setActive(false);
            }

            /// <summary>
            /// 下一个路程点
            /// </summary>
            private void NextState()
            {
                element.finish.setActive(false);
                element.next.setActive(true);
            }
            /// <summary>
            /// 其他状态
            /// </summary>
            private void OtherState()
            {
                // Used both for the player's own position and for positions further ahead than the
                // next one.
                element.finish.setActive(false);
                element.next.setActive(false);
            }

            private void OnClickHelp()
            {
                HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", 810, false, "");
            }

            private void OnReward()
            {
                // rewardId stays 0 until a Finish refresh stores a positive id, so taps before
                // that do nothing.
                if (rewardId > 0)
                {
                    HGameUI.escape.ShowRewardTip(rewardId, element.btn_box.gameObject, true);
                }
            }

            /// <summary>
            /// 释放
            /// </summary>
            public void Dispose()
            {
                // Destroys the clone made in the constructor; element is null afterwards, so
                // methods that touch element must not be called on this instance again.
                GameObject.Destroy(element.gameObject);
                element = null;
            }
        }
    }
}

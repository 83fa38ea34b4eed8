/*
 * Maps competition scores onto waypoints laid out under a root RectTransform. The constructor
 * collects child transforms named point_N, start and end, sorts the points by N and numbers the
 * end point one past the last point. SetGoalScore must run before GetPositionByScore, because it
 * sets the score span of each point. A dictionary keyed by point index records which track holds
 * each point, and ResetPosition empties it. The root's CanvasGroup drives a fade-in through
 * OpenAniPrepare, OpenAni and OpenAniEnd.
 */
using ShineEngine;
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace hotfix
{
    public class NewEmigratedCompetitionWay
    {
        public class PointItem
        {
            public int Index;//记录路径位置
            public RectTransform Trans;//记录出发点路径
        }
        private RectTransform _root;
        public RectTransform GetRoot => _root;

        private SList<PointItem> _pointItems;

        private PointItem _startPointItem;
        public PointItem StartPointItem => _startPointItem;

        private PointItem _endPointItem;
        public PointItem EndPointItem => _endPointItem; 
        
        /// <summary>
        /// Maps point index to track id. SetCenterPoint uses Dictionary.Add, so marking an index
        /// that is already held throws; check CheckCenterPoint first.
        /// </summary>
        public Dictionary<int,int> _pointHasEmploy=new Dictionary<int, int>();//记录当前路线中已被占用的路线点位
        

        private int _goalScore;
        private int _nodeScore;

        //动画相关
        private float _openDuration = 0.3f;
        private CanvasGroup _wayCanvasGroup;
        private Sequence _openSequence;
        

        public NewEmigratedCompetitionWay(RectTransform root)
        {
            _root = root;
            _pointItems = new SList<PointItem>();
            // GetComponentsInChildren also returns the root's own RectTransform, so the root is
            // matched by name too.
            var trans = root.GetComponentsInChildren<RectTransform>();
            for (int i = 0; i < trans.Length; i++)
            {
                if (trans[i].name.StartsWith("point"))
                {
                    // The text after the first underscore must parse as an integer, e.g. point_3
                    // gives Index 3; otherwise this line throws.
                    int index = int.Parse(trans[i].name.Split('_')[1]);
                    _pointItems.add(CreatePointItem(trans[i], index));
                }

                if (trans[i].name.StartsWith("start"))
                {
                    _startPointItem = CreatePointItem(trans[i], 0);
                }

                if (trans[i].name.StartsWith("end"))
                {
                    // -1 is only a placeholder; the end index is reassigned after sorting.
                    _endPointItem = CreatePointItem(trans[i], -1);
                }
            }

            if (_startPointItem == null)
            {
                Ctrl.localLogError("没有start节点");
            }

            if (_endPointItem == null)
            {
                Ctrl.localLogError("没有end节点");
            }
            _pointItems.sort(OnPointItemSort);
            // With points 1 to 4 the end gets Index 5, and GetPositionByIndex returns it for any
            // index above 4.
            _endPointItem.Index = _pointItems.Count + 1;

            _wayCanvasGroup = _root.GetComponent<CanvasGroup>();
        }

        private PointItem CreatePointItem(RectTransform transform, int index)
        {
            return new PointItem
            {
                Index = index,
                Trans = transform
            };
        }

        private int OnPointItemSort(PointItem x, PointItem y)
        {
            return x.Index.CompareTo(y.Index);
        }

        public void Dispose()
        {
            if (_pointItems != null)
            {
                _pointItems.clear();
            }
        }

        /// <summary>
        /// 根据关卡的目标分数设置节点数量
        /// </summary>
        /// <param name="score"></param>
        public void SetGoalScore(int score)
        {
            _goalScore = score;
            // Integer division: goal 100 over 4 points gives 25 per point; goal 100 over 3 points
            // gives 33, and the remainder 1 triggers the log below.
            _nodeScore = _goalScore / _pointItems.Count; //分值除以间隔数
            if (_goalScore % _pointItems.Count > 0)
            {
                Ctrl.errorLog(string.Format("点位数不能被总分整除， waycount:{0}, score:{1}",_pointItems.Count.ToString(),score));
            }
        }

        public PointItem GetPositionByScore(int score)
        {
            if (score == 0)
            {
                return _startPointItem;
            }

            // Any score at or above the goal lands on the end point, so overshoot is clamped.
            if (score >= _goalScore)
            {
                return _endPointItem;
            }

            // Picks the first point whose cumulative threshold reaches the score. With 25 per
            // point, score 30 fails at i=0 (25) and stops at i=1 (50), which returns the second
            // sorted point. The last point is the fallback.
            int tIndex = _pointItems.Count - 1;
            for (int i = 0; i < _pointItems.Count; i++)
            {
                if ((i + 1) * _nodeScore >= score)
                {
                    tIndex = i;
                    break;
                }
            }
            return _pointItems.get(tIndex);
        }

        public PointItem GetPositionByIndex(int index)
        {
            if (index > _pointItems.Count)
            {
                return _endPointItem;
            }
            // Index is one-based here: index 1 returns the first sorted point.
            return _pointItems.get(index - 1);
        }

        #region Position

        public void ResetPosition()
        {
            _pointHasEmploy.Clear();
        }

        //设置节点已被占用
        public void SetCenterPoint(int index,int trackId)
        {
            _pointHasEmploy.Add(index,trackId);
        }

        //检查节点是否被占用
        public bool CheckCenterPoint(int index)
        {
            return _pointHasEmploy.ContainsKey(index);
        }
        #endregion

        #region Ani

        private void ClearOpenTweener()
        {
            if (_openSequence != null && _openSequence.IsPlaying())
            {
                _openSequence.Kill(false);
            }
        }
        //轨道动画开始前的准备
        public void OpenAniPrepare()
        {
            // Hides the track so OpenAni can fade it in from 0.
            _wayCanvasGroup.alpha = 0;
        }

        public void OpenAni(Action callback)
        {
            ClearOpenTweener();
            _openSequence = DOTween.Sequence();
            // Join on an empty sequence starts the fade at time zero, taking alpha to 1 over 0.3
            // s.
            _openSequence.Join(_wayCanvasGroup.DOFade(1, _openDuration));
            _openSequence.OnComplete( () =>
            {
                OpenAniEnd();
                callback?.Invoke();
            });
            _openSequence.OnKill(() =>
            {
                this._openSequence = null;
            });
        }

        //直接设置最终状态
        public void OpenAniEnd()
        {
            _wayCanvasGroup.alpha = 1;
        }
        #endregion
    }
}

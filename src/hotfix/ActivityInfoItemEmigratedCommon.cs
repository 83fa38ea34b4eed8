/*
 * Shows a ranked competition item: the rank number, a rank-down marker, and a spine gift box
 * picked by rank. SetData casts the argument and element, then builds three skeleton tools keyed 1
 * to 3 from the element's gift slots. On entering a level, RefreshUI stores the current rank in
 * ActivityInfoItemManager under "emigratedRank_<functionId>". After the game, RefreshUI shows that
 * stored rank, and PlayEndGameOpenAnim counts it to the new rank and stores the new value.
 * ClearBox, run on exit and dispose, releases the tools and forgets the current box.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;

namespace hotfix
{
    public class ActivityInfoItemEmigratedCommon : ActivityInfoItemBase
    {
        public const string Ani_hide = "hide";
        public const string Ani_hide_idle = "hide_idle";
        public const string Ani_idle = "idle";
        public const string Ani_open = "open";
        public const string Ani_show = "show";
        
        private ActivityInfoItemEmigratedArg info;
        private UIElement_activityInfoItemEmigratedCommon _model;
        
        /// <summary>
        /// Keys 1, 2 and 3 map to the three gift spines; RefreshBox compares the key with
        /// info.rank, so only ranks 1 to 3 can show a box.
        /// </summary>
        private IntObjectMap<GameSkeletonGraphicTool> _boxGiftItemDic = new IntObjectMap<GameSkeletonGraphicTool>();

        /// <summary>
        /// The visible box set by RefreshBox; PlayBoxAnim does nothing while it is null.
        /// </summary>
        private GameSkeletonGraphicTool curSpine;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemEmigratedArg;
            _model = element as UIElement_activityInfoItemEmigratedCommon;
            // The boxes come from the element passed here, so SetData must run before RefreshUI
            // can show any box.
            InitBox();
        }

        private void InitBox()
        {
            _boxGiftItemDic.put(1, new GameSkeletonGraphicTool(_model.spine_gift1.skeleton));
            _boxGiftItemDic.put(2, new GameSkeletonGraphicTool(_model.spine_gift2.skeleton));
            _boxGiftItemDic.put(3, new GameSkeletonGraphicTool(_model.spine_gift3.skeleton));
        }
        
        public override void RefreshUI()
        {
            InitIcon(_model.icon);
            _model.rankDown.setActive(false);
            // Everything is hidden first so that at most the one box RefreshBox picks stays
            // visible.
            HideAllBox();

            // When entering, the current rank becomes the stored baseline that PlayEndGameOpenAnim
            // later compares against.
            if (info.isEnter)
            {
                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                    string.Format("emigratedRank_{0}", info.functionId), info.rank);
                _model.numText.setString((info.rank).ToString());
                bool isCanReceive = hme.emigratedCompetition.CheckIsCanReceiveReward(info.functionId);
                if (isCanReceive)
                {
                    RefreshBox();
                    PlayBoxAnim();
                }
                return;
            }
            // After the game the stored, previous rank is shown; on a win PlayEndGameOpenAnim then
            // counts it to info.rank.
            int curRank =
                Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                    string.Format("emigratedRank_{0}", info.functionId));
            _model.numText.setString((curRank).ToString());
            if (!info.isWin)
            {
                if (info.rank < info.maxRank)
                {
                    _model.rankDown.setActive(true);
                }
                bool isCanReceive = hme.emigratedCompetition.CheckIsCanReceiveReward(info.functionId);
                if (isCanReceive)
                {
                    RefreshBox();
                    PlayBoxAnim();
                }
            }
            else
            {
                // On a win the box is only shown here; PlayEndGameOpenAnim plays its animation.
                bool isCanReceive = hme.emigratedCompetition.CheckIsCanReceiveReward(info.functionId);
                if (isCanReceive)
                {
                    RefreshBox();
                }
            }
        }

        private void HideAllBox()
        {
            _boxGiftItemDic.forEach((index, spine) =>
            {
                spine.SetActive(false);
            });
        }
        private void RefreshBox()
        {
            _boxGiftItemDic.forEach((index, spine) =>
            {
                // For example, rank 2 shows spine_gift2 in idle and hides the other two; rank 4
                // leaves all hidden and curSpine unchanged.
                if (index == info.rank)
                {
                    spine.SetActive(true);
                    curSpine = spine;
                    curSpine.ShowSpine(Ani_idle);
                }
                else
                {
                    spine.SetActive(false);
                }
            });
        }

        public override void PlayEnterLevelOpenAnim(Action cb = null)
        {
            base.PlayEnterLevelOpenAnim(cb);
        }

        public override void PlayEndGameOpenAnim(Action cb = null)
        {
            // On a loss nothing animates: the callback runs at once and the new rank replaces the
            // stored one.
            if (!info.isWin)
            {
                _isPlaying = false;
                cb?.Invoke();
                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                    string.Format("emigratedRank_{0}", info.functionId), info.rank);
                return;
            }
            _isPlaying = true;
            // Relies on curSpine set by RefreshBox during RefreshUI, so RefreshUI has to run
            // first.
            PlayBoxAnim();
            int preRank = Singleton<ActivityInfoItemManager>.Instance.GetStringIntMapData(
                string.Format("emigratedRank_{0}", info.functionId));
            // For example, stored 3 and new rank 1 counts the text from 3 to 1 and ends on exactly
            // 1. The store is written as soon as the count starts, not when it completes.
            if (preRank != info.rank)
            {
                float delayTime = 0.5f;
                NumChangeAnim(preRank, info.rank, delayTime, (num, disCount) =>
                {
                    _model.numText.setString((num).ToString());
                }, () =>
                {
                    _model.numText.setString((info.rank).ToString());
                    _isPlaying = false;
                    cb?.Invoke();
                });
                Singleton<ActivityInfoItemManager>.Instance.SetStringIntMapData(
                    string.Format("emigratedRank_{0}", info.functionId), info.rank);
            }
            else
            {
                _isPlaying = false;
                cb?.Invoke();
            }
        }

        /// <summary>
        /// The reward check is repeated here; when it passes, idle plays once on the current box,
        /// then boxReward gets a scale pulse.
        /// </summary>
        private void PlayBoxAnim()
        {
            bool isCanReceive = hme.emigratedCompetition.CheckIsCanReceiveReward(info.functionId);
            if (isCanReceive && curSpine != null)
            {
                curSpine.NpcSpinePlayAniOnce(Ani_idle, () =>
                {
                    ScaleAnim(_model.boxReward.transform);
                });
            }
        }

        public override void OnExit()
        {
            ClearBox();
            base.OnExit();
        }

        public override void Dispose()
        {
            ClearBox();
            base.Dispose();
        }

        /// <summary>
        /// After this the map is empty, so no box can show again until SetData runs InitBox again.
        /// </summary>
        private void ClearBox()
        {
            curSpine = null;
            if (_boxGiftItemDic != null)
            {
                _boxGiftItemDic.forEachValue(boxGiftItem =>
                {
                    boxGiftItem.Dispose();
                });
                _boxGiftItemDic.clear();
            }
        }
    }
}

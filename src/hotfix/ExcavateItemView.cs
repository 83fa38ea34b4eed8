/*
 * Drives a grid of dig cells. The outer view wraps each child transform named excavateItem_1 to
 * excavateItem_30 in a nested cell object and fans animations out to all cells. Each cell reads
 * its reward at its position from the player's excavate reward data for the current function id.
 * It then shows either a saved random cover picture with an energy cost, or the received reward
 * item. A click on an uncovered cell forwards its index to the excavate reward UI, and ChangeItem
 * later chains a spine dig animation into the reveal. OnEnter must run before Refresh so that
 * functionId is set.
 */
using System;
using Shine;
using ShineEngine;
using UnityEngine;
using Rect = UnityEngine.Rect;
using DG.Tweening;
using System.Collections.Generic;

namespace hotfix
{
    public class ExcavateItemView
    {
        /// <summary>
        /// Set by OnEnter and passed to every cell's SetData on each Refresh; stays zero until
        /// OnEnter runs.
        /// </summary>
        private int functionId;
        /// <summary>
        /// Cells in child-name order; a missing child is skipped, so it takes no list slot.
        /// </summary>
        private SList<ExcavateItem> excavateItems;
        public HPlayer hme = HGameC.player;
        /// <summary>
        /// Normal means no reward is recorded at the cell's position yet, so the cell shows a cover
        /// and cost and accepts clicks; Received shows the reward item instead.
        /// </summary>
        public enum ExcavateItemState
        {
            Normal = 0,
            Received = 1,
        }

        /// <summary>
        /// Selectors that ItemAction maps onto the cell methods of the same name.
        /// </summary>
        public enum ExcavateItemAction
        {
            PlayOpenAnim = 0,
            HidePhy = 1,
            ShowPhy = 2,
            ResetAnim = 3,
            PlayResetEffectAnim = 4,
            PlayResetOpenAnim = 5,
        }
        /// <summary>
        /// One dig cell. Its animating methods share _openSequence and kill the running one first,
        /// so normally only one of them drives a cell at a time.
        /// </summary>
        public class ExcavateItem
        {
            public UIElement_excavateItem element;
            public int Index = 0;
            private int funcId = 0;
            public ExcavateItemState state;
            private Sequence _openSequence;
            private CanvasGroup _phyCanvasGroup;
            private CanvasGroup _canvasGroup;
            /// <summary>
            /// Captured once at construction; HidePhy snaps back to it before each rise, so
            /// repeated calls do not stack the +75 offset.
            /// </summary>
            private Vector2 _startPhyPosition;
            GExcavateRewardMainConfig config;
            ExcavateRewardRewardData data;
            public HPlayer hme = HGameC.player;
            /// <summary>
            /// The phy and nor sub-objects must carry CanvasGroup components, because their alpha
            /// is driven through these cached groups.
            /// </summary>
            public ExcavateItem(Transform tran)
            {
                element = new UIElement_excavateItem();
                element.init(tran.gameObject);
                element.btn.click = OnClick;
                _phyCanvasGroup = element.phy.transform.GetComponent<CanvasGroup>();
                _canvasGroup = element.nor.transform.GetComponent<CanvasGroup>();
                _startPhyPosition = element.phy.transform.anchoredPosition;
            }

            /// <summary>
            /// Order matters: RefreshState sets data and state, the cover alpha is zeroed, and
            /// RefreshStateUI raises it back to 1 only for Normal cells, so Received cells keep
            /// their cover hidden.
            /// </summary>
            public void SetData(int funcId)
            {
                this.funcId = funcId;
                config = GExcavateRewardMainConfig.getG(funcId);
                element.excavateSpine.setActive(false);
                element.spineEffect.setActive(false);
                element.bg.setActive(true);
                _phyCanvasGroup.alpha = 0;

                var coinConfig = CurrencyConfig.get(config.energyCurrency);
                element.phyIcon.load(coinConfig.icon);
                // The cost is shown negated; a cost of 5 displays "-5".
                int phyNum = hme.excavateReward.GetCurrCost(funcId);
                element.phyNum.setString($"-{phyNum}");
                RefreshState();
                _canvasGroup.alpha = 0;
                RefreshStateUI();
                hideEffect();
            }

            public void SetSpineEffect(bool isShow)
            {
                element.spineEffect.setActive(isShow);
            }

            /// <summary>
            /// The cover picture is picked once per cell and saved under a key built only from
            /// Index, so reopening the view shows the same picture; a saved value of 0 or less
            /// means nothing is picked yet. PlayResetEffectAnim writes 0 to force a new pick.
            /// </summary>
            private void RandomIcon()
            {
                var num = HGameC.playerSave.getStringNum("excavateItem_" + Index);
                if (num>0)
                {
                    // With a saved value of 3, cellPath is formatted with 3 in place of {0}.
                    element.icon.load(string.Format(config.cellPath, num));
                }
                else
                {
                    num = MathUtils.randomRange2(1, config.cellCount);
                    HGameC.playerSave.setStringNum("excavateItem_" + Index,num);
                    element.icon.load(string.Format(config.cellPath, num));
                }
            }
            /// <summary>
            /// Uses freshly received data when it is passed, otherwise looks up the stored reward
            /// at (funcId, Index). Only the first show item is displayed, and an empty show list
            /// leaves the previous icon and text in place.
            /// </summary>
            private void RefreshState(ExcavateRewardRewardData excavateData = null)
            {
                data = excavateData == null
                    ? hme.excavateReward.GetRewardByPos(funcId, Index)
                    : excavateData;

                state = data == null ? ExcavateItemState.Normal : ExcavateItemState.Received;
                if (data != null)
                {
                    var items = RewardConfig.get(data.rewardId).getShowItems();
                    if (items.Count > 0)
                    {
                        var firstItem = items[0];
                        var itemConfig = GItemConfig.getG(firstItem.id);
                        // GrandPrixMoney items go through FormatExcavateUSD; other items show a
                        // count such as "x3".
                        if (itemConfig.isActionType(Shine.ItemAction.GrandPrixMoney))
                        {
                            element.itemCommon3.downText.setString(GGameUtils.FormatExcavateUSD(firstItem.num));
                        }
                        else
                        {
                            element.itemCommon3.downText.setString($"x{firstItem.num}");
                        }

                        element.itemCommon3.Image_item.load(itemConfig.icon);
                    }
                }
            }

            /// <summary>
            /// Received cells hide the cost label by zero scale and show the item. Normal cells
            /// restore the cost scale, reload the cover and make it fully visible.
            /// </summary>
            public void RefreshStateUI()
            {
                element.item.setActive(state == ExcavateItemState.Received);
                element.phy.transform.localScale =
                    state == ExcavateItemState.Normal ? Vector3.one : Vector3.zero;
                if (state == ExcavateItemState.Normal)
                {
                    RandomIcon();
                    _canvasGroup.alpha = 1f;
                }
            }

            /// <summary>
            /// Despite the name, this reveals the cost label: it fades in while rising 75 units
            /// over 1s, then is hidden at 1.2s, and cb runs when the sequence ends after the delay.
            /// </summary>
            public void HidePhy(Action cb = null, float delay = 0)
            {
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();

                element.phy.transform.anchoredPosition = _startPhyPosition;
                element.phy.setActive(true);
                _phyCanvasGroup.alpha = 0;
                _openSequence.Insert(0f, DOTweenModuleUI.DOFade(_phyCanvasGroup, 1, 1.0f));
                _openSequence.Insert(0f,
                    DOTweenModuleUI.DOAnchorPosY(element.phy.transform, _startPhyPosition.y + 75, 1.0f));
                _openSequence.InsertCallback(1.2f,
                    () =>
                    {
                        element.phy.setActive(false);
                        _phyCanvasGroup.alpha = 0;
                    });
                // The delay postpones the whole sequence. OnKill also fires when a later call
                // kills this sequence, which clears the field.
                _openSequence.SetDelay(delay).
                    OnComplete(() =>
                    {
                        cb?.Invoke();
                    })
                    .OnKill(() =>
                    {
                        _openSequence = null;
                    });
            }

            /// <summary>
            /// Pops the cost label from zero to 1.1 over 0.2s, then settles it to 1 over 0.1s, so
            /// it takes 0.3s after the delay.
            /// </summary>
            public void ShowPhy(Action cb = null, float delay = 0)
            {
                _phyCanvasGroup.alpha = 1;
                element.phy.transform.localScale = Vector3.zero;
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();
                _openSequence.Append(element.phy.transform.DOScale(Vector3.one * 1.1f, 0.2f));
                _openSequence.Append(element.phy.transform.DOScale(Vector3.one, 0.1f));
                _openSequence.SetDelay(delay).
                    OnComplete(() =>
                    {
                        cb?.Invoke();
                    })
                    .OnKill(() =>
                    {
                        _openSequence = null;
                    });
            }

            /// <summary>
            /// rewardType 1 to 3 picks a highlight effect, and any other value shows none. The
            /// passed data then replaces the lookup, and cb runs synchronously.
            /// </summary>
            public void ShowReward(int rewardType, ExcavateRewardRewardData data, Action cb = null)
            {
                hideEffect();
                switch (rewardType)
                {
                    case 1:
                        element.effect1.setActive(true);
                        break;
                    case 2:
                        element.effect2.setActive(true);
                        break;
                    case 3:
                        element.effect3.setActive(true);
                        break;
                }

                RefreshState(data);
                RefreshStateUI();
                cb?.Invoke();
            }

            /// <summary>
            /// Fades the nor cover from 1 to 0 over 0.5s. The tween is not stored in _openSequence,
            /// so ClearOpenTweener and Dispose do not stop it.
            /// </summary>
            public void ShowRewardAnim(Action callback = null)
            {
                _canvasGroup.alpha = 1;
                DOTweenModuleUI.DOFade(_canvasGroup, 0, 0.5f).onComplete = () =>
                {
                    callback?.Invoke();
                };
            }

            private void hideEffect()
            {
                element.effect1.setActive(false);
                element.effect2.setActive(false);
                element.effect3.setActive(false);
            }
            /// <summary>
            /// Plays nothing: the delay is ignored and the callback runs at once.
            /// </summary>
            public void PlayOpenAnim(float delay,Action callback = null)
            {
                callback?.Invoke();
            }

            /// <summary>
            /// Clears the saved cover pick first, then shrinks the whole cell to zero over 0.5s.
            /// </summary>
            public void PlayResetEffectAnim(float delay,Action callback = null)
            {
                HGameC.playerSave.setStringNum("excavateItem_" + Index,0);
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();
                _openSequence.Append(element.transform.DOScale(Vector3.zero, 0.5f));
                var seq = _openSequence;
                _openSequence.SetDelay(delay).
                    OnComplete(() =>
                    {
                        callback?.Invoke();
                    })
                    .OnKill(() =>
                    {
                        // Only clears the field while it still holds this sequence, so a late kill
                        // callback cannot null a newer one.
                        if (_openSequence == seq) _openSequence = null;
                    });
            }

            /// <summary>
            /// Starts the cell at zero scale and pops it in like ShowPhy does for the label.
            /// </summary>
            public void PlayResetOpenAnim(float delay,Action callback = null)
            {
                element.transform.localScale = Vector3.zero;
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();
                _openSequence.Append(element.transform.DOScale(Vector3.one * 1.1f, 0.2f));
                _openSequence.Append(element.transform.DOScale(Vector3.one, 0.1f));
                _openSequence.SetDelay(delay).
                    OnComplete(() =>
                    {
                        callback?.Invoke();
                    })
                    .OnKill(() =>
                    {
                        _openSequence = null;
                    });
            }
            /// <summary>
            /// Shrinks over 0.2s, then pops back over 0.2s and 0.1s, so it takes 0.5s after the
            /// delay.
            /// </summary>
            public void ResetAnim(float delay,Action callback = null)
            {
                ClearOpenTweener();
                _openSequence = DOTween.Sequence();
                _openSequence.Append(element.transform.DOScale(Vector3.zero, 0.2f));
                _openSequence.AppendCallback(() =>
                {
                });
                _openSequence.Append(element.transform.DOScale(Vector3.one * 1.1f, 0.2f));
                _openSequence.Append(element.transform.DOScale(Vector3.one, 0.1f));
                _openSequence.SetDelay(delay).
                    OnComplete(() =>
                    {
                        callback?.Invoke();
                    })
                    .OnKill(() =>
                    {
                        _openSequence = null;
                    });
            }

            /// <summary>
            /// Only a sequence that reports playing is killed. Kill(false) leaves targets where
            /// they stopped and does not complete the sequence, so its OnComplete callback never
            /// runs.
            /// </summary>
            public void ClearOpenTweener()
            {
                if (_openSequence != null && _openSequence.IsPlaying())
                {
                    _openSequence.Kill(false);
                }
            }
            public void OnClick()
            {

                // Received cells ignore clicks.
                if (state == ExcavateItemState.Normal)
                {
                    HGameUI.excavateReward.CheckExcavereReward(Index);
                }
            }

            public void Dispose()
            {
                ClearOpenTweener();
            }
        }
        /// <summary>
        /// Searches for children excavateItem_1 to excavateItem_30; the child excavateItem_5
        /// becomes the cell with Index 4.
        /// </summary>
        public ExcavateItemView(GameObject parent)
        {
            var itemNum = 30;
            excavateItems = new SList<ExcavateItem>();
            for (var i = 0; i < itemNum; i++)
            {
                var item = parent.transform.Find("excavateItem_"+ (i+1));
                if (item != null)
                {
                    excavateItems.add(CreateItem(item,i));
                }
            }
        }
        private ExcavateItem CreateItem(Transform tran, int index)
        {
            return new ExcavateItem(tran) { Index = index };
        }
        public void OnEnter(int funcId)
        {
            this.functionId = funcId;
            Refresh();
        }
        /// <summary>
        /// Starts the action on each cell with delays of 0, interval, 2*interval and so on; with 30
        /// cells and interval 0.05 the last starts at 1.45s. A shared counter fires cb once every
        /// cell has reported, and an empty list fires cb at once.
        /// </summary>
        private void SitchItemAction(List<ExcavateItem> list,ExcavateItemAction actionType,Action cb = null, float interval = 0)
        {
            var count = 0;
            Action completeCb = () =>
            {
                count++;
                if (count >= list.Count)
                {
                    cb?.Invoke();
                }
            };
            if (list.Count > 0)
            {
                float curInterval = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    ItemAction(list[i],actionType, completeCb, curInterval);
                    curInterval += interval;
                }
            }
            else
            {
                cb?.Invoke();
            }
        }
        /// <summary>
        /// HidePhy and ShowPhy take (callback, delay) while the others take (delay, callback). An
        /// unknown action calls nothing, so its callback never runs.
        /// </summary>
        private void ItemAction(ExcavateItem item, ExcavateItemAction actionType, Action cb,float curInterval)
        {
            switch (actionType)
            {
                case ExcavateItemAction.PlayOpenAnim:
                    item.PlayOpenAnim(curInterval,cb);
                    break;
                case ExcavateItemAction.ResetAnim:
                    item.ResetAnim(curInterval,cb);
                    break;
                case ExcavateItemAction.HidePhy:
                    item.HidePhy(cb,curInterval);
                    break;
                case ExcavateItemAction.ShowPhy:
                    item.ShowPhy(cb, curInterval);
                    break;
                case ExcavateItemAction.PlayResetEffectAnim:
                    item.PlayResetEffectAnim(curInterval,cb);
                    break;
                case ExcavateItemAction.PlayResetOpenAnim:
                    item.PlayResetOpenAnim(curInterval,cb);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// PlayOpenAnim calls back immediately, so cb runs before this method returns.
        /// </summary>
        public void PlayAnim(Action cb = null)
        {
            SitchItemAction(excavateItems.toNatureList(), ExcavateItemAction.PlayOpenAnim,cb);
        }

        /// <summary>
        /// Runs in two phases over the same list snapshot. First every cell shrinks at once. After
        /// the last one finishes, Refresh rebinds data while the cells are invisible and picks new
        /// covers because the saves were cleared. Then the cells pop back in, staggered by 0.05s,
        /// and cb runs after the last pop.
        /// </summary>
        public void ResetAnim(Action cb = null)
        {
            var list = excavateItems.toNatureList();
            SitchItemAction(list, ExcavateItemAction.PlayResetEffectAnim,()=>
            {
                Refresh();
                SitchItemAction(list, ExcavateItemAction.PlayResetOpenAnim, () =>
                {
                    cb?.Invoke();
                },0.05f);
            });
        }
        
        /// <summary>
        /// Uses functionId, so OnEnter must have run first.
        /// </summary>
        public void Refresh()
        {
            for (var i = 0; i < excavateItems.Count; i++)
            {
                excavateItems[i].SetData(functionId);
            }
        }

        /// <summary>
        /// index is a list position, and values at or past the count do nothing. The cost label
        /// floats up in parallel, not awaited. The spine plays "wabao" once at the cell's world
        /// position, and then the effect, reward reveal and cover fade follow in that order before
        /// cb.
        /// </summary>
        public void ChangeItem(int index,int rewardType,ExcavateRewardRewardData data,Action cb = null)
        {
            if (index < excavateItems.Count)
            {
                excavateItems[index].HidePhy();
                HGameUI.excavateReward.SetExcavateSpine(true, excavateItems[index].element.transform.position);
                HGameUI.excavateReward.ExcavateSpineAnim("wabao",false,0,()=>
                {
                    excavateItems[index].SetSpineEffect(true);
                    excavateItems[index].ShowReward(rewardType,data,()=>
                    {
                        excavateItems[index].ShowRewardAnim(()=>
                        {
                            excavateItems[index].SetSpineEffect(false);
                            cb?.Invoke();
                        });
                    });
                });
            }
        }

        /// <summary>
        /// Returns null when index is at or past the cell count.
        /// </summary>
        public ExcavateItem GetItem(int index)
        {
            if (index < excavateItems.Count)
            {
                return excavateItems[index];
            }
            return null;
        }
        /// <summary>
        /// Kills each cell's running open sequence; a cover fade started by ShowRewardAnim is not
        /// tracked here.
        /// </summary>
        public void Dispose()
        {
            if (excavateItems!=null && excavateItems.Count >0)
            {
                for (int i = 0; i < excavateItems.Count; i++)
                {
                    excavateItems[i]?.Dispose();
                }
            }
        }
    }
}

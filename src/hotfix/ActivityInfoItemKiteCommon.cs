/*
 * Shows kite-flying progress: a slider at step/total and up to three reward icons for the reward
 * of the current step. The last step seen is stored under "kite_<activityId>". RefreshUI draws
 * that stored step, then PlayEnterLevelOpenAnim animates to info.currentStep and stores it. Moving
 * forward plays a slider and item-swap sequence; moving back makes the icons fall. On an end-game
 * loss the icons turn gray and their fail markers pulse in a loop. ClearAniSequence kills those
 * tweens on exit or dispose. KiteFlyActivityManager supplies the step data and count, and
 * RewardConfig supplies the items.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class ActivityInfoItemKiteArg : ActivityInfoItemInfoArg
    {
        /// <summary>
        /// Compared with the stored step to pick the win or fail animation.
        /// </summary>
        public int currentStep;
    }
    public class ActivityInfoItemKiteCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemKiteArg info;
        private UIElement_activityInfoItemKiteCommon _model;
        
        /// <summary>
        /// Looping fail-marker tweens from PlayEndGameFail; they run until ClearAniSequence kills
        /// them.
        /// </summary>
        private List<Tweener> _aniTweenerList = new List<Tweener>();
        
        /// <summary>
        /// Three parallel arrays indexed 0 to 2, one entry per reward slot; each parent holds a
        /// child named "root" that the fail animation moves.
        /// </summary>
        private Transform[] m_itemParents;
        private Transform[] m_itemIcons;
        private Transform[] m_itemFails;
        
        /// <summary>
        /// Sequence for the current enter animation; its OnKill handler sets this back to null.
        /// </summary>
        private Sequence _aniSequence;
        
        private KiteFlyData currentData;
        private KiteFlyData finalKd;
        /// <summary>
        /// finalKd and preKd give the final and previous reward ids that InitKite passes on.
        /// </summary>
        private KiteFlyData preKd;
        /// <summary>
        /// Reward of the step last drawn by InitKite; PlayEnterWin uses it to decide on the shake,
        /// and JumpUI uses it for the item count.
        /// </summary>
        private int rewardId;

        /// <summary>
        /// Scale for all icons when there are one or two items, or only for the middle icon when
        /// there are three.
        /// </summary>
        private float _itemScaleRate = 1.31f;

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            // This item turns off its time display; the flag is set before the base call.
            arg.showTime = false;
            base.SetData(arg, element);
            info = arg as ActivityInfoItemKiteArg;
            _model = element as UIElement_activityInfoItemKiteCommon;
            m_itemParents = new RectTransform[] {_model.itemParent1.transform, _model.itemParent2.transform, _model.itemParent3.transform};
            m_itemIcons = new RectTransform[] {_model.item1.transform, _model.item2.transform, _model.item3.transform};
            m_itemFails = new RectTransform[] {_model.itemFail1.transform, _model.itemFail2.transform, _model.itemFail3.transform};
        }

        public override void OnExit()
        {
            ClearAniSequence();
            base.OnExit();
        }

        public override void Dispose()
        {
            ClearAniSequence();
            base.Dispose();
        }

        public override void RefreshUI()
        {
            // Kite data is reloaded on every refresh so InitKite reads current final and previous
            // reward ids.
            InitKiteData();
            InitIcon(_model.icon);
            HideAllFailIcon();
            _model.effect.setActive(false);
            if (info.isEnter)
            {
                // When entering, the stored step is drawn first; if progress went back, the
                // visible icons turn gray ahead of the fall animation.
                int preStep = GetStringIntMap(string.Format("kite_{0}", info.activityId));
                if (preStep == info.currentStep)
                {
                    InitKite(info.currentStep);
                }
                else
                {
                    InitKite(preStep);
                    // 退步
                    if (preStep > info.currentStep)
                    {
                        for (int i = 0; i < m_itemParents.Length; i++)
                        {
                            if (m_itemParents[i].gameObject.activeSelf)
                            {
                                GGameUtils.turnGray(m_itemIcons[i].gameObject);
                            }
                        }
                    }
                }
            }
            else
            {
                // After the game the stored step is always drawn; on a loss its visible icons turn
                // gray.
                int preStep = GetStringIntMap(string.Format("kite_{0}", info.activityId));
                if (info.isWin)
                {
                    InitKite(preStep);
                }
                else
                {
                    InitKite(preStep);
                    for (int i = 0; i < m_itemParents.Length; i++)
                    {
                        if (m_itemParents[i].gameObject.activeSelf)
                        {
                            GGameUtils.turnGray(m_itemIcons[i].gameObject);
                        }
                    }
                }
            }
        }

        public override void PlayEnterLevelOpenAnim(Action cb = null)
        {
            // Equal steps finish at once; a lower current step plays the fail animation and a
            // higher one plays the win animation.
            int preStep = GetStringIntMap(string.Format("kite_{0}", info.activityId));
            if (preStep == info.currentStep)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }

            _isPlaying = true;
            if (preStep > info.currentStep)
            {
                PlayEnterFail(() =>
                {
                    _isPlaying = false;
                    cb?.Invoke();
                });
            }
            if (preStep < info.currentStep)
            {
                PlayEnterWin(() =>
                {
                    _isPlaying = false;
                    cb?.Invoke();
                });
            }
            // The new step is stored right away, before the delayed animation runs, so a later
            // RefreshUI draws the new step.
            SetStringIntMap(string.Format("kite_{0}", info.activityId), info.currentStep);
        }

        /// <summary>
        /// A sequence is killed only while playing, and its OnKill clears the field; every listed
        /// tweener is dropped afterwards.
        /// </summary>
        private void ClearAniSequence()
        {
            if (_aniSequence != null && _aniSequence.IsPlaying())
            {
                _aniSequence.Kill();
            }

            for (int i = 0; i < _aniTweenerList.Count; i++)
            {
                var t = _aniTweenerList[i];
                if (t != null && t.IsPlaying())
                {
                    t.Kill();
                }
            }
            
            _aniTweenerList.Clear();
        }
        private void PlayEnterWin(Action cb = null)
        {
            // After the 900 delay, the slider moves to currentStep/totalStep over 0.3. If the
            // previously drawn step had a reward, all three slots shake from 0.3 and the swap
            // starts at 0.6; otherwise it starts at 0.3. The item row shrinks in 0.05, InitKite
            // redraws it for the new step, then it grows back over 0.4.
            setTimeOut(() =>
            {
                ClearAniSequence();
                _aniSequence = DOTween.Sequence();
                _model.icon.transform.localScale = Vector3.one;
                int curStep = info.currentStep;
                int totalStep = KiteFlyActivityManager.Instance.GetStepCount();
                // Float division; for example step 3 of 10 gives 0.3, where integer division would
                // give 0.
                float target = (float)curStep / (float)totalStep;
                _model.effect.setActive(true);
                _aniSequence.Join(_model.Slider_progress.slider.DOValue(target, 0.3f));
                float startTime = 0.3f;
                if (rewardId > 0)
                {
                    // 如果这一步有宝箱奖励
                    for (int i = 0; i < m_itemParents.Length; i++)
                    {
                        _aniSequence.Insert(startTime, PlayShakeAni(m_itemParents[i].gameObject));
                    }

                    startTime += 0.3f;
                }

                // Shrinking to zero hides the moment the icons are replaced for the new step.
                _aniSequence.Insert(startTime, _model.Items.transform.DOScale(Vector3.zero, 0.05f).OnComplete(() =>
                {
                    _model.Items.transform.localScale = Vector3.zero;
                    InitKite(info.currentStep);
                }));
                startTime += 0.05f;
                _aniSequence.Insert(startTime, _model.Items.transform.DOScale(Vector3.one, 0.4f));
                _aniSequence.OnComplete(() =>
                {
                    cb?.Invoke();
                });
                _aniSequence.OnKill(() =>
                {
                    _aniSequence = null;
                });
            }, 900);
        }
        
        private void PlayEnterFail(Action cb = null)
        {
            // After the 300 delay, the n-th visible slot starts at n*0.1: its root turns 30
            // degrees in 0.2, then drops to y -80 and fades out over 0.3. With two visible slots
            // the last one ends at 0.7. The slider also goes back to 0.
            setTimeOut(() =>
            {
                ClearAniSequence();
                _aniSequence = DOTween.Sequence();
                float fallTime = 0.1f;
                int showNum = 0;
                for (int i = 0; i < m_itemParents.Length; i++)
                {
                    var go = m_itemParents[i].gameObject;
                    if (go.activeSelf)
                    {
                        showNum++;
                        GGameUtils.turnGray(m_itemIcons[i].gameObject);
                        var cg = go.GetComponent<CanvasGroup>();
                        var root = go.transform.Find("root").GetComponent<RectTransform>();
                        Vector3 selfAngle;
                        float time;
                        // The rotation starts from the icon's angle but is applied to the slot's
                        // root.
                        selfAngle = m_itemIcons[i].gameObject.transform.localRotation.eulerAngles;
                        time = showNum * fallTime;
                        _aniSequence.Insert(time, root.DOLocalRotate(new Vector3(selfAngle.x, selfAngle.y, selfAngle.z + 30), 0.2f, RotateMode.Fast));
                        _aniSequence.Insert(time + 0.2f, root.DOLocalMoveY(-80, 0.3f));
                        _aniSequence.Insert(time + 0.2f, cg.DOFade(0, 0.3f));
                    }
                }

                _aniSequence.Join(_model.Slider_progress.slider.DOValue(0, 0.3f));
                _aniSequence.OnComplete(() =>
                {
                    cb?.Invoke();
                });
                _aniSequence.OnKill(() =>
                {
                    _aniSequence = null;
                });
            }, 300);
        }
        
        private void HideAllFailIcon()
        {
            for (int i = 0; i < m_itemFails.Length; i++)
            {
                m_itemFails[i].gameObject.SetActive(false);
            }
        }

        public override void PlayEndGameOpenAnim(Action cb = null)
        {
            if (info.isWin)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }

            int preStep = GetStringIntMap(string.Format("kite_{0}", info.activityId));
            // A stored step of 0 or less means no items were shown, so there is nothing to fail.
            if (preStep <= 0)
            {
                _isPlaying = false;
                cb?.Invoke();
                return;
            }

            _isPlaying = true;
            PlayEndGameFail(() =>
            {
                _isPlaying = false;
                cb?.Invoke();
            });
        }

        /// <summary>
        /// The callback runs at once; the fail markers keep pulsing after it until ClearAniSequence
        /// stops them.
        /// </summary>
        private void PlayEndGameFail(Action cb = null)
        {
            ClearAniSequence();
            for (int i = 0; i < m_itemParents.Length; i++)
            {
                if (m_itemParents[i].gameObject.activeSelf)
                {
                    GGameUtils.turnGray(m_itemIcons[i].gameObject);
                    m_itemFails[i].gameObject.SetActive(true);
                    m_itemFails[i].transform.localScale = Vector3.one;
                    // With -1 loops the marker scales between 1 and 1.5, 0.8 each way, with no
                    // end.
                    var t = m_itemFails[i].transform.DOScale(Vector3.one * 1.5f, 0.8f).SetLoops(-1, LoopType.Yoyo);
                    _aniTweenerList.Add(t);
                }
            }
            cb?.Invoke();
        }
        
        private void InitKiteData()
        {
            currentData = KiteFlyActivityManager.Instance.GetCurrentItem();
            finalKd = KiteFlyActivityManager.Instance.GetFinalItem();
            preKd = KiteFlyActivityManager.Instance.GetLastItem();
        }
        /// <summary>
        /// The step's reward id decides which slots show; the slider is set to step divided by the
        /// step count.
        /// </summary>
        private void InitKite(int step)
        {
            var kd = KiteFlyActivityManager.Instance.GetCurrentItem(step);
            this.rewardId = kd.rewardId;
            // finalKd and preKd are filled by InitKiteData, so RefreshUI calls that before any
            // InitKite.
            SetItemContentsByRewardID(this.rewardId, finalKd.rewardId, preKd.rewardId);
            SetStepProgress(step);
        }
        private void SetStepProgress(int step)
        {
            int totalStep = KiteFlyActivityManager.Instance.GetStepCount();
            float value = (float)step / (float)totalStep;
            _model.Slider_progress.slider.value = value;
        }
        
        private void SetItemContentsByRewardID(int rewardId, int finalRewardId, int preReward)
        {
            RewardConfig config = RewardConfig.get(rewardId);
            RewardConfig finalConfig = RewardConfig.get(finalRewardId);
            DIntData[] preItems = null;
            
            if (preReward > 0)
            {
                RewardConfig preConfig = RewardConfig.get(preReward);
                if (preConfig != null)
                {
                    preItems = preConfig.items;
                }
            }
            
            // If the step has no reward config or no items, the item row is hidden.
            if (config == null || config.items == null)
            {
                SetItemContentsByItems(null, finalConfig.items, preItems);
                return;
            }
            SetItemContentsByItems(config.items, finalConfig.items, preItems);
        }
        
        private void SetItemContentsByItems(DIntData[] items, DIntData[] finalItems, DIntData[] preItems)
        {
            if (items == null)
            {
                _model.Items.setActive(false);
                return;
            }

            _model.Items.setActive(true);
            // Icon images always come from the first three items of the final reward; the step's
            // own items only set how many slots show and their sizes.
            SetItemIcon(finalItems[0].key, _model.item1);
            SetItemIcon(finalItems[1].key, _model.item2);
            SetItemIcon(finalItems[2].key, _model.item3);

            // Three items give spacing 31 with only the middle icon enlarged; one or two items
            // give spacing 45 with every icon enlarged.
            float value = items.Length > 2 ? 31 : 45;
            _model.Items.transform.GetComponent<HorizontalLayoutGroup>().spacing = value;

            for (int i = 0; i < m_itemIcons.Length; i++)
            {
                var icon = m_itemIcons[i];
                if (items.Length <= 2)
                {
                    icon.transform.localScale = Vector3.one * _itemScaleRate;
                }
                else
                {
                    if (i == 1)
                    {
                        icon.transform.localScale = Vector3.one * _itemScaleRate;
                    }
                    else
                    {
                        icon.transform.localScale = Vector3.one;
                    }
                }
            }
            for (int i = 0; i < m_itemFails.Length; i++)
            {
                m_itemFails[i].transform.localScale = Vector3.one;
            }

            // Slot i shows when i is below the item count; for example two items show slots 0 and
            // 1. Alpha, angles and root positions are reset on every slot, which undoes the fall
            // from PlayEnterFail.
            for (int i = 0; i < m_itemParents.Length; i++)
            {
                if (i < items.Length)
                {
                    m_itemParents[i].gameObject.SetActive(true);
                    GGameUtils.removeMaterial(m_itemIcons[i].gameObject);
                }
                else
                {
                    m_itemParents[i].gameObject.SetActive(false);
                }
                m_itemParents[i].GetComponent<CanvasGroup>().alpha = 1;
                m_itemParents[i].localEulerAngles = Vector3.zero;
                var root = m_itemParents[i].transform.Find("root").GetComponent<RectTransform>();
                root.localPosition = Vector3.zero;
                root.localEulerAngles = Vector3.zero;
            }
        }

        private void RefreshPos()
        {
            bool activeSelf = _model.Items.gameObject.activeSelf;
            // The kite icon is scaled to 1.4 when the item row is hidden and to 1 when it is
            // shown.
            _model.icon.transform.localScale = activeSelf ? Vector3.one : Vector3.one * 1.4f;
        }
        
        private void SetItemIcon(int itemID, UIImageLoader imageLoader)
        {
            GItemConfig gItemConfig = GItemConfig.getG(itemID);
            imageLoader.load(gItemConfig.icon);
        }
        /// <summary>
        /// Only when entering with a jump-enabled config: opens the picnic UI, passing the item
        /// count of the current reward when its config exists, and returns true.
        /// </summary>
        protected override bool JumpUI()
        {
            bool isJump = false;
            if (!_arg.isEnter)
            {
                return isJump;
            }

            if (_arg.config.isJump)
            {
                if (this.rewardId > 0)
                {
                    var config = RewardConfig.get(this.rewardId);
                    if (config != null)
                    {
                        HGameUI.picnic.Open(false, config.items.Length);
                    }
                    else
                    {
                        HGameUI.picnic.Open(false);
                    }
                }
                else
                {
                    HGameUI.picnic.Open(false);
                }
                return true;
            }
            return isJump;
        }

    }
}

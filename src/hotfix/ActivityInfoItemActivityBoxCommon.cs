/*
 * Runs one activity-box entry in the level activity info list. It shows the nearest box, its key
 * count and fill bar, and animates key gains, box expiry and box opening. SetData must run first,
 * because every later call reads the argument and UI model it binds. At game end,
 * PlayEndGameOpenAnim checks whether the box has expired. It then either animates the keys or asks
 * the part to open or merge. The registered listener then compares two box-data snapshots and
 * chains popups, key animation and reward popups, finally calling the callback held in
 * _openBoxFinishCallback.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    public class ActivityInfoItemActivityBoxArg : ActivityInfoItemInfoArg
    {
    }

    public class ActivityInfoActivityBoxCommon : ActivityInfoItemBase
    {
        private ActivityInfoItemActivityBoxArg info;
        private UIElement_activityInfoItemActivityBoxCommon _model;
        /// <summary>
        /// Holds the end-game callback while the part opens or merges asynchronously;
        /// MergeKeyAndOpenBox passes it on to RefreshKey or OpenBox.
        /// </summary>
        private System.Action _openBoxFinishCallback;

        /// <summary>
        /// Both config lookups run again on every access, keyed by the entry's functionId.
        /// </summary>
        private GLevelDropItemConfig DropConfig =>
            GLevelDropItemConfig.getG(info.functionId);

        private GActivityBoxMainConfig MainConfig =>
            GActivityBoxMainConfig.getG(info.functionId);

        private ActivityBoxPart Part => HGameC.player.activityBox;
        /// <summary>
        /// Reads the live box data from the part's funcMap on each access, so it always reflects
        /// the latest server-side state held by the part.
        /// </summary>
        private ActivityBoxData Data => Part.getHPartData().funcMap[info.functionId];

        public override void SetData(ActivityInfoItemInfoArg arg, UIElement element)
        {
            base.SetData(arg, element);
            info = arg as ActivityInfoItemActivityBoxArg;
            _model = element as UIElement_activityInfoItemActivityBoxCommon;
        }

        protected override void RegisterListener()
        {
            // MergeKeyAndOpenBox receives the event's payload object and expects an object array
            // of functionId plus two ActivityBoxData snapshots.
            AddListener(751, MergeKeyAndOpenBox);
        }

        public override void RefreshUI()
        {
            bool isFirstPass;
            if (_arg.isEnter)
            {
                // On entry the first-pass flag is stored under a per-function key, so the end-game
                // view shows the same double badge even if the pass state has changed by then.
                SetStringIntMap($"bigActivityDouble_{_arg.functionId}", (GetIsFirstPass()) ? 1 : 0);
                isFirstPass = GetIsFirstPass();
            }
            else
            {
                isFirstPass = GetStringIntMap($"bigActivityDouble_{_arg.functionId}") == 1;
            }

            // The double badge needs both a first pass and a rate above 1; a rate of exactly 1
            // leaves it hidden.
            var isFirstWinDouble = isFirstPass && DropConfig.firstWinPointsRate > 1;
            _isFirstWinDouble = isFirstWinDouble;
            _model.doubleImg.setActive(isFirstWinDouble);
            _model.Spine_lock.setActive(false);
            _model.Effect_smog.setActive(false);
            _model.Effect_bet.setActive(false);

            // Caching on entry freezes the box and key counts, so end-game animations can later
            // run from these values to the new ones.
            if (info.isEnter)
                Part.CacheBoxKey(info.functionId);
            RefreshBox();

            // Opening or merging happens on entry only when the player is online and the part
            // reports something to do; the result comes back through MergeKeyAndOpenBox.
            if (info.isEnter && hme.hsystem.checkOnline(true) && Part.CheckOpenBoxOrMergeKey(info.functionId))
            {
                Part.OpenBoxOrMergeKey(info.functionId);
            }
        }

        private void RefreshBox()
        {
            // The cached box id is preferred, so the display matches the frozen state; only when
            // it is unset does the current minimum box of the part get used.
            var cachedMinBoxId = Part.CachedMinBoxId;
            if (cachedMinBoxId <= 0)
            {
                cachedMinBoxId = Part.GetMinBox(info.functionId)?.id ?? 0;
            }
            // With no box at all the entry disposes itself, which the list view detects and
            // collapses.
            if (cachedMinBoxId <= 0)
            {
                Dispose();
                return;
            }

            var boxItemConfig = GActivityBoxItemConfig.getG(info.functionId, cachedMinBoxId);
            var openKeyId = boxItemConfig.openKeyId;
            var openKeyNum = boxItemConfig.openKeyNum;
            // Without a cached key map the live map is shown and then cached, so later animations
            // have a starting value.
            var cachedKeyMap = Part.CachedKeyNumMap;
            if (cachedKeyMap == null)
            {
                cachedKeyMap = Data.keyNumMap;
                Part.CacheBoxKey(info.functionId);
            }

            _parentView.ShowTime(info);

            _model.ImageBox.load(boxItemConfig.closePath);
            var cKeyNum = cachedKeyMap[openKeyId];
            var itemConfig = GItemConfig.getG(openKeyId);
            _model.keyText.setString($"{cKeyNum}/{openKeyNum}");
            _model.keyImage.load(itemConfig.icon);
            // The float cast avoids integer division: 3 keys of 5 gives 0.6, and 7 of 5 clamps to
            // 1.
            _model.Image_fill.image.fillAmount = MathUtils.clamp((float) cKeyNum / openKeyNum, 0, 1);

            // Resets the lock and grey tint that CheckBoxExpire may have applied, so a refreshed
            // box always appears unlocked and in full colour.
            _model.Spine_lock.setActive(false);
            _model.ImageBox.image.color = UnityEngine.Color.white;
        }

        public override void OnTimeEnd()
        {
            // A timer end re-caches and redraws only on entry; at game end the expiry path handles
            // it instead.
            if (info.isEnter)
            {
                Part.CacheBoxKey(info.functionId);
                RefreshBox();
            }
        }

        public override void PlayEndGameOpenAnim(System.Action cb = null)
        {
            // Expiry is checked first, so an expired box swaps to the next one before any key or
            // open animation starts.
            CheckBoxExpire(() => { CheckBoxOpen(cb); });
        }

        private void CheckBoxOpen(System.Action cb = null)
        {
            var minBox = Part.GetMinBox(info.functionId);

            // Offline, nothing is sent to the part, and only the key bar animates toward the live
            // key count.
            if (!hme.hsystem.checkOnline(false))
            {
                RefreshKey(minBox.id, false, cb);
                return;
            }

            if (Part.CheckOpenBoxOrMergeKey(info.functionId))
            {
                // 增加延迟执行
                _openBoxFinishCallback = cb;
                Part.OpenBoxOrMergeKey(info.functionId);
                return;
            }

            RefreshKey(minBox.id, false, cb);
        }

        private void CheckBoxExpire(System.Action cb)
        {
            // The expiry animation is skipped, with the callback still run, when there is no
            // cached box, no data for it, or its end time is still in the future.
            var cachedMinBoxId = Part.CachedMinBoxId;
            if (cachedMinBoxId <= 0)
            {
                cb?.Invoke();
                return;
            }

            var minBoxItemData = Data.boxItemMap[cachedMinBoxId];
            if (minBoxItemData == null)
            {
                cb?.Invoke();
                return;
            }

            if (minBoxItemData.entTime > hme.getTimeMillis())
            {
                cb?.Invoke();
                return;
            }

            // Re-caches before the animation, so RefreshBox inside the completion shows the next
            // box.
            Part.CacheBoxKey(info.functionId);
            _model.Spine_lock.setActive(true);

            // The lock plays its intro once and then loops idle. The next box then scales in from
            // zero over 0.5s with smoke, and the callback runs when that scaling finishes.
            _model.Spine_lock.skeleton.AnimationState
                .SetAnimation(0, "idle_in", false).Complete += (_) =>
            {
                _model.Spine_lock.skeleton.AnimationState.SetAnimation(0, "idle", true);
                RefreshBox();

                _model.Effect_smog.setActive(true);
                _model.transform.localScale = Vector3.zero;
                _model.transform.DOScale(1, 0.5f).OnComplete(() =>
                {
                    _model.Effect_smog.setActive(false);
                    cb?.Invoke();
                });
            };

            // Greys the expiring box over 0.6s while the lock intro plays; RefreshBox later
            // restores white.
            _model.ImageBox.image.DOColor(new Color(0.5f, 0.5f, 0.5f, 1f), 0.6f);
        }

        private void RefreshKey(int boxId, bool open, System.Action cb = null)
        {
            var boxConfig = GActivityBoxItemConfig.getG(info.functionId, boxId);
            var openKeyId = boxConfig.openKeyId;
            var openKeyNum = boxConfig.openKeyNum;
            // The cached count is read before CacheBoxKey overwrites it, so it serves as the
            // animation's start value.
            var cacheKeyNum = Part.CachedKeyNumMap[openKeyId];
            var nowKeyNum = Data.keyNumMap[openKeyId];
            Part.CacheBoxKey(info.functionId);
            // When a box is being opened, the target is forced to the full cost, so the bar
            // visibly fills before the box opens.
            if (open)
                nowKeyNum = openKeyNum;
            // Example: cached 2, live 4, cost 5. The key flies in, then the bar tweens from 0.4 to
            // 0.8 and the text from 2/5 to 4/5 over 0.5s. With no gain, the callback and redraw
            // run at once.
            if (cacheKeyNum < nowKeyNum)
            {
                void FlyCB()
                {
                    GMainC.audio.playSoundByID(400, true);
                    DOTween.To(() => (float) cacheKeyNum, (float value) =>
                    {
                        _model.Image_fill.image.fillAmount =
                            MathUtils.clamp(value / openKeyNum, 0, 1);

                        // The text truncates the tweened float, so the counter steps through whole
                        // numbers.
                        _model.keyText.setString($"{(int) value}/{openKeyNum}");
                    }, (float) nowKeyNum, 0.5f).OnComplete(() =>
                    {
                        cb?.Invoke();
                        RefreshBox();
                    });
                }

                FlyKey(openKeyId, FlyCB);
                return;
            }

            cb?.Invoke();
            RefreshBox();
        }

        /// <summary>
        /// 合并Key并打开宝箱
        /// </summary>
        private void MergeKeyAndOpenBox(object obj)
        {
            // When the function's data is missing or closed, the handler returns without calling
            // the stored finish callback.
            if (Data == null || !Data.isOpen) return;
            var box = Part.GetMinBox(info.functionId);
            // Any payload that does not match the expected shape falls back to a plain key refresh
            // on the current minimum box.
            if (!(obj is object[] data))
            {
                RefreshKey(box.id, false, _openBoxFinishCallback);
                return;
            }

            if (data.Length < 3
                || !(data[0] is int dataFunctionId) || dataFunctionId != info.functionId)
            {
                RefreshKey(box.id, false, _openBoxFinishCallback);
                return;
            }

            var floatData1 = data[1] as ActivityBoxData;
            if (floatData1 == null)
            {
                RefreshKey(box.id, false, _openBoxFinishCallback);
                return;
            }

            var floatData2 = data[2] as ActivityBoxData;
            if (floatData2 == null)
            {
                RefreshKey(box.id, false, _openBoxFinishCallback);
                return;
            }

            // A box counts as newly opened when it is missing or closed in the first snapshot but
            // open in the second.
            var boxIdList = new int[] {MainConfig.box1, MainConfig.box2, MainConfig.box3};
            var openIdList = new IntQueue();
            foreach (var boxId in boxIdList)
            {
                var serverData = floatData1.boxItemMap[boxId];
                var clientData = floatData2.boxItemMap[boxId];
                if (serverData == null || !serverData.isOpen)
                {
                    if (clientData.isOpen)
                    {
                        openIdList.offer(boxId);
                    }
                }
            }

            // With no newly opened box, a key merge popup and an item popup for the gained keys
            // show only when the key count rose. The key bar animates after that popup hides.
            if (openIdList.isEmpty())
            {
                var boxJConfig = GActivityBoxItemConfig.getG(info.functionId, box.id);
                var openKeyId = boxJConfig.openKeyId;
                var sourceKey = floatData1.keyNumMap[openKeyId];
                var nowKey = floatData2.keyNumMap[openKeyId];
                if (sourceKey < nowKey)
                {
                    HGameUI.endGame.ShowActivityBoxMergeKey(() =>
                    {
                        HGameUI.awesomeItem.addHideOverCall(() => { RefreshKey(box.id, false, _openBoxFinishCallback); });
                        var showItems = new SList<ItemData>();
                        showItems.add(hme.hbag.createItem(openKeyId, nowKey-sourceKey));
                        HGameUI.awesomeItem.show(showItems);
                    });
                    return;
                }

                RefreshKey(box.id, false, _openBoxFinishCallback);
                return;
            }

            // Only the first opened box's keys are checked; OpenBox later walks every queued box.
            var openBoxId = openIdList.get(0);
            var openBoxConfig = GActivityBoxItemConfig.getG(info.functionId, openBoxId);
            var openKeyId2 = openBoxConfig.openKeyId;
            var sourceKey2 = floatData1.keyNumMap[openKeyId2];
            var nowKey2 = floatData2.keyNumMap[openKeyId2];
            // Opening consumed the cost, so the cost is added back before comparing. Example:
            // first snapshot 3, second 2, cost 5 gives 3 < 7, so the popup shows 4 keys gained.
            if (sourceKey2 < nowKey2 + openBoxConfig.openKeyNum)
            {
                HGameUI.endGame.ShowActivityBoxMergeKey(() =>
                {
                    HGameUI.awesomeItem.addHideOverCall(() =>
                    {
                        RefreshKey(openBoxId, true, () => { OpenBox(openIdList, _openBoxFinishCallback); });
                    });
                    var showItems = new SList<ItemData>();
                    showItems.add(hme.hbag.createItem(openKeyId2, nowKey2 + openBoxConfig.openKeyNum - sourceKey2));
                    HGameUI.awesomeItem.show(showItems);
                });
                return;
            }

            // The key bar fills to the full cost, and then the queued boxes open one by one.
            RefreshKey(openBoxId, true, () => { OpenBox(openIdList, _openBoxFinishCallback); });
        }

        private void FlyKey(int keyId, System.Action cb)
        {
            // The key icon flies from the list's parent to the box image, and cb runs when the
            // flight ends.
            FlyIconAnim(ItemConfig.get(keyId).icon,
                Vector3.zero,
                _model.ImageBox.transform, _parent.gameObject.transform, cb, 6);
        }

        private void OpenBox(IntQueue openIdList, System.Action cb)
        {
            // OpenBox recurses through the queue: each box shows its open popup and then its
            // reward items. The next box is polled only after the reward popup hides, and cb runs
            // once the queue is empty.
            if (openIdList.isEmpty())
            {
                cb?.Invoke();
                return;
            }

            var boxId = openIdList.poll();
            var boxConfig = GActivityBoxItemConfig.getG(info.functionId, boxId);
            HGameUI.endGame.ShowActivityBoxOpenBox(boxConfig, () =>
            {
                HGameUI.awesomeItem.addHideOverCall(() => { OpenBox(openIdList, cb); });
                HGameUI.awesomeItem.show(
                    RewardConfig.get(hme.activityBox.GetBoxReward(info.functionId, boxId)).getShowItems());
            });
        }

        public override void PlayEnterLevelBetAnim(int mainRate)
        {
            // The bet effect on the key icon plays only when RefreshUI found a first-win double.
            if (!_isFirstWinDouble)
                return;
            PlayBetAnim(_model.keyImage.transform, _model.Effect_bet.gameObject);
        }
    }
}

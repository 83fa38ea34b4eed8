/*
 * Runs a three-box key activity screen. On entering, it checks that the player is online and may
 * join, then fills in the key counts, box states, exchange ratios and the gift and shop buttons,
 * and plays an intro animation. Key counts are compared with a snapshot cached in the activity
 * part, so keys gained since then fly into their columns, followed by a shown merge of lower-tier
 * keys into the next tier. TryOpenBox chains these animations and then asks the part to open a box
 * or merge keys. MergeKeyAndOpenBox queues newly opened boxes and plays their opening one after
 * another. Countdown interval handles per box live in one array that is cleared on exit.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine;
using src.game.op.activityBox;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;
using AnimationState = Spine.AnimationState;
using Object = UnityEngine.Object;
using TimeUtils = ShineEngine.TimeUtils;

public class HActivityBoxUI : HGameUIBase
{
    /// <summary>
    /// Player reference taken from HGameC.player when the field is initialised; every part,
    /// activity and system call below goes through it.
    /// </summary>
    public HPlayer hme = HGameC.player;

    private UIModel_activityBoxUI _model;

    /// <summary>
    /// One countdown interval handle per box, -1 when none is running; slot i matches position i in
    /// BoxIdList and BoxElementList.
    /// </summary>
    private readonly int[] _boxIntervalIndexList = {-1, -1, -1};

    private ActivityGiftShowTool _activityGiftShowTool;

    protected override UIModel createModel()
    {
        // Stores the created model in _model so the element properties below can reach the
        // generated widgets.
        return _model = new UIModel_activityBoxUI();
    }

    /// <summary>
    /// ActivityId feeds the online, join, timer, help and splash-flag calls, while activityId (set
    /// in init) feeds the part data and config lookups.
    /// </summary>
    private const int ActivityId = 531;

    private int activityId;

    private const float FlyKeyDuration = 0.5f;

    private const float FlyKeyDelay = 0.01f;

    private const float FlyKeyInterval = 0.05f;

    /// <summary>
    /// This and the other expression-bodied properties below are re-evaluated on every read, so
    /// each access builds fresh arrays and repeats the lookups.
    /// </summary>
    private GActivityBoxMainConfig MainConfig => GActivityBoxMainConfig.getG(activityId);

    private ActivityBoxPart Part => hme.activityBox;

    /// <summary>
    /// Indexes funcMap directly with activityId; nothing here guards against a missing entry.
    /// </summary>
    private ActivityBoxData Data => Part.getHPartData().funcMap[activityId];

    private IntIntMap KeyNumMap => Data.keyNumMap;

    /// <summary>
    /// Key columns in display order; column i shows the open key of box i, and ShowMerge treats
    /// column i-1 as the lower tier of column i.
    /// </summary>
    private UIElement_commonResourceColumnItem2[] KeyElementList =>
        new[]
        {
            _model.commonResourceColumnItem2_1, _model.commonResourceColumnItem2_2,
            _model.commonResourceColumnItem2_3
        };

    private IntObjectMap<ActivityBoxItemData> BoxItemMap => Data.boxItemMap;

    private int[] BoxIdList => new[]
    {
        MainConfig.box1, MainConfig.box2, MainConfig.box3
    };

    /// <summary>
    /// Returns null after logging if any lookup throws, so every caller checks for null before
    /// using the array.
    /// </summary>
    private GActivityBoxItemConfig[] BoxConfigList
    {
        get
        {
            try
            {
                var idList = BoxIdList;
                var configList = new GActivityBoxItemConfig[BoxIdList.Length];
                for (var i = 0; i < idList.Length; i++)
                {
                    configList[i] = GActivityBoxItemConfig.getG(activityId, idList[i]);
                }

                return configList;
            }
            catch (Exception e)
            {
                Ctrl.localLogError(e);
                return null;
            }
        }
    }

    /// <summary>
    /// Merge config of each box's open key, in box order; null on any failure, the same as
    /// BoxConfigList.
    /// </summary>
    private GActivityBoxKeyMergeConfig[] KeyConfigList
    {
        get
        {
            try
            {
                var configList = BoxConfigList;
                var keyList = new GActivityBoxKeyMergeConfig[configList.Length];
                for (var i = 0; i < configList.Length; i++)
                {
                    keyList[i] = GActivityBoxKeyMergeConfig.getG(configList[i].openKeyId);
                }

                return keyList;
            }
            catch (Exception e)
            {
                Ctrl.localLogError(e);
                return null;
            }
        }
    }

    private UIText[] ExchangeElementList =>
        new[] {_model.Text_exchange1, _model.Text_exchange2, _model.Text_exchange3};

    /// <summary>
    /// Pairs each box's runtime data with its config in box order; a lookup failure logs and yields
    /// null, which RefreshBox treats as nothing to draw.
    /// </summary>
    private BoxShowData[] BoxList
    {
        get
        {
            try
            {
                var dataMap = BoxItemMap;
                var idList = BoxIdList;
                var boxList = new BoxShowData[BoxIdList.Length];
                for (var i = 0; i < idList.Length; i++)
                {
                    var id = idList[i];
                    boxList[i] = new BoxShowData
                    {
                        Data = dataMap[id],
                        Config = GActivityBoxItemConfig.getG(activityId, id)
                    };
                }

                return boxList;
            }
            catch (Exception e)
            {
                Ctrl.localLogError(e);
                return null;
            }
        }
    }

    private UIElement_activityBox[] BoxElementList =>
        new[] {_model.activityBox1, _model.activityBox2, _model.activityBox3};

    /// <summary>
    /// Wires buttons and event listeners once; activityId is assigned before any handler can use
    /// it.
    /// </summary>
    protected override void init()
    {
        base.init();
        activityId = 921;
        _model.Button_close.click = OnBtnCloseClick;
        _model.Button_help.click = OnBtnHelpClick;
        _model.Button_level.click = OnBtnLevelClick;
        _model.btnActivityShop.btnActivityShop.click = OnActivityShopClick;
        _activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
        registPlayerEventListener(ShineEventId.DAILY, OnEvtDaily);
        registPlayerEventListener(ShineEventId.ACTIVITY_PACK_OPEN, OnActivityPackOpen);
        registPlayerEventListener(HEventId.REFRESH_OPERATION_ACTIVITY_PACK, OnEvtRefreshOperationActivity);
        registPlayerEventListener(HEventId.EVT_MERGE_KEY_AND_OPEN_BOX, MergeKeyAndOpenBox);
    }

    /// <summary>
    /// Bails out by hiding when offline or not eligible; otherwise caches the key snapshot before
    /// the first, non-animated refresh, so a later animated refresh only animates keys gained after
    /// this point.
    /// </summary>
    protected override void onEnter()
    {
        base.onEnter();
        if (!hme.hsystem.checkOnline(true))
        {
            hide();
            return;
        }

        if (!hme.hactivity.checkCanJoinActivityForG(ActivityId))
        {
            hide();
            return;
        }

        if (_showArgs != null && _showArgs.Length > 1)
        {
            // Logs 1 when the second show argument is a bool, and 0 otherwise or when fewer than
            // two arguments were given.
            hme.activityBox.LogUiOpen(_showArgs[1] is bool ? 1 : 0);
        }
        else
        {
            hme.activityBox.LogUiOpen(0);
        }

        Part.CacheBoxKey(activityId);

        InitTime();

        RefreshResourceColumn();

        RefreshBox(false);

        RefreshExchange();

        InitActivityGift();
        RefreshActivityGift();

        RefreshActivityShop(false);

        ShowSplash();
    }

    /// <summary>
    /// Stops the gift timer and every running box countdown so no interval keeps touching the
    /// widgets after the screen closes.
    /// </summary>
    protected override void onExit()
    {
        base.onExit();
        _activityGiftShowTool.ClearGiftTime();
        for (var i = 0; i < _boxIntervalIndexList.Length; i++)
        {
            var index = _boxIntervalIndexList[i];
            if (index > 0)
            {
                clearInterval(index);
                _boxIntervalIndexList[i] = -1;
            }
        }
    }

    private void InitTime()
    {
        initTime(ActivityId, _model.node_time.transform);
    }

    protected override void onActivityEnd()
    {
        base.onActivityEnd();
        HGameUI.alert2.showAlert1("", GTextEnum.Activity_end, GTextEnum.Okay, hide);
    }

    private void OnBtnCloseClick()
    {
        hide();
    }

    private void OnBtnHelpClick()
    {
        HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", 531);
    }

    private void OnBtnLevelClick()
    {
        hme.hrole.enterMainLevel(null);
    }

    private void OnActivityShopClick()
    {
        HGameUI.activityShop.addHideOverCall(TryOpenBox);
        HActivityShopUI.ClickShopButton(activityId);
    }

    /// <summary>
    /// Resets both intro visuals, then chooses the long spine intro on the first open or on the
    /// first open of a new day, and otherwise enables the animator and tries to open a box after
    /// 1000 ms.
    /// </summary>
    private void ShowSplash()
    {
        _model.animator.transform.GetComponent<Animator>().enabled = false;
        _model.animator.setActive(false);
        _model.spine.setActive(false);
        if (hme.hactivity.CheckIsFirstOpen(ActivityId) || !hme.hactivity.GetIsOpenInSameDay(ActivityId))
        {
            _model.spine.setActive(true);
            _model.Anchor_spine.transform.localPosition = Vector3.zero;
            _model.Layer_reward.setActive(false);
            _model.Layout_reward.setActive(false);
            _model.Spine_box.setActive(true);
            // Chain: play all_open once, loop close_guang while rewards fly into the boxes, play
            // close, then after 1000 ms swap the spine for the animator and call TryOpenBox.
            _model.Spine_box.skeleton.AnimationState.SetAnimation(0, "all_open", false).Complete += _ =>
            {
                _model.Spine_box.skeleton.AnimationState.SetAnimation(0, "close_guang", true);
                FlyBoxReward(() =>
                {
                    _model.Spine_box.skeleton.AnimationState.SetAnimation(0, "close", false).Complete +=
                        _ =>
                        {
                            setTimeOut(() =>
                            {
                                _model.spine.setActive(false);
                                _model.animator.setActive(true);
                                TryOpenBox();
                            }, 1000);
                        };
                });
            };
        }
        else
        {
            _model.animator.setActive(true);
            _model.animator.transform.GetComponent<Animator>().enabled = true;
            setTimeOut(TryOpenBox, 1000);
        }

        // Flags are written after the branch choice, so a second entry on the same day takes the
        // short branch.
        hme.hactivity.SetIsFirstOpen(ActivityId);
        hme.hactivity.SetIsOpen(ActivityId, hme.getTimeMillis());
    }

    /// <summary>
    /// Clones the hidden reward layout above each box, fills it with that box's reward items, then
    /// after a staggered delay moves it into the box while shrinking it to zero, destroying the
    /// clone at the end.
    /// </summary>
    private void FlyBoxReward(Action cb)
    {
        _model.Layer_reward.setActive(true);
        var boxList = BoxConfigList;
        var elementList = BoxElementList;
        // Boxes are visited in the order 0, 2, 1; the delay uses the loop counter, so the clones
        // start moving at 800, 1000 and 1200 ms toward boxes 0, 2 and 1.
        var indexList = new[] {0, 2, 1};
        for (var i = 0; i < indexList.Length; i++)
        {
            var index = i;
            var elementIndex = indexList[i];
            var layout = Object.Instantiate(_model.Layout_reward.gameObject, _model.Layer_reward.transform);
            layout.SetActive(true);
            var layoutTrans = layout.transform;
            layoutTrans.localScale = Vector3.one;
            var boxElementTrans = elementList[elementIndex].transform;
            layoutTrans.position = boxElementTrans.position;
            // Offsets the clone 300 local units above the box so it visibly drops into it.
            layoutTrans.localPosition += Vector3.up * 300;

            var showItemList = RewardConfig.get(hme.activityBox.GetBoxReward(activityId, boxList[elementIndex].id))
                .getShowItems();
            // Every child slot of the layout is reused; with 4 slots and 2 reward items, slots 0
            // and 1 are filled and slots 2 and 3 hidden.
            for (int j = 0, layoutCount = layoutTrans.childCount; j < layoutCount; j++)
            {
                var itemTrans = layoutTrans.GetChild(j);
                var itemElement = new UIElement_itemCommon2();
                itemElement.init(itemTrans.gameObject);
                if (j >= showItemList.Count)
                {
                    itemElement.setActive(false);
                }
                else
                {
                    itemElement.setActive(true);
                    new ItemCommonShowTool(itemElement).itemData(showItemList[j]);
                }
            }

            setTimeOut(() =>
            {
                layoutTrans.DOMove(boxElementTrans.position, 0.4f).OnComplete(() =>
                {
                    Object.Destroy(layout);
                    // Only the clone from the last loop pass (box 1, started at 1200 ms) hides the
                    // layer and fires cb, since it is the last to finish.
                    if (index == boxList.Length - 1)
                    {
                        _model.Layer_reward.setActive(false);
                        cb?.Invoke();
                    }
                });
                layoutTrans.DOScale(Vector3.zero, 0.4f);
            }, index * 200 + 800);
        }
    }

    /// <summary>
    /// Without animation it simply sets icons and counts. With animation it flies keys into every
    /// column whose count rose since the cached snapshot, re-caches, and starts ShowMerge at once
    /// if nothing flew or after 1000 ms if something did.
    /// </summary>
    private void RefreshResourceColumn(bool isAnim = false, Action cb = null)
    {
        var configList = BoxConfigList;
        var elementList = KeyElementList;
        // Does nothing, and never calls cb, when the configs failed to load or don't match the
        // three columns.
        if (configList == null || configList.Length != elementList.Length)
        {
            return;
        }

        var haveTrue = false;
        for (var i = 0; i < configList.Length; i++)
        {
            var result = RefreshResourceColumnItem(configList[i].openKeyId, elementList[i], isAnim);
            haveTrue = haveTrue || result;
        }

        // Re-caching here makes the next animated refresh compare against the counts just shown.
        Part.CacheBoxKey(activityId);

        if (!haveTrue)
        {
            ShowMerge(cb);
            return;
        }

        setTimeOut(() => { ShowMerge(cb); }, 1000);
    }

    /// <summary>
    /// Returns true only when a fly animation was started, which tells the caller to wait before
    /// merging.
    /// </summary>
    private bool RefreshResourceColumnItem(int keyId, UIElement_commonResourceColumnItem2 element, bool isAnim = false)
    {
        var numMap = KeyNumMap;
        element.Image_red.setActive(false);
        element.Image_add.setActive(false);
        element.Effect_streamer.setActive(false);
        element.Effect_boom.setActive(false);
        if (!isAnim)
        {
            element.Image_icon.load(GItemConfig.getG(keyId).icon);
            element.Text_num.setString($"{numMap[keyId]}");
            return false;
        }

        // Example: cached 2 and current 5 flies 3 keys, and the column text changes to 5 only when
        // FlyKey's callback fires.
        var oldNum = Part.CachedKeyNumMap[keyId];
        var nowNum = numMap[keyId];
        if (nowNum > oldNum)
        {
            FlyKey(_model.flyKey.transform.position, element.transform, _model.flyKey.transform,
                GItemConfig.getG(keyId).icon, () => { element.Text_num.setString($"{nowNum}"); }, nowNum - oldNum);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Spawns num key icons near start, each hidden until its staggered launch, flying a
    /// Catmull-Rom path through a random midpoint to end over 0.5 s. The callback runs after
    /// num*0.05+0.5 s, e.g. num 3 launches at 10, 60 and 110 ms and calls back at 650 ms.
    /// </summary>
    private void FlyKey(Vector3 start, Transform end, Transform parent, string icon, Action callback, int num = 10)
    {
        // With no icon nothing is spawned and the callback runs at once, so the caller's text
        // update still happens.
        if (string.IsNullOrEmpty(icon))
        {
            callback?.Invoke();
            return;
        }

        for (var i = 0; i < num; i++)
        {
            var obj = new GameObject("key");
            obj.transform.SetParent(parent);
            obj.AddComponent<ImageLoader>().load(icon);
            var trans = obj.transform;
            trans.position = start + RandomPosition(0.5f, 0.5f);
            trans.localScale = Vector3.one;
            obj.SetActive(false);
            setTimeOut(() =>
            {
                obj.SetActive(true);
                // The path is built at launch time, so it ends at end's position as it stands
                // then.
                var s = trans.position;
                var s2 = s + RandomPosition(1f, 1.5f);
                var pathV3 = new[]
                {
                    s,
                    s2,
                    end.position
                };
                obj.transform.DOPath(pathV3, FlyKeyDuration, PathType.CatmullRom).SetEase(Ease.InCirc).OnComplete(() =>
                {
                    Object.Destroy(obj);
                });
            }, (int) (i * FlyKeyInterval * 1000 + FlyKeyDelay * 1000));
        }

        setTimeOut(() => { callback?.Invoke(); }, (int) ((num * FlyKeyInterval + FlyKeyDuration) * 1000));
    }

    /// <summary>
    /// Builds a Vector2 within the given half-ranges; the implicit conversion gives z = 0.
    /// </summary>
    private Vector3 RandomPosition(float deltaX, float deltaY)
    {
        return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }

    /// <summary>
    /// Shows lower-tier keys merging into the key of the box returned by GetMinBox; only the column
    /// texts and effects change here. Each early exit calls cb: no box, enough high keys already,
    /// no lower key configured, too few lower keys, or the box is first or not found.
    /// </summary>
    private void ShowMerge(Action cb)
    {
        var boxItemData = Part.GetMinBox(activityId);
        if (boxItemData == null)
        {
            cb?.Invoke();
            return;
        }

        var haveKeyMap = KeyNumMap;
        var boxItemConfig = GActivityBoxItemConfig.getG(activityId, boxItemData.id);
        var needHighKey = boxItemConfig.openKeyNum;
        var highKeyConfig = GActivityBoxKeyMergeConfig.getG(boxItemConfig.openKeyId);
        var highHaveKey = haveKeyMap[highKeyConfig.itemId];
        if (highHaveKey >= needHighKey)
        {
            cb?.Invoke();
            return;
        }

        var lowKeyId = highKeyConfig.mergeNeedKey;
        if (lowKeyId <= 0)
        {
            cb?.Invoke();
            return;
        }

        var lowHaveKey = haveKeyMap[lowKeyId];
        if (lowHaveKey < highKeyConfig.mergeNeedNum)
        {
            cb?.Invoke();
            return;
        }

        var highIndex = Array.IndexOf(BoxIdList, boxItemData.id);
        // Index -1 means not found and 0 has no lower column, so both skip the merge display.
        if (highIndex < 1)
        {
            cb?.Invoke();
            return;
        }

        // Example: 7 low keys with mergeNeedNum 3 make 2; needing 5 high keys with 4 held caps it
        // at 1, so the texts become 5 high and 4 low.
        var mergeKey = lowHaveKey / highKeyConfig.mergeNeedNum;
        if (mergeKey > needHighKey - highHaveKey)
        {
            mergeKey = needHighKey - highHaveKey;
        }

        var highElement = KeyElementList[highIndex];
        var lowElement = KeyElementList[highIndex - 1];
        highElement.Effect_streamer.setActive(true);
        lowElement.Effect_boom.setActive(true);
        // Timing: the streamer and boom effects run for 500 ms, then the new counts and a
        // high-column boom show for 500 ms more before cb.
        setTimeOut(() =>
        {
            highElement.Effect_streamer.setActive(false);
            lowElement.Effect_boom.setActive(false);
            highElement.Text_num.setString($"{highHaveKey + mergeKey}");
            lowElement.Text_num.setString($"{lowHaveKey - mergeKey * highKeyConfig.mergeNeedNum}");
            highElement.Effect_boom.setActive(true);
            setTimeOut(() =>
            {
                highElement.Effect_boom.setActive(false);
                cb?.Invoke();
            }, 500);
        }, 500);
    }

    /// <summary>
    /// Draws nothing when BoxList failed or its length doesn't match the three box elements.
    /// </summary>
    private void RefreshBox(bool isAnim)
    {
        var boxList = BoxList;
        var elementList = BoxElementList;
        if (boxList == null || boxList.Length != elementList.Length)
        {
            return;
        }

        for (var i = 0; i < boxList.Length; i++)
        {
            RefreshBoxItem(i, boxList[i], elementList[i], isAnim);
        }
    }

    private class BoxShowData
    {
        public ActivityBoxItemData Data;
        public GActivityBoxItemConfig Config;
    }

    /// <summary>
    /// Draws one box in one of three states: opened, expired (now at or past entTime), or locked
    /// with a live countdown that redraws itself as expired when it runs out.
    /// </summary>
    private void RefreshBoxItem(int index, BoxShowData data, UIElement_activityBox element, bool isAnim)
    {
        var isOpen = data.Data.isOpen;
        // Resets the tint each time, because the expired state greys the box and a later redraw
        // must not keep that grey.
        element.Button_box.transform.GetComponent<Image>().color = Color.white;
        if (isOpen)
        {
            element.Button_box.transform.GetComponent<ImageLoader>().load(data.Config.openPath);
            element.key.setActive(true);
            var keyId = data.Config.openKeyId;
            var needKeyNum = data.Config.openKeyNum;
            element.Image_key.imageLoader.load(GItemConfig.getG(keyId).icon);
            // An opened box shows its key need as fully met, e.g. 3/3.
            element.Text_keyNum.setString($"{needKeyNum}/{needKeyNum}");
            element.node_time2.setActive(false);
            element.Spine_lock.setActive(false);
            // Hides the shop and gift buttons once the part reports that keys can no longer drop.
            if (!Part.CanDropKey(activityId))
            {
                _model.btnActivityShop.setActive(false);
                _model.btnGiftShow.setActive(false);
            }
        }
        else
        {
            element.Button_box.transform.GetComponent<ImageLoader>().load(data.Config.closePath);
            if (hme.getTimeMillis() >= data.Data.entTime)
            {
                // The lock-in animation and fade to grey play only when animating and the lock
                // isn't showing yet; otherwise the idle lock and grey are set directly.
                if (isAnim && !element.Spine_lock.gameObject.activeSelf)
                {
                    element.Spine_lock.setActive(true);
                    element.Spine_lock.skeleton.AnimationState.SetAnimation(0, "idle_in", false).Complete += _ =>
                    {
                        element.Spine_lock.skeleton.AnimationState.SetAnimation(0, "idle", true);
                    };
                    element.Button_box.transform.GetComponent<Image>().DOColor(new Color(0.5f, 0.5f, 0.5f, 1f), 1f);
                }
                else
                {
                    element.Spine_lock.setActive(true);
                    element.Spine_lock.skeleton.AnimationState.SetAnimation(0, "idle", true);
                    element.Button_box.transform.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
                }

                element.key.setActive(false);
                element.node_time2.setActive(true);
                element.node_time2.Text_time.setString(GTextEnum.TreasureChest_expire);
                if (!Part.CanDropKey(activityId))
                {
                    _model.btnActivityShop.setActive(false);
                    _model.btnGiftShow.setActive(false);
                }
            }
            else
            {
                element.Spine_lock.setActive(false);
                element.key.setActive(true);
                var keyId = data.Config.openKeyId;
                element.Image_key.imageLoader.load(GItemConfig.getG(keyId).icon);
                // Shows held keys over needed keys, e.g. 2/5.
                element.Text_keyNum.setString($"{KeyNumMap[keyId]}/{data.Config.openKeyNum}");
                element.node_time2.setActive(true);
                var time = data.Data.entTime - hme.getTimeMillis();
                var s = TimeUtils.getDayOrTimeStringByMillis2(time, false, true);
                element.node_time2.Text_time.setString(s);
                // Clears any previous ticker for this slot so repeated refreshes don't stack
                // intervals.
                if (_boxIntervalIndexList[index] > 0)
                {
                    clearInterval(_boxIntervalIndexList[index]);
                }

                // Ticks every 1000 ms updating the remaining time; once entTime passes it clears
                // itself and redraws the box with isAnim true, which plays the lock-in animation.
                _boxIntervalIndexList[index] = setInterval(t =>
                {
                    if (hme.getTimeMillis() >= data.Data.entTime)
                    {
                        clearInterval(_boxIntervalIndexList[index]);
                        _boxIntervalIndexList[index] = -1;
                        RefreshBoxItem(index, data, element, true);
                        return;
                    }

                    time = data.Data.entTime - hme.getTimeMillis();
                    s = TimeUtils.getDayOrTimeStringByMillis2(time, false, true);
                    element.node_time2.Text_time.setString(s);
                }, 1000);
            }
        }

        // The click handler is replaced on every redraw and shows this box's reward items as tips
        // anchored on the box.
        element.Button_box.click = () =>
        {
            VibrationControl.play(VibrationType.TapRegular);
            HGameUI.itemTips.showTips(this,
                RewardConfig.get(hme.activityBox.GetBoxReward(activityId, data.Config.id)).getShowItems(),
                element.Button_box.gameObject);
        };
    }

    /// <summary>
    /// Offline, it only redraws keys and boxes without animation. Online, it animates key gains and
    /// merges first, then redraws boxes and checks again before asking the part to open a box or
    /// merge keys.
    /// </summary>
    private void TryOpenBox()
    {
        if (!hme.hsystem.checkOnline(true))
        {
            RefreshResourceColumn();
            RefreshBox(false);
            return;
        }

        RefreshResourceColumn(true, () =>
        {
            RefreshBox(false);
            // 防止动画结束后退出活动和重复打开宝箱
            if (hme.hsystem.checkOnline(true) && Part.CheckOpenBoxOrMergeKey(activityId))
            {
                Part.OpenBoxOrMergeKey(activityId);
            }
        });
    }

    /// <summary>
    /// Acts only while the activity data is open and the argument is an object array of at least
    /// three items: this activity's id followed by two ActivityBoxData snapshots; anything else is
    /// ignored.
    /// </summary>
    private void MergeKeyAndOpenBox(object obj)
    {
        if (Data == null || !Data.isOpen)
        {
            return;
        }

        var args = obj as object[];
        if (args == null)
        {
            return;
        }

        if (args.Length < 3 || !(args[0] is int aid) || aid != activityId ||
            !(args[1] is ActivityBoxData newData) || !(args[2] is ActivityBoxData oldData))
        {
            return;
        }

        // A box index is queued when its entry in args[1] is missing or not open and its entry in
        // args[2] is open; indices are queued in ascending box order.
        var queue = new IntQueue();
        for (var i = 0; i < BoxIdList.Length; i++)
        {
            var boxId = BoxIdList[i];
            var boxOldData = newData.boxItemMap[boxId];
            var boxNewData = oldData.boxItemMap[boxId];
            if (boxOldData is {isOpen: true})
            {
                continue;
            }

            if (boxNewData.isOpen)
            {
                queue.offer(i);
            }
        }

        // Stops the countdown of each queued box and marks its slot 0, so the expiry redraw cannot
        // fire during the open animation.
        for (var i = 0; i < queue.Count; i++)
        {
            var boxIndex = queue.get(i);
            if (boxIndex >= _boxIntervalIndexList.Length)
            {
                continue;
            }

            if (_boxIntervalIndexList[boxIndex] <= 0)
            {
                continue;
            }

            clearInterval(_boxIntervalIndexList[boxIndex]);
            _boxIntervalIndexList[boxIndex] = 0;
        }

        // Once every queued box has been shown opening, boxes are redrawn with animation and the
        // key column without.
        ShowBoxOpen(queue, () =>
        {
            RefreshBox(true);
            RefreshResourceColumn();
        });
    }

    /// <summary>
    /// Takes one box index off the queue, moves the spine anchor from that box to the centre over
    /// 0.5 s, plays its idle and then open animation, and shows the reward popup. When the popup
    /// hides it recurses on the rest, calling cb once the queue is empty.
    /// </summary>
    private void ShowBoxOpen(IntQueue queue, Action cb)
    {
        if (queue.isEmpty())
        {
            cb?.Invoke();
            return;
        }

        var index = queue.poll();
        var boxId = BoxIdList[index];
        var config = GActivityBoxItemConfig.getG(activityId, boxId);
        _model.spine.setActive(true);
        _model.Layer_reward.setActive(false);
        // The anchor starts at the box's world position so the local move to zero reads as the box
        // flying to the centre.
        _model.Anchor_spine.transform.position = BoxElementList[index].transform.position;
        _model.Spine_box.setActive(true);
        _model.Spine_box.skeleton.AnimationState.SetAnimation(0, config.idleAnimation, false);
        _model.Anchor_spine.transform.DOLocalMove(Vector3.zero, 0.5f).OnComplete(() =>
        {
            _model.Spine_box.skeleton.AnimationState.SetAnimation(0, config.openAnimation, false).Complete +=
                _ =>
                {
                    _model.spine.setActive(false);
                    // Swaps the box art to its opened image before the reward popup appears.
                    BoxElementList[index].Button_box.transform.GetComponent<ImageLoader>()
                        .load(config.openPath);
                    HGameUI.awesomeItem.addHideOverCall(() => { ShowBoxOpen(queue, cb); });
                    HGameUI.awesomeItem.show(
                        RewardConfig.get(hme.activityBox.GetBoxReward(activityId, boxId)).getShowItems());
                };
        });
    }

    /// <summary>
    /// Labels each tier with how many of its keys equal one key of the last tier, working from the
    /// last to the first. Example: mergeNeedNum 5 at index 2 and 3 at index 1 give x1, x5 and x15
    /// for indices 2, 1 and 0.
    /// </summary>
    private void RefreshExchange()
    {
        var configList = KeyConfigList;
        var elementList = ExchangeElementList;
        // Skips all labels when the key configs failed to load or don't match the three labels.
        if (configList == null || configList.Length != elementList.Length)
        {
            return;
        }

        var num = 1;
        for (var i = configList.Length - 1; i >= 0; i--)
        {
            elementList[i].setText($"x{num}");
            num *= configList[i].mergeNeedNum;
        }

        _model.Text_info.setString(GTextEnum.TreasureChest_exchange);
        _model.Text_level.setString(GTextEnum.TreasureChest_key);
    }

    /// <summary>
    /// After the gift popup closes, it defers through TimeDriver.callLater, then tries to open a
    /// box, or waits until the reward popup hides if that is still showing.
    /// </summary>
    private void InitActivityGift()
    {
        _activityGiftShowTool.initData(activityId, GTextEnum.PuzzleGiftShowTitle, () =>
        {
            HGameUI.activityGiftShow.addHideOverCall(() =>
            {
                TimeDriver.instance.callLater(() =>
                {
                    if (HGameUI.awesomeItem.isShow)
                    {
                        HGameUI.awesomeItem.addHideOverCall(TryOpenBox);
                        return;
                    }

                    TryOpenBox();
                });
            });
        });
    }

    /// <summary>
    /// The gift button is refreshed only while keys can still drop; otherwise it is hidden.
    /// </summary>
    private void RefreshActivityGift()
    {
        if (Part.CanDropKey(activityId))
        {
            _activityGiftShowTool.RefreshGift();
        }
        else
        {
            _activityGiftShowTool.HideBtnGiftShow();
        }
    }

    /// <summary>
    /// The daily, pack-open and activity-refresh events all just refresh the gift button state.
    /// </summary>
    private void OnEvtRefreshOperationActivity(object obj)
    {
        _activityGiftShowTool.RefreshGift();
    }

    private void OnEvtDaily()
    {
        _activityGiftShowTool.RefreshGift();
    }

    private void OnActivityPackOpen()
    {
        _activityGiftShowTool.RefreshGift();
    }

    /// <summary>
    /// While keys can still drop it registers TryOpenBox to run when the shop hides and lets the
    /// shop decide the button state, passing isAutoOpen through; otherwise it hides the shop
    /// button.
    /// </summary>
    private void RefreshActivityShop(bool isAutoOpen)
    {
        if (Part.CanDropKey(activityId))
        {
            HGameUI.activityShop.addHideOverCall(TryOpenBox);
            HActivityShopUI.CheckShopButton(activityId, _model.btnActivityShop, isAutoOpen);
        }
        else
        {
            _model.btnActivityShop.setActive(false);
        }
    }
}

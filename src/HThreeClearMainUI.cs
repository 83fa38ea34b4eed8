/*
 * Runs one level of a triple-matching tile game. onEnter resolves the real level and its config,
 * binds the undo, hint and shuffle buttons, loads the level layout asset, fills its empty slots
 * and hands it to ThreeClearMainGameControl, then builds the collection tips panel. Prop clicks
 * are throttled by a shared cooldown. A bag item is consumed only when the game control reports
 * success, and the shop opens when the item is missing. The win and loss callbacks from the game
 * control save board counts or queue rewards, then open the end-game screen.
 */
using DG.Tweening;
using GameNet.proto;
using GamePlus.Analysis;
using hotfix;
using Tripeaks.Utils;
using ShineEngine;
using System;
using System.Collections.Generic;
using UnityEngine;
using Model;

/// <summary>
/// 羊了个羊主界面
/// 2020/9/15
/// </summary>
public class HThreeClearMainUI : HGameUIBase
{
    /// <summary>
    /// Player reference taken once when the field initializer runs; all later player state is read
    /// through it.
    /// </summary>
    public HPlayer hme = HGameC.player;
    UIModel_threeClearMainUI _model;
    ThreeClearMainGameControl _gameControl;

    /// <summary>
    /// Cooldown shared by all three prop buttons; OnPropItemClick ignores clicks until it is over
    /// and restarts it on each click it accepts.
    /// </summary>
    TimePassData _propTimePassData = TimePassData.createForOver(300);

    ThreeClearPropBtnItemView _undoBtnItem;
    ThreeClearPropBtnItemView _hintBtnItem;
    ThreeClearPropBtnItemView _shuffleBtnItem;

    /// <summary>
    /// Function id of this game; the same value 977 is also written literally in onEnter and
    /// OpenShopPanel.
    /// </summary>
    int _functionId = 977;
    GMultiCoreLevelConfig _levelConfig;

    /// <summary>
    /// 真实的关卡id
    /// </summary>
    int _realLevel;
    /// <summary>
    /// Maps an icon id to the number of layout nodes that use it. It is rebuilt by InitLayer, and
    /// icons listed only in IconIndexArray keep a count of 0.
    /// </summary>
    protected Dictionary<int, int> _iconMap;
    #region Layer layout

    /// <summary>
    /// Fill cursor (floor, slot within that floor) shared by SetPreviewIcon calls; StartRandomSuit
    /// resets it once so its second fill pass continues where the first stopped.
    /// </summary>
    int curFloorIndex;
    int floorItemIndex;

    #endregion

    #region ui
    List<int> _openFunctionId;
    List<UIElement_itemCollectList> _collectTips;
    /// <summary>
    /// Set to false while the tips panel's scale tween runs and set back by a timer in
    /// SetCollectTipsActive, so clicks and touches cannot toggle it mid-animation.
    /// </summary>
    bool _canClickCollectTips;
    bool _canTipsClick;

    /// <summary>
    /// 1-based position of the treasure row in _collectTips; rows are matched against this value
    /// minus 1.
    /// </summary>
    int itemIdTreasureFromCount = -1;    //!-1表示不是无尽宝箱的index
    /// <summary>
    /// Same 1-based scheme for the activity-task row, -1 when that activity is closed.
    /// </summary>
    int activiytTaskFromCount = -1;


    #endregion
    protected override UIModel createModel()
    {
        // Keeps the typed model in _model so later code reads its fields without casting.
        return _model = new UIModel_threeClearMainUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        // Event 402 delivers a bool touch flag; the other three events lead to a refresh of the
        // prop buttons.
        registPlayerEventListener(70, OnMainBagItemChange);
        registPlayerEventListener(450, OnRefreshOperationActivity);
        registPlayerEventListener(558, OnAwesomeItemClose);
        registPlayerEventListener(402, OnTouched);

        _model.Button_Set.click = OnSetClick;

        _model.Button_CollectTips.click = OnClickRewardBg;

        _undoBtnItem = new ThreeClearPropBtnItemView(_model.threeClearPropBtn_undo);
        _undoBtnItem.RegisterListen(OnPropItemClick);
        _hintBtnItem = new ThreeClearPropBtnItemView(_model.threeClearPropBtn_hint);
        _hintBtnItem.RegisterListen(OnPropItemClick);
        _shuffleBtnItem = new ThreeClearPropBtnItemView(_model.threeClearPropBtn_shuffle);
        _shuffleBtnItem.RegisterListen(OnPropItemClick);
        _gameControl = new ThreeClearMainGameControl();
        _gameControl.Init();
        _gameControl.RegisterModel(_model);
        // Removing each handler before adding it keeps a repeated init from subscribing the same
        // method twice.
        _gameControl.GameFailHandler -= OnGameFail;
        _gameControl.GameFailHandler += OnGameFail;
        _gameControl.GamePassHandler -= OnGamePass;
        _gameControl.GamePassHandler += OnGamePass;
        _gameControl.ItemClickHandler -= OnItemClickHandler;
        _gameControl.ItemClickHandler += OnItemClickHandler;
    }

    public override bool escHide() {
        return false;
    }

    protected override void dispose()
    {
        base.dispose();
        // The game control is disposed after base cleanup and the reference is dropped; init must
        // run again before another game can start.
        _gameControl.Dispose();
        _gameControl = null;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // These must be resolved first, because InitLayer loads the asset named by _realLevel and
        // InitCollectTips reads _levelConfig.winStar.
        _realLevel = hme.multiCore.getCurRealLevelLevel2();
        _levelConfig = GMultiCoreLevelConfig.getG(977, _realLevel);
        PlaySoundByID(363);
        InitPropItem();
        // InitPropItem binds each button to a function and use type, and RefreshPropItem can only
        // show counts after that.
        RefreshPropItem();
        StartGame();
        InitCollectTips();
    }
    protected override void onExit()
    {
        base.onExit();
        // Plays sound id 1 with the flag true, then drops the lists built by InitCollectTips.
        GMainC.audio.playSoundByID(1, true);
        disposeCollect();
    }

    private void OnAwesomeItemClose()
    {
        RefreshPropItem();
    }

    private void OnRefreshOperationActivity(object obj) {
        RefreshPropItem();
    }

    private void OnGameFail(ThreeClearGameControl.ThreeClearGameState gameState)
    {
        // Desk and spare counts are saved on multiCore before the loss screen opens; OnSetClick
        // saves the same two values.
        hme.multiCore.desk_card_num = _gameControl.GetDeskCount();
        hme.multiCore.spare_num = _gameControl.GetSpareCount();
        HGameUI.endGame.show(false,true);
    }

    public void OnGamePass()
    {
        // Rewards are queued before the finish request is sent. The sent amount is the level coin
        // minus winCoin: 150 from getLevelSuccessCoin and a winCoin of 100 send 50.
        OutAddReward();
		long num = hme.multiCore.getLevelSuccessCoin(_levelConfig);
        var virtualHuiPoint = _levelConfig.winCoin;
        var actualHuiPoint = num - virtualHuiPoint;
        hme.multiCore.SendLevelFinishRequest(true,false, actualHuiPoint);
        HGameUI.endGame.show(true,false);
    }

    void OnItemClickHandler() {
    }
    /// <summary>
    /// 消除 撤回 刷新 点击道具
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="useType"></param>
    private void OnPropItemClick(int itemId,int useType) {
        //计时器
        if (!_propTimePassData.isOver())
        {
            return;
        }
        // The cooldown restarts before the online check, so an offline click still blocks further
        // clicks until the cooldown is over.
        _propTimePassData.reStart();

        if (!hme.hsystem.checkOnline())
        {
            return;
        }
        //拥有该道具
        if (hme.hbag.getContainer().getItemNum(itemId) > 0)
        {
            //Shuffle 刷新道具
            if (3 == useType)
            {
                // Use types 3, 2 and 1 are the ones InitPropItem assigns. The game control reports
                // a state: on 0 the prop took effect, so one item is deducted offline and that
                // prop's use counter grows; on 2 tips04 is shown. Every state is logged.
                _gameControl.OnButtonShuffleClick(state =>
                {
                    if (state == 0)
                    {
                        hme.hbag.UserItemOffline(itemId);
                        hme.multiCore.reform_use_count += 1;
                    }
                    else if (state == 2)
                    {
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04);
                    }
                    LogPropUsed(itemId, state);
                });
            }
            //Hint 消除道具
            else if (2 == useType)
            {
                _gameControl.OnButtonHintClick(state =>
                {
                    if (state == 0)
                    {
                        hme.hbag.UserItemOffline(itemId);
                        hme.multiCore.tip_use_count += 1;
                    }
                    else if (state == 2)
                    {
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04);
                    }
                    LogPropUsed(itemId, state);
                });
            }
            //Undo 撤销道具
            else if (1 == useType)
            {
                // Undo additionally maps state 1 to tips01.
                _gameControl.OnButtonUndoClick(state =>
                {
                    if (state == 0)
                    {
                        hme.hbag.UserItemOffline(itemId);
                        hme.multiCore.undo_use_count += 1;
                    }
                    else if (state == 1)
                    {
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips01);
                    }
                    else if (state == 2){
                        HGameUI.getTips().showText(GTextEnum.ThreeClear_tips04); 
                    }
                    LogPropUsed(itemId, state);
                });
            }
        }
        //没有该道具调取购买界面
        else
        {
            // With none of the item owned, the prop shop for this game opens on this use type. An
            // owned item with a use type outside 1 to 3 does nothing.
            OpenShopPanel(useType);
        }
    }
            
            
    private void LogPropUsed(int item_id,int item_used_result) {
        // Sends the item id and the state reported by the game control under the event name
        // game_sheep_used.
        EventTracker.Instance().Add("item_id", item_id).Add("item_used_result", item_used_result)
            .LogEventThinkData("game_sheep_used");
    }

    /// <summary>
    /// 打开购买界面
    /// </summary>
    /// <param name="useType"></param>
    private void OpenShopPanel(int useType) {
        HGameUI.miniGamePropShop.show(977, useType);
    }
    /// <summary>
    /// 初始化道具按钮UI
    /// </summary>
    private void InitPropItem()
    {
        // These use-type numbers are the values OnPropItemClick branches on.
        _shuffleBtnItem.SetDataMultiCore(_functionId, 3);
        _undoBtnItem.SetDataMultiCore(_functionId, 1);
        _hintBtnItem.SetDataMultiCore(_functionId, 2);
    }
    /// <summary>
    /// 刷新道具按钮UI
    /// </summary>
    private void RefreshPropItem()
    {
        _shuffleBtnItem.RefreshShow();
        _undoBtnItem.RefreshShow();
        _hintBtnItem.RefreshShow();
    }

    /// <summary>
    /// 初始化层级
    /// </summary>
    void InitLayer()
    {
        // Both maps are reset before the asynchronous load, so a restarted game starts without the
        // previous level's icon counts or layout.
        _iconMap = new Dictionary<int, int>();
        _gameControl._threeClearTool.LevelGameItems = new Dictionary<int, Dictionary<int, List<int>>>();

        // 读档
        LoadControl.loadOne(string.Format("threeClearData/{0}.asset", _realLevel), () => {
            ThreeClearInfoCollection collection = LoadControl.getResource(string.Format("threeClearData/{0}.asset", _realLevel)) as ThreeClearInfoCollection;
            if (collection != null)
            {
                // Works on the new instance returned by Clone rather than on the loaded resource,
                // since slots are filled in below.
                collection = collection.Clone();
                // 获取icon
                for (int i = 0; i < collection.IconIndexArray.Length; i++)
                {
                    // Every listed icon is registered with count 0 first, so icons absent from the
                    // layout can still be chosen when StartRandomSuit fills slots.
                    AddEmptyIconMap(collection.IconIndexArray[i]);
                }
                // 构建数据
                List<List<int>> tmpLevelData = new List<List<int>>(collection.LayerInfoArray.Length);
                for (int i = 0; i < collection.LayerInfoArray.Length; i++)
                {
                    List<int> list = new List<int>(60);
                    for (int j = 0; j < collection.NodeInfoArray.Length; j++)
                    {
                        if (collection.NodeInfoArray[j].LayerIndex == i)
                        {
                            list.Add(collection.NodeInfoArray[j].IconIndex);
                            AddIconMap(collection.NodeInfoArray[j].IconIndex);
                        }
                    }
                    tmpLevelData.Add(list);
                }
                StartRandomSuit(ref tmpLevelData);
                Dictionary<int, List<int>> tmpDic = new Dictionary<int, List<int>>(collection.LayerInfoArray.Length);
                for (int i = 0; i < tmpLevelData.Count; i++)
                {
                    // Layers are stored under 1-based keys: list index 0 becomes key 1.
                    tmpDic.Add(i + 1, tmpLevelData[i]);
                }
                _gameControl._threeClearTool.LevelGameItems.Add(_realLevel, tmpDic);

                // One move delta per layer, kept in layer order.
                _gameControl.moveDeltaList = new List<Vector2>();
                for (int i = 0; i < collection.LayerInfoArray.Length; i++)
                {
                    _gameControl.moveDeltaList.Add(collection.LayerInfoArray[i].MoveDelta);
                }

                _gameControl.StartGame(_realLevel, collection);
            }
        }, -1);
    }

    public void StartGame()
    {
        _model.mainView.setActive(true);

        _gameControl.SetData(0);
        InitLayer();
    }

    /// <summary>
    /// Fills the slots holding 0 so that icon counts reach multiples of three. Example: icon 5
    /// appears four times, icon 7 three times, there are five 0 slots, and icon 9 exists only in
    /// IconIndexArray. totalCount is 12. Icon 5 has remainder 1, so two 5s are queued and its count
    /// becomes 6. The running total is then 6 + 3 + 0 = 9, leaving 3 slots. One triple of the
    /// least-used icon, 9, fills them.
    /// </summary>
    public void StartRandomSuit(ref List<List<int>> levelData)
    {
        Dictionary<int, int> numDic = new Dictionary<int, int>();

        int totalCount = 0;

        // 统计牌数
        if (levelData != null)
        {
            for (int i = 0; i < levelData.Count; i++)
            {
                List<int> itemData = levelData[i];
                for (int y = 0; y < itemData.Count; y++)
                {
                    // Negative entries are neither counted nor filled. Zeros count toward
                    // totalCount but toward no icon.
                    if (itemData[y] < 0) continue;
                    totalCount += 1;
                    if (itemData[y] != 0)
                    {
                        // 刷新数量字典
                        if (numDic.ContainsKey(itemData[y]))
                        {
                            numDic[itemData[y]] += 1;
                        }
                        else
                        {
                            numDic.Add(itemData[y], 1);
                        }
                    }
                }
            }
        }

        // Working copy of _iconMap that also counts queued icons, so the least-used search below
        // sees earlier additions.
        Dictionary<int, int> residueIconCountDic = new Dictionary<int, int>();
        foreach (var item in _iconMap)
        {
            residueIconCountDic.Add(item.Key, item.Value);
        }
        // 刷新字典
        List<int> iconKeys = new List<int>();
        foreach (var item in _iconMap)
        {
            int isolatedIconCount = 0;
            if (numDic.ContainsKey(item.Key))
            {
                isolatedIconCount = numDic[item.Key];
            }

            // An icon needs 3 minus the remainder more copies: 4 copies give remainder 1, so 2 are
            // added.
            int remainder = isolatedIconCount % 3;
            if (remainder > 0)
            {
                // 刷新余数个该icon给关卡
                int num = 3 - remainder;
                for (int i = 0; i < num; i++)
                {
                    iconKeys.Add(item.Key);
                    if (residueIconCountDic.ContainsKey(item.Key))
                    {
                        residueIconCountDic[item.Key] += 1;
                    }
                }
            }
        }
        // The cursor is reset only here, so the second SetPreviewIcon call continues after the
        // slots the first one filled.
        curFloorIndex = 0;
        floorItemIndex = 0;
        SetPreviewIcon(iconKeys, ref levelData);

        // 记录游戏布局中已使用的icon
        int residueIconCount = 0;
        // Sum of placed and queued icons; subtracting it from totalCount gives the 0 slots still
        // open.
        foreach (var item in residueIconCountDic)
        {
            residueIconCount += item.Value;
        }
        // 带刷新的icon
        int waitingRandomIconCount = totalCount - residueIconCount;

        // Only whole triples are added: with 4 open slots, one triple is added and one slot keeps
        // 0.
        if (waitingRandomIconCount > 0)
        {
            int newAddIconCount = waitingRandomIconCount / 3;
            iconKeys.Clear();
            for (int i = 0; i < newAddIconCount; i++)
            {
                // Picks the icon with the smallest running count, and the first one enumerated
                // wins a tie. Its count grows by 3, so later iterations spread to other icons.
                int iconKey = Int32.MaxValue;
                int addIconKey = 0;
                foreach (var item in residueIconCountDic)
                {
                    if (item.Value < iconKey)
                    {
                        iconKey = item.Value;
                        addIconKey = item.Key;
                    }
                }

                for (int y = 0; y < 3; y++)
                {
                    iconKeys.Add(addIconKey);
                    if (residueIconCountDic.ContainsKey(addIconKey))
                    {
                        residueIconCountDic[addIconKey] += 1;
                    }
                }
            }

            SetPreviewIcon(iconKeys, ref levelData);
        }
    }

    /// <summary>
    /// Walks the slots from the shared cursor, putting a randomly chosen remaining key into each 0
    /// slot and passing over non-zero slots. At the end of a floor it moves on to the next. It
    /// stops when the keys run out or the floors end, and any keys left at that point stay
    /// unplaced.
    /// </summary>
    void SetPreviewIcon(List<int> iconKeys, ref List<List<int>> levelData)
    {
        while (iconKeys.Count > 0)
        {
            if (levelData.Count <= curFloorIndex)
            {
                break;
            }

            List<int> floorData = levelData[curFloorIndex];

            int randomIndex = UnityEngine.Random.Range(0, iconKeys.Count);
            if (floorData.Count > floorItemIndex)
            {
                if (floorData[floorItemIndex] == 0)
                {
                    floorData[floorItemIndex] = iconKeys[randomIndex];
                    iconKeys.RemoveAt(randomIndex);
                }
                floorItemIndex++;
            }
            else
            {
                curFloorIndex++;
                floorItemIndex = 0;
            }
        }
    }

    private void AddEmptyIconMap(int iconIndex)
    {
        // Non-positive ids are ignored, matching StartRandomSuit, which treats 0 as an empty slot
        // and skips negatives.
        if (iconIndex <= 0)
        {
            return;
        }
        if (!_iconMap.ContainsKey(iconIndex))
        {
            _iconMap.Add(iconIndex, 0);
        }
    }
    private void AddIconMap(int iconIndex)
    {
        if (iconIndex <= 0)
        {
            return;
        }
        if (!_iconMap.ContainsKey(iconIndex))
        {
            _iconMap.Add(iconIndex, 0);
        }
        // Unlike AddEmptyIconMap, this also counts one use of the icon.
        _iconMap[iconIndex]++;
    }

    private void OnClickRewardBg()
    {
        // The panel opens only when there are rows, no tween is running and it is not already
        // shown. It then hides the tutorial dialog, fills in the counts and gives rightBg the
        // width of border while keeping rightBg's height.
        if (_collectTips != null && _collectTips.Count == 0) {
            return;
        }
        if (!_canClickCollectTips)
        {
            return;
        }
        if (_model.collectTips.gameObject.activeSelf)
        {
            return;
        }
        HGameC.tutorial.func_HideNewDialog();
        SetCollectTipsActive(true);

        RefreshCollectTips();
        ((_model.rightBg.transform).sizeDelta) = new Vector2(_model.border.transform.sizeDelta.x, _model.rightBg.transform.sizeDelta.y);

    }

    void OnTouched(object obj)
    {
        // The flag arrives as a bool. On true, guide event 1151 fires and an open tips panel
        // closes unless a toggle tween is still running.
        if ((bool)obj)
        {
            GameC.guide.triggerEvent(1151);//引导 : 触控到主菜单界面
            if (_canClickCollectTips)
            {
                if (_model.collectTips.gameObject.activeSelf)
                {
                    SetCollectTipsActive(false);
                }
            }
        }
    }

    private void InitCollectTips()
    {
        // Enabled first because SetCollectTipsActive only acts, and only then blocks clicks, when
        // the panel's state actually changes.
        _canClickCollectTips = true;
        SetCollectTipsActive(false);

        // Old rows are destroyed and drop functions recomputed before new rows are created, so
        // rows from an earlier entry do not pile up.
        DestroyCollectItems();
        CheckOpenFunctionIds();

        _collectTips = new List<UIElement_itemCollectList>();

        itemIdTreasureFromCount = -1;
        activiytTaskFromCount = -1;
        // Row order is the open drop functions, then the treasure row, then the activity row. With
        // 2 functions and both extras there are 4 rows: treasure holds 3 (index 2) and activity 4
        // (index 3). Without treasure, activity holds 3.
        int itemCount = _openFunctionId.Count;
        //开启了无尽宝箱再加1个
        if (HGameC.player.treasureHunt2.isTreasureActive(345))
        {
            itemCount++;
            itemIdTreasureFromCount = itemCount;
        }

        if (HGameC.player.activityTask.IsActivityOpen())
        {
            itemCount++;
            activiytTaskFromCount = itemCount;
        }

        for (int i = 0; i < itemCount; i++)
        {
            // Each row clones the itemCollectList template under Image_collectTipsBg; its count
            // starts at x0 until RefreshCollectTips fills it in.
            GameObject itemObj = UnityEngine.Object.Instantiate(_model.itemCollectList.gameObject);
            itemObj.transform.SetParent(_model.Image_collectTipsBg.transform, false);

            var ui = new UIElement_itemCollectList();
            ui.init(itemObj);

            string itemIcon;
            if (i == itemIdTreasureFromCount - 1)
            {
                itemIcon = GItemConfig.getG(GGlobal.itemIdTreasure).icon;
            }
            else if (i == activiytTaskFromCount - 1)
            {
                itemIcon = HGameC.player.activityTask.GetScoreIcon();
            }
            else
            {
                itemIcon = HGameC.player.collectExchange.getItemIcon(_openFunctionId[i]);
            }
            ui.Image_icon.load(itemIcon);
            ui.Text_number.setString("x0");

            _collectTips.Add(ui);
        }

        // Clover shown is winStar times the enter rate, for example 5 × 2 = 10.
        var playerCloverNum = _levelConfig.winStar * HGameC.player.multiCore.GetEnterRate();

        _model.Text_clover.setString(playerCloverNum.ToString());
        // Total collected across drop functions, treasure score and activity gain; item1 is shown
        // only when the total is above 0.
        var num = HGameC.player.collectExchange.getAllCollectNum()
            + HGameC.player.treasureHunt2.getLevelTreasureScore() + HGameC.player.activityTask.GetGameAddNum();
        _model.Text_collect.setString(num.ToString());
        _model.item1.setActive(num > 0);
    }
    private void RefreshCollectTips()
    {
        // Uses the same index-to-source mapping that InitCollectTips used to pick each row's icon.
        for (int i = 0; i < _collectTips.Count; i++)
        {
            var ui = _collectTips[i];
            int num;
            if (i == itemIdTreasureFromCount - 1)
            {
                num = HGameC.player.treasureHunt2.getLevelTreasureScore();
            }
            else if (i == activiytTaskFromCount - 1) {
                num = HGameC.player.activityTask.GetGameAddNum();
            }
            else
            {
                var collectExchangeId = _openFunctionId[i];
                num = HGameC.player.collectExchange.getFunctionNum(collectExchangeId);
            }
            ui.Text_number.setString("x" + num.ToString());
        }
    }

    private void SetCollectTipsActive(bool active)
    {
        // Acts only on a real change. Clicks stay blocked until a timeout of 200 passed to
        // setTimeOut, while the scale tween itself lasts 0.1 seconds.
        if (_model.collectTips.gameObject.activeSelf != active)
        {
            _canClickCollectTips = false;
            if (active)
            {
                _model.sanjiao.setActive(false);
                _model.collectTips.gameObject.SetActive(true);
                _model.collectTips.transform.localScale = Vector3.zero;
                _model.collectTips.transform.DOScale(Vector3.one, 0.1f);
            }
            else
            {
                _model.collectTips.transform.localScale = Vector3.one;
                // On hide, the object is deactivated and sanjiao shown again only once the shrink
                // completes; on show, sanjiao is hidden at once.
                _model.collectTips.transform.DOScale(Vector3.zero, 0.1f).onComplete += () => {
                    _model.collectTips.gameObject.SetActive(false);
                    _model.sanjiao.setActive(true);
                };
            }
            setTimeOut(()=> {
                _canClickCollectTips = true;
            },200);
        }
    }
    private void DestroyCollectItems()
    {
        // Removes every child of the tips background, which is where InitCollectTips parents its
        // rows.
        for (int i = _model.Image_collectTipsBg.transform.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.Destroy(_model.Image_collectTipsBg.transform.GetChild(i).gameObject);
        }
    }

    private void CheckOpenFunctionIds()
    {
        _openFunctionId = new List<int>();

        var dic = GLevelDropItemConfig.getGDic();
        var configs = new List<GLevelDropItemConfig>();
        dic.forEachValue((value) =>
        {
            configs.Add(value);
        });
        //按优先级排序
        configs.Sort(delegate (GLevelDropItemConfig a, GLevelDropItemConfig b)
        {
            // Descending priority, so higher-priority drop functions get the first rows.
            return b.priority.CompareTo(a.priority);
        });
        for (int i = 0; i < configs.Count; i++)
        {
            var config = configs[i];
            int[] weightArray, countArray;
            int[][] rateCoefficientArray;
            LevelDropItemUtil.GetLevelDropItem(config.id, out weightArray, out countArray, out rateCoefficientArray);
            if (weightArray != null && weightArray.Length > 0)
            {
                // The enter rate is 1-based and the index is clamped to countArray: rate 3 with
                // two counts uses index 1.
                var rateIndex = HGameC.player.multiCore.GetEnterRate() - 1;
                rateIndex = MathUtils.clamp(rateIndex, 0, countArray.Length - 1);
                //羊了个羊显示时钟和准星，不是强减羊动画暂时读表
                var isThreeSheep = config.id == 921;

                // A config is kept when its count at that rate is non-zero or its id is 921, and
                // only if its function is open.
                if (countArray.Length <= rateIndex || countArray[rateIndex] != 0 || isThreeSheep)
                {
                    //功能开启
                    if (HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(config.id))
                    {
                        _openFunctionId.Add(config.id);
                        // A drop amount is drawn from weightArray[0] and weightArray[1], adjusted
                        // by GetLevelDropNumMultiCore and stored via initMultiCollectData, on
                        // every InitCollectTips call.
                        var num = MathUtils.randomRange2(weightArray[0], weightArray[1]);
                        num = HGameC.player.collectExchange.GetLevelDropNumMultiCore(config.id, num);
                        HGameC.player.collectExchange.initMultiCollectData(config.id, num);
                    }
                }
            }
        }
    }

    void disposeCollect()
    {
        // Drops the row and function lists when leaving; InitCollectTips creates them again on the
        // next entry.
        if (_openFunctionId != null)
        {
            _openFunctionId.Clear();
            _openFunctionId = null;
        }

        if (_collectTips != null)
        {
            _collectTips.Clear();
            _collectTips = null;
        }
    }

    void OnMainBagItemChange(object args)
    {
        // The argument is the changed item id. Props refresh only when it is one of the gameItems
        // of function 977.
        int itemid = (int)args;

        var config = GMultiCoreMainConfig.getG(_functionId);
        if (config != null && config.gameItems != null)
        {
            for (int i = 0; i < config.gameItems.Length; i++)
            {
                if (config.gameItems[i].value == itemid)
                {
                    RefreshPropItem();
                    break;
                }
            }
        }
    }

    void OnSetClick()
    {
        // Saves the same board counts as OnGameFail before opening the settings panel.
        hme.multiCore.desk_card_num = _gameControl.GetDeskCount();
        hme.multiCore.spare_num = _gameControl.GetSpareCount();
        HGameUI.setInner.Open();
    }

    void OnGoldClick()
    {
        // Opens the shop, passing whether a floating window is currently present.
        bool bFloat = WinManager.Instance.HaveFloatWindow();
        HGameUI.shop.Open(bFloat);
    }

    /// <summary>
    /// 外部奖励 返回门票 掉落道具
    /// </summary>
    private void OutAddReward() {
        //返回门票
        if (hme.hrole.IsEndGameReturnTicket() && hme.multiCore.EnterLevelUseTicker > 0) {
            // The ticket item is returned only when the return rule applies and a ticket was used
            // to enter.
            int ticketItemId = GGlobal.endGameReturnTicketItemId;
            int returnTicket = hme.hrole.EnterLevelUseTicker;
            hme.multiCore.OutAddReward(HGameC.player.bag.createItem(ticketItemId, returnTicket));
        }

        //功能开启 单次掉落道具
        if (hme.collectExchange.isEventOpen())
        {
            // The single collect item is added only when it exists and has a positive count.
            var singleItem = HGameC.player.collectExchange.getCurCollectItemData();
            if (singleItem != null && singleItem.num > 0)
            {
                hme.multiCore.OutAddReward(singleItem);
            }
        }

        //功能开启 多种道具
        GLevelDropItemConfig.getGDic().forEachValue((config)=> {
            // A config counts as open through its own event group or, failing that, through an
            // activity mapped to its function id, where 0 means no mapping. Open configs with a
            // positive collected count and an item id above 0 add that many items.
            var isOpen = false;
            //常规功能开启
            if (hme.funEventGroup.isEventOpen(config.id))
            {
                isOpen = true;
            }
            else {
                //活动功能开启
                int activityId = GActivityConfig.getIDByFunctionID(config.id);
                if (activityId != 0)
                {
                    isOpen = hme.hactivity.checkCanJoinActivityForHasJoin(activityId,false);
                }
            }   
            
            if (isOpen)
            {
                //功能开启
                int num = hme.collectExchange.getFunctionNum(config.id);
                if (num > 0)
                {
                    int itemId = hme.collectExchange.getItemID(config.id);
                    if (itemId > 0)
                    {
                        hme.multiCore.OutAddReward(HGameC.player.bag.createItem(itemId, num));
                    }
                }
            }
        });
    }
}

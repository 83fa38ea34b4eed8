/*
 * Controls one flower pot on the florist screen: its locked, empty or planted look, the flower's
 * growth animation, the countdown to the next growth stage, and the button that spends water drops
 * to speed growth. Callers run Init, then SetConfig, then RegisterListener. They then pass pot
 * data through SetData for the first display, or through RefreshFlowerData after a change, which
 * plays the growth transition instead of going straight to idle. The growth state (1 seedling, 2
 * bud, 3 bloom) is kept in _curState. A 1000 ms interval counts down toward the stage times, and
 * when one passes, StateChange advances the state, replays the animation and checks the countdown
 * again. Effect prefabs are loaded by path, and those paths are remembered so Dispose can unload
 * them.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix {

    public class DreamFloristPotItemView {
        public UIElement_dreamFloristPotItem _uiElement;


        /// <summary>
        /// Taken from HGameC.player when the view object is created.
        /// </summary>
        public HPlayer hme = HGameC.player;
        /// <summary>
        /// Throttle for the water button: a press is ignored until isOver reports that the 100 wait
        /// since the last reStart has passed.
        /// </summary>
        private TimePassData _clickTimePassData = TimePassData.createForOver(100);
        private GDreamFloristPotConfig _potConfig;
        public GameSkeletonGraphicTool _spine_flower;
        public GameSkeletonGraphicTool _spine_lock;
        private GDreamFloristFlowerConfig _flowerConfig;
        private GDreamFloristMainConfig _mainConfig;
        private int _functionId;
        private DreamFloristPotData _potData;
        private Action<int,int> _clickHandler;
        private Action<int> _flowerHandler;
        private Action<int> _waterActiveHandler;
        private Action<int> _flowerBloomHandler;
        /// <summary>
        /// Growth state 1 to 3. It starts at 1 and is overwritten from player data whenever a
        /// planted pot is shown.
        /// </summary>
        private int _curState = 1;
        /// <summary>
        /// Handle of the growth countdown interval; -1 (any value of zero or less) means none is
        /// running.
        /// </summary>
        private int _flowerIntervalTimeKey = -1;
        /// <summary>
        /// Milliseconds left until each growth stage not yet reached, filled by
        /// RefreshFlowerCountdown and decremented on each tick.
        /// </summary>
        private List<long> _curFlowerChangeTimers = new List<long>();
        private List<DropRewardItem> _dropRewardItems = new List<DropRewardItem>();
        /// <summary>
        /// Paths of effect prefabs loaded by LoadObjectRes, kept as a set so each path is unloaded
        /// once in DisposeRes even if it was loaded several times.
        /// </summary>
        private HashSet<string> _bgResPath = new HashSet<string>();
        private const string LockOpenAni = "open";

        public int GetPotId {
            get { return _potConfig.id; }
        }

        public Vector2 GetPosition {
            get { return _uiElement.transform.localPosition; }
        }

        /// <summary>
        /// Must run before any other call. It wires both buttons, wraps both skeleton graphics,
        /// starts the lock idle animation, and hides the water fly-text template because copies of
        /// it are made later.
        /// </summary>
        public void Init(UIElement_dreamFloristPotItem uiElement) {
            _uiElement = uiElement;
            _uiElement.setActive(true);
            _uiElement.Button_item.click = OnButtonItemClick;
            _uiElement.Button_water.click = OnButtonWaterClick;
            _spine_flower = new GameSkeletonGraphicTool(_uiElement.spine_flower);
            _spine_lock = new GameSkeletonGraphicTool(_uiElement.spine_lock.skeleton);
            _spine_lock.ShowSpine("idle");
            _uiElement.waterFly.gameObject.SetActive(false);
        }

        /// <summary>
        /// The skeleton fields are nulled here, and the HarvestFlower tween callback checks
        /// _spine_flower for null, so a shrink tween that finishes after disposal does nothing.
        /// </summary>
        public void Dispose() {
            _spine_flower.Dispose();
            _spine_flower = null;
            _spine_lock.Dispose();
            _spine_lock = null;
            ClearFlowerInterval();
            DisposeRes();
        }

        /// <summary>
        /// Only stops the countdown; the skeletons and loaded effects stay until Dispose.
        /// </summary>
        public void Close() {
            ClearFlowerInterval();
        }

        public void RegisterListener(Action<int,int> hanlder,Action<int> flowerHandler,Action<int> waterActiveHandler,Action<int> flowerBloomHandler) {
            _clickHandler = hanlder;
            _flowerHandler = flowerHandler;
            _waterActiveHandler = waterActiveHandler;
            _flowerBloomHandler = flowerBloomHandler;
        }

        private void PlayUnlockAni(Action callback) {
            _spine_lock.NpcSpinePlayAniOnce(LockOpenAni, () => {
                callback?.Invoke();
            });
        }

        /// <summary>
        /// The saved value 2 for this pot's key marks the pot as last shown locked. SetData writes
        /// 2 while there is no pot data and 1 after the open animation, so the unlock animation
        /// plays once, on the first SetData after the pot becomes available.
        /// </summary>
        private bool CheckIsNeedUnlock() {
            return HGameC.playerSave.getStringNum(DreamFloristUtil.GetPotUnlockStateDefine(_functionId, GetPotId)) == 2;
        }

        private void SetUnlockState(int state) {
            HGameC.playerSave.setStringNum(DreamFloristUtil.GetPotUnlockStateDefine(_functionId, GetPotId),state);
        }

        /// <summary>
        /// Must run before SetData, since the handlers and counters read _potConfig and
        /// _mainConfig.
        /// </summary>
        public void SetConfig(int functionId, GDreamFloristPotConfig potConfig) {
            _functionId = functionId;
            _potConfig = potConfig;
            _mainConfig = GDreamFloristMainConfig.getG(_functionId);
        }

        private void OnButtonItemClick() {
            // Null pot data means the pot is still locked, so only a tip is shown and the click
            // handler is not called. In battle pass mode the tip names the stage reached by the
            // unlock order count; otherwise it names the order count itself.
            if (_potData == null) {
                if (_mainConfig.isBp) {
                    int stageId = CheckStageIdByScore(_potConfig.unlockOrderNum);
                    HGameUI.getTips().showText(string.Format(GTextEnum.DreamfloristBP_unlock, stageId.ToString()), default(Vector3), 1200);
                    return;
                }
                HGameUI.getTips().showText(string.Format(GTextEnum.Dreamflorist_unlock, _potConfig.unlockOrderNum.ToString()), default(Vector3), 1200);
                return;
            }
            
            // The handler receives the pot id and the current growth state.
            _clickHandler?.Invoke(_potConfig.id,_curState);
        }

        /// <summary>
        /// Walks the stage configs from stage 1, adding each needNum to a running total, and
        /// returns the last stage whose total does not exceed score. For example, with needNum 10,
        /// 20, 30 and score 25, the totals are 10 and then 30; 30 &gt; 25 stops at stage 2, so the
        /// result is 1. With no stage 1 config the result is 0, and a score covering every stage
        /// returns the last stage id.
        /// </summary>
        private int CheckStageIdByScore(int score) {
            int tempScore = 0;
            int stageId = 1;
            var stageConfig = Singleton<ActivityBattlePassControl>.Instance.getStageRewardConfig(_functionId, stageId);
            while (stageConfig != null) {
                tempScore += stageConfig.needNum;
                if (tempScore > score) {
                    break;
                }
                stageId++;
                stageConfig = Singleton<ActivityBattlePassControl>.Instance.getStageRewardConfig(_functionId, stageId);
            }
            return stageId-1;
        }

        private void OnButtonWaterClick() {
            // The throttle runs before the online check, so even an offline press restarts the
            // wait.
            if (!_clickTimePassData.isOver()) {
                return;
            }
            _clickTimePassData.reStart();
            if (!hme.hsystem.checkOnline(true)) {
                return;
            }
            int waterHave = hme.hbag.getContainer().getItemNum(_mainConfig.waterDropItemId);
            int waterNeed = CheckNeedWaterNum();
            // A need of zero means the flower is already mature, so nothing happens.
            if (waterNeed == 0) {
                return;
            }
            _uiElement.Button_water.setActive(true);
            // When there are too few drops, the water shop opens and no request is sent.
            if (waterHave < waterNeed) {
                HGameUI.dreamFloristWaterShop.show(_functionId);
                return;
            }
            hme.dreamFlorist.UseWaterDropRequest(_functionId,GetPotId,waterNeed);
        }

        /// <summary>
        /// Resets the view to blank before each data update: effects off, countdown interval
        /// stopped, and the lock, water button, countdown, flower skeleton and flower ring all
        /// hidden.
        /// </summary>
        private void InitItemViewUI() {
            CloseAllEffect();
            ClearFlowerInterval();
            SetLockRootActive(false);
            _uiElement.Button_water.setActive(false);
            _uiElement.countDown.setActive(false);
            _spine_flower.SetActive(false);
            _uiElement.Image_flowerRang.setActive(false);
        }

        public void SetData(int curOrderNum,DreamFloristPotData potData) {
            InitItemViewUI();
            _potData = potData;
            // With no pot data the pot shows as locked, with progress written as current/required
            // orders, for example 3/5. The saved key is set to 2 so a later SetData with data
            // plays the unlock animation.
            if (_potData == null) {
                SetUnlockState(2);
                SetLockRootActive(true);
                _uiElement.Text_order.setText(curOrderNum + "/" + _potConfig.unlockOrderNum);
                return;
            }
            // A seedId above zero means something is planted.
            if (_potData.seedId > 0) {
                _curState = hme.dreamFlorist.GetFlowerState(_functionId,GetPotId);
                
                _spine_flower.SetActive(true);
                _flowerConfig = GDreamFloristFlowerConfig.getG(_functionId, potData.seedId);
                // The flower skeleton loads asynchronously starting on the empty idle. The
                // callback resets the scale to 1, because HarvestFlower shrinks it to zero, then
                // goes straight to the current stage's idle without a transition and starts the
                // countdown or the bloom handling.
                _spine_flower.ShowNpc(_flowerConfig.spineResPath,DreamFloristUtil.idle_empty,()=>{
                    _spine_flower._showSpine.transform.localScale = new Vector3(1,1,1);
                    PlayFlowerIdleAni(_curState);
                    CheckFlowerState(_curState);
                });
            }
            else {
                // Nothing is planted. If the pot was saved as locked, the lock is shown again and
                // its open animation plays; afterwards the lock is hidden and the key set to 1 so
                // the animation does not replay.
                if (CheckIsNeedUnlock()) {
                    SetLockRootActive(true);
                    _uiElement.Text_order.setText(curOrderNum+ "/" + _potConfig.unlockOrderNum);
                    PlayUnlockAni(() => {
                        SetLockRootActive(false);
                        SetUnlockState(1);
                    });
                }
                _spine_flower.SetActive(false);
            }
        }

        /// <summary>
        /// Showing the lock also shows the order-count label's parent, but only outside battle pass
        /// mode, where the click tip describes the unlock by stage instead.
        /// </summary>
        private void SetLockRootActive(bool active) {
            _uiElement.lockRoot.setActive(active);
            if (active) {
                _uiElement.Text_order.transform.parent.gameObject.SetActive(!_mainConfig.isBp);
            }
        }

        /// <summary>
        /// Like SetData, but null data only leaves the pot blank (no lock), and a planted flower
        /// plays the transition into its current stage before idling.
        /// </summary>
        public void RefreshFlowerData(DreamFloristPotData potData) {
            InitItemViewUI();
            _potData = potData;
            if (_potData == null) {
                return;
            }
            if (_potData.seedId > 0) {
                _curState = hme.dreamFlorist.GetFlowerState(_functionId,GetPotId);
                
                _spine_flower.SetActive(true);
                _flowerConfig = GDreamFloristFlowerConfig.getG(_functionId, potData.seedId);
                _spine_flower.ShowNpc(_flowerConfig.spineResPath,DreamFloristUtil.idle_empty,()=>{
                    _spine_flower._showSpine.transform.localScale = new Vector3(1,1,1);
                    PlayFlowerChangeAni(_curState);
                    CheckFlowerState(_curState);
                });
            }
            else {
                _spine_flower.SetActive(false);
            }
        }
        
        /// <summary>
        /// Shows the harvest effect, shrinks the flower skeleton to zero over 0.3 seconds, then
        /// hides it and invokes callback; the flower ring and water button are hidden at once.
        /// </summary>
        public void HarvestFlower(DreamFloristPotData potData,Action callback = null) {
            CloseAllEffect();
            _uiElement.Button_water.setActive(false);
            _potData = potData;
            _uiElement.effect_harvest.setActive(true);
            _spine_flower._showSpine.transform.DOScale(Vector3.zero,0.3f).OnComplete(()=>{
                if (_spine_flower == null) {
                    return;
                }
                _spine_flower.SetActive(false);
                callback?.Invoke();
            });
            _uiElement.Image_flowerRang.setActive(false);
        }

        /// <summary>
        /// Plays the one-shot transition for the state and, when it ends, loops the matching idle.
        /// States 1 and 3 also show the planting effect and play sound 351. Reaching state 3
        /// notifies _flowerHandler and shows the flower ring.
        /// </summary>
        private void PlayFlowerChangeAni(int state) {
            CloseAllEffect();
            if (state == 1) {
                _uiElement.effect_plantFlower.setActive(true);
                GMainC.audio.playSoundByID(351, true);
                Ctrl.localLog($"dreamFlorist--种花 {_potConfig.id}");
            }

            if (state == 3) {
                _uiElement.effect_plantFlower.setActive(true);
                GMainC.audio.playSoundByID(351, true);
                Ctrl.localLog($"dreamFlorist--花开了 {_potConfig.id}");
                _flowerHandler?.Invoke(_potConfig.id);
                
                _uiElement.Image_flowerRang.setActive(true);
            }
            
            _spine_flower.NpcSpinePlayAniOnce(GetFlowerChangeAni(state),()=>{
                PlayFlowerIdleAni(state);
            });
        }

        private void PlayFlowerIdleAni(int state) {
            CheckFlowerIdleEffect(state);
            _spine_flower.NpcSpinePlayAni(GetFlowerStateAni(state),true);
        }

        /// <summary>
        /// Bud and bloom each get an idle effect prefab from the flower config. Existing children
        /// of the effect node are destroyed first so effects do not pile up across state changes;
        /// the seedling shows no idle effect.
        /// </summary>
        private void CheckFlowerIdleEffect(int state) {
            CloseAllEffect();
            if (state == 2) {
                _uiElement.effect_idle.setActive(true);
                ClearChildByTransform(_uiElement.effect_idle.transform);
                LoadObjectRes(_uiElement.effect_idle.transform,_flowerConfig.effectBudIdle);
            }
            if (state == 3) {
                _uiElement.effect_idle.setActive(true);
                ClearChildByTransform(_uiElement.effect_idle.transform);
                LoadObjectRes(_uiElement.effect_idle.transform,_flowerConfig.effectFlowerIdle);
                _uiElement.Image_flowerRang.setActive(true);
            }
        }
        
        /// <summary>
        /// Maps state 1, 2 or 3 to the looping seedling, bud or flower idle; any other value falls
        /// back to the empty idle.
        /// </summary>
        private string GetFlowerStateAni(int state) {
            if (state == 1) {
                return DreamFloristUtil.idle_seedling;
            }
            if (state == 2) {
                return DreamFloristUtil.idle_bud;
            }
            if (state == 3) {
                return DreamFloristUtil.idle_flower;
            }
            return DreamFloristUtil.idle_empty;
        }
        
        /// <summary>
        /// Maps state 1, 2 or 3 to its one-shot transition; any other value falls back to the empty
        /// idle.
        /// </summary>
        private string GetFlowerChangeAni(int state) {
            if (state == 1) {
                return DreamFloristUtil.show_seedling;
            }
            if (state == 2) {
                return DreamFloristUtil.show_bud;
            }
            if (state == 3) {
                return DreamFloristUtil.show_flower;
            }
            return DreamFloristUtil.idle_empty;
        }

        private void CloseAllEffect() {
            _uiElement.effect_harvest.setActive(false);
            _uiElement.effect_idle.setActive(false);
            _uiElement.effect_plantFlower.setActive(false);
        }
        
        /// <summary>
        /// Seedling and bud both run the countdown to the next stage. Bloom hides the countdown and
        /// water button, stops the interval and notifies _flowerBloomHandler.
        /// </summary>
        private void CheckFlowerState(int state) {
            if (state == DreamFloristUtil.FLOWER_STATE_SEEDLING) {
                RefreshFlowerCountdown();
            }
            else if (state == DreamFloristUtil.FLOWER_STATE_BUD) {
                RefreshFlowerCountdown();
            }
            else if (state == DreamFloristUtil.FLOWER_STATE_BLOOM) {
                _uiElement.countDown.setActive(false);
                CheckIsCanUseWater();
                ClearFlowerInterval();
                _flowerBloomHandler?.Invoke(_potConfig.id);
            }
        }

        private void ClearFlowerInterval() {
            if (_flowerIntervalTimeKey > 0) {
                TimeDriver.instance.clearInterval(_flowerIntervalTimeKey);
                _flowerIntervalTimeKey = -1;
            }
        }

        /// <summary>
        /// Stage times come from the plant time plus the running sum of growthStateElapsedTime in
        /// seconds, and only stages still ahead are kept, as milliseconds remaining. For example,
        /// planted at 0 with elapsed times 60 and 120 and now at 90000 ms: the 60 s stage is
        /// dropped (60000 - 90000 &lt; 0) and the 180 s stage keeps 90000.
        /// </summary>
        private void RefreshFlowerCountdown() {
            _uiElement.countDown.setActive(true);
            long timeTmp = DateControl.getTimeMillis();
            long loaclTimerTmp = _potData.toPlantTime;
            long curTurnTimer = 0;
            _curFlowerChangeTimers.Clear();
            for (int i = 0; i < _flowerConfig.growthStateElapsedTime.Length; i++) {
                curTurnTimer += _flowerConfig.growthStateElapsedTime[i];
                if (loaclTimerTmp + (curTurnTimer * 1000) - timeTmp > 0) {
                    _curFlowerChangeTimers.Add(loaclTimerTmp + (curTurnTimer * 1000) - timeTmp);
                }
            }

            // No stage left ahead means the flower is due to advance now; StateChange moves it on
            // and, below bloom, re-enters this method.
            if (_curFlowerChangeTimers.Count <= 0) {
                StateChange();
                return;
            }
            
            ClearFlowerInterval();
            // The label shows the last entry, which is the largest remaining time, meaning the
            // time to the final stage rather than to the next one.
            RefreshFlowerTurnTime(_curFlowerChangeTimers[_curFlowerChangeTimers.Count - 1]);
            CheckIsCanUseWater();
            // Each tick subtracts the reported delay from the pending times and checks the water
            // button again. Once any time reaches -500 ms, the interval stops and the state
            // advances, which rebuilds the list from the clock.
            _flowerIntervalTimeKey = TimeDriver.instance.setInterval((delay) => {
                for (int i = 0; i < _curFlowerChangeTimers.Count; i++) {
                    _curFlowerChangeTimers[i] -= delay;
                    CheckIsCanUseWater();
                    if (_curFlowerChangeTimers[i] <= -500) {
                        ClearFlowerInterval();
                        CheckIsCanUseWater();
                        StateChange();
                        return;
                    }
                }
                RefreshFlowerTurnTime(_curFlowerChangeTimers[_curFlowerChangeTimers.Count - 1]);
            }, 1000);
        }

        /// <summary>
        /// Advances one stage, capped at bloom (3), then plays the transition and re-enters
        /// CheckFlowerState, which restarts the countdown for the new stage.
        /// </summary>
        private void StateChange() {
            _curState++;
            if (_curState > DreamFloristUtil.FLOWER_STATE_BLOOM) {
                _curState = DreamFloristUtil.FLOWER_STATE_BLOOM;
            }
            PlayFlowerChangeAni(_curState);
            CheckFlowerState(_curState);
        }
        
        private void RefreshFlowerTurnTime(long time) {
            if (time <= 0) {
                time = 0;
            }

            _uiElement.Text_countDown.setString(TimeUtils.getDayOrTimeStringByMillis2(time, false, true) + "");
        }

        /// <summary>
        /// At bloom the water button is hidden. Otherwise it shows the number of drops needed and
        /// is greyed unless the need is above zero and the bag holds at least that many. Having
        /// enough also fires _waterActiveHandler, on every call, including each countdown tick.
        /// </summary>
        private void CheckIsCanUseWater() {
            if (_curState == DreamFloristUtil.FLOWER_STATE_BLOOM) {
                _uiElement.Button_water.setActive(false);
                return;
            }
            int waterHave = hme.hbag.getContainer().getItemNum(_mainConfig.waterDropItemId);
            int waterNeed = CheckNeedWaterNum();
            
            _uiElement.Button_water.setActive(true);
            if (waterNeed > 0 && waterHave >= waterNeed) {
                _waterActiveHandler?.Invoke(_potConfig.id);
                _uiElement.Text_water.setText(waterNeed + "");
                GGameUtils.setGrayButton(_uiElement.Button_water, false,true);
            }
            else {
                _uiElement.Text_water.setText(waterNeed + "");
                GGameUtils.setGrayButton(_uiElement.Button_water, true,true);
            }
        }

        /// <summary>
        /// Drops needed to finish growth: the time left until plant time plus matureTime seconds,
        /// divided by waterDropExpediteTime seconds per drop and rounded up. For example, 250 s
        /// left at 100 s per drop counts 1, 2, 3 until 3 × 100 ≥ 250, giving 3. It returns 0 once
        /// mature, and 1 when at most one drop's worth of time is left.
        /// </summary>
        private int CheckNeedWaterNum() {
            long endTime = _potData.toPlantTime + _flowerConfig.matureTime*1000L;
            long curTime = DateControl.getTimeMillis();
            if (curTime >= endTime) {
                return 0;
            }

            long totalCutTime = endTime - curTime;
            int cutTime = _mainConfig.waterDropExpediteTime * 1000;
            if (totalCutTime <= cutTime) {
                return 1;
            }

            int total = 0;
            for (int i = 0; i < totalCutTime; i++) {
                total += 1;
                if (total * cutTime >= totalCutTime) {
                    break;
                }
            }
            return total;
        }

        /// <summary>
        /// Shows floating text such as "-3" with the water drop item's icon.
        /// </summary>
        public void WaterFly(int num) {
            GItemConfig itemCfg = GItemConfig.getG(_mainConfig.waterDropItemId);
            RewardPlay(itemCfg.icon,"-"+num);
        }
        
        private void RewardPlay(string icon,string text) {
            DropRewardItem rewardItem = CreateDropRewardCurrencyItem(icon);
            rewardItem.SetText(text);
            rewardItem.FlyTopAni();
        }

        /// <summary>
        /// Each call clones the waterFly template under its parent and keeps the item in
        /// _dropRewardItems.
        /// </summary>
        private DropRewardItem CreateDropRewardCurrencyItem(string icon) {
            DropRewardItem item = new DropRewardItem(_uiElement.waterFly.gameObject,_uiElement.waterFly.transform.parent,icon);
            _dropRewardItems.Add(item);
            return item;
        }
        
        /// <summary>
        /// After the asynchronous load finishes, the path is recorded for unloading, and a new copy
        /// is instantiated under parent and passed to callback if one was given.
        /// </summary>
        private void LoadObjectRes(RectTransform parent, string path,Action<GameObject> callback = null) {
            LoadControl.loadOne(path, () => {
                _bgResPath.Add(path);
                GameObject temp = UnityEngine.Object.Instantiate(LoadControl.getUnityObjectByType<GameObject>(path),parent);
                callback?.Invoke(temp);
            });
        }

        private void ClearChildByTransform(RectTransform tempTransform) {
            if (tempTransform.childCount == 0) {
                return;
            }
            // The count is read once and children are taken by index; Unity's Destroy only takes
            // effect at the end of the frame, so the indices stay valid inside the loop.
            int childCount = tempTransform.childCount;
            for (int i = 0; i < childCount; i++) {
                UnityEngine.Object.Destroy(tempTransform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Unloads each recorded effect path once and empties the set.
        /// </summary>
        private void DisposeRes() {
            if (_bgResPath != null) {
                foreach (var one in _bgResPath) {
                    LoadControl.unloadOne(one);
                }
                _bgResPath.Clear();
            }
        }
        
    }
}

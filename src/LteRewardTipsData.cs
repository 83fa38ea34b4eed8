/*
 * Drives one LTE reward tip. Id 1 is the gold harvest: a coin icon, a harvest-limit label and an
 * optional battle-pass badge. Id 2 is a box for non-gold rooms and the function building. SetData
 * hides every part, then shows the parts for the id and calls RefreshRoomCountDown.
 * RefreshRoomCountDown shows either the ready state or the remaining time and starts a one-second
 * interval. Update counts that time down and, at zero, asks LteRewardTipsComponent to refresh this
 * id, which runs SetData again. Clicks claim the reward through LteFbControl. Tick scales the tip
 * to the camera's orthographic size.
 */
using DG.Tweening;
using EngineCore;
using Hotfix;
using ShineEngine;
using System;
using System.Linq;
using Tripeaks.Framework.Utility;
using UnityEngine;

public class LteRewardTipsData : SceneTipsData
{
    private int _id;
    private LteFbItemEntity _entity;
    /// <summary>
    /// Countdown state. Null means the reward is ready or no countdown is running.
    /// </summary>
    private RoomCountDownData _countDown;

    /// <summary>
    /// TimeDriver interval handle. It is 0 before the first timer and -1 after clearing, so only
    /// values above 0 are treated as live.
    /// </summary>
    private int _updateIndex;

    // 常规 
    private UIButton _button;
    private UIImage _imgBgEnable;
    private UIImage _imgBgDisable;
    private UIImage _imgGold;
    private UIImage _imgBox;
    private UIText _txtTime;

    private UIImage _imgHarvestLimit;
    private UIText _txtHarvestLimit;
    private UIButton _btnHarvestBp;
    private UIButton _btnHarvestBpAdd;

    private HPlayer _hme => HGameC.player;

    /// <summary>
    /// RewardCd is the remaining milliseconds measured at CdStartTime. The time left at any later
    /// moment is CdStartTime + RewardCd - now.
    /// </summary>
    private class RoomCountDownData
    {
        public long RewardCd;
        public long CdStartTime;
    }

    protected override void Init()
    {
        base.Init();

        // 常规 
        _button = LoadUiObject<UIButton>(transform, "Button");
        // The background, icon and time label children are looked up under the button. The
        // battle-pass controls sit under the harvest-limit image.
        _imgBgEnable = LoadUiObject<UIImage>(_button, "Image_bg1");
        _imgBgDisable = LoadUiObject<UIImage>(_button, "Image_bg2");
        _imgGold = LoadUiObject<UIImage>(_button, "Image_gold");
        _imgBox = LoadUiObject<UIImage>(_button, "Image_box");
        _txtTime = LoadUiObject<UIText>(_button, "Text_time");

        _imgHarvestLimit = LoadUiObject<UIImage>(_button, "Image_harvestLimit");
        _txtHarvestLimit = LoadUiObject<UIText>(_imgHarvestLimit, "Text_harvestLimit");
        _btnHarvestBp = LoadUiObject<UIButton>(_imgHarvestLimit, "Button_harvestBp");
        _btnHarvestBpAdd = LoadUiObject<UIButton>(_imgHarvestLimit, "Button_harvestBpAdd");
    }

    public void RefreshPos(Vector3 offset)
    {
        worldOffsetPosition = offset;
    }

    public void SetData(int id, LteFbItemEntity entity)
    {
        if (this.transform != null)
        {
            this.transform.gameObject.SetActive(true);
        }
        _id = id;
        _entity = entity;

        // The click handler is replaced on every SetData, so it always uses the latest id.
        _button.click = () => { OnClickButton(id); };
        // 常规类型
        _button.setActive(false);
        _imgGold.setActive(false);
        _imgBox.setActive(false);
        _imgHarvestLimit.setActive(false);
        _btnHarvestBp.setActive(false);
        _btnHarvestBpAdd.setActive(false);
        switch (id)
        {
            case 1:
                _button.setActive(true);
                _imgGold.setActive(true);
                RefreshRoomCountDown(id);
                _imgHarvestLimit.setActive(true);
                _txtHarvestLimit.setString(_hme.building.GetHarvestClaimStr());
                // The limit text turns red once the harvest maximum is reached.
                _txtHarvestLimit.text.color = _hme.building.isReachHarvestMax() ? Color.red : Color.white;

                var functionId_1 = _hme.battlePassNewSeason.GetFunctionId(true);
                var functionId_2 = _hme.battlePassNewSeason.GetFunctionId(false);

                var level_1 = _hme.battlePassNewSeason.getVipLevel(functionId_1);
                var level_2 = _hme.battlePassNewSeason.getVipLevel(functionId_2);

                var config_1 = functionId_1 > 0 ? GBattlePassNewMainConfig.getG(functionId_1) : null;
                var config_2 = functionId_2 > 0 ? GBattlePassNewMainConfig.getG(functionId_2) : null;

                // A pass is offered only when it has a function id, a config and a harvest bonus
                // at either VIP tier.
                bool isShowBp_1 = functionId_1 > 0 && config_1 != null &&
                                  (config_1.vip1harvestNum > 0 || config_1.vip2harvestNum > 0);
                bool isShowBp_2 = functionId_2 > 0 && config_2 != null &&
                                  (config_2.vip1harvestNum > 0 || config_2.vip2harvestNum > 0);

                if (isShowBp_1 && !isShowBp_2)
                {
                    ShowBpButton(config_1, level_1);
                }
                else if (!isShowBp_1 && isShowBp_2)
                {
                    ShowBpButton(config_2, level_2);
                }
                else if (isShowBp_1 && isShowBp_2)
                {
                    // When both passes qualify, the first wins unless only the second has been
                    // bought. Example: level_1 = 0 and level_2 = 1 picks config_2, while level_1 =
                    // 1 and level_2 = 2 picks config_1.
                    if (level_1 <= 0 && level_2 > 0)
                    {
                        ShowBpButton(config_2, level_2);
                    }
                    else
                    {
                        ShowBpButton(config_1, level_1);
                    }
                }

                break;
            case 2:
                // The box is shown when any non-gold room is fully unlocked. When the resident
                // system is closed and no room qualifies, owning the function building is enough.
                var unLock = _hme.personalAdventure.GetNotGoldRoomIds().Any(roomId =>
                    _hme.personalAdventure.IsUnlockAll(526, roomId));
                var resident = Singleton<LteResidentSysControl>.Instance;
                if (!resident.IsOpenLteResidentSystem() && !unLock)
                {
                    unLock = _hme.functionBuildingLevelUP.OwnBuilding();
                }

                if (unLock)
                {
                    _button.setActive(true);
                    _imgBox.setActive(true);
                    RefreshRoomCountDown(id);
                }

                break;
        }
    }

    /// <summary>
    /// Level 1 or 2 shows the pass button with that tier's icon. Any other level shows the add
    /// button instead. The pass button is greyed below level 2.
    /// </summary>
    private void ShowBpButton(GBattlePassNewMainConfig config, int level)
    {
        var loader = _btnHarvestBp.transform.GetComponent<ImageLoader>();
        switch (level)
        {
            case 1:
                _btnHarvestBp.setActive(true);
                loader.load(config.vip1IconPath);
                break;
            case 2:
                _btnHarvestBp.setActive(true);
                loader.load(config.vip2IconPath);
                break;
            default:
                _btnHarvestBpAdd.setActive(true);
                break;
        }

        GGameUtils.setGrayButton(_btnHarvestBp, false, level < 2);
        _btnHarvestBpAdd.click = _btnHarvestBp.click = () =>
        {
            var functionId_1 = _hme.battlePassNewSeason.GetFunctionId(true);
            var functionId_2 = _hme.battlePassNewSeason.GetFunctionId(false);

            var level_1 = _hme.battlePassNewSeason.getVipLevel(functionId_1);
            var level_2 = _hme.battlePassNewSeason.getVipLevel(functionId_2);

            var config_1 = functionId_1 > 0 ? GBattlePassNewMainConfig.getG(functionId_1) : null;
            var config_2 = functionId_2 > 0 ? GBattlePassNewMainConfig.getG(functionId_2) : null;

            bool isShowBp_1 = functionId_1 > 0 && config_1 != null &&
                              (config_1.vip1harvestNum > 0 || config_1.vip2harvestNum > 0);
            bool isShowBp_2 = functionId_2 > 0 && config_2 != null &&
                              (config_2.vip1harvestNum > 0 || config_2.vip2harvestNum > 0);
        };
    }

    private void OnClickButton(int id)
    {
        switch (id)
        {
            case 1:
                // At the harvest cap, a claim is not made. If a qualifying pass is below level 2,
                // the method logs and returns. Otherwise it shows the Bp_new_desc_8 tip.
                if (_hme.building.isReachHarvestMax())
                {
                    var functionId_1 = _hme.battlePassNewSeason.GetFunctionId(true);
                    var functionId_2 = _hme.battlePassNewSeason.GetFunctionId(false);

                    var level_1 = _hme.battlePassNewSeason.getVipLevel(functionId_1);
                    var level_2 = _hme.battlePassNewSeason.getVipLevel(functionId_2);

                    var config_1 = functionId_1 > 0
                        ? GBattlePassNewMainConfig.getG(
                            functionId_1)
                        : null;
                    var config_2 = functionId_2 > 0
                        ? GBattlePassNewMainConfig.getG(
                            functionId_2)
                        : null;

                    bool isShowBp_1 = functionId_1 > 0 && config_1 != null &&
                                      (config_1.vip1harvestNum > 0 || config_1.vip2harvestNum > 0);
                    bool isShowBp_2 = functionId_2 > 0 && config_2 != null &&
                                      (config_2.vip1harvestNum > 0 || config_2.vip2harvestNum > 0);

                    if (isShowBp_1 && level_1 < 2)
                    {
                        Ctrl.localLogError("调用删除battlepass");
                        return;
                    }

                    if (isShowBp_2 && level_2 < 2)
                    {
                        Ctrl.localLogError("调用删除battlepass");
                        return;
                    }

                    HGameUI.getTips().showText(GTextEnum.Bp_new_desc_8);
                    return;
                }

                Singleton<LteFbControl>.Instance.ReceiveGoldReward();
                break;

            case 2:
                Singleton<LteFbControl>.Instance.ReceiveNotGoldReward(_entity);
                break;
        }
    }

    private void SetCurrencyTween(GameObject obj, int currencyType, bool enable)
    {
        // Configures a looping rotation tween. It stays disabled now and gets its enabled state on
        // a later TimeDriver call. The null check there skips the change if the tween or its
        // object has been destroyed by then.
        var tween = GameObjectUtil.GetOrAddComponent<DoTweenRotation>(obj);
        tween.startRotate = Vector3.zero;
        tween.loopCount = -1;
        tween.intervalTime = 1.2f;
        tween.duration = 0.8f;
        tween.enabled = false;

        TimeDriver.instance.callLater(() =>
        {
            if (tween != null && tween.transform != null)
            {
                tween.enabled = enable;
            }
        });

        // When disabled, the end rotation and curve are left as they were.
        if (!enable) return;
        // Currency type 1 turns to 180° on Y and back. Any other type wobbles to +30° on Z, swings
        // to the negative side, then settles.
        if (currencyType == 1)
        {
            tween.endRotate = new Vector3(0f, 180f, 0f);
            tween.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
        }
        else
        {
            tween.endRotate = new Vector3(0f, 0f, 30f);
            tween.animationCurve = new AnimationCurve(new Keyframe(0, 0f), new Keyframe(0.4f, 1f),
                new Keyframe(0.7f, -1f), new Keyframe(1f, 0f));
        }
    }

    private void RefreshRoomCountDown(int id)
    {
        // Any earlier interval is stopped first, so each tip runs at most one timer at a time.
        if (_updateIndex > 0)
        {
            TimeDriver.instance.clearInterval(_updateIndex);
            _updateIndex = -1;
        }

        var tween = _button.transform.GetComponent<DoTweenAnchoredPosition>();
        if (tween != null)
        {
            tween.enabled = false;
        }

        // Both backgrounds are hidden, then exactly one is shown below. The early return for
        // missing room data leaves both hidden.
        _imgBgEnable.setActive(false);
        _imgBgDisable.setActive(false);

        switch (id)
        {
            case 1:
            {
                var roomConfig = GPersonalAdventureRoomConfig.getG(_hme.personalAdventure.GetHarvestCoinRoomId());

                var roomData = _hme.personalAdventure.GetRoomData(526,
                    _hme.personalAdventure.GetHarvestCoinRoomId());
                if (roomData == null)
                    return;

                var cdTime = _hme.building.HarvestCoolDown() - _hme.getTimeMillis();
                var pro = _hme.building.harvestCoinFactor(false);
                var activityPercent = _hme.building.getHarvestCoinActivityPercent();
                // The reward is rounded up. Example: 333 coins × factor 1.5 × percent 1.0 = 499.5,
                // shown as "x500".
                var reward = (long) Math.Ceiling(_hme.building.HarvestCoin() * pro * activityPercent);
                if (cdTime <= 0)
                {
                    _countDown = null;
                    var str = NumberUtil.SimplifyNumberLength(reward);
                    _txtTime.setString("x" + str);
                    SetCurrencyTween(_imgGold.gameObject, roomConfig.currencyType, false);
                    _imgBgEnable.setActive(true);
                }
                else
                {
                    // On cooldown, the remaining time is shown, the position tween and coin spin
                    // run, and the disabled background is shown.
                    _countDown = new RoomCountDownData {RewardCd = cdTime, CdStartTime = _hme.getTimeMillis()};
                    _txtTime.setString(TimeUtils.getDayOrTimeStringByMillis2(cdTime, false, true));
                    if (tween != null)
                    {
                        tween.enabled = true;
                    }

                    SetCurrencyTween(_imgGold.gameObject, roomConfig.currencyType, true);
                    _imgBgDisable.setActive(true);
                }
            }
                break;
            case 2:
            {
                long cdMin = long.MaxValue;

                foreach (int roomId in _hme.personalAdventure.GetNotGoldRoomIds())
                {
                    var roomData = _hme.personalAdventure.GetRoomData(526, roomId);
                    if (roomData == null) continue;

                    if (!_hme.personalAdventure.IsUnlockAll(526, roomId)) continue;

                    // The room reward key is multiplied by 1000 to get milliseconds. Example:
                    // cdStartTime 10000, key 60 and now 40000 leave 10000 + 60000 - 40000 = 30000
                    // ms.
                    long key = _hme.personalAdventure.getRoomReward(526, roomId).key;
                    var needTime = roomData.cdStartTime + (key * 1000L) - DateControl.getCurrentTimeMillis();
                    if (needTime < cdMin)
                    {
                        cdMin = needTime;
                    }
                }

                var resident = Singleton<LteResidentSysControl>.Instance;
                // The building's cooldown joins the minimum only when it could also unlock the box
                // in SetData.
                if (!resident.IsOpenLteResidentSystem() && _hme.functionBuildingLevelUP.OwnBuilding())
                {
                    var cd = _hme.functionBuildingLevelUP.GetCoolDown() - _hme.getTimeMillis();
                    if (cd < cdMin)
                    {
                        cdMin = cd;
                    }
                }

                // Ready when the soonest room or building cooldown has ended. The time label is
                // hidden because the box shows no amount.
                if (cdMin <= 0)
                {
                    _countDown = null;
                    _txtTime.setActive(false);
                    SetCurrencyTween(_imgBox.gameObject, 0, false);
                    _imgBgEnable.setActive(true);
                }
                else
                {
                    _countDown = new RoomCountDownData
                    {
                        RewardCd = cdMin,
                        CdStartTime = _hme.getTimeMillis()
                    };
                    _txtTime.setActive(true);
                    _txtTime.setString(TimeUtils.getDayOrTimeStringByMillis2(cdMin, false, true));
                    if (tween != null)
                    {
                        tween.enabled = true;
                    }

                    SetCurrencyTween(_imgBox.gameObject, 0, true);
                    _imgBgDisable.setActive(true);
                }
            }
                break;
        }

        // The one-second timer starts only while a countdown is pending.
        if (_countDown != null)
        {
            _updateIndex = TimeDriver.instance.setInterval(Update, 1000);
        }
    }

    public void HideTip()
    {
        // Hides the tip and stops its timer. The owning component returns the tip to the pool.
        if (this.transform != null)
        {
            this.transform.gameObject.SetActive(false);
        }
        if (_updateIndex > 0)
        {
            TimeDriver.instance.clearInterval(_updateIndex);
            _updateIndex = -1;
        }
    }

    public override bool Tick()
    {
        var worldCamera = Camera.main;
        if (worldCamera != null)
        {
            // The scale is inversely proportional to the camera size. Example: orthographicSize 12
            // gives 6 / 12 = 0.5.
            var vheight = 6;
            var vscale = vheight / worldCamera.orthographicSize;
            transform.localScale = Vector3.one * vscale;
        }
        return base.Tick();
    }

    private void Update(int delay)
    {
        // Without a countdown, the interval stops itself.
        if (_countDown == null)
        {
            if (_updateIndex > 0)
            {
                TimeDriver.instance.clearInterval(_updateIndex);
                _updateIndex = -1;
            }
        }
        else
        {
            var countDown = _countDown;
            var cd = countDown.CdStartTime + countDown.RewardCd - _hme.getTimeMillis();
            // At zero, the countdown is cleared before the refresh. The refresh calls SetData,
            // which rebuilds the ready state and replaces this timer.
            if (cd <= 0)
            {
                _countDown = null;
                HGameUI.sceneTips.RefreshComponent<LteRewardTipsComponent>(_id, _entity);
            }
            else
            {
                _txtTime.setString(TimeUtils.getDayOrTimeStringByMillis2(cd, false, true));
            }
        }
    }
}

/*
 * Drives one building tip. When a reward can be collected it shows a finish button with the reward
 * icon; otherwise a per-second countdown asks LteFbControl to rebuild the item once the reward
 * cooldown passes. SetData computes the building's level, wires the click and chooses between
 * showing the button and starting the countdown. A click logs two tracking events and then opens
 * either the guide or the building window, depending on that level. Tick keeps the tip's on-screen
 * size steady as the camera zooms.
 */
using System.Linq;
using GamePlus.Analysis;
using ShineEngine;
using TriPeaks;
using UnityEngine;
using SydaRen;

public class FbTipsData : SceneTipsData
{
    public UIObject _finish;
    private int _roomId;
    public UIButton _finishButton;
    private UIImageLoader _finishRewardImage;
    private LteFbControl.FbData _data;
    private FbCountDownData _countDown;
    /// <summary>
    /// Id of the countdown interval. Only positive values count as live, and it is reset to -1 when
    /// cleared.
    /// </summary>
    private int _updateIndex;

    private HPlayer _hme
    {
        get { return HGameC.player; }
    }

    /// <summary>
    /// Builds a UI wrapper for the named child. If the child is missing, Find returns null and the
    /// gameObject access throws.
    /// </summary>
    private static T LoadUiObject<T>(Transform pare, string name) where T : UIObject, new()
    {
        var uiObject = new T();
        uiObject.init(pare.Find(name).gameObject);
        return uiObject;
    }

    private static T LoadUiObject<T>(UIObject pare, string name) where T : UIObject, new()
    {
        var uiObject = new T();
        uiObject.init(pare.transform.Find(name).gameObject);
        return uiObject;
    }

    protected override void Init()
    {
        base.Init();
        var bg = transform.Find("bg");
        // The parts are nested as bg/finish/Button_finish/Image_finish_reward.
        _finish = LoadUiObject<UIObject>(bg, "finish");
        _finishButton = LoadUiObject<UIButton>(_finish, "Button_finish");
        _finishRewardImage = LoadUiObject<UIImageLoader>(_finishButton, "Image_finish_reward");
    }

    public void RefreshPos(Vector3 offset)
    {
        worldOffsetPosition = offset;
    }
    
    public void SetData(LteFbControl.FbData itemData)
    {
        if (transform != null)
            transform.gameObject.SetActive(true);

        _data = itemData;
        var level = GetFbLevel(itemData);
        var itemConf = GFunctionBuildingLevelUPConfig.getG(itemData.Id, level);

        // The click is wired before the level check, so an unopened building (level 0) still
        // responds with its guide or the lock message.
        _finishButton.click = () =>
        {
            OnClickFbItem(itemData);
        };
        
        if (level <= 0) // 未开放，不显示
            return;

        // Without a collectable reward, the countdown decides whether the finish button shows.
        if (!_hme.functionBuildingLevelUP.IsCanReward(itemData.Id))
        {
            RefreshFbCountDown(itemData);
            return;
        }

        _finish.setActive(true);
        _finishButton.setActive(true);
        _finishRewardImage.load(itemConf.rewardIcon);
    }

    private void OnClickFbItem(LteFbControl.FbData itemData)
    {
        var level = GetFbLevel(itemData);
        
        // 埋点
        EventTracker.Instance().Add("buildingID", itemData.Id)
            .Add("building_LevelId", level).LogEvent("building_click");
        // The same building id and level are logged a second time under different key names
        // through the second tracking call.
        EventTracker.Instance().Add("building_id", itemData.Id).Add("building_level", level)
            .LogEventThinkData("building_click");
        
        // Level 0 opens the building's guide when one is configured, recording the id as the last
        // opened. Otherwise it shows the lock text.
        if (level <= 0)
        {
            var guideConfig = GFunctionBuildingGuideConfig.getG(itemData.Id);
            if (guideConfig != null)
            {
                // 如果有Guide需求，直接跳转到Guide
                _hme.personalAdventure.PrevOpenLteFbId = itemData.Id;
                HGameUI.functionBuildingGuide.Open2(true, itemData.Id, level);
            }
            else
                HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_lock, default, 1200);
            return;
        }

        _hme.personalAdventure.PrevOpenLteFbId = itemData.Id;
        HGameUI.buildClass.Open2(true, itemData.Id, level);
    }

    /// <summary>
    /// A non-dress building uses its saved level, or 0 with no record. A dress building takes the
    /// index of the highest-index config entry that matches. Owning its buildId matches; failing
    /// that, when the group has a functionId, the first type 1 entry matches if the check on that
    /// functionId passes, or the first type 0 entry if it fails. With no match the level is 0.
    /// </summary>
    private int GetFbLevel(LteFbControl.FbData itemData)
    {
        if (!itemData.IsDress)
        {
            return _hme.functionBuildingLevelUP.GetLevelUpDataById(itemData.Id)?.level ?? 0;
        }
        
        // dress
        var level = 0;
        var groupConfig = GFunctionDressGroupInLteConfig.getG(itemData.Id);
        // Takes a snapshot of this building's dress config entries and tries them highest index
        // first, so the first match is also the highest level.
        foreach (var item in GFunctionDressInLteConfig.getGDic().ToArray()
                     .Where(c => c != null)
                     .Where(c => c.buildingItemIndex == itemData.Id)
                     .OrderByDescending(c => c.index))
        {
            if (item.buildId > 0 && _hme.building.hasBuildItem(item.buildId))
            {
                level = item.index;
                break;
            }
            
            if(groupConfig.functionId > 0){
                // 走玩法引导流程：玩法开启成功
                bool funcSuccess = groupConfig.type==0 ? HGameC.player.func.isFunctionOpen(groupConfig.functionId) : (HGameC.player.hactivity.checkCanJoinActivityForG(groupConfig.functionId));
                if (funcSuccess)
                {
                    // When the check passes, entries of other types are skipped and the search
                    // keeps going down the indexes.
                    if (item.type != 1)
                        continue;
                    level = item.index;
                    break;
                }
                else
                {
                    if (item.type == 0)
                    {
                        level = item.index;
                        break;
                    }
                }
            }
        }

        return level;
    }

    private void RefreshFbCountDown(LteFbControl.FbData itemData)
    {
        // Stops any earlier countdown so one tip never runs two intervals.
        if (_updateIndex > 0)
        {
            TimeDriver.instance.clearInterval(_updateIndex);
            _updateIndex = -1;
        }

        var level = GetFbLevel(itemData);
        var itemDto = _hme.functionBuildingLevelUP.GetLevelUpDataById(itemData.Id);
        var itemConf = GFunctionBuildingLevelUPConfig.getG(itemData.Id, level);
        if (itemDto != null)
        {
            long cd = 0;
            long startTime = 0;
            // A positive heritageCD means no timed cooldown. The button then shows only when a
            // reward is collectable, so otherwise the finish part is hidden and no countdown
            // starts.
            if (itemConf.heritageCD > 0)
            {
                if (_hme.functionBuildingLevelUP.IsCanReward(itemData.Id))
                {
                    cd = 0;
                    startTime = 0;
                }
                else
                {
                    _finish.setActive(false);
                    return;
                }
            }
            else
            {
                // rewardItemCD is multiplied by 1000 below and added to cdStartTime, so the
                // cooldown is in seconds and the start time in milliseconds.
                cd = itemConf.rewardItemCD;
                startTime = itemDto.cdStartTime;
            }

            // Remaining time is start + cd×1000 − now. With start 10,000 ms, cd 30 s and now
            // 25,000 ms, 15,000 ms remain and a countdown is created; at now 40,000 ms the result
            // is 0 and the button shows.
            if (startTime + cd * 1000 - DateControl.getCurrentTimeMillis() <= 0)
            {
                var config = GFunctionBuildingLevelUPConfig.getG(itemData.Id, level);
                _finish.setActive(true);
                _finishButton.setActive(true);
                _finishButton.click = () =>
                {
                    OnClickFbItem(itemData);
                };
                _finishRewardImage.load(config.rewardIcon);
            }
            else
            {
                _countDown = new FbCountDownData
                {
                    RewardCd = cd, 
                    CdStartTime = startTime,
                    Data = itemData
                };
                _finish.setActive(false);
            }
        }
        // The interval starts whenever a countdown record exists and checks it once per second.
        if (_countDown != null)
        {
            _updateIndex = TimeDriver.instance.setInterval(Update, 1000);
        }
    }

    private class FbCountDownData
    {
        public LteFbControl.FbData Data;
        public long RewardCd;
        public long CdStartTime;
    }

    /// <summary>
    /// Hides the tip and stops its countdown. FbTipsComponent.RemovePopItem calls this before the
    /// tip returns to the pool.
    /// </summary>
    public void HideTip()
    {
        if (transform != null)
            transform.gameObject.SetActive(false);

        if (_updateIndex > 0)
        {
            TimeDriver.instance.clearInterval(_updateIndex);
            _updateIndex = -1;
        }
    }

    public override bool Tick()
    {
        var cam = Camera.main;
        if (cam != null)
        {
            // Scale is inverse to the orthographic size and equals 1 at size 4.5: size 9 gives
            // 0.5, and size 3 gives 1.5.
            var scale = 4.5f / cam.orthographicSize;
            transform.localScale = Vector3.one * scale;
        }

        return base.Tick();
    }

    private void Update(int delay)
    {
        if (_countDown == null)
        {
            return;
        }

        var countDown = _countDown;
        // Once the cooldown is over, the building's list item is rebuilt through LteFbControl and
        // the record is dropped, so later ticks return at once. The interval itself keeps running
        // until HideTip or the next refresh clears it.
        if (countDown.CdStartTime + countDown.RewardCd * 1000 - DateControl.getCurrentTimeMillis() <= 0)
        {
            Singleton<LteFbControl>.Instance.InitFbListItem(countDown.Data);
            _countDown = null;
        }
    }
}

/*
 * Tracks level progress and checks the level's setup. Init counts every jam in play, from ground
 * jams, boxes, warehouse contents, the eliminate area and the storage area, into allJamCount and
 * checks the per-type counts; each clear event subtracts three, and the level is won when the
 * count reaches zero or below. Failure is judged from the eliminate area holding seven or more
 * jams. ShowLevelSuccess and OnEventLevelFail hand off to the mini-game system for the level-end
 * request or the defeat view.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using static Hotfix.JamClearActivityManager;

namespace Hotfix
{
    /// <summary>
    /// 翻译名字：关卡结算
    /// </summary>
    public class JamClearLevelSettlementModule
    {
        //地面上果酱的数量
        private int allJamCount;

        //当前拿到的奖励
        private List<KeyValuePair<int, int>> tampRewardData;

        //当前关卡
        private int currLevel;

        /// <summary>
        /// The level is stored before counting so that any configuration error log names it; the
        /// return value is whether the configuration is legal.
        /// </summary>
        public bool Init(int currLevel, JamClearGrid[][] gridMap)
        {
            this.currLevel = currLevel;
            return GetLevelAllJamCount(gridMap);
        }

        //消除一次果酱
        public void OnEventJamClear()
        {
            // Each clear removes three jams; for example, 9 jams reach 0 after three clears.
            allJamCount -= 3;
        }

        public bool JudgeLevelVictory()
        {
            // Using <= 0 means a count that overshoots below zero still counts as a win.
            if (allJamCount <= 0)
            {
                return true;
            }

            return false;
        }

        public bool JudgeLevelFail()
        {
            var eliminateAreaCount = Singleton<JamClearActivityManager>.Instance.levelManager.GetEliminateAreaCount();
            // Failure needs seven or more jams in the eliminate area; six still allows play.
            return eliminateAreaCount >= 7;
        }

        /// <summary>
        /// allJamCount restarts at zero, so calling this again recounts from scratch. Null cells
        /// are skipped; a jam is typed by GetChildType and a box by gridData.JamAssetType, and each
        /// adds one.
        /// </summary>
        public bool GetLevelAllJamCount(JamClearGrid[][] gridMap)
        {
            allJamCount = 0;
            //记录关卡上所有的果酱
            var allJamChildTypeCountMap = new Dictionary<int, int>(8);
            for (var i = 0; i < gridMap.Length; i++)
            {
                for (var j = 0; j < gridMap[i].Length; j++)
                {
                    var grid = gridMap[i][j];
                    if (grid != null)
                    {
                        if (grid.element.type == ElementType.Jam)
                        {
                            allJamCount++;
                            var childType = grid.element.GetChildType();
                            if (!allJamChildTypeCountMap.ContainsKey(childType))
                            {
                                allJamChildTypeCountMap.Add(childType, 1);
                            }
                            else
                            {
                                allJamChildTypeCountMap[childType]++;
                            }
                        }
                        else if (grid.element.type == ElementType.Box)
                        {
                            allJamCount++;
                            var childType = grid.element.gridData.JamAssetType;
                            if (!allJamChildTypeCountMap.ContainsKey(childType))
                            {
                                allJamChildTypeCountMap.Add(childType, 1);
                            }
                            else
                            {
                                allJamChildTypeCountMap[childType]++;
                            }
                        }
                        else if (grid.element.type == ElementType.Warehouse)
                        {
                            // Each warehouse entry adds one jam of its type, so a warehouse
                            // holding three entries counts as three jams.
                            for (var k = 0; k < grid.element.gridData.JamAssetTypeList.Count; k++)
                            {
                                var childType = grid.element.gridData.JamAssetTypeList[k];
                                // Entries equal to MysteryMerchantKeyInWarehouseConfig are neither
                                // counted nor tallied by type.
                                if (childType != Singleton<JamClearActivityManager>.Instance.levelManager
                                        .MysteryMerchantKeyInWarehouseConfig)
                                {
                                    if (!allJamChildTypeCountMap.ContainsKey(childType))
                                    {
                                        allJamChildTypeCountMap.Add(childType, 1);
                                    }
                                    else
                                    {
                                        allJamChildTypeCountMap[childType]++;
                                    }

                                    allJamCount++;
                                }
                            }
                        }
                        else if (grid.element.type == ElementType.Lock)
                        {
                            // Locks are tallied under 101 and keys under 102 for the pairing check
                            // only; neither adds to allJamCount.
                            var tampChildType = 101;
                            if (allJamChildTypeCountMap.ContainsKey(tampChildType))
                            {
                                allJamChildTypeCountMap[tampChildType]++;
                            }
                            else
                            {
                                allJamChildTypeCountMap.Add(tampChildType, 1);
                            }
                        }
                        else if (grid.element.type == ElementType.Key)
                        {
                            var tampChildType = 102;
                            if (allJamChildTypeCountMap.ContainsKey(tampChildType))
                            {
                                allJamChildTypeCountMap[tampChildType]++;
                            }
                            else
                            {
                                allJamChildTypeCountMap.Add(tampChildType, 1);
                            }
                        }
                    }
                }
            }

            //记录消除区的果酱
            var currInJamList = Singleton<JamClearActivityManager>.Instance.levelManager.GetEliminateAreaList();
            // The total comes from GetEliminateAreaCount while the per-type tally walks
            // GetEliminateAreaList, so both feed the check.
            allJamCount += Singleton<JamClearActivityManager>.Instance.levelManager.GetEliminateAreaCount();

            for (var i = 0; i < currInJamList.Count; i++)
            {
                var childType = currInJamList[i].jamType;
                if (!allJamChildTypeCountMap.ContainsKey(childType))
                {
                    allJamChildTypeCountMap.Add(childType, 1);
                }
                else
                {
                    allJamChildTypeCountMap[childType]++;
                }
            }

            //记录收納容器的果酱
            var storageAreaJamTypeList = Singleton<JamClearActivityManager>.Instance.levelManager.GetStorageAreaModule()
                .GetAllJamTypeList();
            // Storage jams are added to the total and tallied by type the same way.
            allJamCount += storageAreaJamTypeList.Count;
            for (var i = 0; i < storageAreaJamTypeList.Count; i++)
            {
                var childType = storageAreaJamTypeList[i];
                if (!allJamChildTypeCountMap.ContainsKey(childType))
                {
                    allJamChildTypeCountMap.Add(childType, 1);
                }
                else
                {
                    allJamChildTypeCountMap[childType]++;
                }
            }

            return IsLegalJamConfig(allJamChildTypeCountMap);
        }

        //是否合法的关卡配置
        public bool IsLegalJamConfig(Dictionary<int, int> allJamChildTypeCountMap)
        {
            // Only type keys below 100 must have counts that are multiples of three, which leaves
            // out the lock and key tallies. Example: {1: 6, 2: 4} puts type 2 with count 4 into
            // the error map.
            var errorMap = new Dictionary<int, int>(8);
            foreach (var item in allJamChildTypeCountMap)
            {
                if (item.Key < 100 && item.Value % 3 != 0)
                {
                    errorMap.Add(item.Key, item.Value);
                }
            }

            int lockCount = 0;
            int keyCount = 0;
            allJamChildTypeCountMap.TryGetValue(101, out lockCount);
            allJamChildTypeCountMap.TryGetValue(102, out keyCount);
            // Runs before the per-type errors are reported, so a lock/key mismatch (say 2 locks
            // and 1 key) logs only this message and returns false.
            if (lockCount > 0 || keyCount > 0)
            {
                if (keyCount != lockCount)
                {
                    Ctrl.localLogError("关卡=" + currLevel + " 关卡配置错误，无法消除干净所有果酱，钥匙和锁的数量对不上");
                    return false;
                }
            }

            if (errorMap.Count == 0)
            {
                return true;
            }

            // Adds one line per failing type to the message, then logs it once.
            string tampStr = "关卡=" + currLevel + " 关卡配置错误，无法消除干净所有果酱，错误果酱类型列表：\n";
            var str = " 子类型：{0}，数量：{1}\n";
            foreach (var errorItem in errorMap)
            {
                tampStr += string.Format(str, errorItem.Key, errorItem.Value);
            }

            Ctrl.localLogError(tampStr);
            return false;
        }

        //显示关卡成功
        public void ShowLevelSuccess()
        {
            // The stored reward is cleared first; when the online check fails, the mini game quits
            // and hides the battle view.
            tampRewardData = null;
            if (!HGameC.player.hsystem.checkOnline(true))
            {
                HGameC.player.miniGame.QuitMiniGame(HGameUI.jamClearBattle.hide);
                return;
            }

            var activityId = GActivityConfig.getIDByFunctionID(956);
            // If the activity can no longer be joined, a tip is shown and the mini game quits and
            // then hides.
            if (!HGameC.player.hactivity.checkCanJoinActivityForG(activityId))
            {
                HGameUI.getTips().showText(GTextEnum.Activity_end, Vector3.zero, 1200);
                HGameC.player.miniGame.QuitMiniGame(() => { HGameC.player.miniGame.HideMiniGame(); });
                return;
            }

            // Otherwise the level-end request is sent with second argument 0.
            HGameC.player.miniGame.LevelEndRequest(956, 0);
            return;
        }

        public void OnEventLevelFail()
        {
            // The defeat view shows the current level, and its description is formatted with the
            // last back node.
            var level = HGameC.player.miniGame.getCurLevel(956);
            var backNode = HGameC.player.miniGame.FindLastBackNode(956, true);
            var param = new hotfix.MiniGameUtil.DefeatViewParam()
            {
                FunctionId = 956,
                Level = level,
                DefeatDesc = string.Format(GTextEnum.ThreeClear_resurrectionDes, backNode.ToString()),
                Title = GTextEnum.ThreeClear_positiontips,
                DefeatType = 1,
            };
            HGameUI.miniGameDefeat.show(param);
        }

        /// <summary>
        /// Nothing is freed here; the next Init overwrites the level and the jam count.
        /// </summary>
        public void Release()
        {
        }
    }
}

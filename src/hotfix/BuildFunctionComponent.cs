/*
 * Hooks a building item up to the functions or activities listed for it in its group config, read
 * as pairs from the parallel functionID and functionType arrays. On start it shows one scene tip
 * at the item's anchor for the first pair that has an icon and is available outside DLC. On click
 * it walks the same pairs and stops at the first one that ExcuteFunction can open.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class BuildFunctionComponent : BuildComponentBase
    {
        public override void OnAwake(BuildItemEntity bu)
        {
            base.OnAwake(bu);
            bu.click += FunctionClick;
        }

        public override void OnDestory()
        {
            base.OnDestory();
            buildItem.click -= FunctionClick;
        }

        public override void OnStart()
        {
            base.OnStart();
            if (buildItem.transform == null)
            {
                return;
            }

            // A child named anchor sets where the tip attaches; items without one use their own
            // transform.
            var anchor = buildItem.transform.Find("anchor");
            if (anchor == null)
            {
                anchor = buildItem.transform;
            }

            var groupConfig =
                GBuildingItemGroupConfig.getG(buildItem.RoomId, buildItem.buildingItemConfig.itemIndex);
            if (groupConfig == null)
            {
                return;
            }

            // If either array is empty no pair can be formed, so no tip is shown.
            if (groupConfig.functionID.Length == 0 || groupConfig.functionType.Length == 0)
            {
                return;
            }


            for (int i = 0; i < groupConfig.functionID.Length; i++)
            {
                var functionID = groupConfig.functionID[i];
                // Pairs are read only while both arrays have an index i; with functionID [5, 7]
                // and functionType [0], only the pair (5, 0) is checked.
                if (i < groupConfig.functionType.Length)
                {
                    var functionType = groupConfig.functionType[i];
                    var functionBuildConfig = GFunctionBuildingConfig.getG(functionID, functionType);
                    if (functionBuildConfig != null && !string.IsNullOrEmpty(functionBuildConfig.icon))
                    {
                        // Type 1 entries are activities, gated by whether the player can join; all
                        // other types are gated by the function being open. Both branches leave
                        // after the first tip, so at most one tip is shown per item.
                        if (functionType == 1)
                        {
                            if (HGameC.player.hactivity.checkCanJoinActivityForG(functionID) &&
                                !Singleton<DlcControl>.Instance.isInDlc)
                            {
                                HGameUI.sceneTips.RefreshComponent<FunctionBuildTipsComponent>(new object[]{functionID, functionType, anchor.gameObject});
                                return;
                            }
                        }
                        else
                        {
                            if (((Player)HGameC.player).func.isFunctionOpen(functionID) && !Singleton<DlcControl>.Instance.isInDlc)
                            {
                                HGameUI.sceneTips.RefreshComponent<FunctionBuildTipsComponent>(new object[]{functionID, functionType, anchor.gameObject});
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void FunctionClick()
        {
            var groupConfig =
                GBuildingItemGroupConfig.getG(buildItem.RoomId, buildItem.buildingItemConfig.itemIndex);
            if (groupConfig == null)
            {
                return;
            }

            if (groupConfig.functionID.Length == 0 || groupConfig.functionType.Length == 0)
            {
                return;
            }


            // Earlier pairs win when several are available.
            for (int i = 0; i < groupConfig.functionID.Length; i++)
            {
                var functionID = groupConfig.functionID[i];
                if (i < groupConfig.functionType.Length)
                {
                    var functionType = groupConfig.functionType[i];

                    if (ExcuteFunction(functionID, functionType))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the UI configured for a function or activity and returns true only when it was
        /// opened; a missing config or UI, a closed function, an activity the player can't join, or
        /// a failed online check for id 32 all return false.
        /// </summary>
        public static bool ExcuteFunction(int functionID, int functionType)
        {
            if(functionID == 32 && HGameC.player.hsystem.checkOnline(true)==false)
            {
                return false;
            }
                
            var functionBuildConfig = GFunctionBuildingConfig.getG(functionID, functionType);
            if (functionBuildConfig == null)
            {
                return false;
            }

            var uiID = functionBuildConfig.uiID;
            var gameUIBase = HGameC.ui.uiDic.get(uiID);
            if (gameUIBase == null)
            {
                return false;
            }

            // Types other than 0 and 1 open without any availability check.
            if (functionType == 1)
            {
                if (!HGameC.player.hactivity.checkCanJoinActivityForG(functionID))
                {
                    return false;
                }

                // For activities the id handed to the UI is the functionID from the activity
                // config, not the activity id.
                functionID = GActivityConfig.getG(functionID).functionID;
            }
            else if (functionType == 0)
            {
                if (!((Player)HGameC.player).func.isFunctionOpen(functionID))
                {
                    return false;
                }
            }

            // The resolved id is the only argument, passed through Open2 for an HGameUIBase and
            // through show otherwise.
            if (gameUIBase is HGameUIBase)
            {
                (gameUIBase as HGameUIBase).Open2(false, new object[] {functionID});
            }
            else
            {
                ((UILogicBase)gameUIBase).show(new object[] {functionID});
            }

            return true;
        }
    }
}

/*
 * Turns a building item into an elevator point that enters or leaves a sub map. SetData supplies
 * the sub map config and whether the item is the entry; until it runs, CheckCondition fails and
 * clicks do nothing. Entry points open the enter elevator only when every unlock condition holds,
 * while exit points always open the quit elevator. Once a star is shown, the elevator gets
 * ShowTaskBoard as its callback, which moves the camera to the first current building task's
 * target and opens its task panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class BuildSubMapComponent : BuildComponentBase
    {
        public       GBuildingSubMapMainConfig SubMapConfig;
        /// <summary>
        /// True for the item that enters the sub map, false for the one that leaves it; also passed
        /// to the tip.
        /// </summary>
        private bool                           _isEntry;
        /// <summary>
        /// Set by ShowStar; decides whether a click passes the task board callback to the elevator.
        /// </summary>
        private bool                           _isShowStar;
        public override void OnAwake(BuildItemEntity bu)
        {
            base.OnAwake(bu);
            buildItem.click += OnClick;
        }

        public override void OnDestory()
        {
            base.OnDestory();
            buildItem.click -= OnClick;
        }

        public override void OnStart()
        {
            base.OnStart();
            SetPopItemActive();
        }

        private bool CheckCondition()
        {
            if (null == SubMapConfig)
            {
                return false;
            }

            // No conditions means the sub map is always unlocked; otherwise each condition must be
            // unlocked for the player.
            if (null == SubMapConfig.condition || 0 == SubMapConfig.condition.Length)
            {
                return true;
            }
            
            return SubMapConfig.condition.All(con => HGameC.player.hrole.checkUnlock(con));
        }

        public void SetPopItemActive()
        {
            // Hidden items get no tip, even when their conditions pass.
            if (buildItem == null || null == buildItem.transform || false == buildItem.Visible)
            {
                return;
            }

            if (CheckCondition() == false)
            {
                return;
            }

            HGameUI.sceneTips.RefreshComponent<SubMapTipsComponent>(new object[]{buildItem, SubMapConfig, _isEntry});
        }

        public void SetData(GBuildingSubMapMainConfig config, bool isEntry)
        {
            SubMapConfig = config;
            _isEntry = isEntry;
        }

        public void ShowStar(bool isShow)
        {
            _isShowStar = isShow;
            // The tip gets the star flag as a fourth argument; SetPopItemActive sends only three.
            HGameUI.sceneTips.RefreshComponent<SubMapTipsComponent>(new object[]{buildItem, SubMapConfig, _isEntry, isShow});
        }
        
        private void OnClick()
        {
            // Clicks are ignored during dinner party room building, adventure, or a pending scene
            // switch.
            if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
            {
                return;
            }
            
            if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
            {
                return;
            }

            if (Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                return;
            }
            
            if (null == SubMapConfig)
            {
                return;
            }
            
            if (HGameC.player.hscene.hasSwitchAction())
            {
                return;
            }

            Action<bool> delActionStar = null;
            if (_isShowStar)
            {
                delActionStar = ShowTaskBoard;
            }

            if (_isEntry)
            {
                if (CheckCondition())
                {
                    Singleton<SubMapControl>.Instance.ShowElevatorEnter(delActionStar, SubMapConfig.id);
                }
            }
            else
            {
                Singleton<SubMapControl>.Instance.ShowElevatorQuit(delActionStar);
            }
        }

        private void ShowTaskBoard(bool flag)
        {
            List<GBuildingTaskConfig> curBuildingTasks = BuildingTaskUtil.CurBuildingTasks;
            if (curBuildingTasks.Count > 0)
            {
                GBuildingTaskConfig taskConfig = curBuildingTasks[0];
                int taskIndex = HGameC.player.building.getHPartData().acceptTasks.get(taskConfig.id);
                // acceptTasks maps the task id to an index that picks both the owners entry and
                // the buildingID2s entry; the owner key is the target kind (1 building item, 2
                // NPC) and its value is the id used to find that target. Other states move
                // nothing.
                int taskState = taskConfig.owners[taskIndex].key;
                int lastID = taskConfig.owners[taskIndex].value;
                if (taskState == 1)
                {
                    // The group comes from buildingID2s and the owner value is used as the room
                    // id.
                    BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(taskConfig.buildingID2s[taskIndex], lastID);
                    OnBuildItemMove(buildItemEntity, taskConfig);
                    return;
                }

                if (taskState == 2)
                {
                    CharaterEntity charaterEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(lastID, false);
                    OnCharacterMove(charaterEntity, taskConfig);
                    return;
                }
            }
        }
        
        private void OnCharacterMove(CharaterEntity entity, GBuildingTaskConfig config)
        {
            if (entity == null || entity.transform == null)
            {
                return;
            }
            

            Vector3 followTarget = entity.transform.position;
            // c is the vertical gap between the NPC and 43.3 adjusted by BuildTaskRoleUpOffsetY;
            // dividing by tan 30° (about 0.577) turns it into a pull back along -Z, so a gap of 10
            // moves the camera target about 17.3 units back, plus BuildTaskRoleUpOffsetX to the
            // right.
            float c = Mathf.Abs(followTarget.y - 43.3f + BuildNewConst.BuildTaskRoleUpOffsetY);
            Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(
                followTarget + Vector3.right * BuildNewConst.BuildTaskRoleUpOffsetX - c / Mathf.Tan(Mathf.Deg2Rad * 30)* Vector3.forward, 
                () =>
                {
                    HGameUI.functionGroupTaskInMap.Open(false, false,config);
                });
            return;
        }

        private void OnBuildItemMove(BuildItemEntity buildItemEntity, GBuildingTaskConfig config)
        {
            if (buildItemEntity == null)
            {
                return;
            }
            
            if (null == buildItemEntity.Anchor)
            {
                return;
            }

            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(buildItemEntity.Anchor.transform.position, () =>
            {
                HGameUI.functionGroupTaskInMap.Open(false, false,config);
            });
            // The star is set right away, before the camera finishes moving, and only if the
            // target item has its own sub map component.
            buildItemEntity.GetComponent<BuildSubMapComponent>()?.ShowStar(true);
        }
    }
}

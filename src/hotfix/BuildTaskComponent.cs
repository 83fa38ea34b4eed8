/*
 * Attaches a building task to an item, either a normal task or a DLC task, and shows its tip and
 * task panel. Each SetData overload clears the other config, so only one kind is held at a time;
 * the tip and the click choose which to pass by whether DLC mode is on at that moment.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class BuildTaskComponent : BuildComponentBase
    {
        private GBuildingTaskConfig config;
        
        private GBuildingDlcTaskConfig dlcConfig;
        
        private int roomId;

        private int groupId;

        public GBuildingDlcTaskConfig DlcConfig
        {
            get
            {
                return dlcConfig;
            }
            set
            {
                dlcConfig = value;
            }
        }
        
        public GBuildingTaskConfig Config
        {
            get
            {
                return config;
            }
            set
            {
                config = value;
            }
        }

        public override void OnAwake(BuildItemEntity bu)
        {
            base.OnAwake(bu);
            buildItem.click += FunctionClick;
        }

        public override void OnDestory()
        {
            base.OnDestory();
            buildItem.click -= FunctionClick;
        }

        public override void OnStart()
        {
            base.OnStart();
            SetPopItemActive();
        }


        public void SetPopItemActive()
        {
            if (buildItem == null || (null == buildItem.transform))
            {
                // With no transform there is nowhere to place a tip; an item that also lacks its
                // building item config is logged as an error with the task id.
                if (buildItem != null && buildItem.buildingItemConfig == null)
                {
                    Ctrl.errorLog("配置的对应物件不存在 :" + config?.id);
                }
                return;
            }

            if(Singleton<DlcControl>.Instance.isInDlc)
            {
                // The tip arguments are the group id, false, the item and the task config for the
                // current mode.
                HGameUI.sceneTips.RefreshComponent<TaskTipsComponent>(new object[]
                {groupId, false, buildItem, dlcConfig});
                return;
            }
            HGameUI.sceneTips.RefreshComponent<TaskTipsComponent>(new object[]
            {groupId, false, buildItem, config});
        }

        public void SetData(GBuildingTaskConfig _config, int _roomId, int _groupId)
        {
            dlcConfig = null;
            config = _config;
            roomId = _roomId;
            groupId = _groupId;
        }
        
        public void SetData(GBuildingDlcTaskConfig _config, int _roomId, int _groupId)
        {
            config = null;
            dlcConfig = _config;
            roomId = _roomId;
            groupId = _groupId;
        }

        private void FunctionClick()
        {
            // The cast to object lets the two config types share one conditional expression.
            HGameUI.functionGroupTaskInMap.Open(false, false, Singleton<DlcControl>.Instance.isInDlc ? (object)dlcConfig : config, buildItem);
        }
    }
}

/*
 * Represents a DLC's scene-copy room. Its RoomId is the key of DlcControl.dlcRoomMapper. Items are
 * loaded from the original DLC building's data, and each original item id is translated through
 * DlcControl.GetDlcSceneItemByDlcItemId into the copy's own id, so items without a copy are
 * skipped. The room carries a lock cube, a center transform for the DLC icon and camera target,
 * and a click flow that gates entry behind function 218.
 */
using System.Collections.Generic;
using Cfg;
using ShineEngine;
using Tripeaks.Utils;
using TriPeaks.Utils;
using UnityEngine;

public class DlcSceneRoomEntity : RoomEntity
{
    public DlcSceneRoomEntity(int roomId) : base(roomId)
    {
    }

    protected override void InitRoom()
    {
        // The transform lookups below depend on the child names itemRoot, house/lock, lock's Cube
        // and center. Missing lock parts are skipped.
        m_gameobject.SetActive(true);
        m_itemRoot = transform.Find("itemRoot");
        Transform lockroot = transform.Find("house/lock");
        if (lockroot != null)
        {
            m_lockClickObj = lockroot.gameObject;
            Transform t1 = lockroot.Find("Cube");
            if (t1 != null)
            {
                Singleton<BuildBlockControl>.Instance.AddCubeEntity(t1.gameObject, RoomId);
            }
        }

        Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);

        m_centerTran = transform.Find("center");
    }

    protected override void RefreshRoom()
    {
        SetDlcIcon();
    }

    public void SetDlcIcon()
    {
        if (m_centerTran!=null)
        {
            // The icon needs the center transform. Without it no icon is shown.
            HGameUI.sceneTips.RefreshComponent<DlcIconComponent>(RoomId,hasUnLock,m_centerTran.gameObject);
        }
    }

    public void PlayUnLockEffect()
    {
        HGameUI.sceneTips.PlayDlcIconEffect(RoomId);
    }
    
    public Vector3 GetCenterPosition()
    {
        return m_centerTran.position;
    }
    public override void SetUnLock(bool unLock)
    {
        // Only a real change propagates, and it is pushed to every item entity.
        if (hasUnLock == unLock)
        {
            return;
        }

        m_hasUnLock = unLock;
        foreach (var item in m_itemEntity)
        {
            item.Value.SetUnLock(unLock);
        }
    }

    public override void RefreshCubeUnlock()
    {
    }

    public override void StartLoadItem()
    {
        // The config comes from the map keyed by this copy room's id, but the items load under the
        // original buildId.
        GDlcBuildingConfig config = Singleton<DlcControl>.Instance.dlcRoomMapper[RoomId];
        int realLvId = config.buildId;
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);

        DlcItemData data = HGameC.player.dlc.getDlcData(config.id);
        if (data != null)
        {
            Singleton<RoomProxy>.Instance.InitBuildItem(data.buildingDO, realLvId);
            SetUnLock(true);
        }
        else
        {
            Singleton<RoomProxy>.Instance.LoadDefaultBuildItem(realLvId);
            SetUnLock(false);
        }

        Singleton<RoomProxy>.Instance.Clear();
    }



    public override BuildItemEntity CreateBuildItem(int buildId, bool isGarbage)
    {
        // Items with no copy in this scene return null instead of being created.
        var dlcSceneItemId = Singleton<DlcControl>.Instance.GetDlcSceneItemByDlcItemId(buildId);
        if (dlcSceneItemId<=0)
        {
            return null;
        }

        return base.CreateBuildItem(dlcSceneItemId, isGarbage);
    }

    public override void Destroy()
    {
        base.Destroy();
    }

    public void RefreshBuildItem(int buildId, int type)
    {
        // type 0 destroys and forgets the copy item. type 1 clears the group's old item and its
        // other variants, then places the new one.
        var dlcSceneItemId = Singleton<DlcControl>.Instance.GetDlcSceneItemByDlcItemId(buildId);
        if (dlcSceneItemId<=0)
        {
            return;
        }

        if (type == 0)//卖出
        {
            if (!ItemEntity.ContainsKey(dlcSceneItemId))
            {
                Debug.LogError("不应该没有物件:" + dlcSceneItemId);
                return;
            }
            ItemEntity[dlcSceneItemId].Destroy();
            m_itemEntity.Remove(dlcSceneItemId);
        } else if (type == 1)
        {
            GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(dlcSceneItemId);
            // The group is looked up by this copy room and the item's index.
            GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(this.RoomId, itemConfig.itemIndex);
            if (groupConfig.oldBuildItem > 0 && ItemEntity.ContainsKey(groupConfig.oldBuildItem))
            {
                ItemEntity[groupConfig.oldBuildItem].Destroy();
                RemoveItemEntity(groupConfig.oldBuildItem);
            }

            for (int i = 0; i < groupConfig.buildingItemIDs.Length; i++)
            {
                int currentBuildingID = groupConfig.buildingItemIDs[i];
                if (currentBuildingID != dlcSceneItemId)
                {
                    if (ItemEntity.ContainsKey(currentBuildingID))
                    {
                        ItemEntity[currentBuildingID].Destroy();
                        RemoveItemEntity(currentBuildingID);
                    }
                }
            }

            if (!ItemEntity.ContainsKey(dlcSceneItemId))
            {
                // Placed with the original buildId, not the translated copy id.
                SetBuildItem(buildId, false);
            }
        }
    }

    public override void Click(GameObject collider)
    {
        // The click action always runs first. A DLC the player owns and is not in free trial opens
        // the DLC UI directly.
        m_clickAction?.Invoke(this);//传dlc的房间

        GDlcBuildingConfig config = Singleton<DlcControl>.Instance.dlcRoomMapper[RoomId];
        if (config != null)
        {
            DlcItemData data = HGameC.player.dlc.getDlcData(config.id);
            
            if (data!=null && !data.freeTrial)
            {
                HGameC.player.dlc.enterDlcUI();
                return;
            }
        }

        if (!HGameC.player.func.isFunctionOpen(218))
        {
            int conditionValue = -1;
            GFunctionConfig functionConfig = GFunctionConfig.getG(218);
            if (functionConfig.openConditions.Length != 0)
            {
                // The first open condition whose first element is 103 supplies the task id that
                // gates entry. Without such a condition the entry text is shown instead.
                for (int i = 0; i < functionConfig.openConditions.Length; i++)
                {
                    if (functionConfig.openConditions[i].Length > 1 && functionConfig.openConditions[i][0] == 103)
                    {
                        conditionValue = functionConfig.openConditions[i][1];
                        break;
                    }
                }
            }

            if (conditionValue == -1)
            {
                HGameUI.getTips().showText(GTextEnum.Dlcentryname, default(Vector3), 1200);
                return;
            }

            // If the gating task is finished, the code falls through and the DLC UI opens even
            // though function 218 is closed.
            if (!HGameC.player.building.isMainTaskFinsih(conditionValue))
            {
                GBuildingTaskConfig buildingTaskConfig = GBuildingTaskConfig.getG(conditionValue);
                if (buildingTaskConfig !=null)
                {
                    var originaltxt = string.Format(GTextEnum.Dlcentryname, buildingTaskConfig.getDescribe());
                    string txt = BaseC.logic.replaceText(20, originaltxt);
                    HGameUI.getTips().showText(txt, default(Vector3), 1200);
                }

                return;
            }
        }
        
        HGameC.player.dlc.enterDlcUI();
    }
}

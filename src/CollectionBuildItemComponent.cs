/*
 * Fills a fixed row of item slots from one building suit config and wires each slot's click back
 * to a caller-supplied callback. SetBuildingScrollItem is the entry point: it stores the callback,
 * floor and index, then shows one slot per configured item and hides the rest. Each shown slot
 * gets its icon, frame, lock overlay, tint and button handler through the SetBuildingItemIcon
 * overloads. A click runs BuildItemClick, which reads the suit config again and forwards floor,
 * index, slot position and unlock state to the stored callback. Set isOnlyShow before calling
 * SetBuildingScrollItem, because it is read during that call.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using ShineEngine;

public class CollectionBuildItemComponent
{
    /// <summary>
    /// Both start at -1, and CheckBuildItemGroupIsUnLock does nothing while either is still
    /// negative, so they only take effect after SetBuildingScrollItem.
    /// </summary>
    private int index = -1;
    private int floor = -1;

    private UIElement_collectBuildItem[] elementCollection;
    private GBuildingItemSuitIncomeConfig gBuilding;
    /// <summary>
    /// Receives floor, row index, slot index, slot position and the unlock flag when a locked slot
    /// is clicked.
    /// </summary>
    private Action<int, int, int, Vector3, bool> buildItemClick;
    /// <summary>
    /// Chooses which button event is wired: gridClick when true, click otherwise.
    /// </summary>
    private bool isScroll;
    /// <summary>
    /// Rebuilt empty on every SetBuildingScrollItem call, so entries never carry over from a
    /// previous row.
    /// </summary>
    private Dictionary<int, bool> buildGroupIsUnLock;

    /// <summary>
    /// When true, every slot is drawn as unlocked and the player's unlock set is not read.
    /// </summary>
    public bool isOnlyShow;

    public CollectionBuildItemComponent(UIElement_collectBuildItem[] elementCollection, bool isScroll,
        GBuildingItemSuitIncomeConfig gBuilding)
    {
        this.elementCollection = elementCollection;
        this.gBuilding = gBuilding;
        this.isScroll = isScroll;
    }

    public void SetBuildingScrollItem(int buildId, int floor, int index, Action<int, int, int, Vector3, bool> click = null)
    {
        buildItemClick = click;
        this.index = index;
        this.floor = floor;
        var gBuildLen = gBuilding.buildingItems.Length;
        var eleLen = elementCollection.Length;

        buildGroupIsUnLock = new Dictionary<int, bool>();
        for (int i = 0; i < eleLen; ++i)
        {
            var item = elementCollection[i];
            var obj = item.gameObject;

            // Slots beyond the suit's item count are hidden. For example, 6 elements and 4 items
            // leave slots 4 and 5 inactive.
            obj.SetActive(i < gBuildLen);
            if (i < gBuildLen)
            {
                var tId = gBuilding.buildingItems[i];
                var itemConfig = GBuildingItemConfig.getG(tId);
                // A missing item config or missing player part data hides just this slot, and the
                // loop goes on to the next one.
                if (itemConfig == null)
                {
                    ErrorBuildingIcon(obj);
                    continue;
                }

                var buildingPartData = HGameC.player.building.getHPartData();
                if (buildingPartData == null || buildingPartData.unlockItemSets == null)
                {
                    ErrorBuildingIcon(obj);
                    continue;
                }

                if (!isOnlyShow)
                {
                    CheckBuildItemGroupIsUnLock(itemConfig.id);
                    SetBuildingItemIcon(itemConfig, item);
                    SetBuildingItemIcon(buildId, index, i, itemConfig.icon, i == gBuildLen - 1,
                    buildingPartData.unlockItemSets.contains(tId), item);
                }
                else
                {
                    SetBuildingItemIcon(itemConfig, item);
                    SetBuildingItemIcon(buildId, index, i, itemConfig.icon, i == gBuildLen - 1,
                        true, item);
                }
            }
        }
    }

    /// <summary>
    /// The loop counter reaches the click lambda as a parameter, so each closure keeps its own slot
    /// number and not the final loop value.
    /// </summary>
    private void SetBuildingItemIcon(int buildId, int index, int i, string icon, bool isEnd,
        bool isUnLock, UIElement_collectBuildItem currentBuildObj)
    {
        SetBuildingItemIcon(icon, isEnd, isUnLock, currentBuildObj,
            () => { BuildItemClick(buildId, index, i, currentBuildObj.transform.position); });
    }

    /// <summary>
    /// The position arrives as a Vector2, so its z is dropped. When it is passed on as a Vector3, z
    /// becomes 0.
    /// </summary>
    private void BuildItemClick(int buildId, int index, int buildIndex, Vector2 pos)
    {
        var buildItems = GBuildingItemSuitIncomeConfig.getG(buildId, index);
        // Does nothing if no callback was given or the slot number is outside the config's source
        // array.
        if (buildItemClick == null || buildItems.source.Length <= buildIndex)
        {
            return;
        }

        // Falls back to false when the item has no entry in buildGroupIsUnLock.
        if (buildGroupIsUnLock.ContainsKey(buildItems.buildingItems[buildIndex]))
        {
            buildItemClick(floor, index, buildIndex, pos,
                buildGroupIsUnLock[buildItems.buildingItems[buildIndex]]);
        }
        else
        {
            buildItemClick(floor, index, buildIndex, pos, false);
        }
    }

    private void ErrorBuildingIcon(GameObject obj)
    {
        obj.SetActive(false);
    }

    /// <summary>
    /// Parents without keeping world position, then sets world position to (1,1,1) and zero
    /// rotation.
    /// </summary>
    private GameObject CreateBuildingItem(GameObject template, Transform parent)
    {
        var obj = GameObject.Instantiate(template);
        obj.transform.SetParent(parent, false);
        obj.transform.SetPositionAndRotation(Vector3.one, Quaternion.Euler(Vector3.zero));
        return obj;
    }

    private void CheckBuildItemGroupIsUnLock(int itemId)
    {
        if (index < 0 || floor < 0)
        {
            return;
        }
        var buildingMap = HGameC.player.building.getGPartData().buildingMap;
        if (buildingMap.@get(floor) == null)
        {
            return;
        }
        var buildGroup = GBuildingItemConfig.getG(itemId);
    }

    private void SetBuildingItemIcon(string icon, bool isEnd, bool hasUnLock,
        UIElement_collectBuildItem buildingItemObj, Action click)
    {
        BtnBuildItemClick(buildingItemObj, hasUnLock, click);

        // The special frame is used only while the special-image overlay is active in the
        // hierarchy, so that overlay's state must be set before this runs.
        if (buildingItemObj.item_common_Image_spec.gameObject.activeInHierarchy)
        {
            buildingItemObj.item_common_frame.load(GGlobal.collection_itemSpecialFrame);
        }
        else
        {
            buildingItemObj.item_common_frame.load(GGlobal.collection_itemNormalFrame);
        }
        buildingItemObj.item_common_Image.load(icon);

        // Locked slots are tinted mid-grey at full alpha. Unlocked slots are reset to white, so
        // reusing a slot clears a previous grey tint.
        var unLockColor = new Color(0.5f, 0.5f, 0.5f, 1);

        buildingItemObj.item_Image_lock.setActive(!hasUnLock);
        if (!hasUnLock)
        {
            buildingItemObj.item_common_frame.image.color = unLockColor;
            buildingItemObj.item_common_Image.image.color = unLockColor;
            buildingItemObj.item_common_Image_spec.image.color = unLockColor;
        }
        else
        {
            buildingItemObj.item_common_frame.image.color = Color.white;
            buildingItemObj.item_common_Image.image.color = Color.white;
            buildingItemObj.item_common_Image_spec.image.color = Color.white;

        }
    }

    /// <summary>
    /// Either handler calls click only while the slot is locked, so clicking an unlocked slot does
    /// nothing.
    /// </summary>
    private void BtnBuildItemClick(UIElement_collectBuildItem buildingItemObj, bool hasUnLock, Action click)
    {
        if (isScroll)
        {
            buildingItemObj.item_common_btn.gridClick = (grid) =>
            {
                if (!hasUnLock)
                {
                    click?.Invoke();
                }
            };
        }
        else
        {
            buildingItemObj.item_common_btn.click = () =>
            {
                if (!hasUnLock)
                {
                    click?.Invoke();
                }
            };
        }
    }

    private void SetBuildingItemIcon(GBuildingItemConfig itemConfig, UIElement_collectBuildItem buildingItemObj)
    {
    }
}

/*
 * Tracks forced bundle hotfixes on top of the base resource-info control. Trigger configs name a
 * single bundle hotfix id or an end-exclusive range, and each id is passed to checkDelayHotfix. In
 * the forced check, any id for which checkDelayHotfix returns false is queued in forceHotFix. Ids
 * leave the queue in loadHotfixOver when their preload finishes, which also records the finished
 * size. The queue can then be queried for its count and total download size, and ForceHotFixEnd
 * reports when nothing forced remains.
 */
using System.Collections.Generic;
using System.Security.AccessControl;
using HCaChing.Base;
using UnityEngine.SceneManagement;
using HDebug;
using hotfix;
using ShineEngine;
using DragonBones;
using Game;
using HotFix;
using hotfix.entity;
using hotfix.triplepeek;
using buildnew;
using buildnew.BuildingLogic;
using hotfix.buildnew;
using LitJson;
using UnityEngine;
using Windows.Kinect;
using buildnew.log;
using DlcExpand;
using DlcExpand.DLC;
using TriPeaks.Game;
using UI.Core;

using buildnew.BuildingPanel;
using DlcExpand.UIBluePrints.Base;
using DlcExpand.UIBluePrints.Commom;
using GamePlus.manager;
using GamePlus.utils;
using HotFix.DLC;
using TriPeaks.Card;
using TriPeaks.Card.TwentyOne;
using UnityEngine.Serialization;

public class HGameResourceInfoControl : GGameResourceInfoControl
{
    public int lastLoadSize = 0;

    public void CheckHotFixTrigger()
    {
    }

    private bool IsComTask(int task)
    {
        return HGameC.player.building.hasMainTask(task);
    }

    void CheckShowPanel()
    {
    }

    private void CheckBackGroundHotFix(GBundleHotfixTriggerConfig config)
    {
        // A positive end id means a range from the start id up to but not including the end; for
        // example, start 3 and end 6 checks 3, 4 and 5. An end at or below the start checks
        // nothing.
        if (config.bundleHotfixEndID > 0)
        {
            for (int index = config.bundleHotfixStartID; index < config.bundleHotfixEndID; index++)
            {
                checkDelayHotfix(index, false);
            }
            
        }
        else
        {
            checkDelayHotfix(config.bundleHotfixStartID, false);
        }
    }

    private void CheckFoceHotFix(GBundleHotfixTriggerConfig config)
    {
        if (config.bundleHotfixEndID > 0)
        {
            for (int index = config.bundleHotfixStartID; index < config.bundleHotfixEndID; index++)
            {
                // Ids that the forced check does not handle are queued once; the ContainsKey test
                // prevents duplicate-key errors on repeated triggers.
                if (!checkDelayHotfix(index, true) && !forceHotFix.ContainsKey(index))
                {
                    forceHotFix.Add(index,0);
                }
            }
            
        }
        else
        {
            if (!checkDelayHotfix(config.bundleHotfixStartID, true) && !forceHotFix.ContainsKey(config.bundleHotfixStartID))
            {
                forceHotFix.Add(config.bundleHotfixStartID,0);
            }
        }
    }

    protected override void loadHotfixOver()
    {
        // Reads the finished preload's size and removes its id from the forced queue before the
        // base runs, so counts and totals exclude it afterwards.
        lastLoadSize = _preLoadDataMap[_preLoadId].needLoadSize;
        if (forceHotFix.ContainsKey(_preLoadId))
        {
            forceHotFix.Remove(_preLoadId);
        }
        base.loadHotfixOver();
    }

    /// <summary>
    /// Used as a set of pending forced preload ids; every stored value is 0.
    /// </summary>
    private Dictionary<int, int> forceHotFix = new Dictionary<int, int>(16);


    /// <summary>
    /// Returns the live dictionary itself, so any change to it alters the pending queue.
    /// </summary>
    public Dictionary<int, int> GetFoceDic()
    {
        return forceHotFix;
    }
    public int GetFoceHotfixCount()
    {
        return forceHotFix.Count;
    }

    public long GetFoceAllSize()
    {
        long allSize = 0;
        // Sums needLoadSize from the preload data of each queued id; an empty queue gives 0.
        foreach (var pair in forceHotFix)
        {
            ResourceInfoControl.PreLoadData info = _preLoadDataMap.get(pair.Key);
            allSize += info.needLoadSize;
        }
        return allSize;
    }

    public bool ForceHotFixEnd()
    {
        if (forceHotFix.Count == 0)
        {
            return true;
        }

        // Also counts as finished when ids are still queued but no preload data remains, since
        // nothing is left to load for them.
        if (forceHotFix.Count > 0 && _preLoadDataMap.Count == 0)
        {
            return true;
        }

        return false;
    }
}

/*
 * Owns every AI item by id and ticks all of them each frame through a TimeDriver update registered
 * in Init. CreateAI builds the item class for the given AIType. RemoveAI and Clear stop items;
 * Clear also drops the update and clears the interactive system.
 */
using System.Collections.Generic;
using ShineEngine;

public class AISystem : Singleton<AISystem>
{
    public enum AIType
    {
        Charater = 1,
        Hero = 2,
    }

    private Dictionary<int, AISystemItem> aiItem = new Dictionary<int, AISystemItem>();

    /// <summary>
    /// -1 means no update is registered. Clear checks it so that repeated calls unregister only
    /// once.
    /// </summary>
    private int timeIndex = -1;
    
    public void Init()
    {
        aiItem.Clear();
        Singleton<AIInteractiveSystem>.Instance.Init();
        timeIndex = TimeDriver.instance.setUpdate(Tick);
    }

    public AISystemItem CreateAI(AIType type, int id, AIBaseDataParse dataParse, AIDecisionBase decisionBase = null)
    {
        int aiId = id;
        // A duplicate id logs an error and returns the existing item unchanged, ignoring the new
        // data parser and decision.
        if (aiItem.ContainsKey(aiId))
        {
            Ctrl.errorLog("have same AI : type:" + type.ToString() + "  id:" + id.ToString());
            return aiItem[aiId];
        }
        AISystemItem item = null;
        switch (type)
        {
            case AIType.Charater:
                item = new AISystemCharaterItem();
                break;
            case AIType.Hero:
                item = new AIHeroItem();
                break;
            default:
                item = new AISystemItem();
                break;
        }
        item.id = aiId;
        item.SetData(dataParse, decisionBase);
        aiItem.Add(aiId, item);
        return item;
    }
    private void Tick()
    {
        foreach (var aiItem in aiItem)
        {
            aiItem.Value.TickAI();
        }
    }

    public void RemoveAI(AISystemItem aISystem)
    {
        if (aiItem.ContainsKey(aISystem.id))
        {
            aiItem.Remove(aISystem.id);
        }
        aISystem.StopAI();
    }

    public void Clear()
    {

        if (timeIndex >= 0)
        {
            TimeDriver.instance.clearUpdate(timeIndex);
            timeIndex = -1;
        }
        foreach (var item in aiItem)
        {
            item.Value.StopAI();
        }
        aiItem.Clear();
        Singleton<AIInteractiveSystem>.Instance.Clear();
    }
}

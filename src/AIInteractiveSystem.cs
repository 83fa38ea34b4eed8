/*
 * Runs multi-NPC interactions. StartInteractiveAI stops the AI of the main NPC and each configured
 * partner, starts a build task action, and records the group under the returned task id. When that
 * task completes, or listener 491 reports a value found in a group's NPC list, every NPC in the
 * group is set back to Running and the record is dropped. Init must run first so the listener
 * exists; Clear unregisters it and cancels every pending task action.
 */
using System.Collections.Generic;

/// <summary>
/// 交互调度系统
/// </summary>
public class AIInteractiveSystem : Singleton<AIInteractiveSystem>
{
    /// <summary>
    /// Keyed by build task id, the same id the task controller passes to BuildTaskActionComplete.
    /// </summary>
    private Dictionary<int, InteractiveData> interactives = new Dictionary<int, InteractiveData>();

    public class InteractiveData
    {
        public int[] npcIds;
        public int buildTaskId;
    }

    /// <summary>
    /// Handle from addListener, needed by Clear to unregister the same listener.
    /// </summary>
    private int listenerIndex;
    
    public void Init()
    {
        listenerIndex = HGameC.player.addListener(491, InterrputInteractiveAI);
    }

    public void Clear()
    {
        HGameC.player.removeListener(491, listenerIndex);
        foreach (var interactive in interactives)
        {
            Singleton<BuildingTaskActionController>.Instance.ClearTaskAction(interactive.Key);
        }
        interactives.Clear();
        
    }
    
    /// <summary>
    /// mainNpcId is not checked. Only the configured partners must all exist, and the config must
    /// list at least one partner and a positive build action id.
    /// </summary>
    public bool IsInCondition(int mainNpcId, int interactiveId)
    {
        GNPCBehaviorInteractiveConfig interactiveConfig =
            GNPCBehaviorInteractiveConfig.getG(interactiveId);

        if (interactiveConfig == null || interactiveConfig.npcIds.Length == 0 ||
            interactiveConfig.buildActionId <= 0)
        {
            return false;
        }

        for (int index = 0; index < interactiveConfig.npcIds.Length; index++)
        {
            int npcId = interactiveConfig.npcIds[index];
            if (Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId) == null)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Relies on IsInCondition having passed, since the config and each NPC entity are used
    /// directly. The main NPC takes the last slot, after the partners.
    /// </summary>
    public void StartInteractiveAI(int mainNpcID, int interactiveId)
    {
        GNPCBehaviorInteractiveConfig interactiveConfig = GNPCBehaviorInteractiveConfig.getG(interactiveId);
        int[] npcIds = new int[interactiveConfig.npcIds.Length + 1];
        npcIds[interactiveConfig.npcIds.Length] = mainNpcID;
        Singleton<CharaterControl>.Instance.GetNpcEntityById(mainNpcID).AIStatus = CharaterAIStatus.Stop;
        for (int index = 0; index < interactiveConfig.npcIds.Length; index++)
        {
            npcIds[index] = interactiveConfig.npcIds[index];
            Singleton<CharaterControl>.Instance.GetNpcEntityById(npcIds[index]).AIStatus = CharaterAIStatus.Stop;
        }
        InteractiveData interactiveData = new InteractiveData();
        int buildTaskId = Singleton<BuildingTaskActionController>.Instance.Excute(interactiveConfig.buildActionId, BuildTaskActionComplete);
        interactiveData.npcIds = npcIds;
        interactiveData.buildTaskId = buildTaskId;
        // Dictionary.Add throws if this task id is already recorded.
        interactives.Add(buildTaskId, interactiveData);
    }

    /// <summary>
    /// Only the first group containing the NPC is ended. Returning at once also keeps the foreach
    /// from continuing after BuildTaskActionComplete has removed that entry.
    /// </summary>
    private void InterrputInteractiveAI(object npcIdObj)
    {
        int npcId = (int) npcIdObj;
        foreach (var interactiveData in interactives)
        {
            for (int index = 0; index < interactiveData.Value.npcIds.Length; index++)
            {
                if (interactiveData.Value.npcIds[index] == npcId)
                {
                    Singleton<BuildingTaskActionController>.Instance.ClearTaskAction(interactiveData.Key);
                    BuildTaskActionComplete(interactiveData.Key);
                    return;
                }
            }
        }
    }
    
    /// <summary>
    /// Ids with no record are ignored, so a completion arriving after an interrupt already ended
    /// the group does nothing.
    /// </summary>
    private void BuildTaskActionComplete(int taskActionId)
    {
        if (interactives.ContainsKey(taskActionId))
        {
            for (int index = 0; index < interactives[taskActionId].npcIds.Length; index++)
            {
                int npcId = interactives[taskActionId].npcIds[index];
                Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId).AIStatus = CharaterAIStatus.Running;
            }
            interactives.Remove(taskActionId);
        }
    }
}

public class AIInteractiveNode
{
    
}

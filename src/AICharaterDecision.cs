/*
 * Picks the next behavior id for one character in the current room. It draws from two pools: the
 * room config's fixed list for that NPC, and random behaviors offered by visible items in the
 * room. Both setters must be called before Decision, which returns -1 when no behavior applies.
 */
using System.Collections.Generic;
using UnityEngine;

public class AICharaterDecision : AIDecisionBase
{
    private CharaterEntity charaterEntity;

    private int currentRoomId;

    public void SetCharaterEntity(CharaterEntity charaterEntity)
    {
        this.charaterEntity = charaterEntity;
    }
    
    public void SetCurrentRoomId(int currentRoomId)
    {
        this.currentRoomId = currentRoomId;
    }

    public int Decision()
    {
        return GetCurrentBehavior();
    }

    private int GetCurrentBehavior()
    {
        int behaviorId = -1;
        GBuildingMainConfig config = GBuildingMainConfig.getG(currentRoomId);
        if (config == null)
        {
            return -1;
        }

        // The position of the character's id in npcIds selects the row of behaviorIds to use. The
        // first match wins, and no match leaves -1.
        for (int index = 0; index < config.npcIds.Length; index++)
        {
            if (config.npcIds[index] == charaterEntity.charaterConfig.id)
            {
                behaviorId = index;
                break;
            }
        }
        if (behaviorId < 0 || config.behaviorIds.Length <= behaviorId)
        {
            return -1;
        }
        int[] behaviorIds = config.behaviorIds[behaviorId];
        randomBehaviorArray.Clear();
        RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(currentRoomId);
        if (roomEntity == null)
        {
            return -1;
        }
        
        // Only visible items that have an item config contribute. Each randomBehavior entry is a
        // list of [npcId, behaviorId] pairs, and pairs of any other length are skipped.
        foreach (var keyValue in roomEntity.ItemEntity)
        {
            if (keyValue.Value.Visible && keyValue.Value.buildingItemConfig != null)
            {
                for (int i = 0; i < keyValue.Value.buildingItemConfig.randomBehavior.Length; i++)
                {
                    int[][] itemNpcData = keyValue.Value.buildingItemConfig.randomBehavior[i];
                    for (int j = 0; j < itemNpcData.Length; j++)
                    {
                        if (itemNpcData[j].Length == 2 && itemNpcData[j][0] == charaterEntity.charaterConfig.id)
                        {
                            randomBehaviorArray.Add(itemNpcData[j][1]);
                        }
                    }
                }
            }
        }

        if (behaviorIds.Length + randomBehaviorArray.Count == 0)
        {
            return -1;
        }
        // One uniform draw covers both pools. With 3 fixed ids and 2 item ids, Range(0, 5) gives 0
        // to 4: 0 to 2 return behaviorIds[draw], and 3 or 4 return randomBehaviorArray[draw - 3].
        int randomIndex = Random.Range(0, behaviorIds.Length + randomBehaviorArray.Count);
        if (randomIndex < behaviorIds.Length)
        {
            return behaviorIds[randomIndex];
        }

        return randomBehaviorArray[randomIndex - behaviorIds.Length];
    }

    /// <summary>
    /// Shared buffer that is cleared at the start of each decision, so its contents only hold for
    /// one call.
    /// </summary>
    private List<int> randomBehaviorArray = new List<int>();
}

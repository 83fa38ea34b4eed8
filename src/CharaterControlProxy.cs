/*
 * Prepares and restores the scene's NPCs around a dialog through the CharaterControl singleton.
 * StartDialog walks every NPC in its dictionary and either keeps it with AI stopped, or hides it
 * over a 0.3 s fade with AI paused. EndDialog shows them all again and restores AI from the stored
 * NPC status data before restarting the looping building speech.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
///    角色控制
/// </summary>
public class CharaterControlProxy : Singleton<CharaterControlProxy>
{
    private CharaterControl control
    {
        get { return Singleton<CharaterControl>.Instance; }
    }

    /// <summary>
    ///   开始对话
    /// </summary>
    /// <param name="npcIds">用到的Npc的Id集合</param>
    public void StartDialog(int[] npcIds)
    {
        foreach (var variab in control.npcDic) {
            bool exist = false;
            // Linear search of npcIds for each NPC; npcIds must not be null.
            for(int n = 0; n < npcIds.Length; n++) {
                if(variab.Key == npcIds[n]) {
                    exist = true;
                    break;
                }
            }
            CharaterEntity oraginEntity = variab.Value;
            if (oraginEntity != null)
            {
                if (!exist)
                {
                    oraginEntity.AIStatus = CharaterAIStatus.Pause;
                    oraginEntity.SetVisible(false, true, true, 0.3f);
                }
                else
                {
                    oraginEntity.AIStatus = CharaterAIStatus.Stop;
                }
            }
        }
    }
    
    /// <summary>
    ///   结束对话
    /// </summary>
    public void EndDialog()
    {
        foreach (var variab in control.npcDic)
        {
            bool openAI = true;
            // Without stored status for an NPC, openAI stays true and its AI starts.
            BuildingInitNpcStatus isOpenNpcDialog = ((BuildingInitDataNpcStatus)Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(BuildInitDataType.BUILD_NPC_STATUS)).GetData(variab.Key);
            if (isOpenNpcDialog != null)
            {
                openAI = isOpenNpcDialog.openAI;
            }
            // The entity comes from GetNpcEntityById rather than the dictionary value; a null
            // result skips the NPC.
            CharaterEntity oraginEntity = control.GetNpcEntityById(variab.Key, false);
            if (oraginEntity != null)
            {
                oraginEntity.SetVisible(true, false, true, 0.3f);
                oraginEntity.CacheAI = openAI ? CharaterAIStatus.Start : CharaterAIStatus.Pause;
                oraginEntity.AIStatus = openAI ? CharaterAIStatus.Start : CharaterAIStatus.Pause;
            }
        }
        Singleton<CharaterControl>.Instance.StartNpcLoopBuildSpeak();
    }
}

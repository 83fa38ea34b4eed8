/*
 * Stores a character's npc id and the GNPCCharaterConfig looked up for it.
 */
using UnityEngine;

/// <summary>
/// 角色组件
/// </summary>
public class Com_Charater : ComponentBase
{
    public int npcId;
    public GNPCCharaterConfig m_charaterConfig;

    public void SetCharaterData(int npcId)
    {
        this.npcId = npcId;
        m_charaterConfig = GNPCCharaterConfig.getG(npcId);
    }
}

/*
 * An NPC character entity that adds an NpcOutline component after the base class builds its game
 * object, unless one is already attached.
 */
using ShineEngine;
using UnityEngine;

public class NpcEntity : CharaterEntity
{
    public NpcEntity(int npcId, Vector3 startPos, Vector3 rotate) : base(npcId,startPos,rotate)
    {

    }

    public NpcEntity(int npcId) : base(npcId)
    {

    }

    protected override void InitGameObject()
    {
        base.InitGameObject();
        if(m_gameobject != null && m_gameobject.GetComponent<NpcOutline>() == null)
        {
            m_gameobject.AddComponent<NpcOutline>();
        }
    }   
}

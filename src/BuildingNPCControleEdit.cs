/*
 * Inspector-editable NPC animation entries, each with an action, an interrupt action and talk ids.
 */
using UnityEngine;

public class BuildNpcAnimDataEditor : MonoBehaviour
{
    public NpcAnimEditor[] anim;
}

[System.Serializable]
public class NpcAnimEditor
{
    public string action;
    public string interruptAction;
    public int[] talkId;
}

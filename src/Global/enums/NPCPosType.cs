/// <summary>
/// Npc statuses passed with npc clears. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum NPCPosType
{
	NPC_STATUS_ADVENTURE_STATUS=1,
}

using ShineEngine;

/// <summary>
/// 建造任务的执行者(key:1为建筑(value为房间id),2为npc(value为npc id))
/// </summary>
public class TaskOwnerUnit:DIntData
{
}

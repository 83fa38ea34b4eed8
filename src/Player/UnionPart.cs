/*
 * Player part whose only own code supplies new UnionPartData, a data type that holds no fields.
 */
using ShineEngine;

/// <summary>
/// 工会部件
/// </summary>
public class UnionPart:PlayerBasePart
{
	protected override BaseData createPartData()
	{
		return new UnionPartData();
	}
}

/*
 * Player part whose only own code supplies fresh ScenePartData; every lifecycle hook is inherited
 * and does nothing.
 */
using ShineEngine;

/// <summary>
/// 场景部件
/// </summary>
public class ScenePart:PlayerBasePart
{
	protected override BaseData createPartData()
	{
		return new ScenePartData();
	}
}

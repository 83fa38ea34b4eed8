/*
 * Player part whose only own code creates a CharacterPartData.
 */
using ShineEngine;

/// <summary>
/// 主角部件
/// </summary>
public class CharacterPart:PlayerBasePart
{
	protected override BaseData createPartData()
	{
		return new CharacterPartData();
	}
}

/*
 * Player part whose only own code supplies fresh SocialPartData; every lifecycle hook is inherited
 * and does nothing.
 */
using ShineEngine;

/// <summary>
/// 社交部件
/// </summary>
public class SocialPart:PlayerBasePart
{
	protected override BaseData createPartData()
	{
		return new SocialPartData();
	}
}

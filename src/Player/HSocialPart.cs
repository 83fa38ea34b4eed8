/*
 * Supplies HSocialPartData as the data this part creates and reads into.
 */
using ShineEngine;

/// <summary>
/// 社交部件(热更)
/// </summary>
public class HSocialPart:SocialPart
{
	protected override BaseData createPartData()
	{
		return new HSocialPartData();
	}
}

/*
 * Maps the running Unity platform to 1 for Android, 2 for iPhone player and 3 otherwise.
 */
using UnityEngine;

/// <summary>
/// 配置里按平台区分的数据用的平台号(1:安卓,2:ios,3:其他)
/// </summary>
public class ConfigPlatform
{
	/// <summary>
	/// 当前平台号
	/// </summary>
	public static int getPlatform()
	{
		switch(Application.platform)
		{
			case RuntimePlatform.Android:
				return 1;
			case RuntimePlatform.IPhonePlayer:
				return 2;
		}

		return 3;
	}
}

using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	/// <summary>
	/// 降级礼包工具类
	/// </summary>
	public class DegradedGiftPackUtil
	{
		
	}
}

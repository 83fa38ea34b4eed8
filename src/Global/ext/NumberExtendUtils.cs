using TriPeaks.EnumDeclare;

/// <summary>
/// 数字(及数字枚举)的扩展方法
/// </summary>
public static class NumberExtendUtils
{
	/// <summary>
	/// 取整(舍去小数部分)
	/// </summary>
	public static int toInt(this float value)
	{
		return (int)value;
	}

	/// <summary>
	/// 四舍五入到整数(同GGameUtils.ChinaRound)
	/// </summary>
	public static float ChinaRound(this float value)
	{
		return (float)GGameUtils.ChinaRound(value);
	}

	/// <summary>
	/// 带千分位的文本,1234567为"1,234,567"(同GGameUtils.ToCurrency)
	/// </summary>
	public static string ToCurrency(this int num)
	{
		return GGameUtils.ToCurrency(num);
	}

	/// <summary>
	/// 功能ID的活动范围(打点的activity_scope,同PlayerUtil.EventType)
	/// </summary>
	public static string EventType(this int functionId)
	{
		return TriPeaks.UI.PlayerUtil.EventType(functionId);
	}

	/// <summary>
	/// 奖励类型的数值(打点用)
	/// </summary>
	public static int ToInt(this RewardType type)
	{
		return (int)type;
	}
}

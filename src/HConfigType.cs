using ShineEngine;

/// <summary>
/// 配置类型
/// </summary>
public class HConfigType
{
	/** 起始序号 */
	public const int off=2001;
	/** 总长度 */
	public const int count=2001;
}

using ShineEngine;

/// <summary>
/// 中央服响应消息
/// </summary>
public class HCenterResponseType
{
	/** 起始序号 */
	public const int off=17112;
	/** 总长度 */
	public const int count=17112;

}

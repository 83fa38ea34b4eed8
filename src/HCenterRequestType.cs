using ShineEngine;

/// <summary>
/// 中央服请求消息号
/// </summary>
public class HCenterRequestType
{
	/** 起始序号 */
	public const int off=17212;
	/** 总长度 */
	public const int count=17212;
}

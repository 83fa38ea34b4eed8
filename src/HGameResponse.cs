using ShineEngine;

/// <summary>
/// 游服向客户端请求
/// </summary>
public class HGameResponse:GGameResponse
{
	/** 自己 */
	public HPlayer hme=>HGameC.player;
}

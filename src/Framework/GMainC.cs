using ShineEngine;

/// <summary>
/// 主工程(G)静态句柄,与MainC指向同一批对象
/// </summary>
public class GMainC
{
	/// <summary>
	/// 声音控制
	/// </summary>
	public static GAudioControl audio;
	/// <summary>
	/// 登录前流程控制
	/// </summary>
	public static GMainLoginControl mainLogin;
}

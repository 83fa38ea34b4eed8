using ShineEngine;

/// <summary>
/// 主工程静态句柄(游戏之外、登录之前即可用)
/// </summary>
public class MainC
{
	/// <summary>
	/// 本地存储(设备级)
	/// </summary>
	public static LocalSaveControl save;
	/// <summary>
	/// 声音控制
	/// </summary>
	public static AudioControl audio;
	/// <summary>
	/// 原生UI(GM面板等)
	/// </summary>
	public static NativeUIControl nativeUI;
	/// <summary>
	/// 登录前流程控制
	/// </summary>
	public static MainLoginControl mainLogin;
}

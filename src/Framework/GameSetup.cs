/*
 * Boots the client in a fixed order: engine controls first, then device-level controls made by the
 * factory, then the game main control once the version has loaded.
 */
using ShineEngine;

/// <summary>
/// 游戏启动入口:以工厂建出主工程各控制,加载版本后建出游戏主控制并开始登录步骤
/// </summary>
public class GameSetup
{
	/// <summary>
	/// 启动(热更层传入HGameFactoryControl)
	/// </summary>
	public static void start(GameFactoryControl factory)
	{
		GameC.factory=factory;

		ThreadControl.init();
		BytesControl.init();
		LoadControl.init();
		SystemControl.init();
		ResourceInfoControl.init();

		MainC.save=factory.createLocalSaveControl();
		MainC.save.init();

		GMainC.audio=factory.createAudioControl();
		MainC.audio=GMainC.audio;
		MainC.audio.init();

		MainC.nativeUI=factory.createNativeUIControl();

		GMainC.mainLogin=factory.createMainLoginControl();
		MainC.mainLogin=GMainC.mainLogin;
		MainC.mainLogin.init();

		// GameC.main is created, initialised and started only inside this callback, after
		// loadVersion calls back.
		ResourceInfoControl.loadVersion(()=>
		{
			GameC.main=factory.createGameMainControl();
			GameC.main.init();
			GameC.main.start();
		});
	}
}

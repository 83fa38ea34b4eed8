// Starts the client's controls and player the way GameMainControl.init does, without the login steps.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Boot
{
	static bool _started;

	/// <summary>The game's saves go to a fresh folder for each test run, never to the user's own (unless one is named).</summary>
	[ModuleInitializer]
	internal static void freshSaveFolder()
	{
		if(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"program-tests-"+Guid.NewGuid().ToString("N")));
	}

	/// <summary>Factory, configs from the shipped config.bin, data makers, server makers, a new player.</summary>
	public static HPlayer start()
	{
		if(!_started)
		{
			_started=true;
			GameFactoryControl factory=new HGameFactoryControl();
			GameC.factory=factory;
			BaseC.logic=factory.createBaseLogicControl();
			BaseC.config=factory.createConfigControl();
			BaseC.config.preInit();
			BaseC.config.loadSync();
			GameC.dataRegister=factory.createGameDataRegister();
			GameC.dataRegister.regist();
			GameC.server=factory.createGameServer();
			GameC.server.init();
			GameC.player=factory.createPlayer();
			GGameC.player=GameC.player as GPlayer;
			factory.createHotfixControls();
			GameC.redPoint=factory.createRedPointControl();
			GameC.guide=factory.createGuideControl();
			GameC.guide.init();
			GameC.player.construct();
			GameC.player.init();
			GameC.player.newCreate();
		}

		return HGameC.player;
	}
}

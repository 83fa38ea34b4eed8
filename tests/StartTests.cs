using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The start (start/Start.cs): the game logs in offline from the login screen and reaches the hall; a second start with
/// the same save folder restores the player. Each start runs in a context of its own (fresh static state, as a new
/// process), so the other tests' Boot is not touched.
/// </summary>
public class StartTests
{
	/// <summary>Loads the game, the stand-ins and this assembly afresh; the rest is shared.</summary>
	class StartContext:AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if(name.Name!="Program" && name.Name!="Stubs" && name.Name!=typeof(StartTests).Assembly.GetName().Name)
				return null;

			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory,name.Name+".dll"));
		}
	}

	/// <summary>StartRun.run in a fresh context, its saves in folder.</summary>
	static string[] start(string folder,bool relogin)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new StartContext().LoadFromAssemblyPath(typeof(StartTests).Assembly.Location);
			return (string[])self.GetType("StartRun").GetMethod("run").Invoke(null,new object[]{relogin});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"StartTests-"+Guid.NewGuid().ToString("N"));
	}

	[Fact]
	public void PlayOnTheLoginScreenLogsInOfflineAndReachesTheHall()
	{
		string[] re=start(folder(),false);

		Assert.Equal("hall",re[0]);
		Assert.Equal("",re[4]);
		Assert.NotEmpty(re[1]);
		Assert.NotEmpty(re[2]);
	}

	[Fact]
	public void ASecondStartRestoresThePlayerSavedByTheFirstAndSoDoesASecondLogin()
	{
		string dir=folder();
		string[] first=start(dir,false);
		string[] second=start(dir,true);

		Assert.Equal("hall",second[0]);
		Assert.Equal("",second[4]);
		//uid, name (a new player gets a random one), player id
		Assert.Equal(first[1..4],second[1..4]);
		//back to the login screen (as when the account is switched) and Play again: the same player
		Assert.Equal(first[1..4],second[5..8]);
	}
}

/// <summary>The start as start/Start.cs runs it; loaded by StartTests into a context of its own.</summary>
public static class StartRun
{
	/// <summary>
	/// GameSetup with the HGameFactoryControl, frames, Play pressed on the login screen, until the hall; relogin: then
	/// back to the login screen and Play again. Returns "hall" or "no hall", uid, name, player id, the errors logged,
	/// and after a relogin uid, name, player id again.
	/// </summary>
	public static string[] run(bool relogin)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		GameSetup.start(new HGameFactoryControl());
		bool hall=runToHall();
		List<string> re=new List<string>{hall ? "hall" : "no hall"};
		re.AddRange(player());
		re.Add(string.Join("\n",errors));

		if(relogin)
		{
			GameC.main.backToLogin();
			re.AddRange(runToHall() ? player() : new string[3]);
		}

		return re.ToArray();
	}

	static string[] player()
	{
		RolePartData role=GameC.player.role.getPartData();
		return new[]{role.uid,role.name,GameC.player.role.playerID.ToString()};
	}

	/// <summary>Frames (Play pressed once when the login screen is up) until the hall, then three seconds of the hall.</summary>
	static bool runToHall()
	{
		bool pressed=false;

		for(int i=0;i<300;++i)
		{
			Host.runFrames(1,1f/30f);

			if(!pressed)
				pressed=pressPlay();

			if(inHall())
			{
				Host.runFrames(90,1f/30f);
				return true;
			}
		}

		return false;
	}

	/// <summary>Clicks the login screen's play button when the screen and the button are up, as the player does.</summary>
	static bool pressPlay()
	{
		if(HGameUI.login==null || !HGameUI.login.isShow || HGameUI.login.gameObject==null)
			return false;

		Transform button=HGameUI.login.gameObject.transform.Find("bottom_Button");

		return button!=null && button.gameObject.activeInHierarchy
			&& ExecuteEvents.Execute(button.gameObject,new PointerEventData(EventSystem.current),ExecuteEvents.pointerClickHandler);
	}

	/// <summary>
	/// In the hall: scene HALL entered, the home in its hall state, the main screen and the currency column shown, the
	/// loading screen and the mask over the hall gone.
	/// </summary>
	static bool inHall()
	{
		return GameC.scene!=null && GameC.scene.isSceneID(SceneType.HALL,false)
			&& Singleton<GameStateMachine>.Instance.CurrentState==GameState.Hall
			&& HGameUI.gameOuter.isShow && HGameUI.commonColumn.isShow
			&& !HGameUI.loadScene.isShow && !HGameUI.windowMask.isShow;
	}
}

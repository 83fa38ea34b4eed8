using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The start (start/Start.cs): the player's typed commands log in offline from the login screen and reach the hall; a second start with
/// the same save folder restores the player. Each start runs in a context of its own (fresh static state, as a new
/// process), so the other tests' Boot is not touched.
/// </summary>
public class StartTests
{
	/// <summary>StartRun.run in a fresh context, its saves in folder.</summary>
	static string[] start(string folder,bool relogin)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(StartTests).Assembly.Location);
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

	/// <summary>
	/// Play on the login screen logs in offline and reaches the hall with no error logged; a second start with the same
	/// save folder restores the same player, and so does a second login.
	/// </summary>
	[Fact]
	public void PlayOnTheLoginScreenReachesTheHallAndASecondStartRestoresThePlayerAndSoDoesASecondLogin()
	{
		string dir=folder();
		string[] first=start(dir,false);
		string[] second=start(dir,true);

		Assert.Equal("hall",first[0]);
		Assert.Equal("",first[4]);
		Assert.NotEmpty(first[1]);
		Assert.NotEmpty(first[2]);
		Assert.Equal("hall",second[0]);
		Assert.Equal("",second[4]);
		//uid, name (a new player gets a random one), player id
		Assert.Equal(first[1..4],second[1..4]);
		//back to the login screen (as when the account is switched) and Play again: the same player
		Assert.Equal(first[1..4],second[5..8]);
	}
}

/// <summary>The start (start/Start.cs) fed the player's commands; loaded by StartTests into a context of its own.</summary>
public static class StartRun
{
	/// <summary>The player's commands from the login screen to the hall.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 150\nscreens\n";

	/// <summary>
	/// The start with the commands to the hall; relogin: then back to the login screen (as when the account is switched)
	/// and the same commands. Returns "hall" or "no hall", uid, name, player id, the errors logged, and after a relogin
	/// uid, name, player id again.
	/// </summary>
	public static string[] run(bool relogin)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		StringWriter output=new StringWriter();
		Start.run(new StringReader(toHall),output,Time.frameCount+250,true);
		bool hall=output.ToString().Contains("in the hall at frame") && output.ToString().Contains("screens: gameOuter") && Start.isInHall();
		List<string> re=new List<string>{hall ? "hall" : "no hall"};
		re.AddRange(player());
		re.Add(string.Join("\n",errors));

		if(relogin)
		{
			GameC.main.backToLogin();

			foreach(string line in toHall.Split('\n'))
			{
				Start.command(line);
			}

			re.AddRange(Start.isInHall() ? player() : new string[3]);
		}

		return re.ToArray();
	}

	static string[] player()
	{
		RolePartData role=GameC.player.role.getPartData();
		return new[]{role.uid,role.name,GameC.player.role.playerID.ToString()};
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The new level competition (issue 21, job 4): run from the start as a player runs it (a fresh save folder, the
/// start fed the player's commands from the login screen, in a context of its own), the player online as when the
/// server is reached, and the server's join answer read from bytes through the game's own reading and run.
/// </summary>
public class Jobs21PartQTests
{
	/// <summary>Loads the game, the stand-ins and this assembly afresh; the rest is shared.</summary>
	class StartContext:AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if(name.Name!="Program" && name.Name!="Stubs" && name.Name!="Start" && name.Name!=typeof(Jobs21PartQTests).Assembly.GetName().Name)
				return null;

			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory,name.Name+".dll"));
		}
	}

	/// <summary>The start fed the script (see PartQRun.commands) with its saves in folder; what it printed, then the errors logged.</summary>
	static string[] start(string folder,string script)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new StartContext().LoadFromAssemblyPath(typeof(Jobs21PartQTests).Assembly.Location);
			return (string[])self.GetType("PartQRun").GetMethod("commands").Invoke(null,new object[]{script});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The new competition (its activity row opens it, no hall entry): its window, opened as the game's pop opens it,
	/// shows the join view; its way (the stops start, point_N, end) is laid out in the prefab's art, which the blank
	/// placeholder lacks: its only errors. The server's join answer joins the player: level 1 played shows the
	/// competition's panel in the level with the player first, and won adds its stars (10) to the player's score,
	/// still there on the next start.
	/// </summary>
	[Fact]
	public void TheNewCompetitionJoinedAddsStarsForAWonLevel()
	{
		string f=Path.Combine(Path.GetTempPath(),"Jobs21PartQTests-"+Guid.NewGuid().ToString("N"));
		string[] re=start(f,"wait 10\nclick bottom_Button\nwait 1200\nonline\nopen\nwait 60\nscreens\nlook newEmigratedCompetition\njoin\nwait 30\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nscreens\nlook gameInnerEmigratedCompetition\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\nscore\npause\n");
		string[] again=start(f,"wait 10\nclick bottom_Button\nwait 300\nscore\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Matches("newEmigratedCompetition",screens[0]);
		Assert.Contains("newEmigratedCompetitionUI(Clone)/joinView/Button_join [tap]",re[0]);
		Assert.Matches("gameInnerEmigratedCompetition",screens[1]);
		Assert.Contains("emigratedCompetitionHeadList/g0/Text_rank text=\"1\"",re[0]);
		Assert.Matches("endGame .*gameInnerEmigratedCompetition",screens[2]);
		Assert.Contains("score: 10",re[0]);
		Assert.Contains("score: 10",again[0]);
		Assert.All(Regex.Split(re[1],"\n(?! )"),e=>Assert.Matches("^没有(start|end)节点$|NewEmigratedCompetitionWay..ctor",e));
	}
}

/// <summary>The start (start/Start.cs) fed a script; loaded by Jobs21PartQTests into a context of its own.</summary>
public static class PartQRun
{
	/// <summary>The new competition's function id (its rows).</summary>
	const int functionId=63002;

	/// <summary>
	/// The start fed the script's lines: the player's commands, and beside them "online" (the player online, as when
	/// the server is reached), "open" (the competition's window opened as WinPopNewEmigratedCom opens it), "pause" (the
	/// player leaves the app, which saves), "score" (the player's competition score) and "join"
	/// (the server's join answer, read and run as BaseServer.onReceive runs it). Returns what it printed and the
	/// errors logged.
	/// </summary>
	public static string[] commands(string script)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		StringWriter output=new StringWriter();
		Start.run(new StringReader(""),output,Time.frameCount+1,true);

		foreach(string line in script.Split('\n'))
		{
			if(line=="online")
				GameC.player.system.setOnline(true);
			else if(line=="open")
				HGameUI.newEmigratedCompetition.Open(true,functionId);
			else if(line=="pause")
				GameC.main.applicationPause(true);
			else if(line=="join")
				join();
			else if(line=="score")
				output.WriteLine("score: "+HGameC.player.emigratedCompetition.GetEmigratedCompetitionData(functionId).curScore);
			else
				Start.command(line);
		}

		return new[]{output.ToString(),string.Join("\n",errors)};
	}

	/// <summary>The server's join answer: the function, the join time, level 1, turn 1, the player the one member, ad layer 0.</summary>
	static void join()
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(ReReceiveEmigratedCompetitionJoinActivityResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(functionId);
		w.writeLong(DateControl.getTimeMillis());
		w.writeInt(1);
		w.writeInt(1);
		w.writeLen(1);
		w.writeDataFullNotNull(new EmigratedCompetitionMemberData{type=1,trackId=1,rank=1});
		w.writeInt(0);
		w.endWriteObj(pos);
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}
}

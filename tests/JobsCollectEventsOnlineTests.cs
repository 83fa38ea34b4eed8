using System;
using System.Collections.Generic;
using System.IO;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The collection events' parts that need the server, run from the start as a player runs them (a fresh save folder, the start
/// fed the player's commands, in a context of its own); the server's data and answers read from bytes through the
/// game's own reading and run.
/// </summary>
public class JobsCollectEventsOnlineTests
{
	/// <summary>The start fed the script (see JobsCollectEventsOnlineRun.commands) with its saves in folder; what it printed, then the errors logged.</summary>
	internal static string[] start(string folder,string script)
	{
		return JobsBoardGamesTests.start(folder,script,"JobsCollectEventsOnlineRun");
	}

	/// <summary>
	/// Return factory: room1 built (level 1 won, its two tasks), the server's player data has the pre-sale event 4541
	/// once opened (its return-encore part); on the next start the hall's activity-open pop (WinPop type 9) offers it again while activity 440 runs: the
	/// factory lists room1's skin. Its claim asks the server; the server's answer starts the encore and closes it.
	/// </summary>
	[Fact]
	public void ReturnFactoryOffersTheOpenedPreSaleAndTheAnswerClaimsIt()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsCollectEventsOnlineTests-"+Guid.NewGuid().ToString("N"));
		start(f,"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"click endGameUI(Clone)/Button_receive\nwait 300\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 300\nclick awesomeItemUI(Clone)/Button_receive\nwait 30\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 300\n"
			+"click itemContent/1\nwait 10\nclick bottom_Button_check\nwait 30\nclick awesomeItemUI(Clone)/Button_receive\nwait 200\nclick awesomeSkinUI(Clone)/Button_receive\nwait 100\nencore 4541\npause\n");
		string[] re=start(f,"wait 10\nclick bottom_Button\nwait 1500\nscreens\nlook activityReturnFactory\nonline\nclick Button_ok\nwait 30\nscreens\n"
			+"answer 15522 i:440 i:4541 l:4102444800000\nwait 30\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Contains("activityReturnFactory",screens[0]);
		Assert.Contains("text=\"room1\"",re[0]);
		Assert.Contains("activityReturnFactory",screens[1]);
		Assert.DoesNotContain("activityReturnFactory",screens[2]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Treasure hunt: the server's player data has hunt 60066 running (progress 20 of 10+10+10) and its event open;
	/// on the next start the login pop (WinPop type 48) opens the hunt for this player only.
	/// </summary>
	[Fact]
	public void TreasureHuntEventFromTheServersDataPopsOnTheNextStart()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsCollectEventsOnlineTests-"+Guid.NewGuid().ToString("N"));
		start(f,"wait 10\nclick bottom_Button\nwait 150\nhunt 60066\npause\n");
		string[] re=start(f,"wait 10\nclick bottom_Button\nwait 60\nonline\nwait 1800\nscreens\nlook activityTreasureHunt\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Contains("activityTreasureHunt",screens[0]);
		Assert.Contains("bottom_Scroll_skins/g1/normal_count text=\"x1\"",re[0]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>The start (start/Start.cs) fed a script; loaded by JobsCollectEventsOnlineTests into a context of its own.</summary>
public static class JobsCollectEventsOnlineRun
{
	/// <summary>
	/// The start fed the script's lines: the player's commands, and beside them "online" (the player online, as when
	/// the server is reached), "pause" (the player leaves the app, which saves), "encore IDS" (the server's player data
	/// of the return-encore part: no encore running, the pre-sale events IDS once opened; read as the player's data is
	/// read), "hunt F" (the server's player data: treasure hunt F running at progress 20, its event F open) and "answer ID VALUES" (the server's answer, written and run as
	/// BoardGamesRun.answer does). Returns what it printed and the errors logged.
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
			if(line=="pause")
				GameC.main.applicationPause(true);
			else if(line=="online")
				GameC.player.system.setOnline(true);
			else if(line.StartsWith("encore "))
			{
				string[] ids=line.Substring(7).Split(',');
				BytesWriteStream w=new BytesWriteStream();
				w.writeLen(0);
				w.writeLen(ids.Length);

				foreach(string id in ids)
				{
					w.writeInt(int.Parse(id));
				}

				HGameC.player.activityReturnEncore.getHPartData().readBytesSimple(new BytesReadStream(w.getByteArray()));
			}
			else if(line.StartsWith("hunt "))
			{
				int f=int.Parse(line.Substring(5));
				TreasureHunt2PartData h=new TreasureHunt2PartData();
				h.initDefault();
				TreasureHuntData one=new TreasureHuntData();
				one.initDefault();
				one.taskProcess=20;
				h.huntData.put(f,one);
				AchievementData running=new AchievementData();
				running.id=f;
				running.task=new TaskData();
				running.task.id=f;
				running.task.num=20;
				h.runningDataMap.put(f,running);
				BytesWriteStream w=new BytesWriteStream();
				h.writeBytesSimple(w);
				HGameC.player.treasureHunt2.getHPartData().readBytesSimple(new BytesReadStream(w.getByteArray()));

				FunEventGroupPartData e=new FunEventGroupPartData();
				w=new BytesWriteStream();
				HGameC.player.funEventGroup.getHPartData().writeBytesSimple(w);
				e.readBytesSimple(new BytesReadStream(w.getByteArray()));
				FunEventGroupItemData ev=new FunEventGroupItemData();
				ev.initDefault();
				ev.id=f;
				ev.isOpen=true;
				ev.startTime=DateControl.getTimeMillis();
				e.eventRunning.put(f,ev);
				w=new BytesWriteStream();
				e.writeBytesSimple(w);
				HGameC.player.funEventGroup.getHPartData().readBytesSimple(new BytesReadStream(w.getByteArray()));
			}
			else if(line.StartsWith("answer "))
				BoardGamesRun.answer(output,line.Substring(7).Split(' '));
			else
				Start.command(line);
		}

		return new[]{output.ToString(),string.Join("\n",errors)};
	}
}

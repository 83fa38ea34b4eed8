using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The card mini games and competitions, the parts that need the server: each run from the start as a
/// player runs it (a fresh save folder, the start fed the player's commands from the login screen, in a context of
/// its own), the player online as when the server is reached, and the server's answers read from bytes through the
/// game's own reading and run.
/// </summary>
public class JobsMiniGamesOnlineTests
{
	/// <summary>From the login screen to the hall, its activity entries shown.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1300\n";

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsMiniGamesOnlineTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Escape: online, its hall entry opens the escape window at its join view with the join reward; the join starts
	/// the run, whose path (its stops start, end: one level) shows the final reward at its end; its level, played from
	/// the window's play button, shows the escape panel in the level; won, the entry opens the window again, where the
	/// player walks to the path's end (a robot falls at the start's die point), the level count reaches 1/1 and the
	/// reward is asked of the server, whose answer shows the escape's reward screen.
	/// </summary>
	[Fact]
	public void EscapeJoinedOnlineIsPlayedAndItsRewardShown()
	{
		string[] re=JobsBoardGamesTests.start(folder(),toHall+"online\nentry activity_escape\nwait 30\nscreens\nlook escape\nclick Button_join\nwait 300\nlook escape\n"
			+"click Button_start/Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\n"
			+"click Button_receive\nwait 400\nentry activity_escape\nwait 150\nlook escape\nanswer 15642 i:795 i:5 i:1 L:79501\nwait 300\nscreens\nlook escapeReward\n","JobsMiniGamesOnlineRun");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Matches("escape ",screens[0]);
		Assert.Contains("escapeJoinView/Button_join [tap]",re[0]);
		Assert.Contains("escapeJoinView/item_prefab(Clone)/downText text=\"x100\"",re[0]);
		Assert.Contains("escapeUI(Clone)/Text_lv text=\"0/1\"",re[0]);
		Assert.Contains("escapeUI(Clone)/gameRoot/way_1/end/finalRewardNum text=\"1000\"",re[0]);
		Assert.Matches("gameInner .*endGame .*gameInnerEscape",screens[1]);
		Assert.Contains("escapeUI(Clone)/Text_lv text=\"1/1\"",re[0]);
		Assert.Contains("escapeUI(Clone)/gameRoot/way_1/start/escapeWayItem(Clone)/text_oneDes text=\"Pubg_pass\"",re[0]);
		Assert.Matches("escape escapeReward",screens[2]);
		Assert.Contains("escapeRewardUI(Clone)/nextBtn [tap]",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Sub Klondike: the server names the player's ad campaign (its answer), whose keyword row picks sub game 943; on
	/// the next start the first hall after login enters the campaign play hall, which deals the sub game's level 1. Its
	/// close asks to confirm; the game ended, the sub-game level screen opens, its level stops (its prefab's view:
	/// pageView_1 with point1, point2) showing level 1 still to play.
	/// </summary>
	[Fact]
	public void SubKlondikeOpensFromTheCampaignTheServerNames()
	{
		string f=folder();
		JobsBoardGamesTests.start(f,toHall+"online\nanswer 15428 s:klondike s:x\nwait 30\npause\n","JobsMiniGamesOnlineRun");
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 300\nscreens\nlook subKlondikeInner\nclick subKlondikeInnerUI(Clone)/Button_close\nwait 30\nscreens\nlook subGameExitConfirm\nclick Button_end\nwait 300\nscreens\nlook subGameEnterLevel\n","JobsMiniGamesOnlineRun");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Equal("screens: subKlondikeInner subKlondikeMask",screens[0]);
		Assert.Contains("subKlondikeInnerUI(Clone)/tableau/Image6/CardNodeRoot(Clone) [tap]",re[0]);
		Assert.Equal("screens: subKlondikeInner subGameExitConfirm subKlondikeMask",screens[1]);
		Assert.Contains("subGameExitConfirmUI(Clone)/Button_end [tap] text=\"EndGame\"",re[0]);
		Assert.Equal("screens: subGameEnterLevel",screens[2]);
		Assert.Contains("subGameEnterLevelUI(Clone)/content/pageView_1/point1/Button_level [tap]\n",re[0]);
		Assert.Contains("subGameEnterLevelUI(Clone)/Text_collect text=\"0/2\"",re[0]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>The start (start/Start.cs) fed a script; loaded by JobsMiniGamesOnlineTests into a context of its own.</summary>
public static class JobsMiniGamesOnlineRun
{
	/// <summary>
	/// The start fed the script's lines: the player's commands, and beside them "entry ICON" (taps the hall's activity
	/// entry that shows the icon), "online" (the player online, as when the server is reached) and "pause" (the
	/// player leaves the app, which saves), "answer ID VALUES"
	/// (the server's answer with message id ID, its fields written in order: i:int, b:bool (0/1), l:long, L:list of
	/// ints (comma separated), s:string; read and run as BaseServer.onReceive runs it). Returns what it printed and the errors
	/// logged.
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
			if(line.StartsWith("entry "))
				BoardGamesRun.entry(output,line.Substring(6));
			else if(line=="pause")
				GameC.main.applicationPause(true);
			else if(line=="online")
				GameC.player.system.setOnline(true);
			else if(line.StartsWith("answer "))
				answer(line.Substring(7).Split(' '));
			else
				Start.command(line);
		}

		return new[]{output.ToString(),string.Join("\n",errors)};
	}

	/// <summary>The server's answer: message id, then its fields in the object as the response reads them.</summary>
	static void answer(string[] a)
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(int.Parse(a[0]));
		int pos=w.startWriteObj();

		for(int i=1;i<a.Length;++i)
		{
			string v=a[i].Substring(2);

			switch(a[i][0])
			{
				case 'i': w.writeInt(int.Parse(v)); break;
				case 'b': w.writeBoolean(v=="1"); break;
				case 'l': w.writeLong(long.Parse(v)); break;
				case 's': w.writeUTF(v); break;
				case 'L':
				{
					string[] xs=v.Length==0 ? new string[0] : v.Split(',');
					w.writeLen(xs.Length);

					foreach(string x in xs)
					{
						w.writeInt(int.Parse(x));
					}
				}
					break;
			}
		}

		w.endWriteObj(pos);
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}
}

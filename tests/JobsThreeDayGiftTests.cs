using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>The three-day gift: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsThreeDayGiftTests
{
	/// <summary>
	/// The three-day gift (threeDay): the server's player data has its event slot ("event": its function,
	/// BattlePassLevelKeep); on the next start the login pop (WinPop type 62) makes its part's data and level 1 won
	/// counts a win (stage 1 reached); on the third start, after the last-win pop and its reward, the login pop opens it
	/// with its time left and its play button, which leads to the level screen. Its stages sit in the view's four slots
	/// (three stages: the third slot hidden); the stage reached gives its reward (100 coins) in awesomeItem over it, and
	/// the next stage's reward shows.
	/// </summary>
	[Fact]
	public void ALevelWonWhileTheThreeDayEventRunsPopsTheThreeDayGiftOnTheNextStart()
	{
		string f=Path.Combine(Path.GetTempPath(),"JobsThreeDayGiftTests-"+Guid.NewGuid().ToString("N"));
		JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 150\nevent 60030\npause\n","ThreeDayRun");
		string[] re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 300\nscreens\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick endGameUI(Clone)/Button_receive\nwait 300\npause\n","ThreeDayRun");
		Assert.Equal("",re[1]);
		Assert.DoesNotMatch("screens: .*threeDay",re[0]);

		re=JobsBoardGamesTests.start(f,"wait 10\nclick bottom_Button\nwait 1600\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\n"
			+"click continuousChallengeUI(Clone)/Button_close\nwait 100\nscreens\nlook threeDay\nclick awesomeItemUI(Clone)/Button_receive\nwait 30\n"
			+"look commonColumn\nclick Button_level\nwait 30\nscreens\n","ThreeDayRun");
		Assert.Matches("screens: .*awesomeItem.* threeDay",re[0]);
		Assert.Matches("threeDayUI\\(Clone\\)/node_time/Text_time text=\"19d 23:",re[0]);
		Assert.Contains("threeDayUI(Clone)/Button_level [tap] text=\"Play\"",re[0]);
		Assert.Contains("threeDayUI(Clone)/itemCommon0/upText text=\"x1000\"",re[0]);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"700\"",re[0]);
		Assert.Matches("tapped .*threeDayUI\\(Clone\\)/Button_level\nscreens: (?!.*threeDay).*enterLevel",re[0]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>BoardGamesRun.commands with the lines of the server's player data; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class ThreeDayRun
{
	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "pause" (the player leaves the app, which saves), "event F"
	/// (the server's player data: fun event F open from now), "preevent F" (fun event F known, not yet open) and
	/// "logins N" (the server's count of days played), read as the player's data is read.
	/// </summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line=="pause")
				GameC.main.applicationPause(true);
			else if(line.StartsWith("event "))
				funEvent(int.Parse(line.Substring(6)),true);
			else if(line.StartsWith("preevent "))
				funEvent(int.Parse(line.Substring(9)),false);
			else if(line.StartsWith("logins "))
			{
				BytesWriteStream w=new BytesWriteStream();
				HGameC.player.hsystem.getHPartData().writeBytesSimple(w);
				HSystemPartData s=new HSystemPartData();
				s.readBytesSimple(new BytesReadStream(w.getByteArray()));
				s.totalLogin=int.Parse(line.Substring(7));
				w=new BytesWriteStream();
				s.writeBytesSimple(w);
				HGameC.player.hsystem.getHPartData().readBytesSimple(new BytesReadStream(w.getByteArray()));
			}
			else
				return false;

			return true;
		};

		return BoardGamesRun.commands(script);
	}

	/// <summary>Puts fun event f, started now, into the player's event data as the server's data would.</summary>
	static void funEvent(int f,bool open)
	{
		BytesWriteStream w=new BytesWriteStream();
		HGameC.player.funEventGroup.getHPartData().writeBytesSimple(w);
		FunEventGroupPartData e=new FunEventGroupPartData();
		e.readBytesSimple(new BytesReadStream(w.getByteArray()));
		FunEventGroupItemData ev=new FunEventGroupItemData();
		ev.initDefault();
		ev.id=f;
		ev.isOpen=open;
		ev.startTime=DateControl.getTimeMillis();
		e.eventRunning.put(f,ev);
		w=new BytesWriteStream();
		e.writeBytesSimple(w);
		HGameC.player.funEventGroup.getHPartData().readBytesSimple(new BytesReadStream(w.getByteArray()));
	}
}

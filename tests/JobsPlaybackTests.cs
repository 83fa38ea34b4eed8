using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>A played level watched back, from the settings tab, with the server's answers.</summary>
public class JobsPlaybackTests
{
	/// <summary>
	/// Level 1 is won (its record kept); the server makes the player a card playback tester (gmType 2), so the settings
	/// tab shows the card playback row, which opens the search; the server's list holds the level's record, which,
	/// chosen, is played back in the level to its end. The record keeps the real time between taps and the playback waits it
	/// out in frames: the taps on the cards are a second apart, as 30 frames are on a device, so each card's turn has ended
	/// when the next tap is played back, and the end screen's receive comes two seconds after the win, when it is shown.
	/// </summary>
	[Fact]
	public void ALevelWonIsWatchedBackFromTheSettingsTab()
	{
		string[] re=JobsBoardGamesTests.start(Path.Combine(Path.GetTempPath(),"JobsPlaybackTests-"+Guid.NewGuid().ToString("N")),
			"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nsleep 1000\n"
			+"click Desktop/1\nwait 30\nsleep 1000\nclick Desktop/3\nwait 300\nsleep 2000\nclick endGameUI(Clone)/Button_receive\nwait 300\n"
			+"answer 15399 i:2\nclick Button_open\nwait 30\nclick tabRoot/tab3\nwait 10\nlook functionGroup\nclick cardPlayback_btn\nwait 30\nscreens\n"
			+"type InputField 1\nclick Button_search\nrecords\nwait 10\nlook cardOuterPlayback\nclick g0/Button\nrecord\nwait 120\nscreens\nlook cardInnerPlayback\nwait 300\nscreens\n","PlaybackRun");

		Assert.Equal("",re[1]);
		Assert.Contains("HFunctionGroupSetCommonUILogic/cardPlayback_btn [tap]",re[0]);
		Assert.Matches("tapped .*cardPlayback_btn\nscreens: .*cardOuterPlayback",re[0]);
		Assert.Contains("cardOuterPlaybackUI(Clone)/scroll/g0/Text_name text=\"Level:1, endState:",re[0]);
		string played=re[0].Substring(re[0].IndexOf("answer ReGetCardRecordInfoResponse"));
		Assert.Matches("^[^\n]*\nscreens: .*cardInnerPlayback gameInnerPlayback",played);
		Assert.Matches("Text_curComman text=\"当前命令：[1-9]",played);
		Assert.Matches("screens: gameOuter (?!.*Playback)[^\n]*\n$",played);
	}
}

/// <summary>BoardGamesRun.commands with the server's answers that hold the level's record; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class PlaybackRun
{
	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "records" (the server's record list: the record the last
	/// level played sent, as the game wrote it) and "record" (the server's answer with that record itself).
	/// </summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line=="records")
				answer(output,ReGetCardRecordListResponse.dataID,true);
			else if(line=="record")
				answer(output,ReGetCardRecordInfoResponse.dataID,false);
			else
				return false;

			return true;
		};

		return BoardGamesRun.commands(script);
	}

	/// <summary>The server's answer id holding the kept record (in a list of one, or alone), read and run as BaseServer.onReceive runs it.</summary>
	static void answer(StringWriter output,int id,bool list)
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(id);
		int pos=w.startWriteObj();
		if(list)
			w.writeLen(1);
		w.writeDataFullNotNull(HGameC.cardRecord.GetSerialization);
		w.endWriteObj(pos);
		BoardGamesRun.run(output,w);
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The card mini games and competitions, each run from the start as a player runs it: a fresh save
/// folder, the start fed the player's commands from the login screen, in a context of its own (fresh static state,
/// as a new process).
/// </summary>
public class JobsMiniGamesTests
{
	/// <summary>From the login screen to the hall, its activity entries shown.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1300\n";

	/// <summary>The start fed input with its saves in folder; what it printed, then the errors logged.</summary>
	static string[] start(string folder,string input)
	{
		return start(folder,input,null,"");
	}

	/// <summary>
	/// The start fed input, then the commands after, the server's answer (as BaseServer.onReceive takes it: message id,
	/// then the object) run at their line "answer"; what it printed, then the errors logged.
	/// </summary>
	static string[] start(string folder,string input,byte[] answer,string after)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsMiniGamesTests).Assembly.Location);
			return (string[])self.GetType("MiniGamesRun").GetMethod("commands").Invoke(null,new object[]{input,answer,after});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>A server answer: its message id, then its fields as write gives them.</summary>
	static byte[] answer(int dataID,Action<BytesWriteStream> write)
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(dataID);
		int pos=w.startWriteObj();
		write(w);
		w.endWriteObj(pos);
		return w.getByteArray();
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsMiniGamesTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Klondike: the activity's window opens from its hall entry; a free deal; the stock drawn,
	/// then undone with the undo prop bought (for nothing) and used; the game left by quitting it.
	/// </summary>
	[Fact]
	public void KlondikeIsDealtTheStockDrawnAndTheDrawUndone()
	{
		string[] re=start(folder(),toHall,null,"entry activity_klondike\nwait 30\nscreens\nclick Button_letsgo\nwait 60\nscreens\nclick Scroll_info/g0/Button_close\n"
			+"click stock/Image0/CardNodeRoot(Clone)\nwait 30\nlook klondikeInner\nclick Button_back/Button\nwait 5\nclick Button_back/Button\nwait 30\nlook klondikeInner\n"
			+"click klondikeInnerUI(Clone)/Button_close\nclick Button_quit_quit\nwait 60\nscreens\n");
		string[] looks=re[0].Split("UIRoot/klondikeInnerUI(Clone):\n");

		Assert.Matches("screens: .*klondike ",re[0]);
		Assert.Matches("screens: .*klondikeInner",re[0]);
		Assert.Contains("waste/Image0/CardNodeRoot(Clone) [tap]",looks[1]);
		Assert.DoesNotContain("waste/Image0/CardNodeRoot(Clone) [tap]",looks[2]);
		Assert.Matches("screens: (?!.*klondikeInner).*klondike",looks[2]);
		Assert.Equal("",re[1]);
	}

	/// <summary>A Klondike game left by closing the game is dealt again as it was on the next start.</summary>
	[Fact]
	public void AKlondikeGameLeftIsRestoredOnTheNextStart()
	{
		string dir=folder();
		string[] first=start(dir,toHall,null,"entry activity_klondike\nwait 30\nclick Button_letsgo\nwait 60\nclick stock/Image0/CardNodeRoot(Clone)\nwait 30\nlook klondikeInner\nquit\n");
		string[] second=start(dir,toHall+"screens\nlook klondikeInner\n");
		string cards(string output)
		{
			return string.Join("\n",Array.FindAll(output.Split('\n'),l=>l.StartsWith("  ") && l.Contains("CardNodeRoot")));
		}

		Assert.Matches("screens: .*klondikeInner",second[0]);
		Assert.NotEmpty(cards(first[0]));
		Assert.Equal(cards(first[0]),cards(second[0]));
		Assert.Equal("",second[1]);
	}

	/// <summary>
	/// A Klondike game left with every card face up (all but the kings collected) is dealt again on the next start and
	/// completes by itself: the game is won, its points paid in gold and the rewards shown; the points are still there on
	/// the start after.
	/// </summary>
	[Fact]
	public void AKlondikeGameWithEveryCardFaceUpCompletesByItselfAndIsWon()
	{
		string dir=folder();
		start(dir,toHall,null,"entry activity_klondike\nwait 30\nclick Button_letsgo\nwait 60\nrecord klondike all face up\nwait 30\nquit\n");
		string[] re=start(dir,toHall+"screens\nlook commonColumn\nclick Button_receive\nwait 30\nquit\n");
		string[] again=start(dir,toHall,null,"entry activity_klondike\nwait 30\nlook klondike\n");

		Assert.Matches("screens: .*klondikeAwesome",re[0]);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"40\"",re[0]);
		//the points kept: the window shows them on the next start
		Assert.Contains("klondikeUI(Clone)/Text_score text=\"40\"",again[0]);
	}

	/// <summary>
	/// PK: the activity's window opens from its hall entry, not joined; offline the join is not
	/// sent; the server's answer to a join starts the round against the robot (its time and the play button shown).
	/// </summary>
	[Fact]
	public void PkOpensFromTheHallAndTheJoinAnswerStartsTheRound()
	{
		long end=DateTime.UtcNow.Ticks/TimeSpan.TicksPerMillisecond-DateTime.UnixEpoch.Ticks/TimeSpan.TicksPerMillisecond+600000L;
		string[] re=start(folder(),toHall,
			answer(PkJoinResultResponse.dataID,w=>{w.writeInt(PkMainId.id);w.writeInt(1);w.writeInt(1);w.writeInt(1);w.writeLong(end);}),
			"entry activity_pk\nwait 30\nscreens\nlook pk\nclick pkUI(Clone)/Button_join\nwait 10\nanswer\nwait 200\nlook pk\n");
		string[] looks=re[0].Split("UIRoot/pkUI(Clone):\n");

		Assert.Matches("screens: .*pk ",re[0]);
		Assert.Contains("Button_join [tap]",looks[1]);
		Assert.Contains("Button_PlayText text=\"Play\"",looks[2]);
		Assert.Matches("battleTime text=\"00:(09|10):",looks[2]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The level competition: its entry in the hall opens its window, which needs the server: offline it closes at once.
	/// </summary>
	[Fact]
	public void TheLevelCompetitionOpensFromItsEntryAndOfflineCloses()
	{
		string[] re=start(folder(),toHall,null,"entry activity_emigratedCompetition\nwait 30\nscreens\n");

		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button",re[0]);
		Assert.DoesNotMatch("screens: .*emigratedCompetition",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Escape: its hall entry needs the server (the escape window opens only online): offline the entry shows the
	/// offline alert and no escape window.
	/// </summary>
	[Fact]
	public void EscapeEntryOfflineShowsTheOfflineAlert()
	{
		string[] re=start(folder(),toHall,null,"entry activity_escape\nwait 30\nscreens\nlook error\n");

		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button",re[0]);
		Assert.Matches("screens: (?!.*escape).*error",re[0]);
		Assert.Contains("errorUI(Clone)/Text_title text=\"Break_net_title\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Excavate: the treasure dig opens from its hall entry, the dig's cells and its energy shown; a cell dug sends the
	/// dig to the server (offline not sent); the dig's rewards and its dollars are shown on their screen; the maze opens
	/// from its entry; the map needs the server's round data: offline its entry opens nothing.
	/// </summary>
	[Fact]
	public void ExcavateShowsTheDigAndTheMazeAndTheMapWaitsForTheServer()
	{
		string[] re=start(folder(),toHall,null,"entry activity_excavateReward\nwait 30\nscreens\nlook excavateReward\nclick excavateRewardUI(Clone)/gameRoot/excavateItem_1/btn\nwait 30\n"
			+"click excavateRewardUI(Clone)/rewardShowBtn\nwait 30\nscreens\nclick excavateRewardShowUI(Clone)/Button_close\nwait 30\nclick excavateRewardUI(Clone)/dollarBtn\nwait 30\nlook excavateRewardShow\n"
			+"click excavateRewardShowUI(Clone)/Button_close\nclick excavateRewardUI(Clone)/btn_close\nwait 30\nentry activity_excavateMaze\nwait 30\nscreens\nentry activity_excavateMap\nwait 30\nscreens\n");
		string[] screens=Array.FindAll(re[0].Split('\n'),l=>l.StartsWith("screens: "));

		Assert.Matches("excavateReward ",screens[0]);
		Assert.Contains("excavateRewardUI(Clone)/gameRoot/excavateItem_30/btn [tap]",re[0]);
		Assert.Contains("tapped UIRoot/excavateRewardUI(Clone)/gameRoot/excavateItem_1/btn",re[0]);
		Assert.Matches("excavateRewardShow ",screens[1]);
		Assert.Contains("excavateRewardShowUI(Clone)/dollarNum text=\"$0\"",re[0]);
		Assert.Matches("excavateMaze ",screens[2]);
		Assert.DoesNotMatch("excavateMap",screens[3]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>The start (start/Start.cs) fed the player's commands; loaded by JobsMiniGamesTests into a context of its own.</summary>
public static class MiniGamesRun
{
	/// <summary>
	/// The start with the commands given, then the commands after (an entry tapped by its icon; at "answer" the server's
	/// answer read and run as BaseServer.onReceive runs it); what it printed, and the errors logged.
	/// </summary>
	public static string[] commands(string input,byte[] answer,string after)
	{
		List<string> errors=new List<string>();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				errors.Add(text);
		};

		StringWriter output=new StringWriter();
		Start.run(new StringReader(input),output,Time.frameCount+1,true);

		foreach(string line in after.Split('\n'))
		{
			if(line=="answer")
			{
				BytesReadStream r=new BytesReadStream(answer);
				BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
				response.readFromStream(r);
				response.run();
			}
			else if(line.StartsWith("entry "))
				BoardGamesRun.entry(output,line.Substring(6));
			else if(line=="record klondike all face up")
				allFaceUp();
			else
				Start.command(line);
		}

		return new[]{output.ToString(),string.Join("\n",errors)};
	}

	/// <summary>
	/// Records, as a move of the game does, a Klondike game with every card face up: each suit's ace to queen on its
	/// foundation, the four kings on the tableau.
	/// </summary>
	static void allFaceUp()
	{
		Klondike.KlondikeRestoreMemento memento=new Klondike.KlondikeRestoreMemento();
		memento.TimeStamp=DateControl.getTimeMillis();
		memento.Stock=new List<int>();
		memento.Waste=new List<int>();
		memento.Tableau=new List<List<int>>();
		memento.Foundation=new List<List<int>>();

		for(int i=0;i<7;++i)
		{
			//a face-up card is stored as its id+52
			memento.Tableau.Add(i<4 ? new List<int>{52+i*13+12} : new List<int>());

			if(i<4)
				memento.Foundation.Add(new List<int>(System.Linq.Enumerable.Range(52+i*13,12)));
		}

		Klondike.KlondikeRestoreControl.Instance.RecordOperate(memento);
	}
}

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
/// The board and puzzle mini games, each run from the start as a player runs it: a fresh save folder, the
/// start fed the player's commands from the login screen, in a context of its own (fresh static state, as a new
/// process). Where a game needs the server, its answer is read from bytes through the game's own reading and run, as
/// the server object runs what it receives, with the player online.
/// </summary>
public class JobsBoardGamesTests
{
	/// <summary>Loads the game, the stand-ins and this assembly afresh; the rest is shared.</summary>
	internal class StartContext:AssemblyLoadContext
	{
		protected override Assembly Load(AssemblyName name)
		{
			if(name.Name!="Program" && name.Name!="Stubs" && name.Name!="Start" && name.Name!=typeof(JobsBoardGamesTests).Assembly.GetName().Name)
				return null;

			return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory,name.Name+".dll"));
		}
	}

	/// <summary>From the login screen to the hall, its activities' entries slid in one by one.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1500\n";

	/// <summary>The start fed the script (see BoardGamesRun.commands, or the runner's) with its saves in folder; what it printed, then the errors logged.</summary>
	internal static string[] start(string folder,string script,string runner="BoardGamesRun")
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new StartContext().LoadFromAssemblyPath(typeof(JobsBoardGamesTests).Assembly.Location);
			return (string[])self.GetType(runner).GetMethod("commands").Invoke(null,new object[]{script});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsBoardGamesTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Match three (the multi-core game): the level screen from the hall turns to it, its board is played by taps on
	/// its tiles, three alike are cleared and the level won; the end screen's receive goes back to the hall with the
	/// level's star; a second start opens the level screen in the same game at its next level. A tile tap within 300 ms of
	/// real time of the last is not taken (ThreeClearMainGameControl._propTimePassData): the taps are that far apart.
	/// </summary>
	[Fact]
	public void MatchThreeIsPlayedFromTheLevelScreenByTapsAndItsWinIsKept()
	{
		string dir=folder();
		const string play="click Level_root_Button_play\nwait 30\nclick Button_multiCore\nwait 60\nclick EnterLevelMultiCore/Button_play\nwait 200\n";
		string[] re=start(dir,toHall+"wait 300\nclick notifyUI(Clone)/Button_close\n"+play+"look threeClearMain\nclick layer1(Clone)/1/Button_item\nwait 30\nsleep 300\nclick layer1(Clone)/2/Button_item\nwait 30\n"
			+"look threeClearMain\nsleep 300\nclick layer1(Clone)/3/Button_item\nwait 300\nscreens\nclick Button_receive\nwait 300\nscreens\nlook commonColumn\n");
		string[] looks=re[0].Split("UIRoot/threeClearMainUI(Clone):\n");

		Assert.Contains("layer1(Clone)/3/Image_item image=threeClear_item_1",looks[1]);
		Assert.Contains("selectArea/2/Image_item image=threeClear_item_1",looks[2]);
		Assert.Matches("screens: .*endGame threeClearMain",re[0]);
		Assert.Matches("screens: gameOuter ",after(re[0],"tapped UIRoot/endGameUI(Clone)/Button_receive"));
		Assert.Contains("Node_star_Text_num text=\"1\"",re[0]);
		Assert.Equal("",re[1]);

		string[] second=start(dir,toHall+"click Level_root_Button_play\nwait 30\nlook enterLevel\n");

		Assert.Contains("EnterLevelMultiCore/Button_play [tap]",second[0]);
		Assert.Equal("",second[1]);
	}

	/// <summary>
	/// Fishing: its window opens from its hall entry with its gift offer; the pictures show the
	/// groups and a group's reward, the stage button its stages; offline a cast ends at the net alert. With the
	/// server: no hooks opens the exchange, whose answer shows the hooks got; a catch's answer adds its score, and on
	/// the next opening the full stage's reward is claimed and its answer moves the bar on to the next stage.
	/// </summary>
	[Fact]
	public void FishingOpensFromTheHallItsCatchScoresAndItsStageRewardIsClaimed()
	{
		string[] re=start(folder(),toHall+"entry activity_fish\nwait 30\nscreens\nclick fishRewardUI(Clone)/Button_close\nwait 10\nclick picBtn\nwait 20\nlook fishPic\n"
			+"click fishPicGroup1/reward\nwait 10\nlook itemTips\nclick itemTips/bg\nclick fishPicUI(Clone)/Button_close\nclick rewardEnd\nwait 20\nscreens\nclick backbtn\n"
			+"click playBtn\nwait 10\nscreens\nclick Button_reconnect\n"
			+"online\nclick playBtn\nwait 30\nlook fishExchange\nclick exchangebtn\nwait 10\nanswer 15721 i:997 i:1\nwait 30\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\n"
			+"answer 15718 i:997 b:1 i:120 L:1\nwait 60\nclick newShowBG\nwait 100\nclick fishUI(Clone)/Button_close\nwait 30\nentry activity_fish\nwait 60\nlook fish\n"
			+"answer 15720 i:997 L:99701\nwait 150\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 60\nlook fish\n");

		Assert.Matches("screens: .*fish fishReward",re[0]);
		Assert.Contains("fishPicGroup4/title text=\"Fish_group_4\"",re[0]);
		Assert.Contains("itemTips/sScrollView/g0/upText text=\"x300\"",re[0]);
		Assert.Matches("screens: .*fish fishStage",re[0]);
		Assert.Matches("screens: .*error .*fish\n",after(re[0],"tapped UIRoot/fishUI(Clone)/playBtn"+"\n"+"screens"));
		Assert.Contains("exchangecount text=\"X5\"",re[0]);
		Assert.Matches("screens: .*awesomeItem .*fishExchange",after(re[0],"answer FishingConvertResultResponse"));
		Assert.Contains("sldierCount text=\"120/100\"",after(re[0],"answer FishingGainResultResponse"));
		Assert.Contains("sldierCount text=\"20/200\"",after(re[0],"answer FishingGotStageRewardResultResponse"));
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Slots: the hall shows its entry; offline its window closes at once. With the server and tickets: a spin's answer
	/// pays its prize and adds its points to the bar, and the points' first reward, claimed, shows what it gives.
	/// </summary>
	[Fact]
	public void SlotsSpinPaysAndTheirPointsRewardIsClaimed()
	{
		string[] re=start(folder(),toHall+"entry activity_slot\nwait 30\nscreens\n"
			+"online\ncurrency 22 10\nentry activity_slot\nwait 60\nlook slot\nclick Button_dice\nwait 10\nanswer 15470 D:1,100 l:12\nwait 300\nlook slot\n"
			+"answer 15538 i:0\nwait 30\nscreens\n");

		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: (?!.*slot)",re[0]);
		Assert.Contains("Text_ticket text=\"10\"",re[0]);
		Assert.Contains("Text_Integral text=\"12\"",after(re[0],"answer ReTiggerSlotSpinResponse"));
		Assert.Matches("screens: .*awesomeItem .*slot",after(re[0],"answer ReReceiveTriggerSlotRewardResponse"));
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Bingo: the hall shows its entry; offline it ends at the net alert. With the server: the card offers its answer
	/// names are shown, one is chosen (its buy sent), the server's card lets the machine spin, and the drawn number's
	/// answer shows its ball.
	/// </summary>
	[Fact]
	public void BingoCardIsChosenAndTheMachineDrawsANumber()
	{
		string[] re=start(folder(),toHall+"entry activity_bingo\nwait 30\nscreens\nclick Button_reconnect\n"
			+"online\ncurrency 45 5\nanswer 15335 i:84301 L:84301 b:0\nanswer 15335 i:84302 L:84302 b:0\nentry activity_bingo\nwait 60\nlook bingo\n"
			+"click bingoChooseItem/Button_choose\nwait 30\nanswer 15648 i:843 n:1 G:1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25\nwait 60\n"
			+"click Button_spin\nwait 30\nanswer 15647 i:843 i:7\nwait 200\nlook bingo\n");

		Assert.Matches("activityScroll/g[0-9]+/Button\nscreens: .*error",re[0]);
		Assert.Contains("bingoChooseItem/Text_cost text=\"Bingo_free\"",re[0]);
		Assert.Contains("Text_spinCost text=\"x1\"",after(re[0],"answer BingoRefreshCardResponse"));
		Assert.Contains("bingoBallItem(Clone)/Text_num text=\"7\"",after(re[0],"answer BingoLotteryMachineResultResponse"));
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Monopoly: the hall shows its entry; offline its window closes at once. With the server and tokens: the window
	/// asks for its board and the answer's board shows its tiles; a roll of the dice spends a token and the answer
	/// moves the player on, showing the roll's result.
	/// </summary>
	[Fact]
	public void MonopolyBoardIsLaidAndTheDiceRolled()
	{
		string[] re=start(folder(),toHall+"entry activity_monopoly\nwait 30\nscreens\n"
			+"online\ncurrency 21 5\nentry activity_monopoly\nwait 60\n"
			+"answer 15468 n:3 O:MillionaireCubeData;x=0;y=0;modelType=1;funcType=1 O:MillionaireCubeData;x=1;y=0;modelType=1;funcType=1 O:MillionaireCubeData;x=2;y=0;modelType=1;funcType=1 i:1\n"
			+"wait 60\nlook monopoly\nclick Button_dice\nwait 30\nanswer 15467 i:2 L:2 O:MonoplyData;position=2;accPoints=10;currTaskId=1\nwait 300\nlook monopoly\n");

		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: (?!.*monopoly)",re[0]);
		Assert.Contains("Map/1/Image_2 image=monopoly_grid_1",after(re[0],"answer ReMonoplyPathResponse"));
		Assert.Contains("Text_ticket text=\"5\"",after(re[0],"answer ReMonoplyPathResponse"));
		Assert.Contains("Text_ticket text=\"4\"",after(re[0],"answer ReThrowDiceNewResponse"));
		Assert.Contains("Text_dice_result text=\"Millionaire_forward\"",after(re[0],"answer ReThrowDiceNewResponse"));
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// Jewel merge: the hall shows its entry; offline its window closes at once; with the server it opens on its
	/// first ornament, with its bag, automatic merge and conversion buttons.
	/// </summary>
	[Fact]
	public void JewelMergeOpensOnItsFirstOrnament()
	{
		string[] re=start(folder(),toHall+"entry activity_jewelMerge\nwait 30\nscreens\nonline\nentry activity_jewelMerge\nwait 60\nscreens\nlook jewelMerge\n");

		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: (?!.*jewelMerge)",re[0]);
		Assert.Matches("screens: .*jewelMerge",re[0]);
		Assert.Contains("Text_ornamentIndex text=\"1\"",re[0]);
		Assert.Contains("Text_auto text=\"GemstoneMerge_automerge\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The new monopoly (function 1003): the hall shows the entries of its two open rounds (activities 1003 and 562);
	/// offline the board closes at once from either. With the server and tokens the board is laid from its map; a
	/// roll's answer walks the player onto a chip square and its reward is shown. The only error logged is the blank
	/// start square's missing spine animation (no art here).
	/// </summary>
	[Fact]
	public void NewMonopolyEntriesCloseOfflineAndTheRollsAnswerPaysItsSquare()
	{
		string[] re=start(folder(),toHall+"entry activity_monopolyNew 1\nwait 30\nscreens\nentry activity_monopolyNew 0\nwait 30\nscreens\n"
			+"online\ncurrency 21 5\nentry activity_monopolyNew 1\nwait 60\nlook monopolyNew\nclick playBtn\nwait 30\n"
			+"answer 15723 i:1003 n:1 O:MonopolyNewStepsActionData;position=2;millionaireNewType=1 i:2 i:1\nwait 300\nscreens\n");

		Assert.Equal(2,Regex.Matches(re[0],"tapped UIRoot/gameOuterUI\\(Clone\\)/activityScroll/g[0-9]+/Button\nscreens: (?!.*monopolyNew)").Count);
		Assert.Contains("Map/map1(Clone)/bg/ImageBg_0 image=dafuwengzhujiemian_ui_icon_guang_03",re[0]);
		Assert.Matches("screens: .*awesomeItem .*monopolyNew",after(re[0],"answer ThrowBetDiceNewResultResponse"));
		Assert.DoesNotContain("Exception",re[1]);
	}

	/// <summary>
	/// The new monopoly's game 2: a roll's answer that lands on the play square (its step's argument 2) opens the fruit
	/// game; it counts down, plays out its time, and the points of the fruit hooked show on its end screen.
	/// </summary>
	[Fact]
	public void NewMonopolyPlaySquareOpensGameTwoAndItsEndShowsThePoints()
	{
		string[] re=start(folder(),toHall+"online\ncurrency 21 5\nentry activity_monopolyNew 1\nwait 60\nclick playBtn\nwait 30\n"
			+"answer 15723 i:1003 n:1 O:MonopolyNewStepsActionData;position=1;millionaireNewType=3;args=2 i:1 i:1\nwait 300\nscreens\nwait 900\nlook monopolyNewGameEnd\n");

		Assert.Matches("screens: .*monopolyNew monopolyGame2",after(re[0],"answer ThrowBetDiceNewResultResponse"));
		Assert.Matches("monopolyNewGameEndUI\\(Clone\\)/Text_game_count text=\"x[1-9][0-9]*\"",re[0]);
		Assert.DoesNotContain("Exception",re[1]);
	}

	/// <summary>
	/// The item exchange: with the server, the new monopoly board's exchange opens its shop listing its
	/// goods at their score price; with the score its buy is sent, the server's answer shows what it gives, and the shop
	/// then shows it bought (its buy button gone). The only error logged is the blank start square's missing spine animation (no art here).
	/// </summary>
	[Fact]
	public void NewMonopolyExchangeBuysWithTheScore()
	{
		string[] re=start(folder(),toHall+"online\ncurrency 3 10\nentry activity_monopolyNew\nwait 60\n"
			+"click exchange\nwait 30\nlook exchangeShop\nclick item1/btn\nwait 10\nanswer 15725 i:1003 i:1 n:1 i:1 i:1\nwait 60\nscreens\n"
			+"click awesomeItemUI(Clone)/Button_receive\nwait 60\nlook exchangeShop\n");

		Assert.Contains("g0/item1/Text_debris text=\"x10\"\n  UIRoot/exchangeShopUI(Clone)/sScroll/g0/item1/btn [tap]\ntapped",re[0]);
		Assert.Matches("answer MonopolyNewExchangeResultResponse\nscreens: .*awesomeItem .*exchangeShop",re[0]);
		Assert.EndsWith("g0/item1/Text_debris text=\"x10\"\n",re[0]);
		Assert.DoesNotContain("Exception",re[1]);
	}

	/// <summary>The part of output after the last line that starts with from.</summary>
	static string after(string output,string from)
	{
		int i=output.LastIndexOf(from,StringComparison.Ordinal);
		return i<0 ? "" : output.Substring(i);
	}
}

/// <summary>The start (start/Start.cs) fed a script; loaded by JobsBoardGamesTests into a context of its own.</summary>
public static class BoardGamesRun
{
	/// <summary>A runner's own lines (NewCompetitionRun's): true where it ran the line.</summary>
	public static Func<string,StringWriter,bool> own=(line,output)=>false;

	/// <summary>
	/// The start fed the script's lines: the player's commands, and beside them "entry ICON" (taps the hall's activity
	/// entry that shows the icon), "online" (the player online, as when the server is reached), "currency ID N" (N
	/// of the currency given, as a grant of the server) and "answer ID VALUES" (the server's answer with message id
	/// ID: its fields written in order, i:int, b:bool (0/1), l:long, s:string, L:list of ints (comma separated),
	/// D:ITEM,NUM an item data object, n:N a length, O:CLASS;FIELD=VALUE;.. a data object (an int array's or int set's values split by |), G:N1,N2,.. a bingo card of these numbers, read and run as BaseServer.onReceive runs it) and "sleep N" (N milliseconds of real time pass, as a player waits between taps; the start runs its frames without waiting). Returns what it printed and
	/// the errors logged.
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
			if(own(line,output))
				continue;
			if(line.StartsWith("entry "))
				entry(output,line.Substring(6));
			else if(line=="online")
				GameC.player.system.setOnline(true);
			else if(line.StartsWith("currency "))
				GameC.player.role.addCurrency(int.Parse(line.Split(' ')[1]),long.Parse(line.Split(' ')[2]),0);
			else if(line.StartsWith("answer "))
				answer(output,line.Substring(7).Split(' '));
			else if(line.StartsWith("sleep "))
				System.Threading.Thread.Sleep(int.Parse(line.Substring(6)));
			else
				Start.command(line);
		}

		return new[]{output.ToString(),string.Join("\n",errors)};
	}

	/// <summary>
	/// Taps the hall's activity entry that shows the icon ("ICON K": the K-th of the entries that show it, from 0). An
	/// entry's icon can come some frames late on a loaded machine, so a missing icon is looked for again, 10 frames
	/// apart, up to 300 frames. The list's order rests on countdowns read from the clock, and a cell bound again shows
	/// its old icon until the new one loads a frame later: the entry is tapped only where three looks a frame apart agree.
	/// </summary>
	public static void entry(StringWriter output,string icon)
	{
		string[] a=icon.Split(' ');
		int k=a.Length>1 ? int.Parse(a[1]) : 0;
		string cell=null;
		int same=0;
		for(int missed=0,looks=0;missed<=30 && looks<60 && same<3;looks++)
		{
			string seen=entryCell(output,a[0],k);
			same=seen!=null && seen==cell ? same+1 : (seen!=null ? 1 : 0);
			cell=seen;
			if(seen==null)
				missed++;
			if(same<3)
				Start.command(seen==null ? "wait 10" : "wait 1");
		}
		Start.command("click activityScroll/"+(cell ?? "none")+"/Button");
	}

	/// <summary>The cell (gN) of the K-th hall entry that shows the icon, as "look gameOuter" prints it (null: none).</summary>
	static string entryCell(StringWriter output,string icon,int k)
	{
		int from=output.GetStringBuilder().Length;
		Start.command("look gameOuter");
		MatchCollection ms=Regex.Matches(output.ToString().Substring(from),"activityScroll/(g[0-9]+)/Image_icon image="+icon+"\n");
		return ms.Count>k ? ms[k].Groups[1].Value : null;
	}

	/// <summary>The server's answer: message id, then its fields in the object as the response reads them.</summary>
	public static void answer(StringWriter output,string[] a)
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
				case 'D':
				{
					string[] xs=v.Split(',');
					w.writeDataFullNotNull(GameC.player.bag.createItem(int.Parse(xs[0]),int.Parse(xs[1])));
				}
					break;
				case 'G':
				{
					//a bingo card: its numbers, row by row, on a square grid
					string[] xs=v.Split(',');
					int n=(int)Math.Sqrt(xs.Length);
					BingoCardData card=new BingoCardData();
					card.initDefault();
					card.type=1;
					card.card=new BingoGridData[n][];

					for(int row=0;row<n;++row)
					{
						card.card[row]=new BingoGridData[n];

						for(int col=0;col<n;++col)
						{
							card.card[row][col]=new BingoGridData();
							card.card[row][col].initDefault();
							card.card[row][col].number=int.Parse(xs[row*n+col]);
						}
					}

					w.writeDataFullNotNull(card);
				}
					break;
				case 'n': w.writeLen(int.Parse(v)); break;
				case 'O':
				{
					//a data object of the game: its class, then field=value pairs
					string[] fs=v.Split(';');
					BaseData data=(BaseData)Activator.CreateInstance(typeof(HPlayer).Assembly.GetType(fs[0]));
					data.initDefault();

					for(int f=1;f<fs.Length;++f)
					{
						string[] kv=fs[f].Split('=');
						FieldInfo field=data.GetType().GetField(kv[0]);
						if(field.FieldType==typeof(IntSet))
							Array.ForEach(kv[1].Split('|'),x=>((IntSet)field.GetValue(data)).add(int.Parse(x)));
						else
							field.SetValue(data,field.FieldType==typeof(int[]) ? Array.ConvertAll(kv[1].Split('|'),int.Parse) : Convert.ChangeType(kv[1],field.FieldType));
					}

					w.writeDataFullNotNull(data);
				}
					break;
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
		run(output,w);
	}

	/// <summary>The server's answer written in w (message id, then the object), read as BaseServer.onReceive reads it and run.</summary>
	public static void run(StringWriter output,BytesWriteStream w)
	{
		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		output.WriteLine("answer "+response.getDataClassName());
		response.run();
	}
}

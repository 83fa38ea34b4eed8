using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

/// <summary>
/// The hall and the main levels: each job run from the start (start/Start.cs) fed the player's commands in a
/// fresh save folder, each start in a context of its own (fresh static state, as a new process).
/// </summary>
public class JobsHallLevelsTests
{
	/// <summary>From the login screen to the hall.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	/// <summary>Level 1 from the hall, won by taps on its cards, and back to the hall from the end screen.</summary>
	const string level1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n"
		+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nscreens\nclick Button_receive\nwait 300\n";

	/// <summary>The start fed input in a fresh context with its saves in folder; returns what it printed.</summary>
	static string start(string folder,string input)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsHallLevelsTests).Assembly.Location);
			return (string)self.GetType("HallLevelsRun").GetMethod("commands").Invoke(null,new object[]{input});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsHallLevelsTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Level 1 won from the hall pays 500 coins and a star (first the three, not next to the king in the hand, and
	/// the stock, which level 1 keeps while a desk card goes onto the hand card, are tapped in vain); level 2 then opens
	/// from the hall, its stock is drawn, two desk cards in a row complete a streak and win it; both levels' coins and
	/// stars show in the hall's column and are there after a second start.
	/// </summary>
	[Fact]
	public void MainLevelsArePlayedFromTheHallAndTheirWinsShowInTheColumn()
	{
		string dir=folder();
		string output=start(dir,toHall+level1.Replace("wait 300\nclick Desktop/2","wait 300\nclick Desktop/3\nclick Spare/5\nclick Desktop/2")+"look commonColumn\nlook gameOuter\n"
			+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nlook cardScene\n"
			+"click Spare/4\nwait 30\nlook cardScene\nclick Desktop/2\nwait 30\nlook gameInner\nclick Desktop/1\nwait 300\nscreens\n"
			+"click Button_receive\nwait 300\nscreens\nlook commonColumn\n");

		Assert.Matches("screens: .*endGame",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"500\"",output);
		Assert.Contains("Node_star_Text_num text=\"1\"",output);
		Assert.Contains("Level_root_Button_play [tap] text=\"2\"",output);
		//level 2: the five of spades and six of hearts on the desk, the king of hearts in the hand; the seven of hearts drawn
		Assert.Contains("Desktop/1/rotate/clickImg/anim/Root/Card_1(Clone)/Content/BigNumAnchor/NumImg image=31",output);
		Assert.Contains("Hand/4/rotate/clickImg/anim/Root/Card_1(Clone)/Content/BigNumAnchor/NumImg image=7",output);
		Assert.Contains("Reward2/PosBg/RewardDotBg2(Clone)/Tip",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"1000\"",output);
		Assert.Contains("Node_star_Text_num text=\"2\"",output);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);

		string second=start(dir,toHall+"look commonColumn\nlook gameOuter\n");
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"1000\"",second);
		Assert.Contains("Node_star_Text_num text=\"2\"",second);
		Assert.Contains("Level_root_Button_play [tap] text=\"2\"",second);
	}

	/// <summary>
	/// The level screen: it opens at the first rate; its bet button, tapped once the screen has been up 600 ms (a
	/// lock in real time, which a tap's search of the hierarchy may outlast), raises the bet (the prompt shows the second
	/// rate); its help and the pre-level props' help open and close, and its close button goes back to the hall.
	/// </summary>
	[Fact]
	public void TheLevelScreensBetAndHelpsWork()
	{
		string output=start(folder(),toHall+"click Level_root_Button_play\nwait 30\nlook enterLevel\nsleep 700\nclick Button_bet\nwait 5\nlook enterLevel\n"
			+"click Button_help\nwait 30\nscreens\nclick enterLevelIntroductionUI(Clone)/Button_close\nwait 30\n"
			+"click Button_prePropHelp\nwait 30\nscreens\nclick prePropHelpUI(Clone)/Button_close\nwait 30\nscreens\n"
			+"click enterLevelUI(Clone)/Button_close\nwait 30\nscreens\n");
		string[] looks=output.Split("UIRoot/enterLevelUI(Clone):");

		Assert.Equal(3,looks.Length);
		Assert.Contains("Text_level2 text=\"EnterLevelBet1Prompt\"",looks[1]);
		Assert.Contains("Text_level2 text=\"EnterLevelBet2Prompt\"",looks[2]);
		Assert.Matches("screens: enterLevel .*enterLevelIntroduction",output);
		Assert.Matches("screens: enterLevel .*prePropHelp",output);
		Assert.Matches("screens: enterLevel gameOuter (?!.*prePropHelp)",output);
		Assert.Matches("screens: gameOuter (?!.*enterLevel)",output);
		Assert.DoesNotContain("[Error]",output);
	}
	/// <summary>
	/// The level screen's pre-level props: its two slots show the level's items (MapLevel levelItems); none in the bag,
	/// a slot's tap offers the prop for coins; after level 1 won (500 coins) the buy picks it, and level 2 is played with
	/// it: it is spent (400 coins) and works, its two red and black wild cards dealt into the stock.
	/// </summary>
	[Fact]
	public void APreLevelPropBoughtOnTheLevelScreenIsSpentAndWorksInTheLevel()
	{
		string output=start(folder(),toHall+level1+"sleep 1000\nclick Level_root_Button_play\nwait 30\nlook enterLevel\n"
			+"click enterTaskBranchLevelItem0/enterLevelItem\nwait 30\nlook buyPresetProp\nclick one_buy_btn\nwait 30\nscreens\n"
			+"click root_Button_play\nwait 300\nlook cardScene\nlook commonColumn\n");

		Assert.Contains("root_item/enterTaskBranchLevelItem0/Image_item image=wildColor",output);
		Assert.Contains("root_item/enterTaskBranchLevelItem1/Image_item image=slot",output);
		Assert.Contains("buyPresetPropUI(Clone)/one_Text_title text=\"wildColor\"",output);
		Assert.Contains("buyPresetPropUI(Clone)/one_buy_coin text=\"100\"",output);
		Assert.Matches("tapped .*/one_buy_btn\nscreens: enterLevel gameOuter (?!.*buyPresetProp)",output);
		Assert.Contains("Spare/6/rotate/clickImg/anim/Root/Prop(Clone)/CardBg image=redCard",output);
		Assert.Contains("Spare/7/rotate/clickImg/anim/Root/Prop(Clone)/CardBg image=blackCard",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"400\"",output);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}
	/// <summary>
	/// Level 2 lost: both stock cards drawn with no move left, the player ends the level (the end button), the
	/// fail side of the end screen shows; closed, the level screen offers a retry, closed, the hall: still at level 2,
	/// the coins of level 1 kept, and so after a second start.
	/// </summary>
	[Fact]
	public void ALevelWithNoMoveLeftIsLostToTheFailSideOfTheEndScreen()
	{
		string dir=folder();
		string output=start(dir,toHall+level1
			+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Spare/4\nwait 30\nclick Spare/5\nwait 60\n"
			+"click BottomAll_EndGame_Button\nwait 300\nscreens\nlook endGame\nclick endGameUI(Clone)/Button_Close\nwait 300\nscreens\n"
			+"click enterLevelUI(Clone)/Button_close\nwait 300\nscreens\nlook commonColumn\nlook gameOuter\n");
		string fail=output.Substring(output.LastIndexOf("UIRoot/endGameUI(Clone):"));

		Assert.Contains("Button_Close [tap]",fail);
		Assert.DoesNotContain("/Button_receive [tap]",fail.Substring(0,fail.IndexOf("tapped")));
		Assert.Matches("screens: enterLevel gameInner",output);
		Assert.Matches("screens: gameOuter (?!.*endGame)",output);
		Assert.Contains("Level_root_Button_play [tap] text=\"2\"",output);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"500\"",fail);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);

		string second=start(dir,toHall+"look gameOuter\nlook commonColumn\n");
		Assert.Contains("Level_root_Button_play [tap] text=\"2\"",second);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"500\"",second);
	}
	/// <summary>
	/// The in-level settings: opened from the level's set button, its music and sound switches turn both off
	/// (kept after a second start), its help opens the game help, its end quits the level to the fail side of the end
	/// screen. A level left by closing the game leaves its card record: the next start finds the level to restore.
	/// </summary>
	[Fact]
	public void TheInLevelSettingsSwitchSoundAndQuitAndALevelLeftIsFoundToRestore()
	{
		string dir=folder();
		string toLevel2=toHall+level1+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n";
		string output=start(dir,toLevel2+"click ButtonSet\nwait 30\nscreens\nclick game_music_Button_sound\nwait 10\nclick game_sound_Button_sound\nwait 10\nswitches\n"
			+"click setInnerUI(Clone)/Button_help\nwait 30\nscreens\nclick gameHelpUI(Clone)/Button_close\nwait 30\nclick setInnerUI(Clone)/Button_end\nwait 60\nscreens\nlook endGame\n");

		Assert.Matches("screens: setInner gameInner",output);
		Assert.Contains("music False sound False",output);
		Assert.Matches("screens: setInner gameInner .*gameHelp",output);
		Assert.Matches("screens: gameInner .*endGame",output);
		Assert.Contains("endGameUI(Clone)/Button_Close [tap]",output);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);

		Assert.Contains("music False sound False",start(dir,toHall+"switches\n"));

		//level 2 left after a draw and a tap (the game closed): the next start finds its record
		string left=folder();
		start(left,toLevel2+"click Spare/4\nwait 30\nclick Desktop/2\nwait 60\n");
		Assert.Contains("需要卡牌恢复, level2",start(left,toHall));
	}
	/// <summary>
	/// The hall's common parts: the column's star opens the star detail (its texts) and a tap closes it; the
	/// loading curtain covers the way into a level; once the main line's last level is won, the hall's Play shows the
	/// tip that the last level is reached.
	/// </summary>
	[Fact]
	public void TheColumnsStarDetailTheLoadingCurtainAndTheLastLevelsTip()
	{
		string output=start(folder(),toHall+"click Node_star_Image\nwait 90\nscreens\nlook starDetail\nclick starDetailUI(Clone)/Image\nwait 30\nscreens\n"
			+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 2\nscreens\nwait 300\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\n"
			+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Spare/4\nwait 30\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 300\n"
			+"click Button_receive\nwait 400\nsleep 1000\nclick Level_root_Button_play\nwait 10\nlook UIRoot\n");

		Assert.Matches("screens: gameOuter trophyTips starDetail",output);
		Assert.Contains("starDetailUI(Clone)/Image_info_1 text=\"StarDetail_desc1\"",output);
		Assert.Contains("starDetailUI(Clone)/Text1 text=\"Click_to_close\"",output);
		Assert.Matches("screens: gameOuter trophyTips (?!.*starDetail)",output);
		Assert.Matches("screens: gameOuter loadScene",output);
		Assert.Contains("UIRoot/tipsUI(Clone)/Text text=\"Level_max_tips\"",output);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}
	/// <summary>
	/// The new player's guide in level 1: left without a move, the level's guide (CardGuideCase) points at the
	/// card that goes onto the hand card and the tutorial manager shows its dialog; the next tap closes it.
	/// </summary>
	[Fact]
	public void LevelOnesGuideShowsItsDialogUntilTheNextTap()
	{
		string output=start(folder(),toHall+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 400\nlook Main\nclick Desktop/2\nwait 10\nlook Main\n");
		string[] looks=output.Split("\nMain:\n");

		Assert.Equal(3,looks.Length);
		Assert.StartsWith("  Main/UIContainer/TutorialCanvas/bottomTip(Clone)/Image/subtitle text=\"Tutorial_548\"",looks[1]);
		Assert.DoesNotContain("Tutorial_548",looks[2]);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}
}

/// <summary>The start fed the player's commands; loaded by JobsHallLevelsTests into a context of its own.</summary>
public static class HallLevelsRun
{
	/// <summary>
	/// The start with the commands given, one a line ("sleep N" waits N milliseconds of real time, as a player does
	/// between taps, then prints the music and sound switches; "switches" prints them at once); returns what it
	/// printed and logged.
	/// </summary>
	public static string commands(string input)
	{
		StringWriter output=new StringWriter();
		//the errors the game logs, as the start prints them
		UnityEngine.Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				output.WriteLine("["+type+"] "+text);
			else
				output.WriteLine(text);
		};
		string[] lines=input.Split('\n');
		int from=0;

		for(int i=0;i<=lines.Length;++i)
		{
			if(i<lines.Length && lines[i]=="switches")
				lines[i]="sleep 0";

			if(i<lines.Length && !lines[i].StartsWith("sleep "))
				continue;

			string chunk=string.Join("\n",lines,from,i-from)+"\n";

			if(from==0)
			{
				Start.run(new StringReader(chunk),output,UnityEngine.Time.frameCount+1,true);
			}
			else
			{
				foreach(string line in chunk.Split('\n'))
				{
					Start.command(line.Trim());
				}
			}

			if(i<lines.Length)
			{
				Thread.Sleep(int.Parse(lines[i].Substring(6)));
				//the music and sound switches (the settings screen shows them as images only)
				output.WriteLine("music "+MainC.audio.musicSwitch+" sound "+MainC.audio.soundSwitch);
			}

			from=i+1;
		}

		return output.ToString();
	}
}

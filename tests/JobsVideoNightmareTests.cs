using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>
/// The normal-video nightmare (use type 20, level 1003) from the start (start/Start.cs) fed the player's
/// commands in a fresh save folder, in a context of its own (HallLevelsRun, as a new process).
/// </summary>
public class JobsVideoNightmareTests
{
	/// <summary>
	/// Level 2 lost three times and then won picks nightmare 3 (level 1003); the hall's Play opens its entry screen,
	/// whose play enters the video card scene and shows the normal-video nightmare's screen: its clip (the row's startMV,
	/// a blank placeholder) plays towards the row's mvPause and the level deals its cards, collect cards of the nightmare's
	/// item; the desk cleared by taps flies each card's item, with no error logged each frame.
	/// </summary>
	[Fact]
	public void TheNormalVideoNightmareDealsItsLevel()
	{
		string play="sleep 1000\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\n";
		string lose="click Spare/4\nwait 30\nclick Spare/5\nwait 60\nclick BottomAll_EndGame_Button\nwait 300\n"
			+"click endGameUI(Clone)/Button_Close\nwait 300\nclick enterLevelUI(Clone)/Button_close\nwait 300\n";
		string input="wait 10\nclick bottom_Button\nwait 150\n"+play
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\nclick Button_receive\nwait 300\n"
			+play+lose+play+lose+play+lose+play
			+"click Spare/4\nwait 30\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 300\nclick Button_receive\nwait 300\n"
			+"sleep 1000\nclick Level_root_Button_play\nwait 30\nclick Button_play\nwait 300\nscreens\nlook nightmareNormalVideo\nlook cardScene\n"
			+"click Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 100\nlook cardScene\nquit\n";
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",Path.Combine(Path.GetTempPath(),"JobsVideoNightmareTests-"+Guid.NewGuid().ToString("N")));
		string output;

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsVideoNightmareTests).Assembly.Location);
			output=(string)self.GetType("HallLevelsRun").GetMethod("commands").Invoke(null,new object[]{input});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}

		Assert.Contains("找到噩梦id:3",output);
		Assert.Contains("levelID:1003",output);
		Assert.Matches("screens: .*nightmareNormalVideo",output);
		Assert.Contains("nightmareNormalVideoUI(Clone)/Button_close [tap]",output);
		Assert.Contains("cardScene/Card/CardRoot(Clone)/Desktop/1 [tap]",output);
		// The desk's cards are collect cards of the nightmare's item (use type 20), and each tapped one flies its item.
		Assert.Contains("Desktop/1/rotate/clickImg/anim/Root/Collect/item image=nightmareItem",output);
		Assert.Contains("Desktop/item(Clone) image=nightmareItem",output);
		Assert.DoesNotContain("[Error]",output);
		Assert.DoesNotContain("[Exception]",output);
	}
}

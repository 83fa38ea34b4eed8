using System;
using System.IO;
using System.Reflection;
using Xunit;

/// <summary>The skins: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsSkinsTests
{
	const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	/// <summary>TownRun.play in a fresh context with its saves in folder: what the start printed, the errors logged.</summary>
	static string play(string folder,string commands)
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsSkinsTests).Assembly.Location);
			return (string)self.GetType("TownRun").GetMethod("play").Invoke(null,new object[]{commands,null,"",""});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The profile's card button opens the skin screen; a card back tapped there is worn: the profile shows it,
	/// and after a second start so do the level's cards.
	/// </summary>
	[Fact]
	public void TheCardBackSetInTheSkinScreenIsWornAndKeptAfterASecondStart()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsSkinsTests-"+Guid.NewGuid().ToString("N"));
		string output=play(dir,toHall+"click Button_open\nwait 30\nlook functionGroup\nclick button_exchange\nwait 30\nscreens\nclick g1/Button\nwait 30\nlook functionGroup\n");
		Assert.Contains("HFunctionGroupUILogic/backCard image=Card_Back_1",output);
		Assert.Contains("functionGroupSetSkin commonColumn",output);
		Assert.Contains("HFunctionGroupUILogic/backCard image=Card_Back_2",output);
		Assert.DoesNotContain("[error]",output);
		Assert.DoesNotContain("Exception",output);

		output=play(dir,toHall+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nlook cardScene\n");
		Assert.Contains("Spare/8/rotate/clickImg/anim/Root/Back(Clone) image=Card_Back_2",output);
		Assert.DoesNotContain("Card_Back_1",output);
		Assert.DoesNotContain("[error]",output);
	}

	/// <summary>
	/// In the room's second task the red sofa costs 50 coins: placing it pays them (the plain sofa would leave 700
	/// of the coins the level and the tasks gave), and the coins stay paid after a second start.
	/// </summary>
	[Fact]
	public void TheRoomsSkinBoughtWithCoinsInItsTaskPaysThem()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsSkinsTests-"+Guid.NewGuid().ToString("N"));
		string output=play(dir,toHall+"click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"click endGameUI(Clone)/Button_receive\nwait 300\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 300\nclick awesomeItemUI(Clone)/Button_receive\nwait 30\nclick Node_quickTask\nwait 30\nclick Button_ok\nwait 300\n"
			+"click itemContent/1\nwait 10\nlook buySkin\nclick bottom_Button_check\nwait 30\nclick awesomeItemUI(Clone)/Button_receive\nwait 200\nclick awesomeSkinUI(Clone)/Button_receive\nwait 100\n");
		Assert.Contains("bottom_tips_skin2_Image_name text=\"room1_sofa_red\"",output);
		Assert.Contains("bottom_tips_skin2_event3_Text_num text=\"50\"",output);
		Assert.DoesNotContain("[error]",output);

		output=play(dir,toHall+"look commonColumn\n");
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"650\"",output);
	}
}

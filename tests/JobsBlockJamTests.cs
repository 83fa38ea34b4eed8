using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// The mini games whose boards come from their prefab's children, each run from the start as a player runs
/// it (a fresh save folder, the start fed the player's commands from the login screen, in a context of its own): the
/// hall's entry opens the game's join pages (their level stops from the prefab's view), the player online as when the
/// server is reached, the server's answers read from bytes through the game's own reading and run.
/// </summary>
public class JobsBlockJamTests
{
	/// <summary>From the login screen to the hall, its activity entries shown.</summary>
	const string toHall="wait 10\nclick bottom_Button\nwait 1300\n";

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsBlockJamTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// The block game: its entry opens the join pages at level 1 (its cost, a coin, granted by the server); the join is
	/// sent and its answer starts level 1, whose bottom row lacks one cell; a piece dragged there clears the row, which
	/// reaches the level's score and wins it; the server's answer to the level's end shows the victory screen, whose tap
	/// goes back to the join pages, now with the map's one level passed.
	/// </summary>
	[Fact]
	public void TheBlockGameIsJoinedFromItsPagesAndARowClearedWinsItsLevel()
	{
		string[] re=JobsBoardGamesTests.start(folder(),toHall+"online\ncurrency 1 1\nentry activity_block\nwait 60\nscreens\nlook miniGameJoin\n"
			+"click miniGameJoinUI(Clone)/Button_join\nanswer 15660 i:954\nwait 100\ndrag tableRoot/mapItem_1/root mapRoot/cell_8_0\nwait 30\nlook block\n"
			+"answer 15650 i:954 i:2 i:0\nwait 100\nlook miniGameVictory\nclick miniGameVictoryUI(Clone)/Button\nwait 30\nlook miniGameJoin\n");
		string[] looks=re[0].Split("UIRoot/miniGameJoinUI(Clone):\n");

		Assert.Matches("screens: .*miniGameJoin block ",re[0]);
		Assert.Contains("content/pageView_1/point1/Text_level text=\"1\"",looks[1]);
		Assert.Contains("miniGameJoinUI(Clone)/Button_join [tap]",looks[1]);
		Assert.Contains("Button_grand2/score text=\"0/1\"",looks[1]);
		Assert.Contains("blockUI(Clone)/Text_scorestart text=\"10\"",re[0]);
		Assert.Contains("miniGameVictoryUI(Clone)/Text_level text=\"ThreeClear_level 1\"",re[0]);
		Assert.Contains("Button_grand2/score text=\"1/1\"",looks[2]);
		Assert.DoesNotContain("Button_join",looks[2]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The jam game: its entry opens the join pages; the join's answer starts level 1 (its level file: three jams of one
	/// colour on the bottom row); the three tapped fill the clear area and are cleared, which wins the level; the server's
	/// answer to the level's end shows the victory screen, whose tap goes back to the join pages with the level passed.
	/// </summary>
	[Fact]
	public void TheJamGameIsJoinedFromItsPagesAndItsThreeJamsClearedWinItsLevel()
	{
		string[] re=JobsBoardGamesTests.start(folder(),toHall+"online\ncurrency 1 1\nentry activity_jam\nwait 60\nscreens\n"
			+"click miniGameJoinUI(Clone)/Button_join\nanswer 15660 i:956\nwait 100\nlook jamClearBattle\nclick levelParent/jam1(Clone)\nwait 30\n"
			+"click levelParent/jam1(Clone)\nwait 30\nclick levelParent/jam1(Clone)\nwait 100\nlook jamClearBattle\n"
			+"answer 15650 i:956 i:2 i:0\nwait 100\nlook miniGameVictory\nclick miniGameVictoryUI(Clone)/Button\nwait 30\nlook miniGameJoin\n");
		string[] looks=re[0].Split("UIRoot/jamClearBattleUI(Clone):\n");

		Assert.Matches("screens: .*miniGameJoin jamClearBattle ",re[0]);
		Assert.Equal(3,looks[1].Split("levelParent/jam1(Clone) [tap]").Length-1);
		Assert.DoesNotContain("jam1(Clone)",looks[2]);
		Assert.Contains("miniGameVictoryUI(Clone)/Text_level text=\"ThreeClear_level 1\"",re[0]);
		Assert.Contains("Button_grand2/score text=\"1/1\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The jam game's level saved for its restore: a board (as a level file holds it) with a box of jam 2, a warehouse
	/// facing left that holds two more of jam 2, and a bolt facing down, decoded as a first entry does, which saves it; the
	/// save keeps each one's jam, facing and jams held, as the level rebuilt from it needs them.
	/// </summary>
	[Fact]
	public void TheJamLevelSavedKeepsItsBoxWarehouseAndBolt()
	{
		string[] re=JobsBoardGamesTests.start(folder(),toHall+"online\ncurrency 1 1\nentry activity_jam\nwait 60\n"
			+"click miniGameJoinUI(Clone)/Button_join\nanswer 15660 i:956\nwait 100\njamboard\nwait 10\n","JamBoardRun");

		Assert.Contains("{\"X\":1,\"Y\":3,\"Type\":4,\"JamAssetType\":2}",re[0]);
		Assert.Contains("{\"X\":2,\"Y\":3,\"Type\":5,\"Towards\":3,\"JamAssetTypeList\":[2,2]}",re[0]);
		Assert.Contains("{\"X\":5,\"Y\":3,\"Type\":6,\"Towards\":2}",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The block game's pieces are dealt by their percentages: a roll of 0..total-1 picks the first piece whose running
	/// sum exceeds it, so a piece of percentage 0 is never dealt.
	/// </summary>
	[Fact]
	public void APieceOfPercentageZeroIsNeverDealt()
	{
		var pieces=new List<hotfix.TBlockItemMainData>{new hotfix.TBlockItemMainData{id=1,percentage=0},
			new hotfix.TBlockItemMainData{id=2,percentage=10}};
		for(int seed=0;seed<50;seed++)
		{
			UnityEngine.Random.InitState(seed);
			Assert.Equal(2,Singleton<hotfix.TBlockMUtil>.Instance.GetBlockByTypeNotSth(pieces,new List<int>()).id);
		}
	}
}

/// <summary>BoardGamesRun.commands with "jamboard": the jam level's board decoded afresh from three jams, a box, a warehouse and a bolt, then the save printed.</summary>
public static class JamBoardRun
{
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(line!="jamboard")
				return false;

			List<Hotfix.GridData> board=new List<Hotfix.GridData>{new Hotfix.GridData{X=1,Y=1,Type=3,AssetType=1},
				new Hotfix.GridData{X=2,Y=1,Type=3,AssetType=1},new Hotfix.GridData{X=3,Y=1,Type=3,AssetType=1},
				new Hotfix.GridData{X=1,Y=3,Type=4,JamAssetType=2},new Hotfix.GridData{X=2,Y=3,Type=5,Towards=3,JamAssetTypeList=new List<int>{2,2}},
				new Hotfix.GridData{X=5,Y=3,Type=6,Towards=2}};
			Singleton<Hotfix.JamClearActivityManager>.Instance.levelManager.DecodeMapData(board,null,null,true);
			output.WriteLine("saved "+HGameC.playerSave.getString("JamSaveKey"));
			return true;
		};

		return BoardGamesRun.commands(script);
	}
}

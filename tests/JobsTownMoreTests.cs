using System;
using System.IO;
using System.Reflection;
using ShineEngine;
using Xunit;

/// <summary>The parts run after the town's first jobs: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsTownMoreTests
{
	const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	const string wonLevel1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n";

	/// <summary>On the start after a won level the continuous challenge pops, with its level reward, then the questionnaire: all closed.</summary>
	const string challengeClosed="click awesomeItemUI(Clone)/Button_receive\nwait 60\nclick continuousChallengeUI(Clone)/Button_close\nwait 30\n"
		+"click multiCoreQuestionnaireUI(Clone)/bg_Button_close\n";

	/// <summary>TownRun.play in a fresh context with its saves in folder: what the start printed, the errors logged.</summary>
	static string play(string folder,string commands,byte[] answer=null,string after="")
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsTownMoreTests).Assembly.Location);
			return (string)self.GetType("TownRun").GetMethod("play").Invoke(null,new object[]{commands,answer,"",after});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	/// <summary>
	/// The story's memory: in an NPC's dialog the history button lists the lines read so far; its mask closes it
	/// and the dialog goes on.
	/// </summary>
	[Fact]
	public void TheDialogsHistoryButtonShowsTheLinesReadAndItsMaskClosesIt()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownMoreTests-"+Guid.NewGuid().ToString("N"));
		play(dir,toHall+wonLevel1);

		string output=play(dir,toHall+"click bottomGroup_Node_favor/Button\nwait 30\nclick g0/kuang\nwait 30\nclick scrollview/g0/bg\nwait 30\nclick scrollview/g0/bg\nwait 60\n"
			+"click npcStoryDialogUI(Clone)/btn\nwait 60\nlook npcStoryDialog\nclick btn_history\nwait 60\nlook npcStoryDialog\nclick npcStoryMemory/btnMask\nwait 60\nlook npcStoryDialog\n");

		string[] looks=output.Split("UIRoot/npcStoryDialogUI(Clone):");
		Assert.Equal(4,looks.Length);
		Assert.DoesNotContain("npcStoryMemory/",looks[1]);
		Assert.Contains("npcStoryMemory/memoryItemContent/1/otherContent text=\"npc_1_dialog_2\"",looks[2]);
		Assert.Contains("npcStoryMemory/memoryItemContent/1/otherName text=\"npc_1\"",looks[2]);
		Assert.DoesNotContain("npcStoryMemory/",looks[3]);
		Assert.Contains("bottom_border_Text_blue text=\"npc_1_dialog_2\"",looks[3]);
		Assert.DoesNotContain("[error]",output);
	}

	/// <summary>
	/// The story package: at the chapter's score, the next chapter's button without the clovers it costs opens the
	/// package of clovers; offline its pack list (sent by the server) is missing; the server's list read from bytes shows
	/// its price, clovers and discount, and its buy ends unpaid with nothing granted.
	/// </summary>
	[Fact]
	public void TheNextChapterWithoutCloversOpensItsPackageOfCloversAsTheServerListsIt()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownMoreTests-"+Guid.NewGuid().ToString("N"));
		play(dir,toHall+wonLevel1);

		string toDialog=toHall+"click bottomGroup_Node_favor/Button\nwait 30\nclick g0/kuang\nwait 30\nclick scrollview/g0/bg\nwait 30\nclick scrollview/g0/bg\nwait 60\n";
		//the dialog's button takes a tap 300 ms of real time after the last
		string toScore="";

		for(int i=0;i<6;++i)
		{
			toScore+="pause 300\nclick npcStoryDialogUI(Clone)/btn\nwait 60\n";
		}

		toScore+="wait 100\nlook npcStoryDialog\n";

		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(FuncRefreshOperationsActivity1IDsResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(8501);
		w.writeLen(1);
		w.writeInt(8501);
		w.writeBoolean(false);
		w.endWriteObj(pos);

		string output=play(dir,toDialog,w.getByteArray(),toScore+"click btn_Next\nwait 60\nscreens\nlook npcStoryPackage\nclick Button_buy\nwait 60\nscreens\nlook npcStoryDialog\n");
		Assert.Contains("npcStoryScore/star_num text=\"x1\"",output);
		Assert.Contains("answered FuncRefreshOperationsActivity1IDsResponse",output);
		Assert.Contains("npcStoryPackageUI(Clone)/Text_starNum text=\"x5\"",output);
		Assert.Contains("npcStoryPackageUI(Clone)/Text_price text=\"$1.99\"",output);
		Assert.Contains("npcStoryPackageUI(Clone)/Text_extra text=\"-35%\"",output);
		//the buy asks the server: offline the net error, the package closed, the chapter's clover price still asked
		Assert.Matches("tapped UIRoot/npcStoryPackageUI\\(Clone\\)/Button_buy\nscreens: gameOuter trophyTips error buildSpeak sceneTips npcStoryList npcStory npcStoryDialog commonColumn",output);
		Assert.DoesNotContain("[error]",output);
	}

	/// <summary>
	/// The personal adventure's rooms are listed in the limited-time town: its left list shows the room, locked at
	/// level 2, as LteFbControl places it (an LteFbItemEntity of the town's room); its tap shows the room's lock board
	/// over the room (the LTE tip's template, lteItem).
	/// </summary>
	[Fact]
	public void TheLimitedTimeTownListsThePersonalAdventuresRoom()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownMoreTests-"+Guid.NewGuid().ToString("N"));
		string output=play(dir,toHall+"wait 1700\nclick notifyUI(Clone)/Button_close\nclick Button_lte\nwait 200\nlook gameOuter\nclick Scroll_left/g0/Button\nwait 300\nlook sceneTips\n");

		Assert.Contains("gameOuterLte(Clone)/Scroll_left/g0/Text_lteLv text=\"Lv 2\"",output);
		Assert.Contains("lteItem(Clone)/bg/lockBoard/LteTipsLockBoard(Clone)/Text_lock text=\"Lte_unlockWay\"",output);
		Assert.DoesNotContain("[error]",output);
		Assert.DoesNotContain("Exception",output);
	}

	/// <summary>
	/// Entering the personal adventure's room: function 526 opens with the first won level and unlocks room 2;
	/// the town's left list enters it (HPersonalAdventureRoomUI), its furniture's tip opens the level-up board, whose OK
	/// asks the server (offline: the net error); the server's furniture level read from bytes plays the step, and the
	/// room's close leaves it.
	/// </summary>
	[Fact]
	public void TheUnlockedPersonalAdventureRoomIsEnteredAndItsFurnitureStepPlaysAsTheServerAnswers()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownMoreTests-"+Guid.NewGuid().ToString("N"));
		play(dir,toHall+wonLevel1);

		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(RefreshPersonalAdventureFurnitureLevelResponse.dataID);
		int pos=w.startWriteObj();
		w.writeInt(526);
		w.writeInt(2);
		w.writeInt(1);
		w.writeInt(2);
		w.endWriteObj(pos);

		string output=play(dir,toHall+"wait 1700\n"+challengeClosed+"wait 30\nclick Button_lte\nwait 200\nlook gameOuter\nclick Scroll_left/g0/Button\nwait 600\nscreens\nclick personalPopItem_1\nwait 60\nlook personalAdventureRoom\nclick btnTaskOk\nwait 100\nscreens\n",
			w.getByteArray(),"wait 30\nscreens\nlook roomCompletedLte\nlook personalAdventureRoom\nwait 600\nscreens\nlook roomCompletedLte\nlook gameOuter\nclick gameOuterLte(Clone)/Button_close\nwait 300\nscreens\n");
		Assert.Contains("gameOuterLte(Clone)/Scroll_left/g0/Text_lteNowLevel text=\"1\"",output);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips personalAdventureRoom personalAdventureMask commonColumn",output);
		Assert.Contains("personalAdventureRoomUI(Clone)/txtTaskCurrency text=\"1/1\"",output);
		Assert.Contains("personalAdventureRoomUI(Clone)/taskReward/icon_1/Text text=\"lte_room1_furniture1\"",output);
		//offline the request is not sent: the net error
		Assert.Contains("tapped UIRoot/personalAdventureRoomUI(Clone)/btnTaskOk\nscreens: gameOuter trophyTips error buildSpeak sceneTips personalAdventureRoom personalAdventureMask commonColumn",output);
		//the server's level 2 completes the room: its completion screen, then the room closes with it
		Assert.Contains("answered RefreshPersonalAdventureFurnitureLevelResponse\nscreens: gameOuter trophyTips error buildSpeak sceneTips personalAdventureRoom personalAdventureMask roomCompletedLte commonColumn",output);
		Assert.Contains("roomCompletedLte is not shown",output);
		Assert.Contains("tapped UIRoot/gameOuterUI(Clone)/lte/gameOuterLte(Clone)/Button_close",output);
		Assert.DoesNotContain("[error]",output);
		Assert.DoesNotContain("Exception",output);
	}

	/// <summary>
	/// Leaving the personal adventure's room: its close returns the machine to the limited-time town (state 5,
	/// entered from the room), which quits the adventure: the room and its mask are gone, and the room enters again.
	/// </summary>
	[Fact]
	public void TheRoomsCloseReturnsToTheLimitedTimeTownAndTheRoomEntersAgain()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownMoreTests-"+Guid.NewGuid().ToString("N"));
		play(dir,toHall+wonLevel1);

		string output=play(dir,toHall+"wait 1700\n"+challengeClosed+"wait 30\nclick Button_lte\nwait 200\nclick Scroll_left/g0/Button\nwait 600\nclick Button_roomClose\nwait 300\nscreens\nlook gameOuter\n"
			+"click Scroll_left/g0/Button\nwait 600\nscreens\n");
		string[] enters=output.Replace("\r","").Split("tapped UIRoot/gameOuterUI(Clone)/lte/gameOuterLte(Clone)/Scroll_left/g0/Button");
		Assert.Equal(3,enters.Length);
		Assert.Contains("Button_roomClose\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\n",enters[1]);
		Assert.Contains("gameOuterLte(Clone)/Scroll_left/g0/Button [tap]",enters[1]);
		Assert.Contains("screens: gameOuter trophyTips buildSpeak sceneTips personalAdventureRoom personalAdventureMask commonColumn",enters[2]);
		Assert.DoesNotContain("[error]",output);
		Assert.DoesNotContain("Exception",output);
	}

	/// <summary>
	/// The wardrobe: after level 1 won the hall's skin button (function 91) opens it; offline it hides itself at
	/// once; online it opens and lists its skins.
	/// </summary>
	[Fact]
	public void TheSkinButtonOpensTheWardrobeOnlineAndHidesItOffline()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsTownMoreTests-"+Guid.NewGuid().ToString("N"));
		play(dir,toHall+wonLevel1);

		string[] re=JobsBoardGamesTests.start(dir,toHall+"click bottomGroup_Node_skin/Button\nwait 60\nscreens\n!online\n!resp "+AddWardrobeItemsResponse.dataID+" n:1 i:201\n"
			+"click bottomGroup_Node_skin/Button\nwait 300\nscreens\nlook wardrobe\n","JobsShopRun");
		string output=re[0];
		//offline the wardrobe hides itself at once; online (the server granted skin 201) it opens
		Assert.Contains("bottomGroup_Node_skin/Button\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn\ntapped UIRoot/gameOuterUI(Clone)/bottomGroup_Node_skin/Button\nscreens: gameOuter trophyTips buildSpeak wardrobe sceneTips commonColumn",output);
		//the skin the server granted (owned) and the shop's skin at its coin price
		Assert.Contains("scro_skinItem/g0/icon image=wardrobe_201_icon",output);
		Assert.Contains("scro_skinItem/g1/icon image=wardrobe_202_icon",output);
		Assert.Contains("scro_skinItem/g1/price text=\"300\"",output);
		Assert.Equal("",re[1]);
	}
}

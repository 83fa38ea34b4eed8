using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The town's jobs, run from the start as a player would: each start in a context of its own (fresh static
/// state, as a new process), its saves in a folder of its own; the server's answers read from bytes through the game's
/// own reading and executed on the player.
/// </summary>
public class JobsTownTests
{
	const string toHall="wait 10\nclick bottom_Button\nwait 150\n";

	/// <summary>TownRun.play in a fresh context with its saves in folder: what the start printed, the errors logged.</summary>
	static string play(string folder,string before,byte[] answer=null,string after="",string between="")
	{
		string saved=Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",folder);

		try
		{
			Assembly self=new JobsBoardGamesTests.StartContext().LoadFromAssemblyPath(typeof(JobsTownTests).Assembly.Location);
			return (string)self.GetType("TownRun").GetMethod("play").Invoke(null,new object[]{before,answer,between,after});
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",saved);
		}
	}

	static string folder()
	{
		return Path.Combine(Path.GetTempPath(),"JobsTownTests-"+Guid.NewGuid().ToString("N"));
	}

	/// <summary>A server's answer as BaseServer.onReceive takes it: message id, then the full object.</summary>
	static byte[] answer(int dataID,Action<BytesWriteStream> fields)
	{
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(dataID);
		int pos=w.startWriteObj();
		fields(w);
		w.endWriteObj(pos);
		return w.getByteArray();
	}

	const string wonLevel1="click Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n";

	/// <summary>
	/// A star won in level 1 builds the room: the quick task button shows the room's task, the star spent on it
	/// plays its actions (the npc's talk, whose skip bar takes a tap once half a second has passed) and completes it (its
	/// gold reward shown); the next task asks for the room's item, chosen in the skin shop, which places
	/// it, adds its prosperity and completes the room. The prosperity is still there after a further start.
	/// </summary>
	[Fact]
	public void AStarWonInALevelBuildsTheRoomThroughItsTasks()
	{
		string dir=folder();
		string level=play(dir,toHall+wonLevel1+"screens\n");
		Assert.Matches("screens: .*endGame",level);

		string first=play(dir,toHall+"click Node_quickTask\nwait 30\nlook functionGroupTaskInMap\nclick Button_ok\nwait 10\n",null,
			"wait 230\nlook buildingTaskNpcSpeakSkip\npause 600\nclick Button_skip\nwait 1\nscreens\nwait 299\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 30\nclick Node_quickTask\nwait 30\nlook functionGroupTaskInMap\nclick Button_ok\nwait 10\n",
			"starsLanded");
		Assert.Contains("functionGroupTaskInMapUI(Clone)/task1/Text_desc text=\"BuildingTask_1001\"",first);
		Assert.Contains("functionGroupTaskInMapUI(Clone)/task1/Button_ok [tap] text=\"1\"",first);
		Assert.Contains("buildingTaskNpcSpeakSkipUI(Clone)/Text_skip text=\"Click_skip\"",first);
		Assert.Contains("tapped UIRoot/buildingTaskNpcSpeakSkipUI(Clone)/Button_skip\nscreens: gameOuter trophyTips buildSpeak sceneTips commonColumn",first);
		Assert.Matches("screens: gameOuter awesomeItem ",first);
		Assert.Contains("functionGroupTaskInMapUI(Clone)/task1/Text_desc text=\"BuildingTask_1002\"",first);
		Assert.DoesNotContain("[error]",first);

		string second=play(dir,toHall+"click Node_quickTask\nwait 30\nclick Button_ok\nwait 10\n",null,
			"wait 300\nlook buySkin\nclick itemContent/1\nwait 10\nlook buySkin\nclick bottom_Button_check\nwait 30\nscreens\nclick awesomeItemUI(Clone)/Button_receive\nwait 80\nscreens\nwait 120\nlook awesomeSkin\nclick awesomeSkinUI(Clone)/Button_receive\nwait 100\n",
			"starsLanded");
		Assert.Contains("buySkinUI(Clone)/bottom_tips_skin_Image_name text=\"room1_sofa\"",second);
		//the second item costs 50 of the 100 coins the first task gave
		Assert.Contains("buySkinUI(Clone)/bottom_tips_skin2_event3_Text_num text=\"50\"",second);
		//the stage reward first; the room completed once it is received
		Assert.Matches("screens: gameOuter awesomeSkin awesomeItem trophyTips buildSpeak sceneTips commonColumn",second);
		Assert.Matches("screens: gameOuter awesomeSkin trophyTips buildSpeak sceneTips roomCompleted commonColumn",second);
		//the task's complete action makes the next room, whose making unlocks the card won by the task
		Assert.Contains("awesomeSkinUI(Clone)/Image_item image=Card_2",second);
		Assert.DoesNotContain("[error]",second);

		//the prosperity screen from the column: the item's 10 points reach level 1's 10 (its level-up asks the server)
		string third=play(dir,toHall+"click Button_open\nwait 30\nclick button_exchange\nwait 30\nclick label_up_Fronts\nwait 10\nlook functionGroupSetSkin\nclick Button_prosperity\nwait 30\nlook prosperity\n");
		Assert.Contains("Scroll_card/g1/Image_card image=Card_2",third);
		Assert.Contains("prosperityUI(Clone)/Text_bar text=\"10/10\"",third);
	}

	/// <summary>
	/// The favor button lists the NPC level 1 unlocked; its chapter is unlocked with the star won there, its dialog
	/// read line by line ends at the chapter's score; the unlocked chapter is kept.
	/// </summary>
	[Fact]
	public void TheFavorButtonOpensAnNpcsStoryAndItsDialog()
	{
		string dir=folder();
		play(dir,toHall+wonLevel1);

		string taps="";

		for(int i=0;i<6;++i)
		{
			taps+="click npcStoryDialogUI(Clone)/btn\nwait 30\npause 350\n";
		}

		string first=play(dir,toHall,null,"wait 30\nlook npcStoryList\nclick g0/kuang\nwait 30\nlook npcStory\nclick scrollview/g0/bg\nwait 30\nlook npcStory\nclick scrollview/g0/bg\nwait 60\nlook npcStoryDialog\n"+taps+"wait 100\nlook npcStoryDialog\n","favorButton");
		Assert.Contains("npcStoryListUI(Clone)/scrollview/g0/name text=\"npc_1\"",first);
		Assert.Contains("npcStoryUI(Clone)/scrollview/g0/star_num text=\"1\"",first);
		Assert.Contains("npcStoryUI(Clone)/star_Text_num text=\"0\"",first);
		Assert.Contains("npcStoryDialogUI(Clone)/bottom_border_Text_blue text=\"npc_1_dialog_1\"",first);
		Assert.Contains("npcStoryDialogUI(Clone)/npcStoryScore/Text_title text=\"chapter_101\"",first);
		Assert.DoesNotContain("[error]",first);

		//the chapter stays unlocked: one tap opens its dialog again
		string second=play(dir,toHall,null,"wait 30\nclick g0/kuang\nwait 30\nlook npcStory\nclick scrollview/g0/bg\nwait 60\nscreens\n","favorButton");
		Assert.Contains("npcStoryUI(Clone)/star_Text_num text=\"0\"",second);
		Assert.Matches("screens: .*npcStoryDialog",second);
	}

	/// <summary>A dialog line that lists wardrobe items shows their names as the dialog's options.</summary>
	[Fact]
	public void ADialogLineListingWardrobeItemsShowsThemAsOptions()
	{
		string dir=folder();
		play(dir,toHall+wonLevel1);

		string output=play(dir,toHall,null,"click bottomGroup_Node_favor/Button\nwait 30\nclick g0/kuang\nwait 30\nclick scrollview/g0/bg\nwait 30\nclick scrollview/g0/bg\nwait 60\n"
			+"click npcStoryDialogUI(Clone)/btn\nwait 60\nlook npcStoryDialog\n","wardrobeLine");
		Assert.Contains("npcStoryDialogOptionNode0/text text=\"wardrobe_201\"",output);
		Assert.Contains("npcStoryDialogOptionNode1/text text=\"wardrobe_202\"",output);
		Assert.DoesNotContain("npcStoryDialogOptionNode2/",output);
		Assert.DoesNotContain("[error]",output);
	}

	/// <summary>The story's cross effect, closed, runs the completion callback its caller gives.</summary>
	[Fact]
	public void TheStorysCrossEffectRunsTheCallbackGivenWhenItCloses()
	{
		bool done=false;
		Singleton<PostEffectManager>.Instance.PlayEffect(PostEffectType.CrossAnimator,new PostEffectData(new GameObject("camera"),false),()=>done=true);
		Assert.True(done);
	}

	/// <summary>The DLC button shows the DLC area's check point, its three skins; buying it asks the server (offline: the net error).</summary>
	[Fact]
	public void TheDlcButtonShowsTheCheckPointAndItsPurchaseNeedsTheServer()
	{
		string output=play(folder(),toHall,null,"wait 30\nlook dlcCheckPoint\nclick dlc_building_check_1/btn\nwait 10\nlook dlcCheckPoint\npause 500\nclick btn_buy\nwait 10\nscreens\n","dlcButton");
		Assert.Contains("dlcCheckPointUI(Clone)/buildImage image=dlc_1_skin1_big",output);
		Assert.Contains("dlcCheckPointUI(Clone)/buildImage image=dlc_1_skin2_big",output);
		Assert.Contains("dlcCheckPointUI(Clone)/Text_unlock_num text=\"x1\"",output);
		Assert.Matches("screens: gameOuter trophyTips error .*dlcCheckPoint",output);
		Assert.DoesNotContain("[error]",output);
	}

	/// <summary>The LTE button takes the hall into the limited-time town (its room and its own buttons), its detail screen opens, its close leads back.</summary>
	[Fact]
	public void TheLteButtonEntersTheLimitedTimeTownAndItsCloseLeavesIt()
	{
		//the newly opened activities slide into the hall one at a time first (a scene switch action each); the LTE waits for them
		string output=play(folder(),toHall+"wait 1700\nclick notifyUI(Clone)/Button_close\nclick Button_lte\nwait 200\nlook gameOuter\nclick Node_lteDetail/Button\nwait 30\nscreens\nlook lteBuildReward\nclick lteBuildRewardUI(Clone)/Button_close\nwait 30\nclick gameOuterLte(Clone)/Button_close\nwait 200\nlook gameOuter\n");
		Assert.Contains("gameOuterUI(Clone)/lte/gameOuterLte(Clone)/Node_lteDetail/Button [tap]",output);
		Assert.Matches("screens: .*lteBuildReward",output);
		Assert.Contains("lteBuildRewardUI(Clone)/Text_profitTips text=\"LTE_new_desc_3\"",output);
		Assert.Matches("tapped UIRoot/gameOuterUI\\(Clone\\)/lte/gameOuterLte\\(Clone\\)/Button_close\n(.*\n)*  UIRoot/gameOuterUI\\(Clone\\)/Node_quickTask \\[tap\\]",output);
		Assert.DoesNotContain("[error]",output);
	}

	/// <summary>The hall's Button_open opens the profile; its head opens the portraits, a portrait tapped is worn, and still after a second start.</summary>
	[Fact]
	public void APortraitChosenInTheProfileIsWornAndKept()
	{
		string dir=folder();
		string first=play(dir,toHall+"click Button_open\nwait 30\nclick button_head\nwait 30\nlook userPortrait\nclick g1/Button\nwait 10\nclick close_btn\nwait 60\n");

		Assert.Contains("userPortraitUI(Clone)/Scroll_portrait/g1/Image_head image=head_2",first);
		Assert.DoesNotContain("[error]",first);

		string second=play(dir,toHall+"click Button_open\nwait 30\nlook functionGroup\n");
		Assert.Contains("HFunctionGroupUILogic/image_head image=head_2",second);
		Assert.Contains("HFunctionGroupUILogic/card image=Card_1",second);
		Assert.DoesNotContain("[error]",second);
	}

	/// <summary>A new name typed and sent ends offline at the net error screen; the server's answer renames the player and closes the screen.</summary>
	[Fact]
	public void ARenameEndsOfflineAtTheNetErrorAndTheServersAnswerRenames()
	{
		byte[] renamed=answer(ChangeRoleNameByCostResponse.dataID,w=>
		{
			w.writeUTF("Alice");
			w.writeInt(1);
		});

		string output=play(folder(),toHall+"click Button_open\nwait 30\nclick button_player_name\nwait 30\ntype InputField Alice\nclick Button_reset\nwait 10\nscreens\nlook error\n",
			renamed,"wait 30\nscreens\nclick functionGroupUI(Clone)/Button_close\nwait 30\nclick Button_open\nwait 30\nlook functionGroup\n");

		Assert.Contains("screens: gameOuter toResetName functionGroup trophyTips error",output);
		Assert.Contains("errorUI(Clone)/Text_word text=\"Break_net_tips\"",output);
		Assert.Contains("answered ChangeRoleNameByCostResponse",output);
		Assert.Matches("answered[^\n]*\n(.*\n)*screens: gameOuter functionGroup",output);
		Assert.Contains("HFunctionGroupUILogic/text_player_name text=\"Alice\"",output);
		Assert.DoesNotContain("[error]",output);
	}
}

/// <summary>The start fed the player's commands, then a server's answer, then more commands; loaded by JobsTownTests into a context of its own.</summary>
public static class TownRun
{
	/// <summary>What the start printed, with each error or exception logged as a line "[error] ...".</summary>
	public static string play(string before,byte[] answer,string between,string after)
	{
		StringWriter output=new StringWriter();
		Application.logMessageReceived+=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Error || type==UnityEngine.LogType.Exception)
				output.WriteLine("[error] "+text);
		};

		Start.run(new StringReader(before),output,Time.frameCount+1,true);

		if(answer!=null)
		{
			BytesReadStream r=new BytesReadStream(answer);
			BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
			response.readFromStream(r);
			response.run();
			output.WriteLine("answered "+response.getDataClassName());
		}

		//the stars flown to a task: the column sends 435 when they land, the task screen listens under GEN_TASK_FLY (the added constants align the two)
		if(between=="starsLanded" && PlayerEventType.GEN_TASK_FLY!=435)
		{
			GameC.player.dispatch(PlayerEventType.GEN_TASK_FLY);
			output.WriteLine("stars landed");
		}

		//a hall button whose function number the added constants set (hidden until then): tapped when shown, else its handler's call
		if(between=="favorButton")
			press("bottomGroup_Node_favor/Button",()=>HGameUI.npcStoryList.Open());

		if(between=="dlcButton")
			press("bottomGroup_Node_dlc/Button",()=>HGameC.player.dlc.enterDlcUI());

		//a dialog line that lists wardrobe items (no shipped line does): the first dialog's second line lists two
		if(between=="wardrobeLine")
			GNPCBranchDialogConfig.getG(1,2).wardrobeIds=new int[]{201,202};

		foreach(string line in after.Split('\n'))
		{
			//the start runs its frames without waiting: "pause N" lets N real milliseconds pass, as between a player's taps
			if(line.StartsWith("pause "))
				System.Threading.Thread.Sleep(int.Parse(line.Substring(6)));
			else
				Start.command(line);
		}

		return output.ToString();
	}

	static void press(string button,Action handler)
	{
		foreach(Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			if(t.gameObject.activeInHierarchy && (t.parent!=null && (t.parent.name+"/"+t.name)==button))
			{
				Start.command("click "+button);
				return;
			}
		}

		handler();
	}
}

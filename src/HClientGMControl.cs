/*
 * Registers client-side GM debug commands and implements their handlers. init first runs the base
 * registration, then binds each handler to a description and one or more command aliases. Handlers
 * read their arguments from the int array, and some also read the string array. Most of them call
 * straight into game singletons, UI panels or player subsystems. Several handlers hide the GM
 * command panel before opening another view, so the two do not stack.
 */
using buildnew;
using UnityEngine;
using UnityEngine.SceneManagement;
using buildnew.BuildingPanel;
using LitJson;
using TriPeaks.Card;
using TriPeaks.Card.InGameUI;
using TriPeaks.Global;
using UnityEngine.Purchasing;
using MapCat;
using Facebook.Unity;
using Tripeaks.Utils;
using ShineEngine;

public class HClientGMControl:GClientGMControl
{
	public override void init()
	{
		base.init();

		// Each registration pairs a handler with a description and the aliases that invoke it; a
		// handler may take only ints or ints plus strings.
		registOne(cleintTest,"客户端测试",new string[] {"cctest"});
		registOne(SetNpcStoryIndex,"好感度支线对话顺序跳转[index]",new string[] {"SetNpcStoryIndex","ndindex"});
		registOne(ShowNovice,"展示dialog表中指定Id剧情",new string[]{"ShowNovice","dia"});
		registOne(ExecuteTaskAction,"执行指定动作组Id",new string[]{"ExecuteTaskAction","eaction"});
		registOne(CheckAdEcpm,"编辑器模拟检测高ecpm广告",new string[]{"CheckAdEcpm","cae"});
		registOne(LastCardWinnerAction,"局内绝杀测试，调用绝杀接口，当前手牌数字1-13",new string[] {"clcw"});
		registOne(CardRecordPlayBack,"游戏回放，关卡Level",new string[]{"cardPlayback"});
		registOne(fakeRandomType,"关卡固定难度",new string[]{"fakeRandomType"});
		registOne(changePieceCheat,"拼图开挂",new string[]{"cpc"});
		registOne(WardrobeDinnerTest,"在换装功能中测试庆功宴",new string[]{"wdt"});
		registOne(Nightmare,"设置当前未噩梦关",new string[]{"nightmareId","nightmare"});
		registOne(EmigratedUI,"闯关竞赛指定UI",new string[]{"emigrated","ui"});
		registOne(JamUp,"jam等级",new string[]{"jam","jamlevel"});
	}

	private void buildingPageToFloor(int[] ints,string[] strs)
	{
		int page=ints[0];
	}

	private void cleintTest(int[] ints,string[] strs)
	{
		// A first argument of 0, or no arguments at all, selects the ranking-page case; any other
		// first value does nothing.
		if (ints.Length==0 || ints[0]==0)
		{
			// This case reads ints[1] to ints[3], so it needs four values; with fewer, including
			// the empty case, it logs an error and stops.
			if (ints.Length<4)
			{
				Ctrl.errorLog("gm参数不正确");
				return;
			}

			int type=ints[1];
			int id=ints[2];
			int page=ints[3];
			Ctrl.errorLog("开始获取排行榜数据",type,id,page);
			HGameC.player.func.getSubsectionRankTool(89).getPageShowTool().setCurrentPage(type,id,page);
		    
		}
		
	}

	public void SetNpcStoryIndex(int[] ints)
	{
		int index = ints[0];
		// The jump only works while the NPC story dialog is shown; otherwise it logs an error
		// asking the user to open that screen.
		if (HGameUI.npcStoryDialog.isShow)
		{
			HGameUI.npcStoryDialog.OnRefreshHandleGM(index);
			return;
		}
		Ctrl.errorLog("请在支线对话界面中进行跳转！");
	}

	private void ShowNovice(int[] arg1)
	{
		int id = arg1[0];
		// Refuses to reopen the story dialog if it is already shown, so a second call cannot stack
		// dialogs.
		if (HGameUI.novice.isShow)
		{
			Ctrl.localLogError("剧情界面已经打开");
			return;
		}
		MainC.nativeUI.getGMCommandUI().hide();
		HGameUI.novice.showDialog(id,null,null);
	}

	private void ExecuteTaskAction(int[] arg1)
	{
		int id = arg1[0];
		// Ids of zero or below are ignored, and the GM panel stays open.
		if (id <= 0) return;
		
		
		Singleton<BuildingTaskActionController>.Instance.Excute(id, null,true);
		MainC.nativeUI.getGMCommandUI().hide();
	}

	private void CheckAdEcpm(int[] arg1)
	{
		HGameC.playerUtil.CheckHighEpcmAd();
	}

	private void LastCardWinnerAction(int[] arg1)
	{
		int num = arg1[0];
		// Only card values 1 to 13 are accepted; for example 0 or 14 returns without touching the
		// scene.
		if (num < 1 || num > 13) return;
		CardSceneBase base_scene = HGameC.card.GetCardSceneBase();
		// No card scene may be active, in which case the command does nothing.
		if (base_scene != null) base_scene.LastCardWinnerGM(num);
	}

	private void CardRecordPlayBack(int[] arg1)
	{
		MainC.nativeUI.getGMCommandUI().hide();
		HGameUI.cardOuterPlayback.Open(false);
	}

	private void fakeRandomType(int[] arg1)
	{
		Singleton<TriPeaks.Card.FakeRandomController>.Instance.TmpFakeRandomType = arg1[0];
	}

	private void changePieceCheat(int[] arg1)
	{
		// Each call flips the jigsaw cheat flag, so calling it twice restores the previous state.
		Singleton<JigsawManager>.Instance.Cheat = !Singleton<JigsawManager>.Instance.Cheat;
	}

	private void WardrobeDinnerTest(int[] obj)
	{
		HGameUI.wardrobe.Open(false, new object[] {41});
	}

	private void Nightmare(int[] obj)
	{
		int nightmareLevel = obj[0];
		// Saves the nightmare level first, then dispatches event 412 with the current level value
		// so listeners see the saved level.
		Singleton<CardConditionUtil>.Instance.saveNightmareLevel(nightmareLevel, false);
		HGameC.player.dispatch(412, HGameC.player.hrole.getCurLevelLevel2());
	}
	
	private void EmigratedUI(int[] obj,string[] strs)
	{
		bool hasInt = obj.Length > 0;
		// Nothing happens without a string argument; the first string is passed to the panel after
		// the fixed value 675.
		if (strs.Length > 0)
		{
			HGameUI.emigratedCompetition.Open(false, new object[]
			{
				675,
				strs[0]
			});
		}
	}

	private void JamUp(int[] obj, string[] strs)
	{
		bool hasInt = obj.Length > 0;
		if (strs.Length > 0)
		{
			int level = int.Parse(strs[0]);

			int currentLevel = HGameC.player.miniGame.getCurLevel(956);
			// Only raises the level; a target at or below the current level does nothing.
			if (level > currentLevel)
			{
				// Runs one enter request and one end request per missing level; for example,
				// current 3 and target 5 gives two pairs.
				for (int index = 0; index < level - currentLevel; index++)
				{
					HGameC.player.miniGame.EnterLevelRequest(956);
					HGameC.player.miniGame.LevelEndRequest(956,0);
				}
			}
		}
	}
}

using System;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The added constants take the numbers the first commit's own code shows, so that a value set under one
/// name is read under another. One test a rule: the screens' ids, the UI-logic ids, the event ids.
/// </summary>
public class ConstantsTests
{
	/// <summary>Boot with the shipped tables, then the scene and UI controls, as UIScreenTests does.</summary>
	static HPlayer start()
	{
		HPlayer me=Boot.start();
		BaseC.config.loadSync();

		if(GameC.scene==null)
		{
			GameC.scene=GameC.factory.createSceneControl();
			GameC.scene.init();
		}

		if(GameC.ui==null)
			GameC.ui=GameC.factory.createGameUIControl();

		if(!GameC.ui.inited())
			GameC.ui.init();

		return me;
	}

	/// <summary>
	/// Leaving a level hides every screen but the four HGameUIControl.HideAllUIExpect names by number (155, 109, 264,
	/// 553): the loading curtain, the hall, the scene tips and the currency column keep their place; the others go.
	/// </summary>
	[Fact]
	public void HideAllUIExpectKeepsTheFourScreensItNamesAndHidesTheOthers()
	{
		start();
		GameUIBase[] kept={HGameUI.loadScene,HGameUI.gameOuter,HGameUI.sceneTips,HGameUI.commonColumn};
		GameUIBase[] others={HGameUI.toResetName,HGameUI.gameHelp};

		try
		{
			foreach(GameUIBase ui in kept)
				ui.show();

			foreach(GameUIBase ui in others)
				ui.show();

			Host.runFrames(2,1f/30f);
			HGameC.ui.HideAllUIExpect();
			Host.runFrames(2,1f/30f);

			foreach(GameUIBase ui in kept)
				Assert.True(ui.isShow,ui.GetType().Name);

			foreach(GameUIBase ui in others)
				Assert.False(ui.isShow,ui.GetType().Name);
		}
		finally
		{
			foreach(GameUIBase ui in kept)
				ui.hide();

			Host.runFrames(1,1f/30f);
		}
	}

	/// <summary>
	/// The logic pages built through the added id classes sit in HUILogicType's one id space beside the pages that pass
	/// their number as a literal (the bag's furniture page, 37): each page has its own HUILogicType id, inside the
	/// logic table (HUILogicType.size entries, indexed by id).
	/// </summary>
	[Fact]
	public void LogicPagesTakeTheirHUILogicTypeIdsInsideTheLogicTable()
	{
		Boot.start();
		(Func<UILogicBase> create,int id)[] pages=
		{
			(()=>HBagGroupUILogic.create(),HUILogicType.BagGroup),
			(()=>HBagGroupItemUILogic.create(),HUILogicType.BagGroupItem),
			(()=>HBagGroupTokenUILogic.create(),HUILogicType.BagGroupToken),
			(()=>HBagGroupFurnitureUILogic.create(),HUILogicType.BagGroupFurniture),
			(()=>HAchievementGroupUILogic.create(),HUILogicType.AchievementGroup),
			(()=>HAchievementGroupCareerUILogic.create(),HUILogicType.AchievementGroupCareer),
			(()=>HAchievementGroupAchievementUILogic.create(),HUILogicType.AchievementGroupAchievement),
			(()=>HAchievementGroupMemoryUILogic.create(),HUILogicType.AchievementGroupMemory),
			(()=>HAchievementGroupLifeChipUILogic.create(),HUILogicType.AchievementGroupLifeChip),
			(()=>HGiftPackGroupFreeAdUILogic.create(),HUILogicType.GiftPackGroupFreeAd),
			(()=>HGiftPackGroupGiftBagUILogic.create(),HUILogicType.GiftPackGroupGiftBag),
			(()=>HGiftPackGroupGiftPackage1UILogic.create(),HUILogicType.GiftPackGroupGiftPackage1),
			(()=>HGiftPackGroupGrowthFundUILogic.create(),HUILogicType.GiftPackGroupGrowthFund),
			(()=>HGiftPackGroupGiftPackage4WorldUILogic.create(),HUILogicType.GiftPackGroupGiftPackage4World),
			(()=>HGiftPackGroupWelcomeBackUILogic.create(),HUILogicType.GiftPackGroupWelcomeBack),
			(()=>HCommuntiyInfoUILogic.create(),HUILogicType.CommunityInfo),
			(()=>HCommunityChatUILogic.create(),HUILogicType.CommunityChat),
			(()=>HCommunityCreateUILogic.create(),HUILogicType.CommunityCreate),
			(()=>HCommunityDailyTasksUILogic.create(),HUILogicType.CommunityDailyTasks),
			(()=>HFunctionGroupSetCommonUILogic.create(),HUILogicType.FunctionGroupSetCommon),
			(()=>HAdventureEnergyGiftPackUILogic.create(),HUILogicType.AdventureEnergyGiftPack),
			(()=>HAdventureEnergyTaskUILogic.create(),HUILogicType.AdventureEnergyTask),
		};

		foreach((Func<UILogicBase> create,int id) page in pages)
		{
			UILogicBase logic=page.create();
			Assert.Equal(page.id,logic.id);
			Assert.InRange(logic.id,0,HUILogicType.size-1);
		}
	}

	/// <summary>
	/// The game sends a currency change as event 7 (RolePart): a screen that listens under an added name (the
	/// portrait's PlayerEvent.CURRENCY_CHANGE) hears it and shows the new count.
	/// </summary>
	[Fact]
	public void ACurrencyChangeSentByTheGameReachesAScreenListeningUnderAnAddedName()
	{
		HPlayer me=start();
		HUserPortraitUI ui=HGameUI.userPortrait;

		//the portrait's screen row and the Like currency's row with its token item (not shipped: no job opens them yet)
		PlayerEnv.uiRow(ui,HUIConstDefine.UIUserPortrait,"userPortraitUI");

		if(CurrencyConfig.get(CurrencyType.Like)==null)
		{
			GCurrencyConfig row=new GCurrencyConfig();
			row.id=CurrencyType.Like;
			row.bindItemID=PlayerEnv.itemRow(9161,new int[0][]).id;
			row.icon="";
			row.activityIDs=new int[0];
			row.functionIDs=new int[0];
			IntObjectMap<CurrencyConfig> dic=new IntObjectMap<CurrencyConfig>();
			dic.put(row.id,row);
			CurrencyConfig.addDic(dic);
			IntObjectMap<GCurrencyConfig> gDic=new IntObjectMap<GCurrencyConfig>();
			gDic.put(row.id,row);
			GCurrencyConfig.addGDic(gDic);
		}

		try
		{
			ui.show();
			Host.runFrames(2,1f/30f);
			Assert.True(ui.isShowAndInited);
			UIModel_userPortraitUI model=(UIModel_userPortraitUI)ui.getSModel();
			model.Node_charm_Text_num.setString("");

			me.role.addCurrency(CurrencyType.Like,3,0);

			Assert.Equal(me.role.getCurrency(CurrencyType.Like).ToString(),model.Node_charm_Text_num.text.text);
		}
		finally
		{
			ui.hide();
			Host.runFrames(1,1f/30f);
		}
	}
}

using System;
using System.Linq;
using System.Reflection;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The game: the player's current main-line level is entered as the hall enters it and played in the card scene
/// (CardControl, CardSceneBase) by taps on the cards, which the cards' own pointer handlers pass to the scene. The
/// level's layout is the shipped card data (Configs/data/Resources/cardData/main/level1.asset).
/// </summary>
public class LevelTests
{
	/// <summary>Card number 0..51: rank 1..13 (ace..king), suit 0..3 (hearts, diamonds, spades, clubs).</summary>
	static int card(int rank,int suit)
	{
		return suit*13+rank-1;
	}

	/// <summary>
	/// The rows level 1 needs that the shipped config.bin does not hold yet (as /tmp/level/LevelRows.cs has them for
	/// the config tool): the level as a main-line level with fixed cards, its costs, target and rewards, the level scene,
	/// the level's screens and the functions, items and currencies the level and its result read.
	/// </summary>
	static void rows(HPlayer me)
	{
		int abn=me.hrole.getNewAbnTestType();
		GMapLevelConfig level=GMapLevelConfig.getG(abn,1);

		if(level.useType!=(int)GameType.MainLevel)
		{
			level.useType=(int)GameType.MainLevel;
			level.extraCardCostIds=new[]{1};
			level.undoCostIds=new[]{1};
			level.wildCostIds=new[]{1};
			level.targetTask=new[]{1};
			//the hand king goes onto the ace (wrapping), then the two under it, then the three; four sevens wait in the stock
			level.staticNums=new[]{new[]{4,card(13,0)},new[]{2,card(1,1)},new[]{1,card(2,1)},new[]{3,card(3,1)},
				new[]{5,card(7,0)},new[]{6,card(7,1)},new[]{7,card(7,2)},new[]{8,card(7,3)}};
			//normal difficulty at the first try; no gold cards
			level.difficultyChange1=new[]{0,0,0,0,1};
			level.goldCardRandomRate=new[]{0,0};
			//500 coins for the win; the coin steps of the stock cards left (100, 50 more each, at most 300)
			level.winCoins=new[]{500};
			level.handRewardStep=new[]{100,50,300};

			foreach(FieldInfo f in typeof(GMapLevelConfig).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if(f.FieldType==typeof(int[][]) && ((int[][])f.GetValue(level)).Length==0)
					f.SetValue(level,new int[][]{new int[3],new int[3],new int[3],new int[3]});
			}
		}

		//one level, the last of the main line; the win and loss coins as configured
		if(GGlobal.loopLevelMax<1)
		{
			GGlobal.loopLevelMax=1;
			GGlobal.levelLevelMax=1;
			GGlobal.levelSuccessMin=1;
			GGlobal.levelSuccessMax=1;
			GGlobal.levelFailedMin=1;
			GGlobal.levelFailedMax=1;
			GGlobal.gameTicketId=130001;
			GGlobal.FunctionID_Gashapon=70001;
			GGlobal.FunctionID_GiftPackNewTemplate=70002;
		}

		abnRow<GMapLevelCostConfig>(abn,1,c=>c.baseCost=100);
		abnRow<GMapLevelGlobalConfig>(abn,1);
		gRow<GMapLevelBgConfig>(level.bgResource);
		gRow<GUserTypeConfig>(4);

		if(GTaskConfig.getG(1)==null)
		{
			//clear the desk
			GTaskConfig task=blank<GTaskConfig>(1,t=>
			{
				t.args=new[]{137};
				t.needNum=1;
			});
			IntObjectMap<TaskConfig> dic=new IntObjectMap<TaskConfig>();
			dic.put(task.id,task);
			TaskConfig.addDic(dic);
			IntObjectMap<GTaskConfig> gDic=new IntObjectMap<GTaskConfig>();
			gDic.put(task.id,task);
			GTaskConfig.addGDic(gDic);
		}

		foreach(int id in new[]{96,116,343,345,530,FunctionType.CollectExchange,FunctionType.levelUnlockChance,FunctionType.kGuaKaLe,
			FunctionConfigEnum.PVESubmitProp2,FunctionConst.FUN_ID_GIFT_PACK_NEW_TEMPLATE,GGlobal.FunctionID_Gashapon,GGlobal.FunctionID_GiftPackNewTemplate})
			gRow<GFunctionConfig>(id);

		//the level's props and the key the big ticket shows
		foreach(int id in new[]{ConstData.item_hole,ConstData.item_wildColor,ConstData.item_slot,ConstData.item_revert,ConstData.item_wild,ConstData.item_add_card,GGlobal.gameTicketId})
			PlayerEnv.itemRow(id,new int[0][]);

		//coins and clovers, each bound to an item of its own id
		foreach(int id in new[]{CurrencyType.Gold,CurrencyType.clover})
		{
			if(CurrencyConfig.get(id)==null)
			{
				IntObjectMap<CurrencyConfig> dic=new IntObjectMap<CurrencyConfig>();
				dic.put(id,gRow<GCurrencyConfig>(id,c=>c.bindItemID=id));
				CurrencyConfig.addDic(dic);
			}

			PlayerEnv.itemRow(id,new int[0][]);
		}

		if(SceneConfig.get(SceneType.GAME)==null)
		{
			IntObjectMap<SceneConfig> dic=new IntObjectMap<SceneConfig>();
			dic.put(SceneType.GAME,blank<SceneConfig>(SceneType.GAME,null));
			SceneConfig.addDic(dic);
		}

		ui(HGameUI.enterLevel,HUIConstDefine.UIEnterLevel,"enterLevelUI",40,true,true);
		ui(HGameUI.gameInner,HUIConstDefine.UIGameInner,"gameInnerUI",10,false,false);
		ui(HGameUI.endGame,HUIConstDefine.UIEndGame,"endGameUI",50,true,false);
	}

	/// <summary>A row of a game table (getG(id)/addGDic) when the shipped data has none, as blank makes it.</summary>
	static T gRow<T>(int id,Action<T> set=null) where T:BaseConfig,new()
	{
		T re=(T)typeof(T).GetMethod("getG",new[]{typeof(int)}).Invoke(null,new object[]{id});

		if(re==null)
		{
			re=blank<T>(id,set);
			IntObjectMap<T> dic=new IntObjectMap<T>();
			dic.put(id,re);
			typeof(T).GetMethod("addGDic").Invoke(null,new object[]{dic});
		}

		//the table's indexes, as after a read (another test may have added rows without them)
		typeof(T).GetMethod("afterReadConfigAll")?.Invoke(null,null);
		return re;
	}

	/// <summary>A row of a game table keyed by A/B group and id (getG(abnType,id)), as gRow.</summary>
	static T abnRow<T>(int abn,int id,Action<T> set=null) where T:BaseConfig,new()
	{
		T re=(T)typeof(T).GetMethod("getG",new[]{typeof(int),typeof(int)}).Invoke(null,new object[]{abn,id});

		if(re==null)
		{
			re=blank<T>(id,set);
			typeof(T).GetField("abnType").SetValue(re,abn);
			LongObjectMap<T> dic=new LongObjectMap<T>();
			dic.put((long)abn<<32 | (uint)id,re);
			typeof(T).GetMethod("addGDic").Invoke(null,new object[]{dic});
		}

		typeof(T).GetMethod("afterReadConfigAll")?.Invoke(null,null);
		return re;
	}

	/// <summary>A row with empty strings and lists, then set, then its derived fields made as after a read.</summary>
	static T blank<T>(int id,Action<T> set) where T:BaseConfig,new()
	{
		T re=new T();

		foreach(FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if(f.FieldType==typeof(string))
				f.SetValue(re,"");
			else if(f.FieldType.IsArray)
				f.SetValue(re,Array.CreateInstance(f.FieldType.GetElementType(),0));
		}

		typeof(T).GetField("id").SetValue(re,id);

		if(set!=null)
			set(re);

		typeof(T).GetMethod("afterRead",BindingFlags.NonPublic | BindingFlags.Instance).Invoke(re,null);
		return re;
	}

	/// <summary>
	/// A screen's row (UI, game UI and hotfix UI tables) when the shipped data has none, given to the screen; a float
	/// window is one WinManager queues and closes.
	/// </summary>
	static void ui(UIBase ui,HUIConstDefine id,string name,int layer,bool isModal,bool isFloatWin)
	{
		int rowID=(int)id;

		if(HUIConfig.getH(rowID)==null)
		{
			HUIConfig row=blank<HUIConfig>(rowID,r=>
			{
				r.name=name;
				r.layer=layer;
				r.isModal=isModal;
				r.isFloatWin=isFloatWin;
			});
			IntObjectMap<UIConfig> dic=new IntObjectMap<UIConfig>();
			dic.put(rowID,row);
			UIConfig.addDic(dic);
			IntObjectMap<GUIConfig> gDic=new IntObjectMap<GUIConfig>();
			gDic.put(rowID,row);
			GUIConfig.addGDic(gDic);
			IntObjectMap<HUIConfig> hDic=new IntObjectMap<HUIConfig>();
			hDic.put(rowID,row);
			HUIConfig.addHDic(hDic);
		}

		if(ui.getUIConfig()==null)
			ui.construct(rowID);
	}

	/// <summary>The player taps a card: a click on the card's object, which its PointerBehaviour hands to the card.</summary>
	static void tap(CardSceneBase scene,int instanceID)
	{
		scene.getCardNode(instanceID).transform.GetComponent<PointerBehaviour>().OnPointerClick(new PointerEventData(EventSystem.current));
		Host.runFrames(30,1f/30f);
	}

	[Fact]
	public void MainLevelIsEnteredFromTheHallPlayedByTapsAndItsWinPaysThePlayer()
	{
		HPlayer me=PlayerEnv.start();
		rows(me);
		long gold=me.role.getCurrency(CurrencyType.Gold);

		//the touch control GameMainControl.init makes (the loading curtain locks touches with it)
		if(GGameC.touch==null)
			GGameC.touch=GameC.factory.createTouchControl();

		//what the hall's play button calls (HGameOuterUI.OnPlayClick): the level screen, whose play button pays the bet
		//and enters the current main-line level behind the loading curtain
		HGameUI.gameOuter.ShowPlay();
		Host.runFrames(2,1f/30f);
		Assert.True(HGameUI.enterLevel.isShow);
		((UIModel_enterLevelUI)HGameUI.enterLevel.getSModel()).root_Button_play.button.OnPointerClick(new PointerEventData(EventSystem.current));
		Host.runFrames(120,1f/30f);
		Assert.True(HGameC.scene.isSceneID(SceneType.GAME));
		Assert.False(HGameUI.enterLevel.isShow);

		//the level scene as Unity loads it: its root object carries CardActive, which starts HGameC.card
		GameObject root=UnityEngine.Object.Instantiate(Resources.Load<GameObject>("scene/cardScene"));
		root.AddComponent<CardActive>();
		Host.runFrames(300,1f/30f);

		CardSceneBase scene=HGameC.card.GetCardSceneBase();
		Assert.True(scene.ready);
		Assert.Equal(new[]{4},scene.HandList.toArray());
		Assert.Equal(new[]{5,6,7,8},scene.SpareList.toArray());

		//the two under the ace is covered, the three does not go onto the king, and on level 1 the stock is not drawn
		//while a desk card (the ace) goes onto the hand card: all stay
		tap(scene,1);
		tap(scene,3);
		tap(scene,5);
		Assert.Equal(new[]{1,2,3},scene.DesktopSets.toArray().OrderBy(v=>v));
		Assert.Equal(new[]{4},scene.HandList.toArray());
		Assert.Equal(new[]{5,6,7,8},scene.SpareList.toArray());

		//ace onto the king, then the two it uncovers, then the three: the desk is clear
		tap(scene,2);
		tap(scene,1);
		tap(scene,3);
		Assert.Empty(scene.DesktopSets.toArray());
		Assert.Equal(new[]{4,2,1,3},scene.HandList.toArray());

		Host.runFrames(300,1f/30f);

		//the win's coins reach the player, the last level of the main line is passed and the result screen shows
		Assert.Equal(gold+500,me.role.getCurrency(CurrencyType.Gold));
		Assert.True(me.hrole.getHPartData().passMaxLevel);
		Assert.True(HGameUI.endGame.isShow);

		//the scene closes as when Unity unloads it
		UnityEngine.Object.Destroy(root);
		HGameUI.endGame.hide();
		Host.runFrames(2,1f/30f);
		Assert.Null(HGameC.card.GetCardSceneBase());
	}
}

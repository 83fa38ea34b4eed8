/*
 * Runs development-time consistency checks over loaded configuration tables and reports each
 * problem through Ctrl.errorLog. init fills two shared sets of layer-type codes and registers each
 * check method in _funcMap under a string key; in release builds it returns early and leaves the
 * map empty. check then runs either every registered check or the single one named by its second
 * argument, so init must run first. Most checks walk one table, look up referenced ids in other
 * tables or compare parallel array lengths, and keep going after an error. Several checks build
 * their required layer types from the shared sets through makeAdLayerType, which consults the
 * current player's advertise object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Facebook.MiniJSON;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 检测表格方法
/// </summary>
public class HCheckConfigControl
{
	/// <summary>
	/// Check actions keyed by name. Most keys come from nameof and so equal the method names, while
	/// the last three registered use their own keys; check(args) looks a single check up by this
	/// key.
	/// </summary>
	private SMap<string,Action> _funcMap=new SMap<string, Action>();
	/// <summary>
	/// Base layer types 0 to 3. operationsActivity1 requires them as-is for non-zero country types,
	/// and makeAdLayerType adds them when origins are wanted with originOnlyZero false.
	/// </summary>
	private IntSet _checkTypeSet=new IntSet();
	/// <summary>
	/// Four-digit layer codes built in init, one digit per dimension; makeAdLayerType maps each one
	/// through the player's advertise object to get the required layer types.
	/// </summary>
	private IntSet _checkLayerTypeSet=new IntSet();
	
	public void init()
	{
		// In release builds both sets and the map stay empty, so check finds nothing registered to
		// run.
		if(ShineSetting.isRelease)
			return;
		
		_checkTypeSet.clear();
		_checkTypeSet.add(0);
		_checkTypeSet.add(1);
		_checkTypeSet.add(2);
		_checkTypeSet.add(3);
		
		// Builds 4 x 2 x 2 x 2 = 32 codes, with type4 in the thousands digit down to type1 in the
		// units. For example, type4=3, type3=1, type2=2, type1=1 gives 3121, and the codes run
		// from 1111 to 4222.
		for(int type4=1;type4<=4;++type4)
		{
			for(int type3=1;type3<=2;++type3)
			{
				for(int type2=1;type2<=2;++type2)
				{
					for(int type1=1;type1<=2;++type1)
					{
						_checkLayerTypeSet.add(type4*1000+type3*100+type2*10+type1);
					}
				}
			}
		}
		
		
		// Registering through nameof keeps each key equal to its method name, so passing rmbShop
		// as the second argument to check runs only that method.
		_funcMap.put(nameof(rmbShop), rmbShop);
		_funcMap.put(nameof(reward), reward);
		_funcMap.put(nameof(color), color);
		_funcMap.put(nameof(smashEgg), smashEgg);
		_funcMap.put(nameof(operationsActivity1), operationsActivity1);
		_funcMap.put(nameof(npcBranchOption), npcBranchOption);
		_funcMap.put(nameof(luckSpin), luckSpin);
		_funcMap.put(nameof(gashapon), gashapon);
		_funcMap.put(nameof(funEventItem), funEventItem);
		_funcMap.put(nameof(functionBuildingLevelUP), functionBuildingLevelUP);
		_funcMap.put(nameof(function), function);
		_funcMap.put(nameof(fruitSlotsReward), fruitSlotsReward);
		_funcMap.put(nameof(diaryDailyTask), diaryDailyTask);
		_funcMap.put(nameof(bundle), bundle);
		_funcMap.put(nameof(buildingTask), buildingTask);
		_funcMap.put(nameof(buildingItemSuitIncome), buildingItemSuitIncome);
		_funcMap.put(nameof(buildingGroupSkin), buildingGroupSkin);
		_funcMap.put(nameof(buildingDlcTask), buildingDlcTask);
		_funcMap.put(nameof(battlePassReward), battlePassReward);
		_funcMap.put(nameof(activityTreasureHunt), activityTreasureHunt);
		_funcMap.put(nameof(activityTower), activityTower);
		_funcMap.put(nameof(activityShake), activityShake);
		_funcMap.put(nameof(activityPVPCampInfo), activityPVPCampInfo);
		_funcMap.put(nameof(activityNewTower), activityNewTower);
		_funcMap.put(nameof(activityLastWin), activityLastWin);
		_funcMap.put(nameof(activityImageHelp), activityImageHelp);
		_funcMap.put(nameof(activityGuessColor), activityGuessColor);
		_funcMap.put(nameof(activityDailyChallenge), activityDailyChallenge);
		_funcMap.put(nameof(activity), activity);
		_funcMap.put(nameof(buildingItemGroup), buildingItemGroup);
		_funcMap.put(nameof(buildingTaskAction), buildingTaskAction);
		_funcMap.put(nameof(checkUIExitInited), checkUIExitInited);
		// These keys differ from the method names, so a single run must be requested as
		// adventureItem, boardGame or gameLevelScript.
		_funcMap.put("adventureItem", checkAdventureItem);
		_funcMap.put("boardGame", checkBoardGame);
		_funcMap.put("gameLevelScript", checkGameLevelScript);
	}
	
	private void checkUIExitInited()
	{
		// Visits every UI instance held by GameC.ui and logs each one that does not derive from
		// HGameUIBase, together with its UIConfig name and id.
		GameC.ui.uiDic.forEachValue(ui=>{
			UIConfig uiConfig = UIConfig.get(ui.id);
			if(!(ui is HGameUIBase))
			{
				Ctrl.errorLog("ui 没有继承 HGameUIBase", uiConfig.name, uiConfig.id);
			}
		});
	}
	
	private void checkAdventureItem()
	{
		// OrderBy is lazy, so idOrderList is sorted again by each of the two foreach loops below;
		// both passes see the items in ascending order.
		var idOrderList = GAdventureItemConfig.getGDic().OrderBy(c => c.order);
		var itemCheckDic = new Dictionary<int, bool>();
		foreach(var itemConfig in idOrderList)
		{
			// Every item starts out unverified. Dictionary.Add throws if two configs share an id.
			itemCheckDic.Add(itemConfig.id, false);
		}

		var itemCheckList = new List<int>();
		// Each item starts a fresh path that holds only itself. The first failed walk ends the
		// whole check, so later items are not examined.
		foreach(var c in idOrderList)
		{
			itemCheckList.Clear();
			itemCheckList.Add(c.id);
			if(!FindAdventureItem(c, itemCheckList, itemCheckDic))
			{
				return;
			}
		}
	}

	/// <summary>
	/// Depth-first walk through preBuildItemId. hashSet holds the current chain from the starting
	/// item, and itemCheckDic marks items already walked without error so later walks skip them.
	/// Returns false on a missing prerequisite or a cycle. Example: A requires B and B requires A;
	/// starting from [A], B is added to give [A, B], then B's prerequisite A is found on the path
	/// and the log shows A, B, A.
	/// </summary>
	private bool FindAdventureItem(GAdventureItemConfig itemConfig, List<int> hashSet, Dictionary<int, bool> itemCheckDic)
	{
		var ids = itemConfig.preBuildItemId;
		// An item with no prerequisites ends this branch successfully.
		if(ids.Length == 0)
		{
			return true;
		}

		for(int i = 0; i < ids.Length; i++)
		{
			var id = ids[i];
			var newItemConfig = GAdventureItemConfig.getG(id);
			if(newItemConfig == null)
			{
				Ctrl.errorLog("探险副本物件表 没有该物品， Id", id);
				return false;
			}
			// Already verified by an earlier walk, so its chain is not entered again.
			if(itemCheckDic[newItemConfig.id])
			{
				continue;
			}
			// Reaching an id that is already on the current chain means a loop; the logged text
			// lists the path followed by the repeated id.
			if(hashSet.Contains(newItemConfig.id))
			{
				StringBuilder strB = new StringBuilder();
				foreach(var item in hashSet)
				{
					strB.Append(item.ToString() + ", ");
				}
				strB.Append(newItemConfig.id.ToString());
				Ctrl.errorLog(string.Format("探险副本物件表 死循环，{0}, 链路为 {1}", newItemConfig.id, strB));
				return false;
			}
			// The id is pushed onto the path before recursing and removed after success, so the
			// list always mirrors the current chain.
			hashSet.Add(newItemConfig.id);
			if(FindAdventureItem(newItemConfig, hashSet, itemCheckDic))
			{
				hashSet.Remove(newItemConfig.id);
				if(itemCheckDic[newItemConfig.id] == false)
				{
					// Only prerequisites reached through a walk are marked; a starting item is
					// never marked by its own call.
					itemCheckDic[newItemConfig.id] = true;
				}
			}
			else
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// 桌游检测
	/// </summary>
	private void checkBoardGame()
	{
		// For each board game, scans the whole reward table for rows whose functionID equals the
		// game id, so the cost grows with the size of both tables.
		GBoardGameConfig.getGDic().forEachValue(config =>
		{
			int levelCount = config.levels.Length;
			// Collects the distinct abnType values found for this game; fewer than five distinct
			// values is reported below.
			List<int> abnType = new();
			GBoardGameRewardConfig.getGDic().forEachValue(rewardConfig =>
			{
				if(rewardConfig.functionID == config.id)
				{
					if(!abnType.Contains(rewardConfig.abnType))
						abnType.Add(rewardConfig.abnType);
					
					int rewardIdsNum = rewardConfig.rewardIDs.Length;
					int luckSpinIdsNum = rewardConfig.luckSpinIDs.Length;
					// Each matching reward row needs exactly one rewardIDs entry and one
					// luckSpinIDs entry per level. For a game with 3 levels, a row with 2
					// rewardIDs is logged.
					if(levelCount != rewardIdsNum)
						Ctrl.errorLog(string.Format("桌游奖励表rewardIds长度未和levels对齐，{0}，{1}", rewardConfig.id, rewardConfig.functionID));
					if(levelCount != luckSpinIdsNum)
						Ctrl.errorLog(string.Format("桌游奖励表luckSpinIDs长度未和levels对齐，{0}，{1}", rewardConfig.id, rewardConfig.functionID));
				}
			});

			// A game with no matching rows gets its own message; one to four distinct abnType
			// values is reported as missing layers.
			if(abnType.Count == 0)
				Ctrl.errorLog(string.Format("桌游奖励表缺少配置GBoardGameRewardConfig，{0}", config.id));
			else if(abnType.Count < 5)
				Ctrl.errorLog(string.Format("桌游奖励表缺少分层，{0}", config.id));
		});
	}

	/// <summary>
	/// 棋盘检测
	/// </summary>
	private void checkGameLevelScript()
	{
		// Each road array is read at even indices only, so it holds pairs whose first element is
		// the script id. The lookup is keyed by the player's current abn test type, so the result
		// depends on player state at the time of the check.
		GGameLevelScriptConfig.getGDic().forEachValue(config =>
		{
			for(int i = 0; i < config.road0.Length; i += 2)
			{
				if(GGameLevelAdd5ScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), config.road0[i]) == null)
					Ctrl.errorLog(string.Format("GameLevelScript表 road0 id不在GGameLevelAdd5Script表中:{0}", config.road0[i]));
			}
			for(int i = 0; i < config.road1.Length; i += 2)
			{
				if(GGameLevelAdd5ScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), config.road1[i]) == null)
					Ctrl.errorLog(string.Format("GameLevelScript表 road1 id不在GGameLevelAdd5Script表中:{0}", config.road1[i]));
			}
			for(int i = 0; i < config.road2.Length; i += 2)
			{
				if(GGameLevelAdd5ScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), config.road2[i]) == null)
					Ctrl.errorLog(string.Format("GameLevelScript表 road2 id不在GGameLevelAdd5Script表中:{0}", config.road2[i]));
			}
			for(int i = 0; i < config.road3.Length; i += 2)
			{
				if(GGameLevelAdd5ScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), config.road3[i]) == null)
					Ctrl.errorLog(string.Format("GameLevelScript表 road3 id不在GGameLevelAdd5Script表中:{0}", config.road3[i]));
			}
			for(int i = 0; i < config.road4.Length; i += 2)
			{
				if(GGameLevelAdd5ScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), config.road4[i]) == null)
					Ctrl.errorLog(string.Format("GameLevelScript表 road4 id不在GGameLevelAdd5Script表中:{0}", config.road4[i]));
			}
		});
	}
	
	
	
	private void rmbShop()
	{
		// Each map keeps the price seen first for a product code; later rows with the same code
		// are compared against it.
		var androidMap=new SMap<string,float>();
		var iosMap=new SMap<string,float>();
		
		GRmbShopConfig.getGDic().forEachValue(v=>
		{
			// Rows whose code is the literal default are skipped for that platform.
			if(!"default".Equals(v.iosCode))
			{
				if(iosMap.contains(v.iosCode))
				{
					// Prices are compared as exact floats. If a code is first seen at 0.99, a
					// later row at 1.99 is logged with both prices, while rows with a matching
					// price stay silent.
					if(iosMap.get(v.iosCode)!=v.iosPrice)
					{
						Ctrl.errorLog("检测rmbShop出错iosCode价格不匹配",v.id,v.iosCode,iosMap.get(v.iosCode),v.iosPrice);
					}
				}
				else
				{
					iosMap.put(v.iosCode,v.iosPrice);
				}
			}
			
			if(!"default".Equals(v.androidCode))
			{
				if(androidMap.contains(v.androidCode))
				{
					if(androidMap.get(v.androidCode)!=v.androidPrice)
					{
						Ctrl.errorLog("检测rmbShop出错androidCode价格不匹配",v.id,v.androidCode,androidMap.get(v.androidCode),v.androidPrice);
					}
				}
				else
				{
					androidMap.put(v.androidCode,v.androidPrice);
				}
			}
		});
	}
	
	private void reward()
	{
		RewardConfig.getDic().forEachValue(v=>
		{
			for(int i=0;i<v.items.Length;i++)
			{
				DIntData keyValue=v.items[i];
				
				// Both the item id and the count must be positive, so a count of zero is reported.
				if(keyValue.key<=0 || keyValue.value<=0)
					Ctrl.errorLog("检测reward出错items",v.id,keyValue.key,keyValue.value);
			}
		});
	}
	
	private void color()
	{
		// Every language column of every row in both text tables is passed to checkColor, labelled
		// with the table, column and key.
		GLanguageConfig.getGDic().forEach((k,v)=>
		{
			checkColor(k,v.zh_CN,"GLanguageConfig,zh_CN,"+k);
			checkColor(k,v.en_US,"GLanguageConfig,en_US,"+k);
			checkColor(k,v.zh_TW,"GLanguageConfig,zh_TW,"+k);
			checkColor(k,v.fr_FR,"GLanguageConfig,fr_FR,"+k);
			checkColor(k,v.de_DE,"GLanguageConfig,de_DE,"+k);
			checkColor(k,v.ja_JP,"GLanguageConfig,ja_JP,"+k);
			checkColor(k,v.ko_KR,"GLanguageConfig,ko_KR,"+k);
			checkColor(k,v.ru_RU,"GLanguageConfig,ru_RU,"+k);
			checkColor(k,v.po_PO,"GLanguageConfig,po_PO,"+k);
			checkColor(k,v.it_IT,"GLanguageConfig,it_IT,"+k);
			checkColor(k,v.fr_FR,"GLanguageConfig,fr_FR,"+k);
			checkColor(k,v.es_ES,"GLanguageConfig,es_ES,"+k);
		});
		
		GTextConfig.getGDic().forEach((k,v)=>
		{
			checkColor(k,v.zh_CN,"GTextConfig,zh_CN,"+k);
			checkColor(k,v.en_US,"GTextConfig,en_US,"+k);
			checkColor(k,v.zh_TW,"GTextConfig,zh_TW,"+k);
			checkColor(k,v.fr_FR,"GTextConfig,fr_FR,"+k);
			checkColor(k,v.de_DE,"GTextConfig,de_DE,"+k);
			checkColor(k,v.ja_JP,"GTextConfig,ja_JP,"+k);
			checkColor(k,v.ko_KR,"GTextConfig,ko_KR,"+k);
			checkColor(k,v.ru_RU,"GTextConfig,ru_RU,"+k);
			checkColor(k,v.po_PO,"GTextConfig,po_PO,"+k);
			checkColor(k,v.it_IT,"GTextConfig,it_IT,"+k);
			checkColor(k,v.fr_FR,"GTextConfig,fr_FR,"+k);
			checkColor(k,v.es_ES,"GTextConfig,es_ES,"+k);
		});
	}
	
	private void checkColor(string key,string text,object obj)
	{
		// Only texts containing # or rows whose key contains talk go further. Text and key must be
		// non-null, or IndexOf throws. The remaining texts are handed to BaseC.logic.replaceText
		// with the label as context, so any reporting happens inside that call.
		if(text.IndexOf("#")==-1 && key.IndexOf("talk")==-1)
			return;
		
		BaseC.logic.replaceText(20,text,obj);
	}

	private void smashEgg()
	{
		GSmashEggConfig.getGDic().forEachValue(v=>
		{
			for(int i=0;i<v.rewardItems.Length;i++)
			{
				// Column 1 of each reward row is an item id that must exist in ItemConfig.
				if(ItemConfig.get(v.rewardItems[i][1])==null)
				{
					Ctrl.errorLog("检测smashEgg出错rewardItems",v.functionID,v.rewardItems[i][1]);
				}
			}
		});
	}

	private void operationsActivity1()
	{
		// layerOMap groups layers as functionType, then countryType, then a set of layers.
		// lvRangeMap collects each row's levelRange under functionType and layer.
		IntObjectMap<IntObjectMap<IntSet>> layerOMap=new IntObjectMap<IntObjectMap<IntSet>>();
		IntObjectMap<IntObjectMap<SList<int[]>>> lvRangeMap=new IntObjectMap<IntObjectMap<SList<int[]>>>();
		GOperationsActivity1Config.getGDic().forEachValue(v=>
		{
			if(!layerOMap.contains(v.functionType))
			{
				layerOMap.put(v.functionType,new IntObjectMap<IntSet>());
			}
			if(!layerOMap[v.functionType].contains(v.countryType))
			{
				layerOMap[v.functionType].put(v.countryType,new IntSet());
			}
			layerOMap[v.functionType][v.countryType].add(v.layer);

			if(v.functionType == 239)
			{
				Ctrl.print(1);
			}
			
			// A value of -1 means no reward was resolved. Unknown shopCurrencyType values and
			// missing shop rows leave it unchanged, which skips the coin check below.
			int rewardId=-1;
			// Type 1 reads the product from the coin shop table, and type 2 from the real-money
			// shop table.
			if(v.shopCurrencyType==1)
			{
				GCoinShopConfig cfg=GCoinShopConfig.getG(v.productId);
				
				if(cfg==null)
				{
					Ctrl.errorLog("检测operationsActivity1出错productId",v.id,v.productId);
				}
				else
				{
					rewardId=cfg.rewardID;
				}
			}
			else if(v.shopCurrencyType==2)
			{
				GRmbShopConfig cfg=GRmbShopConfig.getG(v.productId);
				
				if(cfg==null)
				{
					Ctrl.errorLog("检测operationsActivity1出错productId",v.id,v.productId);
				}
				else
				{
					rewardId=cfg.rewardID;
				}
			}

			//检测金币点是否正常
			if(v.needDynamicCoin && rewardId > (-1))
			{
				// A missing reward is logged, and the loop condition below then skips the item
				// scan.
				RewardConfig rewardCfg = RewardConfig.get(rewardId);
				if(rewardCfg == null)
					Ctrl.errorLog("检测operationsActivity1出错rewardId不存在", v.id, v.productId, rewardId);
				// The coin item is the bound item of currency 1. Any coin amount of 500 or more in
				// a dynamic-coin reward is logged, so 499 passes and 500 fails.
				int coinId = CurrencyConfig.get(1).bindItemID;
				for(int i = 0; rewardCfg != null && i < rewardCfg.items.Length; i++)
				{
					if(rewardCfg.items[i].key == coinId &&
					   rewardCfg.items[i].value >= 500)
					{
						Ctrl.errorLog("检测operationsActivity1出错金币数值配置出错", v.id, v.productId, rewardCfg.items[i].value);
					}
				}
			}

			//判断每一阶段的等级范围
			if(v.levelRange.Length == 2)
			{
				// Only two-element ranges are collected. Maps are created on first use for each
				// function and layer, so every list built here is non-empty.
				if(!lvRangeMap.contains(v.functionType))
				{
					lvRangeMap.put(v.functionType, new IntObjectMap<SList<int[]>>());
				}
				if(!lvRangeMap[v.functionType].contains(v.layer))
				{
					lvRangeMap[v.functionType].put(v.layer, new SList<int[]>());
				}
				lvRangeMap[v.functionType][v.layer].add(v.levelRange);
			}
		});

		//选出各个活动必须存在的分层类型
		IntSet re1=makeAdLayerType(true,true,1,1,0,1);
		//检测各个活动分层是否有缺失
		layerOMap.forEach((k,v)=>
		{
			v.forEach((k1,v1)=>
			{
				// Country type 0 must cover every layer from makeAdLayerType(true, true, 1, 1, 0,
				// 1), meaning the derived codes plus 0. Every other country type must cover the
				// base set 0 to 3.
				if(k1==0)
				{
					re1.forEach(kk1=>
					{
						if(!v1.contains(kk1))
						{
							Ctrl.errorLog("检测operationsActivity1出错不存在分层配置",k,kk1,k1);
						}
					});
				}
				else
				{
					_checkTypeSet.forEach(kk1=>
					{
						if(!v1.contains(kk1))
						{
							Ctrl.errorLog("检测operationsActivity1出错不存在分层配置",k,kk1,k1);
						}
					});
				}
			});
		});

		lvRangeMap.forEach((funcId, layerMap) =>
		{
			layerMap.forEach((layerId, rangeList) =>
			{
				// Ranges are sorted by start level so continuity can be checked pairwise. The
				// first range must start at 0 and the last must end at 999999.
				rangeList.sort((x, y) => x[0] - y[0]);

				int[] startRangeArr = rangeList.get(0);
				int[] endRangeArr = rangeList.get(rangeList.length() - 1);
				if(startRangeArr.Length == 2 && startRangeArr[0] != 0)
				{
					Ctrl.errorLog("检测operationsActivity1出错,等级范围必须从0开始 "
						+ string.Format("funcId:{0} layerId:{1} startRange:{2}",
							funcId, layerId, Json.Serialize(startRangeArr)));
				}
				if(endRangeArr.Length == 2 && endRangeArr[1] != 999999)
				{
					Ctrl.errorLog("检测operationsActivity1出错,等级范围必须以999999结束 "
						+ string.Format("funcId:{0} layerId:{1} startRange:{2}",
							funcId, layerId, Json.Serialize(endRangeArr)));
				}

				// Tracks the end of the previous range. Each range with a non-zero start must
				// begin exactly there, so neighbouring ranges share their boundary level. Example:
				// [0,10], [10,50], [50,999999] passes, while [0,10], [11,50] is logged because 11
				// is not 10.
				int rightLvRange = 0;
				rangeList.forEach(range =>
				{
					if(range.Length != 2)
					{
						Ctrl.errorLog("检测operationsActivity1出错,等级范围长度必须为2"
							+ string.Format("funcId:{0} layerId:{1} range:{2}",
								funcId, layerId, Json.Serialize(range)));
					}
					// A range starting at 0 skips the continuity test but still sets the end used
					// for the next range.
					if(range[0] != 0)
					{
						if(range[0] != rightLvRange)
                        {
							Ctrl.errorLog(string.Format("检测operationsActivity1出错,等级区间必须连续 rightLvRange:{0}", rightLvRange)
								+ string.Format("funcId:{0} layerId:{1} range:{2}",
									funcId, layerId, Json.Serialize(range)));
						}
					}
					rightLvRange = range[1];
				});
			});
		});
	}

	private void npcBranchOption()
	{
		GNPCBranchOptionConfig.getGDic().forEachValue(v=>
		{
		});
	}
	
	private void luckSpin()
	{
		GLuckSpinConfig.getGDic().forEachValue(v=>
		{
			// Column 1 of each reward row is an item id.
			for(int i = 0; i < v.rewardItems.Length; i++)
			{
				if(v.isResetSuperReward)
				{
					// With isResetSuperReward set, prizeIndex must be a valid index into
					// rewardItems. Otherwise one error is logged, and the return leaves only this
					// row's lambda, skipping the row's remaining slots.
					if(v.prizeIndex >= v.rewardItems.Length || v.prizeIndex < 0)
					{
						Ctrl.errorLog("检测luckSpin出错; 开启“是否重置为大奖”选项后，需配置一个有效“大奖序号”", v.functionID, v.prizeIndex);
						return;
					}
					
					// When the reset option is on, the prize slot itself is exempt from the item
					// lookup.
					if(i != v.prizeIndex && ItemConfig.get(v.rewardItems[i][1]) == null)
					{
						Ctrl.errorLog("检测luckSpin出错rewardItems", v.functionID, v.rewardItems[i][1]);
					}
				}
				else if (ItemConfig.get(v.rewardItems[i][1]) == null)
				{
					Ctrl.errorLog("检测luckSpin出错rewardItems", v.functionID, v.rewardItems[i][1]);
				}
			}
		});
	}

	private void gashapon()
	{
		GGashaponConfig.getGDic().forEachValue(v=>
		{
			for(int i=0;i<v.rewardItems.Length;i++)
			{
				// Reward rows carry the item id in column 1, and show items carry it in key.
				if(ItemConfig.get(v.rewardItems[i][1])==null)
				{
					Ctrl.errorLog("检测gashapon出错rewardItems",v.functionID,v.rewardItems[i][1]);
				}
			}
			for(int i=0;i<v.showItems.Length;i++)
			{
				if(ItemConfig.get(v.showItems[i].key)==null)
				{
					Ctrl.errorLog("检测gashapon出错showItems",v.functionID,v.showItems[i].key);
				}
			}

			// The info row keyed by functionID decides the currency. Only type 2 requires
			// productId to exist in the real-money shop table.
			var cfg = GGashaponInfoConfig.getG(v.functionID);
			if(cfg.shopCurrencyType == 2)
			{
				if(GRmbShopConfig.getG(v.productId)==null)
				{
					Ctrl.errorLog("检测gashapon出错productId,不存在GRmbShopConfig",v.functionID,v.productId);
				}
			}
		});
	}

	private void funEventItem()
	{
		GFunEventItemConfig.getGDic().forEachValue(v=>
		{
			// functionArgs holds pairs, with the function id at each even index.
			for(int i=0;i<v.functionArgs.Length;i+=2)
			{
				int functionId=v.functionArgs[i];
				
				if(FunctionConfig.get(functionId)==null)
				{
					Ctrl.errorLog("检测funEventItem出错functionArgs",v.id,functionId);
				}
			}
		});
	}

	private void functionBuildingLevelUP()
	{
		GFunctionBuildingLevelUPConfig.getGDic().forEachValue(v=>
		{
			if(ItemConfig.get(v.rewardItemID.key)==null)
			{
				Ctrl.errorLog("检测functionBuildingLevelUP出错rewardItemID",v.id,v.rewardItemID.key);
			}
		});
	}

	private void function()
	{
		GFunctionConfig.getGDic().forEachValue(v=>
		{
			// Every related id must name an existing function.
			for(int i=0;i<v.relationIDs.Length;i++)
			{
				if(FunctionConfig.get(v.relationIDs[i])==null)
				{
					Ctrl.errorLog("检测function出错relationIDs不存在的functionID",v.id,v.relationIDs[i]);
				}
			}
		});
	}

	private void fruitSlotsReward()
	{
		GFruitSlotsRewardConfig.getGDic().forEachValue(v=>
		{
			if(ItemConfig.get(v.reward.key)==null)
			{
				Ctrl.errorLog("检测fruitSlotsReward出错reward",v.id,v.reward.key);
			}
		});
	}

	private void diaryDailyTask()
	{
		GDiaryDailyTaskConfig.getGDic().forEachValue(v=>
		{
			for(int i=0;i<v.chargeRewardID.Length;i++)
			{
				// Column 2 of each chargeRewardID row is a reward id.
				int rewardID=v.chargeRewardID[i][2];
				
				if(RewardConfig.get(rewardID)==null)
				{
					Ctrl.errorLog("检测diaryDailyTask出错chargeRewardID",v.id,rewardID);
				}
			}
		});
	}

	private void bundle()
	{
		GBundleConfig.getGDic().forEachValue(v=>
		{
			// Only bundles not paid with real money must point at an existing coin shop row. The
			// message carries no id.
			if(!v.isRealCoin && GCoinShopConfig.getG(v.coinShopId) == null)
			{
				Ctrl.errorLog("检测bundle出错coinShopId");
			}
		});
	}

	private void buildingTask()
	{
		// Tasks are processed in ascending id order, which the check treats as play order when it
		// tracks which NPCs are hidden.
		SList<GBuildingTaskConfig> taskList=GBuildingTaskConfig.getGDic().getValueList();
		taskList.sort((A,B)=>(A).id - (B).id);
		//检测是否已隐藏的人物在其他地方出现 可以有，但不可以被操作
		bool errorFlag=false;
		// NPC ids hidden by the tasks processed so far; buildingItemSaveHeroState updates it after
		// each task.
		List<int> hideNpc = new List<int>();
		// Prerequisite ids that have been seen once as a task's only prerequisite.
		IntList bulidTaskPreTaskList = new IntList();
		// Branch points. A prerequisite id that turns up as the only prerequisite of a second task
		// is pushed here, and tasks with two or three prerequisites pop it as the point where
		// their backward walks stop.
		Stack<int> rootTaskStack = new Stack<int>();
		for(int i = 0; i < taskList.Count; i++)
		{
			var taskConfig = taskList[i];
			//检测buildingID和owner等数量对应
			if(taskConfig.buildingID2s.Length != taskConfig.owners.Length ||
				taskConfig.buildingID2s.Length != taskConfig.costStar.Length)
			{
				Ctrl.errorLog("检测buildingTask出错buildingID2s长度不匹配", taskConfig.id);
			}
		
			// Example: tasks 2 and 3 both list [1]. Task 2 records 1, then task 3 finds it and
			// pushes 1 as a branch root.
			if (taskConfig.preTaskIDs.Length == 1)
			{
				if (bulidTaskPreTaskList.contains(taskConfig.preTaskIDs[0]))
				{
					rootTaskStack.Push(taskConfig.preTaskIDs[0]);
				}
				else
				{
					bulidTaskPreTaskList.add(taskConfig.preTaskIDs[0]);
				}
			}
			// Hidden-NPC checks run only once at least one NPC is hidden.
			if(hideNpc.Count > 0)
			{
				//人物隐藏状态判断
				if(taskConfig.preTaskIDs.Length == 2)
				{
					// A merge task with two prerequisites pops one root. From each prerequisite it
					// walks back along first prerequisites until it reaches the root or a task
					// with none, logging any owner with key 2 whose value is hidden. Continuing
					// the example, a task listing [2, 3] pops 1 and stops both walks at 1.
					if (rootTaskStack.Count > 0)
					{
						var rootTaskId = rootTaskStack.Pop();
						for(int j = 0; j < taskConfig.preTaskIDs.Length; j++)
						{
							int taskId = taskConfig.preTaskIDs[j];
							while(taskId != -1)
							{
								var buildTask = GBuildingTaskConfig.getG(taskId);
								for(int taskIndex = 0; taskIndex < buildTask.owners.Length; taskIndex++)
								{
									if(buildTask.owners[taskIndex].key == 2 && hideNpc.Contains(buildTask.owners[taskIndex].value))
									{
										errorFlag = true;
										Ctrl.errorLog(string.Format("人物隐藏已隐藏bug,startTask:{0},endTask:{1},人物id:{2}",
											rootTaskId, taskId, buildTask.owners[taskIndex].value));
										// This break leaves only the owner loop; the flag test
										// below ends the walk, and the outer loop then ends the
										// whole check.
										break;
									}
								}
								if(errorFlag)
								{
									break;
								}
								if(buildTask.preTaskIDs.Length == 0 || buildTask.preTaskIDs[0] == rootTaskId)
								{
									taskId = -1;
								}
								else
								{
									taskId = buildTask.preTaskIDs[0];
								}
							}
						}
					}
				}
				else if(taskConfig.preTaskIDs.Length == 3)
				{
					if (rootTaskStack.Count > 0)
					{
						// With three prerequisites, up to two branch points are popped and only the
						// last one popped serves as the walk's stop.
						int rootTaskB = rootTaskStack.Pop();
						if (rootTaskStack.Count > 0)
							rootTaskB = rootTaskStack.Pop();
						for(int j = 0; j < taskConfig.preTaskIDs.Length; j++)
						{
							int taskId = taskConfig.preTaskIDs[j];
							while(taskId != -1)
							{
								var buildTask = GBuildingTaskConfig.getG(taskId);
								for(int taskIndex = 0; taskIndex < buildTask.owners.Length; taskIndex++)
								{
									if(buildTask.owners[taskIndex].key == 2 && hideNpc.Contains(buildTask.owners[taskIndex].value))
									{
										errorFlag = true;
										Ctrl.errorLog(string.Format("人物隐藏已隐藏bug,startTask:{0},endTask:{1},人物id:{2}",
											rootTaskB, taskId, buildTask.owners[taskIndex].value));
										break;
									}
								}
								if(errorFlag)
								{
									break;
								}
								if(buildTask.preTaskIDs.Length == 0 || buildTask.preTaskIDs[0] == rootTaskB)
								{
									taskId = -1;
								}
								else
								{
									taskId = buildTask.preTaskIDs[0];
								}
							}
						}
					}
				}

				// The current task's own owners with key 2 must not be hidden either.
				for(int taskIndex = 0; taskIndex < taskConfig.owners.Length; taskIndex++)
				{
					if(taskConfig.owners[taskIndex].key == 2 && hideNpc.Contains(taskConfig.owners[taskIndex].value))
					{
						errorFlag = true;
						Ctrl.errorLog(string.Format("人物隐藏已隐藏bug,BuildingTaskid:{0},人物id:{1}",
							taskConfig.id, taskConfig.owners[taskIndex].value));
						break;
					}
				}
			}
			// The first hidden-NPC error stops the scan of all later tasks.
			if(errorFlag)
			{
				break;
			}

			//保存人物隐藏状态
			buildingItemSaveHeroState(taskConfig,ref hideNpc);
		}
	}
	
	/// <summary>
	/// Applies one task's effect on NPC visibility to hideNpc. For each building slot index of the
	/// task, it looks up the init controller by task id and slot, then reads type-2 init data whose
	/// param_int_0 rows are [npcId, flag]. Flag 0 hides the NPC and any other flag shows it again,
	/// and the Contains guards keep each id in the list at most once. Rows whose length is not 2
	/// are logged and skipped.
	/// </summary>
	private void buildingItemSaveHeroState(GBuildingTaskConfig taskConfig,ref List<int> hideNpc)
	{
		int length = taskConfig.buildingID2s.Length;
		for(int i = 0;i < length;i++)
		{
			var bInitControllerCfg = GBuildingInitControllerConfig.getG(taskConfig.id,i);
			if(bInitControllerCfg==null)
			{
				continue;
			}
			for(int j = 0; j < bInitControllerCfg.initDataId.Length; j++)
			{
				var bInitDataCfg = GBuildingInitDataConfig.getG(bInitControllerCfg.initDataId[j]);
				// Missing data entries and entries of any type other than 2 are skipped.
				if(bInitDataCfg == null || bInitDataCfg.type != 2)
				{
					continue;
				}

				for(int param0Index = 0; param0Index < bInitDataCfg.param_int_0.Length; param0Index++)
				{
					if(bInitDataCfg.param_int_0[param0Index].Length != 2)
					{
						Ctrl.errorLog(string.Format("人物隐藏上下线表配置错误,BuildingTaskid:{0},BuildingInitDataid:{1}",
							taskConfig.id, bInitDataCfg.id));
						continue;
					}
					if(bInitDataCfg.param_int_0[param0Index][1] == 0)
					{
						if(hideNpc.Contains(bInitDataCfg.param_int_0[param0Index][0]) == false)
						{
							hideNpc.Add(bInitDataCfg.param_int_0[param0Index][0]);
						}
					}
					else
					{
						if(hideNpc.Contains(bInitDataCfg.param_int_0[param0Index][0]))
						{
							hideNpc.Remove(bInitDataCfg.param_int_0[param0Index][0]);
						}
					}
				}
			}
		}
	}

	private void buildingItemSuitIncome()
	{
		GBuildingItemSuitIncomeConfig.getGDic().forEachValue(v=>
		{
			if(ItemConfig.get(v.items.key) == null)
			{
				Ctrl.errorLog("检测buildingItemSuitIncome出错items", v.buildID, v.items.key);
			}
		});
	}

	private void buildingGroupSkin()
	{
		GBuildingGroupSkinConfig.getGDic().forEachValue(v=>
		{
			// buildingItems, buildingItemCost and costKeys are parallel arrays and must have equal
			// lengths.
			if(v.buildingItems.Length != v.buildingItemCost.Length || 
			   v.buildingItems.Length != v.costKeys.Length )
			{
				Ctrl.errorLog("检测buildingGroupSkin出错buildingItems长度不匹配",v.id);
			}

			// Without a main row, the item check below cannot choose a table, so this row is
			// abandoned after logging.
			var cfg = GBuildingGroupSkinMainConfig.getG(v.functionID);
			if(cfg == null)
			{
				Ctrl.errorLog("检测 buildingGroupSkin 出错,BuildingGroupSkinMain表未配置functionID", v.functionID);
				return;
			}
			
			//检测关联的 itemId
			int[] buildItemIdArr = v.buildingItems;
			for(int i = 0, len = buildItemIdArr.Length; i < len; i++)
			{
				int itemId = buildItemIdArr[i];
				// DIY groups reference the decorate item table; all others reference the building
				// item table.
				if (cfg.isDiy)
				{
					var newCfg = GDecorateItemConfig.getG(itemId);
					if(newCfg == null)
					{
						Ctrl.errorLog("检测 buildingGroupSkin 出错 buildingItems 中主键与 DecorateItem 表不匹配 BuildingGroupSkinID："
							+ v.id + " buildingItem " + itemId);
					}
				}
				else
				{
					var newCfg = GBuildingItemConfig.getG(itemId);
					if(newCfg == null)
					{
						Ctrl.errorLog("检测 buildingGroupSkin 出错 buildingItems 中主键与 buildingItem 表不匹配 BuildingGroupSkinID："
							+ v.id + " buildingItem " + itemId);
					}
				}
			}
		});
	}

	private void buildingDlcTask()
	{
		GBuildingDlcTaskConfig.getGDic().forEachValue(v=>
		{
			// buildingID2s, owners and costStar are parallel arrays and must have equal lengths.
			if(v.buildingID2s.Length != v.owners.Length || 
			   v.buildingID2s.Length != v.costStar.Length )
			{
				Ctrl.errorLog("检测buildingDlcTask出错buildingID2s长度不匹配",v.id);
			}
		});
	}

	private void battlePassReward()
	{
		
	}

	private void activityTreasureHunt()
	{
		//检测活动 分层配置是否合理
		IntSet re1 = makeAdLayerType(false, true, 1, 0, 0, 1);
		// The required layer types are only the derived codes from makeAdLayerType(false, true, 1,
		// 0, 0, 1), without the base types 0 to 3.
		GActivityTreasureHuntConfig.getGDic().forEachValue(v =>
		{
			// jumpUIArgs[0] selects the table that jumpUIArgs[1] must exist in: 2 means an
			// activity id and 1 a function id. Other values are not checked.
			if (v.jumpUIArgs.Length != 0)
			{
				if(v.jumpUIArgs[0] == 2)
				{
					if(GActivityConfig.getG(v.jumpUIArgs[1]) == null)
					{
						Ctrl.errorLog("检测activityTreasureHunt出错jumpUIArgs", v.id);
					}
				}
				else if(v.jumpUIArgs[0] == 1)
				{
					if(GFunctionConfig.getG(v.jumpUIArgs[1]) == null)
					{
						Ctrl.errorLog("检测activityTreasureHunt出错jumpUIArgs", v.id);
					}
				}
			}
			// Rows of the form [layerType, values...] become maps from layer type to the remaining
			// values. For example, [1111, 5, 10] becomes 1111 -> [5, 10].
			List<IntObjectMap<int[]>> tempPointsRewardIDMap = new List<IntObjectMap<int[]>>();
			List<IntObjectMap<int[]>> tempPointsRewardMap = new List<IntObjectMap<int[]>>();
			List<IntObjectMap<int[]>> tempVipPointsRewardMap = new List<IntObjectMap<int[]>>();
			IntObjectMap<int[]> tempCost = new IntObjectMap<int[]>();
			IntObjectMap<int[]> tempVipCost = new IntObjectMap<int[]>();
			IntObjectMap<int[]> pointsBetMap = new IntObjectMap<int[]>();
			IntObjectMap<int[]> discountMap = new IntObjectMap<int[]>();
			// progressPoints, rewardItems and vipRewardItems are read with the same stage index,
			// so the latter two need at least as many stages as progressPoints.
			for (int i = 0; i < v.progressPoints.Length; i++)
			{
				IntObjectMap<int[]> tempMap = new IntObjectMap<int[]>();
				for (int j = 0; j < v.progressPoints[i].Length; j++)
				{
					int[] temp = new int[v.progressPoints[i][j].Length - 1];
					Array.Copy(v.progressPoints[i][j], 1, temp, 0, v.progressPoints[i][j].Length - 1);
					tempMap.put(v.progressPoints[i][j][0], temp);
				}
				tempPointsRewardIDMap.Add(tempMap);

				IntObjectMap<int[]> tempIDMap = new IntObjectMap<int[]>();
				for (int j = 0; j < v.rewardItems[i].Length; j++)
				{
					int[] temp = new int[v.rewardItems[i][j].Length - 1];
					Array.Copy(v.rewardItems[i][j], 1, temp, 0, v.rewardItems[i][j].Length - 1);
					tempIDMap.put(v.rewardItems[i][j][0], temp);
				}
				tempPointsRewardMap.Add(tempIDMap);
				IntObjectMap<int[]> tempVipIDMap = new IntObjectMap<int[]>();
				for (int j = 0; j < v.vipRewardItems[i].Length; j++)
				{
					int[] temp = new int[v.vipRewardItems[i][j].Length - 1];
					Array.Copy(v.vipRewardItems[i][j], 1, temp, 0, v.vipRewardItems[i][j].Length - 1);
					tempVipIDMap.put(v.vipRewardItems[i][j][0], temp);
				}
				tempVipPointsRewardMap.Add(tempVipIDMap);
			}

			// itemCost and vipItemCost are read in step, producing one map each.
			for (int i = 0; i < v.itemCost.Length; i++)
			{
				int[] temp = new int[v.itemCost[i].Length - 1];
				Array.Copy(v.itemCost[i], 1, temp, 0, v.itemCost[i].Length - 1);
				tempCost.put(v.itemCost[i][0], temp);

				int[] temp1 = new int[v.vipItemCost[i].Length - 1];
				Array.Copy(v.vipItemCost[i], 1, temp1, 0, v.vipItemCost[i].Length - 1);
				tempVipCost.put(v.vipItemCost[i][0], temp1);
			}
			// pointsBet and discount are read at even indices as layer types. The values are null
			// because only the presence of each key is checked later.
			for (int i = 0; i < v.pointsBet.Length; i += 2)
			{
				pointsBetMap.put(v.pointsBet[i], null);
				discountMap.put(v.discount[i], null);
			}
			// Per-stage maps are checked with length matching, so every layer in a stage must list
			// the same number of values. The cost, bet and discount maps are checked only for
			// presence.
			for (int i = 0; i < tempPointsRewardIDMap.Count; i++)
			{
				IntObjectMap<int[]> pointsRewardIDs = tempPointsRewardIDMap[i];
				checkAdTypeExist(re1, pointsRewardIDs, true, "检测activityTreasureHunt出错progressPoints,id," + v.id + ",index:" + i);
			}

			for (int i = 0; i < tempPointsRewardMap.Count; i++)
			{
				IntObjectMap<int[]> pointsRewards = tempPointsRewardMap[i];
				checkAdTypeExist(re1, pointsRewards, true, "检测activityTreasureHunt出错rewardItems,id," + v.id + ",index:" + i);
			}

			for (int i = 0; i < tempVipPointsRewardMap.Count; i++)
			{
				IntObjectMap<int[]> vipPointsRewards = tempVipPointsRewardMap[i];
				checkAdTypeExist(re1, vipPointsRewards, true, "检测activityTreasureHunt出错vipRewardItems,id," + v.id + ",index:" + i);
			}
			checkAdTypeExist(re1, tempCost, false, "检测activityTreasureHunt出错itemCost,id," + v.id);
			checkAdTypeExist(re1, tempVipCost, false, "检测activityTreasureHunt出错vipItemCost,id," + v.id);
			checkAdTypeExist(re1, pointsBetMap, false, "检测activityTreasureHunt出错pointsBetSet,id," + v.id);
			checkAdTypeExist(re1, discountMap, false, "检测activityTreasureHunt出错discount,id," + v.id);
		});
    }
	//检测该检测的数据存在
	//检测数据长度一致
	private void checkAdTypeExist(IntSet checkTypeSet, IntObjectMap<int[]> adTypeValueMap, bool checkLen, string errStr)
    {
		// The first present layer type, in set iteration order, fixes the expected length. Each
		// later present type with a different length is logged as a mismatch, and each missing
		// type is logged with its code.
		int valueLen=-1;
		checkTypeSet.forEach(v1 =>
		{
			if (!adTypeValueMap.contains(v1))
			{
				Ctrl.errorLog(errStr, v1);
			}
			else
			{
				if (checkLen)
				{
					if (valueLen == -1)
					{
						valueLen = adTypeValueMap.get(v1).Length;
					}
					else
					{
						if (valueLen != adTypeValueMap.get(v1).Length)
						{
							Ctrl.errorLog(errStr, "长度不匹配", v1);
						}
					}
				}
			}
		});
	}

	private void activityTower()
	{
		GActivityTowerConfig.getGDic().forEachValue(v=>
		{
			for(int i=0;i<v.levelId.Length;i++)
			{
				// Level ids are looked up by the player's current abn test type, as in
				// checkGameLevelScript.
				if(GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), v.levelId[i].key)==null)
				{
					Ctrl.errorLog("检测activityTower出错levelId在MapLevel表不存在",v.id,v.levelId[i].key);
				}
			}
		});
	}
	
	private void activityShake()
	{
		GActivityShakeConfig.getGDic().forEachValue(v=>
		{
			//遍历检测奖池所有奖励ID对应的Reward表
			for(int i=0;i<v.initPool.Length;i++)
			{
				// Pool entries carry a reward id in key. The message gives only the row id, not
				// the failing key.
				if(RewardConfig.get(v.initPool[i].key)==null)
				{
					Ctrl.errorLog("检测activityShake出错initPool",v.id);
				}
			}
			
			for(int i=0;i<v.commonPool.Length;i++)
			{
				if(RewardConfig.get(v.commonPool[i].key)==null)
				{
					Ctrl.errorLog("检测activityShake出错commonPool",v.id);
				}
			}
			
			for(int i=0;i<v.excellentPool.Length;i++)
			{
				if(RewardConfig.get(v.excellentPool[i].key)==null)
				{
					Ctrl.errorLog("检测activityShake出错excellentPool",v.id);
				}
			}
			
		});
	}

	private void activityPVPCampInfo()
	{
		GActivityPVPCampInfoConfig.getGDic().forEachValue(v=>
		{
			//检测奖励数组是否按从小到大的顺序排列,同时检测道具是否存在
			int lastRank=0;
			// Column 0 holds ranks, which must strictly increase and start above 0 because
			// lastRank begins at 0; odd indices hold item ids. Example: ranks 1, 3, 10 pass, while
			// 1, 1 or a first rank of 0 is logged.
			for(int i=0;i<v.rewardItems.Length;i++)
			{
				int[] arr=v.rewardItems[i];
				if(lastRank>=arr[0])
				{
					Ctrl.errorLog("检测activityPVPCampInfo出错rewardItems",v.id);
				}
				lastRank=arr[0];
				for(int j=1;j<arr.Length;j+=2)
				{
					if(ItemConfig.get(arr[j])==null)
					{
						Ctrl.errorLog("检测activityPVPCampInfo出错rewardItems",v.id,arr[j]);
					}
				}
			}
		});
	}

	private void activityNewTower()
	{
		GActivityNewTowerConfig.getGDic().forEachValue(v=>
		{
			// levelLevelIDs, rewardIds and rewardIcons are parallel arrays and must have equal
			// lengths.
			if(v.levelLevelIDs.Length!=v.rewardIds.Length || v.levelLevelIDs.Length!=v.rewardIcons.Length)
			{
				Ctrl.errorLog("检测activityNewTower出错levelLevelIDs长度不匹配",v.id);
			}
		});
	}

	private void activityLastWin()
	{
		GActivityLastWinConfig.getGDic().forEachValue(v=>
		{
			//任务和积分宝箱长度检测;
			if(v.needLastWinTimes.Length != v.taskRewardID.Length || v.needLastWinTimes.Length != v.rewardIcon.Length
				|| v.needLastWinTimes.Length != v.taskScore.Length)
			{
				Ctrl.errorLog("检测activityLastWin出错needLastWinTimes长度不匹配",v.id);
			}

			// needScore and scoreRewardID form a separate pair of parallel arrays.
			if(v.needScore.Length != v.scoreRewardID.Length)
			{
				Ctrl.errorLog("检测activityLastWin出错needScore长度不匹配",v.id);
			}
		});
	}

	private void activityImageHelp()
	{
		GActivityImageHelpConfig.getGDic().forEachValue(v=>
		{
			// isActivity decides whether afId names an activity or a function.
			if(v.isActivity)
			{
				if(ActivityConfig.get(v.afId)==null)
				{
					Ctrl.errorLog("检测activityImageHelp出错afId",v.id);
				}
			}
			else
			{
				if(FunctionConfig.get(v.afId)==null)
				{
					Ctrl.errorLog("检测activityImageHelp出错afId",v.id);
				}
			}
		});
	}

	private void activityGuessColor()
	{
		GActivityGuessColorConfig.getGDic().forEachValue(v=>
		{
			if(v.colorIDs.Length != v.resPaths.Length)
			{
				Ctrl.errorLog("检测activityGuessColor出错colorIDs,resPaths",v.id);
			}
		});
	}

	/// <summary>
	/// 节日团聚检测
	/// </summary>
	private void activityDailyChallenge()
	{
		// The required layer types are the derived codes only, as in activityTreasureHunt.
		IntSet re1 = makeAdLayerType(false, true, 1, 0, 0, 1);
		GActivityDailyChallengeConfig.getGDic().forEachValue(v =>
		{
			if (v.winRewardID.Length != v.rewardRadio.Length)
			{
				Ctrl.errorLog("检测checkActivityDailyChallenge出错winRewardID与rewardRadio",v.id);
			}
			// Currency type 1 is accepted without a lookup, type 2 needs the product in the
			// real-money shop table, and any other type is an error.
			if (v.shopCurrencyType != 1) {
				if (v.shopCurrencyType == 2) {
					if(GRmbShopConfig.getG(v.productId) == null)
					{
						Ctrl.errorLog("检测checkActivityDailyChallenge出错productId与shopCurrencyType", v.id);
					}
				}
				else
				{
					Ctrl.errorLog("检测checkActivityDailyChallenge出错shopCurrencyType", v.id);
				}
			}
			// costCompleteRadio holds pairs whose even elements are layer types, cast to int. An
			// odd length is logged, but the even elements are still collected.
			if (v.costCompleteRadio.Length%2!=0)
			{
				Ctrl.errorLog("检测checkActivityDailyChallenge出错costCompleteRadio", v.id);
			}
			IntSet tempSet = new IntSet();
			for (int i = 0; i < v.costCompleteRadio.Length; i += 2)
			{
				tempSet.add((int)v.costCompleteRadio[i]);
			}
			// Every required layer type must appear among the collected keys. The same set is then
			// cleared and reused for the costCoin keys.
			re1.forEach(v1 =>
			{
				if (!tempSet.contains(v1))
				{
					Ctrl.errorLog("检测checkActivityDailyChallenge出错costCompleteRadio", v.id, v1);
				}
			});
			tempSet.clear();
			for (int i = 0; i < v.costCoin.Length; i++)
			{
				tempSet.add(v.costCoin[i].key);
			}
			re1.forEach(v1 =>
			{
				if (!tempSet.contains(v1))
				{
					Ctrl.errorLog("检测checkActivityDailyChallenge出错costCoin", v.id, v1);
				}
			});
			
		});
	}

	//按条件生成分层类型
	private IntSet makeAdLayerType(bool needOrigin,bool originOnlyZero,
		int type1Args,int type2Args,int type3Args,int type4Args)
    {
		// Maps each of the 32 base codes through the player's advertise object using the four
		// arguments. Equal results collapse in the set, so it may hold fewer than 32 types.
		// needOrigin then adds 0 alone when originOnlyZero is true, and otherwise all of 0 to 3.
		IntSet re = new IntSet();
		_checkLayerTypeSet.forEach(v =>
		{
			re.add(HGameC.player.advertise.getAdLayerTypeByOriginal
			(v,type1Args, type2Args, type3Args, type4Args));
		});
		if (needOrigin)
		{
			if (originOnlyZero)
			{
				re.add(0);
			}
			else
			{
				_checkTypeSet.forEach(v =>
				{
					re.add(v);
				});
			}
		}
		return re;
	}

	private void activity()
	{
		GActivityConfig.getGDic().forEachValue(v=>
		{
			// minVersion is optional. When present it must be made of pairs whose even elements
			// lie between 1 and 4. Example: [2, 100] passes, while [5, 100] and [1] are logged.
			if(v.minVersion.Length > 0)
			{
				if(v.minVersion.Length % 2 == 0)
				{
					for(int i = 0; i < v.minVersion.Length; i += 2)
					{
						if(v.minVersion[i] < 1 || v.minVersion[i] > 4)
						{
							Ctrl.errorLog("检测checkActivity时,minVersion数据异常", v.id);
						}
					}
				}
				else
				{
					Ctrl.errorLog("检测checkActivity时,minVersion数据异常", v.id);
				}
			}
		});
	}

	/// <summary>
	/// For each building item in a group, compares its cost layers with the item at the same index
	/// in every related group. Both maps need the same number of layer keys, and for each key the
	/// first element must match, plus the second when that first element is 1. Related groups are
	/// looked up by the group's buildingID and the relation id. Indices beyond the related group's
	/// list are skipped, as are comparisons whose related map is empty.
	/// </summary>
	void buildingItemGroup()
	{
		GBuildingItemGroupConfig.getGDic().forEachValue(v =>
		{
			for(int itemIndex = 0; itemIndex < v.buildingItemIDs.Length; itemIndex++)
			{
				int buildingItemId = v.buildingItemIDs[itemIndex];
				GBuildingItemConfig mainBuildItemConfig = GBuildingItemConfig.getG(buildingItemId);
				if(mainBuildItemConfig == null)
				{
					Ctrl.errorLog("检测buildingItem表中不存在的ID", buildingItemId, "来源buildingItemGroupID", v.id);
				}
				else
				{
					var mainCostTypeMap = checkBuildItemCost(mainBuildItemConfig.id, mainBuildItemConfig.cost);
					var mainRewardTypeMap = checkBuildItemCost(mainBuildItemConfig.id, mainBuildItemConfig.cost);
					for (int i = 0; i < v.relationIDs.Length; i++)
					{
						GBuildingItemGroupConfig relationGroupConfig = GBuildingItemGroupConfig.getG(v.buildingID, v.relationIDs[i]);
						if (relationGroupConfig == null)
						{
							Ctrl.errorLog("检测buildingItemGroup表关联id不存在", v.id, v.relationIDs[i]);
							continue;
						}
						if (itemIndex < relationGroupConfig.buildingItemIDs.Length)
						{
							GBuildingItemConfig relationBuildItemConfig = GBuildingItemConfig.getG(relationGroupConfig.buildingItemIDs[itemIndex]);
							//检测cost数量
							var relationCostTypeMap = checkBuildItemCost(relationBuildItemConfig.id, relationBuildItemConfig.cost);
							var relationRewardTypeMap = checkBuildItemCost(relationBuildItemConfig.id, relationBuildItemConfig.cost);
							if (relationCostTypeMap.length() > 0)
							{
								if (mainCostTypeMap.length() != relationCostTypeMap.length())
								{
									Ctrl.errorLog("检测buildingItem表主ID与关联id配置不同", mainBuildItemConfig.id, relationBuildItemConfig.id);
								}
								else
								{
									mainCostTypeMap.forEach((k1, v1)=>
									{
										var relationCost = relationCostTypeMap.get(k1);
										if (v1[0] != relationCost[0])
										{
											Ctrl.errorLog("检测buildingItem表主ID与关联id配置不同", mainBuildItemConfig.id, relationBuildItemConfig.id, "分层类型", k1);
										}
										else if (v1[0] == 1 && v1[1] != relationCost[1])
										{
											Ctrl.errorLog("检测buildingItem表主ID与关联id配置不同", mainBuildItemConfig.id, relationBuildItemConfig.id, "分层类型", k1);
										}
									});
								}
							}
							if (relationRewardTypeMap.length() > 0)
							{
								if (mainRewardTypeMap.length() != relationRewardTypeMap.length())
								{
									Ctrl.errorLog("检测buildingItem表主ID与关联id配置不同", mainBuildItemConfig.id, relationBuildItemConfig.id);
								}
								else
								{
									mainRewardTypeMap.forEach((k1, v1) =>
									{
										var relationReward = relationRewardTypeMap.get(k1);
										if (v1[0] != relationReward[0])
										{
											Ctrl.errorLog("检测buildingItem表主ID与关联id配置不同", mainBuildItemConfig.id, relationBuildItemConfig.id, "分层类型", k1);
										}
										else if (v1[0] == 1 && v1[1] != relationReward[1])
										{
											Ctrl.errorLog("检测buildingItem表主ID与关联id配置不同", mainBuildItemConfig.id, relationBuildItemConfig.id, "分层类型", k1);
										}
									});
								}
							}
						}
						
					}
				}
			}

		});
	}
	
	/// <summary>
	/// For action type 2 with a non-empty actionParams_1 whose length differs from the actionParams
	/// row count, every value in actionParams_1 must occur in some actionParams row. The scan stops
	/// at the first value found nowhere and logs once. Types 7 and 9 need at least one parameter
	/// row, whose first element must be an existing building item id.
	/// </summary>
	void buildingTaskAction()
	{
		//检测人物行为1对应是否对多个开发队
		foreach (var actionData in GBuildingTaskActionConfig.getGDic())
		{
			if (actionData.actionType == 2)
			{
				if (actionData.actionParams.Length != actionData.actionParams_1.Length && actionData.actionParams_1.Length != 0)
				{
					bool isFoundCheckWhiteLst = false;
					for (int tParamIndex = 0; tParamIndex < actionData.actionParams_1.Length; tParamIndex++)
					{
						isFoundCheckWhiteLst = false;
						int tCheckParam = actionData.actionParams_1[tParamIndex];
						for (int tActionParamIndex = 0; tActionParamIndex < actionData.actionParams.Length; tActionParamIndex++)
						{
							// Contains on an int array comes from System.Linq.
							if (actionData.actionParams[tActionParamIndex].Contains(tCheckParam))
							{
								isFoundCheckWhiteLst = true;
								break;
							}
						}
						if (! isFoundCheckWhiteLst)
							break;
					}

					if (!isFoundCheckWhiteLst)
					{
						Ctrl.errorLog(string.Format("检测BuildingTaskAction表 Id:{0} Index{1} 字段 actionType 类型=2, 人物行为数量不对!", actionData.id , actionData.index));
					}
				}
			}
			else if ( actionData.actionType == 7
				|| actionData.actionType == 9)
			{
				if (actionData.actionParams.Length == 0)
                {
					Ctrl.errorLog(string.Format("检测BuildingTaskAction表 Id:{0} 字段 actionType 类型=7, 参数未找到!", actionData.id));
				}
				else
				{
					int backCheckId = actionData.actionParams[0][0];
					
					GBuildingItemConfig tBuildItemCfg = GBuildingItemConfig.getG( backCheckId );
					if (tBuildItemCfg == null)
					{
						Ctrl.errorLog(string.Format("检测BuildingTaskAction表 发现actionParams中的关联Id:{0} 不存在于buildingItem表中!", backCheckId));
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns each cost row into layer-type keys mapped to a small prefix array. Element 0 is the
	/// cost type; for type 1, elements 1 and 2 are copied too and layer types start at index 3
	/// instead of 1. Example: [1, 100, 5, 1111, 1112] maps both 1111 and 1112 to [1, 100, 5]. An
	/// empty cost returns an empty map without the coverage check.
	/// </summary>
	IntObjectMap<int[]> checkBuildItemCost(int mainID,int[][] cost)
	{
		IntObjectMap<int[]> tempTypeMap = new IntObjectMap<int[]>();
		//检测消耗货币配置的分层
		if (cost.Length != 0)
		{
			//获取消耗和奖励的分层类型，检测分层类型是否对齐
			for (int i = 0; i < cost.Length; i++)
			{
				int[] costArr = cost[i];
				// One prefix array is shared by all layer keys of its row.
				int[] langs = new int[3];
				langs[0] = costArr[0];
				int starIndex = 1;
				if (langs[0] == 1)
				{
					starIndex = 3;
					langs[1] = costArr[1];
					langs[2] = costArr[2];
				}
				// A row with exactly one element after the prefix, or whose first layer entry is
				// -1, counts as covering every layer, so [2, 1111] is treated like [2, -1]. In
				// that case -1 is stored and the map is returned at once, skipping later rows and
				// the coverage check.
				if (starIndex == costArr.Length - 1 || costArr[starIndex] == -1)
				{
					tempTypeMap.put(-1, langs);
					return tempTypeMap;
				}
				for (int j = starIndex; j < costArr.Length; j++)
				{
					// A layer type repeated within or across rows is logged and keeps its first
					// prefix.
					if (tempTypeMap.contains(costArr[j]))
					{
						Ctrl.errorLog("检测buildingItem分层配置重复", mainID, costArr[j]);
					}
					else
					{
						tempTypeMap.put(costArr[j], langs);
					}
				}
			}
			// Coverage uses the derived codes with all four arguments set to 1, plus the base
			// types 0 to 3.
			IntSet tRight = makeAdLayerType(true, false, 1, 1, 1, 1);

			tRight.forEach(v =>
			{
				if (!tempTypeMap.contains(v))
				{
					Ctrl.errorLog("检测buildingItem分层配置缺失", mainID, v);
				}
			});
		}
		return tempTypeMap;
	}
	
	/// <summary>
	/// 检查语言
	/// </summary>
	private void checkLanguage()
	{
		// Logs every empty language column of every row.
		GLanguageConfig.getGDic().forEach((k,v)=>
		{
			checkNullOrEmpty(v.de_DE,"Language表数据为空",k,"de_DE");
			checkNullOrEmpty(v.es_ES,"Language表数据为空",k,"es_ES");
			checkNullOrEmpty(v.fr_FR,"Language表数据为空",k,"fr_FR");
			checkNullOrEmpty(v.it_IT,"Language表数据为空",k,"it_IT");
			checkNullOrEmpty(v.ja_JP,"Language表数据为空",k,"ja_JP");
			checkNullOrEmpty(v.ko_KR,"Language表数据为空",k,"ko_KR");
			checkNullOrEmpty(v.po_PO,"Language表数据为空",k,"po_PO");
			checkNullOrEmpty(v.ru_RU,"Language表数据为空",k,"ru_RU");
			checkNullOrEmpty(v.zh_TW,"Language表数据为空",k,"zh_TW");
			checkNullOrEmpty(v.en_US,"Language表数据为空",k,"en_US");
			checkNullOrEmpty(v.zh_CN,"Language表数据为空",k,"zh_CN");
		});
	}
	
	/// <summary>
	/// 检查Text
	/// </summary>
	private void checkText()
	{
		GTextConfig.getGDic().forEach((k,v)=>
		{
			checkNullOrEmpty(v.de_DE,"Text表数据为空",k,"de_DE");
			checkNullOrEmpty(v.es_ES,"Text表数据为空",k,"es_ES");
			checkNullOrEmpty(v.fr_FR,"Text表数据为空",k,"fr_FR");
			checkNullOrEmpty(v.it_IT,"Text表数据为空",k,"it_IT");
			checkNullOrEmpty(v.ja_JP,"Text表数据为空",k,"ja_JP");
			checkNullOrEmpty(v.ko_KR,"Text表数据为空",k,"ko_KR");
			checkNullOrEmpty(v.po_PO,"Text表数据为空",k,"po_PO");
			checkNullOrEmpty(v.ru_RU,"Text表数据为空",k,"ru_RU");
			checkNullOrEmpty(v.zh_TW,"Text表数据为空",k,"zh_TW");
			checkNullOrEmpty(v.en_US,"Text表数据为空",k,"en_US");
			checkNullOrEmpty(v.zh_CN,"Text表数据为空",k,"zh_CN");
		});
	}
	
	/// <summary>
	/// The first argument is the text under test; the remaining strings only label the message.
	/// </summary>
	private void checkNullOrEmpty(string key,params string[] args)
	{
		if(StringUtils.isNullOrEmpty(key))
		{
			object[] temp={"检测",StringUtils.objectsToString(args)};
			
			Ctrl.errorLog(temp);
		}
	}
	
	/// <summary>
	/// 检测表格正确性
	/// </summary>
	public void check(string[] args)
	{
		Ctrl.errorLog("开始检测表");
		
		// args[0] is not read. A single argument runs every registered check in map iteration
		// order.
		if(args.Length==1)
		{
			_funcMap.forEach((k,v)=>
			{
				v();
			});
		}
		else 
		{
			// A second argument names one check by its _funcMap key, and the log reports whether
			// that key exists before the check runs. A null lookup result runs nothing.
			string subName=args[1];
			
			Ctrl.errorLog("开始检测表",subName,"是否有检测代码",_funcMap.contains(subName));
			
			var v=_funcMap[subName];
			
			if(v!=null)
				v();
		}
		
		Ctrl.errorLog("检测表结束");
	}
}

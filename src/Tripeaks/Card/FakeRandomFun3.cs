/*
 * Tunes a three-stage pseudo-random card draw for desk cards, hand cards and the +5 extra cards.
 * Per-stage start rates and step increments are copied from config into local tables. A stage is
 * picked from the share of desk still left, whether face-down desk cards remain, and the road
 * count from FakeRandomUtil.getAllRoads. The active rate is then written into the shared
 * BaseFakeRandom, which does the actual draws. Expected call order is initFakeRandomRateByType,
 * then optionally changeFakeByRandomType, then initFakeRate, initRate5HandData and afterInitAll;
 * coin and wild corrections later overwrite harder stages with easier ones, and dispose
 * unregisters the two player listeners added in the constructor.
 */
using System;
using ShineEngine;
using TriPeaks.Global;

namespace TriPeaks.Card
{
    public class FakeRandomFun3:FakeRandomInterface
    {
	    /// <summary>
	    /// Current stage index for desk and hand rates (0, 1 or 2 for stages one to three), used to
	    /// index curFake3O/P and curFake3X/Y.
	    /// </summary>
	    private int fake3DeskIndex;
	    private int fake3HandIndex;
    
	    //风筝用
	    private int[] curFake3O;
	    private int[] curFake3P;
	    private int[] curFake3X;
	    private int[] curFake3Y;
	    
	    //+5用
	    private int[] curFake3Add5X;
	    private int[] curFake3Add5Y;
	    /// <summary>
	    /// Step added to curRate5Hand by update5HandRate; it changes along with fake3Add5Index.
	    /// </summary>
	    private int curRate5HandAdd;
	    private int fake3Add5Index;
	    
	    private BaseFakeRandom baseFakeRandom;
	    /// <summary>
	    /// Set once the coin correction has run, so checkGoidFix applies it at most once per
	    /// instance.
	    /// </summary>
	    private bool coinFix;
	    /// <summary>
	    /// Raised only by the first undo of prop type 100 and lowered by each non-undo event; the
	    /// stage-three restore runs when it drops to zero or below.
	    /// </summary>
	    private int wildUseCount;
	    /// <summary>
	    /// Whole-number percent; getStage divides it by 100, so 40 is compared against deskPercent
	    /// as 0.4.
	    /// </summary>
	    private int deskLastPercent;
	    
	    private GMapLevelGlobalConfig _mapLevelGlobalConfig;
	    /// <summary>
	    /// -1 marks "not registered"; dispose only removes a listener whose tag is above zero.
	    /// </summary>
	    private int _currencyListenerTag=-1;
	    private int _propListenerTag=-1;

	    public FakeRandomFun3(BaseFakeRandom baseFakeRandom)
	    {
		    this.baseFakeRandom = baseFakeRandom;
		    coinFix = false;
		    wildUseCount = 0;
		    _currencyListenerTag = HGameC.player.addListener(7, RefreshCurrency);
		    _propListenerTag = HGameC.player.addListener(610, OnUseUndoProp);

		    // Level config is looked up by the role's getNewAbnTestType result with a second
		    // argument of 1.
		    _mapLevelGlobalConfig = GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(), 1);
	    }

	    public void initFakeRandomRateByType()
	    {
		    // All four tables are sized from kite row 0 plus one, whichever table is copied; the
		    // extra slot is the backup index 3 used by wild corrections, and a shorter source row
		    // leaves trailing zeros.
		    var len = baseFakeRandom.config.fake3KiteData[0].Length + 1;
		    curFake3O = new int[len];
		    curFake3P = new int[len];
		    curFake3X = new int[len];
		    curFake3Y = new int[len];

		    // The kite type takes precedence over the controller's difficulty type.
		    if (baseFakeRandom.isKiteType)
		    {
			    Ctrl.localLog("伪3风筝");
			    Array.Copy(baseFakeRandom.config.fake3KiteData[0], curFake3O, baseFakeRandom.config.fake3KiteData[0].Length);
			    Array.Copy(baseFakeRandom.config.fake3KiteData[1], curFake3P, baseFakeRandom.config.fake3KiteData[1].Length);
			    Array.Copy(baseFakeRandom.config.fake3KiteData[2], curFake3X, baseFakeRandom.config.fake3KiteData[2].Length);
			    Array.Copy(baseFakeRandom.config.fake3KiteData[3], curFake3Y, baseFakeRandom.config.fake3KiteData[3].Length);

			    deskLastPercent = baseFakeRandom.config.deskLastPercentKite;
		    }
		    else
		    {
			    // There is no default case, so an unlisted type leaves every table entry zero and
			    // deskLastPercent unchanged.
			    switch (Singleton<FakeRandomController>.Instance.curFakeRandomType)
			    {
				    case FakeRandomController.FakeRandomType.Easy:
					    Ctrl.localLog("伪3,简单数值");
					    Array.Copy(baseFakeRandom.config.fake3EasyData[0], curFake3O,
						    baseFakeRandom.config.fake3EasyData[0].Length);
					    Array.Copy(baseFakeRandom.config.fake3EasyData[1], curFake3P,
						    baseFakeRandom.config.fake3EasyData[1].Length);
					    Array.Copy(baseFakeRandom.config.fake3EasyData[2], curFake3X,
						    baseFakeRandom.config.fake3EasyData[2].Length);
					    Array.Copy(baseFakeRandom.config.fake3EasyData[3], curFake3Y,
						    baseFakeRandom.config.fake3EasyData[3].Length);

					    deskLastPercent = baseFakeRandom.config.deskLastPercentEasy;
					    break;
				    
				    case FakeRandomController.FakeRandomType.NearEasy:
					    Ctrl.localLog("伪3,偏简单数值");
					    Array.Copy(baseFakeRandom.config.fake3NearEasyData[0], curFake3O,
						    baseFakeRandom.config.fake3NearEasyData[0].Length);
					    Array.Copy(baseFakeRandom.config.fake3NearEasyData[1], curFake3P,
						    baseFakeRandom.config.fake3NearEasyData[1].Length);
					    Array.Copy(baseFakeRandom.config.fake3NearEasyData[2], curFake3X,
						    baseFakeRandom.config.fake3NearEasyData[2].Length);
					    Array.Copy(baseFakeRandom.config.fake3NearEasyData[3], curFake3Y,
						    baseFakeRandom.config.fake3NearEasyData[3].Length);

					    deskLastPercent = baseFakeRandom.config.deskLastPercentNearEasy;
					    break;

				    case FakeRandomController.FakeRandomType.Normal:
					    Ctrl.localLog("伪3,普通数值");
					    Array.Copy(baseFakeRandom.config.fake3NormalData[0], curFake3O,
						    baseFakeRandom.config.fake3NormalData[0].Length);
					    Array.Copy(baseFakeRandom.config.fake3NormalData[1], curFake3P,
						    baseFakeRandom.config.fake3NormalData[1].Length);
					    Array.Copy(baseFakeRandom.config.fake3NormalData[2], curFake3X,
						    baseFakeRandom.config.fake3NormalData[2].Length);
					    Array.Copy(baseFakeRandom.config.fake3NormalData[3], curFake3Y,
						    baseFakeRandom.config.fake3NormalData[3].Length);

					    deskLastPercent = baseFakeRandom.config.deskLastPercent;
					    break;
				    
				    case FakeRandomController.FakeRandomType.NearHard:
					    Ctrl.localLog("伪3,偏困难数值");
					    Array.Copy(baseFakeRandom.config.fake3NearHardData[0], curFake3O,
						    baseFakeRandom.config.fake3NearHardData[0].Length);
					    Array.Copy(baseFakeRandom.config.fake3NearHardData[1], curFake3P,
						    baseFakeRandom.config.fake3NearHardData[1].Length);
					    Array.Copy(baseFakeRandom.config.fake3NearHardData[2], curFake3X,
						    baseFakeRandom.config.fake3NearHardData[2].Length);
					    Array.Copy(baseFakeRandom.config.fake3NearHardData[3], curFake3Y,
						    baseFakeRandom.config.fake3NearHardData[3].Length);

					    deskLastPercent = baseFakeRandom.config.deskLastPercentNearHard;
					    break;

				    case FakeRandomController.FakeRandomType.Hard:
					    Ctrl.localLog("伪3困难");
					    Array.Copy(baseFakeRandom.config.fake3HardData[0], curFake3O,
						    baseFakeRandom.config.fake3HardData[0].Length);
					    Array.Copy(baseFakeRandom.config.fake3HardData[1], curFake3P,
						    baseFakeRandom.config.fake3HardData[1].Length);
					    Array.Copy(baseFakeRandom.config.fake3HardData[2], curFake3X,
						    baseFakeRandom.config.fake3HardData[2].Length);
					    Array.Copy(baseFakeRandom.config.fake3HardData[3], curFake3Y,
						    baseFakeRandom.config.fake3HardData[3].Length);

					    deskLastPercent = baseFakeRandom.config.deskLastPercentHard;
					    break;

				    case FakeRandomController.FakeRandomType.Hard2:
					    Ctrl.localLog("伪3特困难");
					    Array.Copy(baseFakeRandom.config.fake3Hard2Data[0], curFake3O,
						    baseFakeRandom.config.fake3Hard2Data[0].Length);
					    Array.Copy(baseFakeRandom.config.fake3Hard2Data[1], curFake3P,
						    baseFakeRandom.config.fake3Hard2Data[1].Length);
					    Array.Copy(baseFakeRandom.config.fake3Hard2Data[2], curFake3X,
						    baseFakeRandom.config.fake3Hard2Data[2].Length);
					    Array.Copy(baseFakeRandom.config.fake3Hard2Data[3], curFake3Y,
						    baseFakeRandom.config.fake3Hard2Data[3].Length);
					    deskLastPercent = baseFakeRandom.config.deskLastPercentHard2;
					    break;
			    }
		    }

		    // These logs read indexes 0 to 2, so they assume each table has at least three
		    // entries.
		    baseFakeRandom.print("========= 桌面牌概率 =========" + curFake3O[0] + "," + curFake3O[1] + "," + curFake3O[2]);
		    baseFakeRandom.print("========= 桌面牌步长 =========" + curFake3P[0] + "," + curFake3P[1] + "," + curFake3P[2]);
		    baseFakeRandom.print("========= 手牌概率 =========" + curFake3X[0] + "," + curFake3X[1] + "," + curFake3X[2]);
		    baseFakeRandom.print("========= 手牌步长 =========" + curFake3Y[0] + "," + curFake3Y[1] + "," + curFake3Y[2]);
		    baseFakeRandom.print("========= 阶段百分比 =========" + deskLastPercent);
	    }
	    
	    //日常任务增加的概率
	    public void changeFakeByRandomType(int dailyRateAdd)
	    {
		    // Only stages two and three of the hand rate and hand step get the bonus. For example,
		    // X {20, 30, 40} with +5 becomes {20, 35, 45}. Repeated calls add up.
		    if (curFake3X.Length > 2 && curFake3Y.Length > 2)
		    {
			    curFake3X[1] += dailyRateAdd;
			    curFake3X[2] += dailyRateAdd;
			    
			    curFake3Y[1] += dailyRateAdd;
			    curFake3Y[2] += dailyRateAdd;
			    
			    baseFakeRandom.print("========= 手牌fake3X变化为 =========" + curFake3X[0] + "," + curFake3X[1] + "," + curFake3X[2]);
			    baseFakeRandom.print("========= 手牌fake3Y变化为 =========" + curFake3Y[0] + "," + curFake3Y[1] + "," + curFake3Y[2]);
		    }
		    else
		    {
			    baseFakeRandom.print("========= 数据错 =========");
		    }

	    }

		public void initFakeRate()
		{
			// Any table shorter than three entries leaves the shared rates and stage indexes
			// untouched.
			if (curFake3O.Length < 3 ||curFake3P.Length < 3 || curFake3X.Length < 3
				|| curFake3Y.Length < 3)
			{
				baseFakeRandom.print("fake3 data error");
				return;
			}

			// Play starts in stage one, at that stage's start rates.
			baseFakeRandom.curFakeDesktop = curFake3O[0];
			baseFakeRandom.curFakeHand = curFake3X[0];
			fake3DeskIndex = 0;
			fake3HandIndex = 0;
		}


		/// <summary>
		/// Raises the desk rate by the current stage's step; resetFakeRateDesktop puts it back to
		/// that stage's start. The length check keeps the index inside the table.
		/// </summary>
		public void updateFakeRateDesktop()
		{
		    if (curFake3P.Length > fake3DeskIndex)
		    {
		        baseFakeRandom.curFakeDesktop += curFake3P[fake3DeskIndex];
		    }
		}

		public void resetFakeRateDesktop()
		{
		    if (curFake3O.Length > fake3DeskIndex)
		    {
		        baseFakeRandom.curFakeDesktop = curFake3O[fake3DeskIndex];
		    }
		}

		/// <summary>
		/// Hand counterpart of the desk step and reset pair, driven by fake3HandIndex.
		/// </summary>
		public void updateFakeRateHand()
		{
		    if (curFake3Y.Length > fake3HandIndex)
		    {
		        baseFakeRandom.curFakeHand += curFake3Y[fake3HandIndex];
		    }

		}

		public void resetFakeRateHand()
		{
		    if (curFake3X.Length > fake3HandIndex)
		    {
		        baseFakeRandom.curFakeHand = curFake3X[fake3HandIndex];
		    }
		}
		
		//桌面牌和+5走这里 
		//返回2三阶段，返回1二阶段，返回0一阶段，返回-1什么都不做
		private int getStage(string from, bool hasBackDeskNumCard, float deskPercent, int continueRoad)
		{
			// Every branch below sets res to 0, 1 or 2, so the initial -1 is never returned.
			int res = -1;
			
			// Stage one while more desk remains than the threshold. For example, deskLastPercent
			// 40 with deskPercent 0.5 gives 0.
			if (deskPercent > (deskLastPercent * 1f / 100))
			{
				baseFakeRandom.print(from + "：阶段一");
				res = 0;
			}
			else
			{
				if (hasBackDeskNumCard)
				{
					baseFakeRandom.print(from + "：阶段二，桌面有背面牌");
					res = 1;
				}
				else
				{
					baseFakeRandom.print(from + "：阶段二，桌面无背面牌");
					// With no face-down cards, more roads than fake3DeskStep2 still counts as
					// stage two. For example, roads 4 against a limit of 3 gives 1, while roads 2
					// goes on to the stage-three check.
					if (continueRoad > _mapLevelGlobalConfig.fake3DeskStep2)
					{
						baseFakeRandom.print(from + "：通路数大于3");
						res = 1;
					}
					else
					{
						baseFakeRandom.print(from + "：阶段三，通路数小于等于3");
						
						//阶梯3时，用户无1步长，走第二阶梯
						bool hasStreakOne = false;
						// hasStreakOne is only asked when the inner game UI is shown and has
						// reward logic. Otherwise it stays false, which sends the result to stage
						// two whenever fake3ChangeStep3 is on.
						if (HGameUI.gameInner.isShow && HGameUI.gameInner.rewardLogic != null)
						{
							hasStreakOne = HGameUI.gameInner.rewardLogic.hasStreakOne();
						}

						if (_mapLevelGlobalConfig.fake3ChangeStep3 && ! hasStreakOne)
						{
							res = 1;
						}
						else
						{
							res = 2;
						}
					}
				}
			}

			// Event 613 is dispatched with the stage only for stages two and three.
			if (res > 0)
			{
				HGameC.player.dispatch(613, res);
			}

			return res;
		}

		/// <summary>
		/// Only dispatches statistics events. It uses config.deskLastPercent rather than the
		/// per-type deskLastPercent, so its threshold can differ from getStage's. It sends 1 below
		/// the threshold and also 2 when there are no face-down cards and few enough roads.
		/// </summary>
		public void checkStage(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent) //关卡统计
		{
			var curRoad = FakeRandomUtil.getAllRoads(list);
			if (deskPercent <= (baseFakeRandom.config.deskLastPercent * 1f / 100))
			{
				HGameC.player.dispatch(612, 1);
				
				if (!hasBackDeskNumCard && curRoad <= _mapLevelGlobalConfig.fake3DeskStep2)
				{
					HGameC.player.dispatch(612, 2);
				}
			}
		}
		//stage:0一阶段 1二阶段 2三阶段
	    public void initNumValueFakeRandomForDesktop(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent, bool streakNotMatch)
	    {
		    // A null or empty list leaves the desk rate and stage untouched.
		    if (list == null || list.Count == 0)
		    {
			    return;
		    }

		    // Forces a non-matching desk pick and restarts the desk rate at the current stage's
		    // start, skipping stage evaluation.
		    if (streakNotMatch)
		    {
			    FakeRandomUtil.findOneNotMatchArray(list, true);
			    resetFakeRateDesktop();
			    return;
		    }
		    
		    var curRoad = FakeRandomUtil.getAllRoads(list);
		    var resultStage = 0;
		    // In stage four resultStage stays 0, so stage-one values and the matching draw are
		    // used, and getStage is not called, so no 613 event is sent.
		    if (_mapLevelGlobalConfig.fakeStage4Open && Singleton<FakeRandomController>.Instance.isDeskStage4)
		    {
			    baseFakeRandom.print("桌面牌3,阶段四，使用阶段一数值");
		    }
		    else
		    {
			    resultStage = getStage("桌面牌3", hasBackDeskNumCard, deskPercent, curRoad);
		    }
		    
		    // The rate restarts only on a stage change; staying in the same stage keeps the rate
		    // built up by updateFakeRateDesktop.
		    if (fake3DeskIndex != resultStage && resultStage >= 0)
		    {
			    fake3DeskIndex = resultStage;
			    baseFakeRandom.curFakeDesktop = curFake3O[fake3DeskIndex];
		    }
		    
		    baseFakeRandom.print("桌面牌3：伪随机概率:" + baseFakeRandom.curFakeDesktop + ",通路:" + curRoad + ",桌面牌占比:" + deskPercent);

		    // Stage one draws through the matching path; stages two and three draw through the
		    // non-matching path.
		    if (resultStage == 0)
		    {
			    baseFakeRandom.deskFindMatchRandom("桌面牌3", list);
		    }
		    else
		    {
			    baseFakeRandom.deskFindNoMatchRandom("桌面牌3", list);
		    }
	    }

	    public void initNumValueFakeRandomForHand(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent)
	    {
		    if (list == null || list.Count == 0)
		    {
			    return;
		    }
		    
		    var curRoad = FakeRandomUtil.getAllRoads(list);
		    var resultStage = getStage("手牌3", hasBackDeskNumCard, deskPercent, curRoad);

		    // Unlike the desk path there is no check for a negative stage; this relies on getStage
		    // always returning 0 to 2.
		    if (fake3HandIndex != resultStage)
		    {
			    fake3HandIndex = resultStage;
			    baseFakeRandom.curFakeHand = curFake3X[fake3HandIndex];
		    }
		    
		    baseFakeRandom.print("手牌3：伪随机概率:" + baseFakeRandom.curFakeHand + ",通路:" + curRoad + ",桌面牌百分比:" + deskPercent);

		    // The hand draw uses one call for both outcomes; BaseFakeRandom reads curFakeHand for
		    // it.
		    baseFakeRandom.spareFindMatchNoMatch("手牌3", list);
	    }
	    
	    
	    //+5独立出来
	    public void initRate5HandData()
	    {
		    fake3Add5Index = 0;
		    // With fewer than two add5Rate entries the +5 tables stay unassigned, and
		    // fake3Add5Index is still reset to 0.
		    if (baseFakeRandom.config.add5Rate.Length < 2)
		    {
			    return;
		    }

		    int indexRate = 0;
		    // add5Rate holds (rate offset, step offset) pairs per userType: type 1 uses pair 0/1,
		    // 2 uses 2/3, 3 uses 4/5, 4 uses 6/7. A type whose pair is missing, or any other type,
		    // falls back to pair 0/1.
		    switch (baseFakeRandom.userType)
		    {
			    case 1: indexRate = 0; break;
			    case 2:
				    if (baseFakeRandom.config.add5Rate.Length > 3)
				    {
					    indexRate = 2;
				    }
				    break;
			    case 3:
				    if (baseFakeRandom.config.add5Rate.Length > 5)
				    {
					    indexRate = 4;
				    }
				    break;
			    case 4:
				    if (baseFakeRandom.config.add5Rate.Length > 7)
				    {
					    indexRate = 6;
				    }
				    break;
		    }

		    // Adds the offset to each hand stage. For example, X {20, 30, 40} with offset 5 gives
		    // {25, 35, 45, 1}, whose last entry is the spare backup slot.
		    curFake3Add5X = new int[] {curFake3X[0] + baseFakeRandom.config.add5Rate[indexRate],
			    curFake3X[1] + baseFakeRandom.config.add5Rate[indexRate], curFake3X[2] + baseFakeRandom.config.add5Rate[indexRate], 1};
		    curFake3Add5Y = new int[] {curFake3Y[0] + baseFakeRandom.config.add5Rate[indexRate + 1],
			    curFake3Y[1] + baseFakeRandom.config.add5Rate[indexRate + 1], curFake3Y[2] + baseFakeRandom.config.add5Rate[indexRate + 1], 1};
		    
		    baseFakeRandom.curRate5Hand = curFake3Add5X[0];
		    curRate5HandAdd = curFake3Add5Y[0];

		    baseFakeRandom.print("========= +5概率 =========" + curFake3Add5X[0] + "," + curFake3Add5X[1] + "," + curFake3Add5X[2]);
		    baseFakeRandom.print("========= +5概率 =========" + curFake3Add5Y[0] + "," + curFake3Add5Y[1] + "," + curFake3Add5Y[2]);
	    }
	    public void fakeRandomForMoreSpare(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent)
	    {
		    // The stage is worked out the same way as for desk and hand. A stage change restarts
		    // both the +5 rate and its step before the common draw.
		    var curRoad = FakeRandomUtil.getAllRoads(list);
		    var resultStage = getStage("+5", hasBackDeskNumCard, deskPercent, curRoad);

		    if (fake3Add5Index != resultStage && resultStage >= 0)
		    {
			    fake3Add5Index = resultStage;
			    baseFakeRandom.curRate5Hand = curFake3Add5X[fake3Add5Index];
			    curRate5HandAdd = curFake3Add5Y[fake3Add5Index];
		    }
		    
		    Ctrl.localLog("+5原来算法");
		    baseFakeRandom.fakeRandomMoreCardCommon(list);
	    }
	    
	    public SList<int> fakeRandomForMoreSpareCheck(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent, int numCount)
	    {
		    // Returns card numbers only in stage three; any other stage yields an empty list.
		    SList<int> _res = new SList<int>(5);
		    
		    var curRoad = FakeRandomUtil.getAllRoads(list);
		    if (getStage("+5", hasBackDeskNumCard, deskPercent, curRoad) == 2)
		    {
			    Ctrl.localLog("第三阶段+5");
			    // With more than one road, one matching spare is chosen first and then numCount
			    // non-matching ones, so numCount + 1 numbers are returned. After each selection
			    // call, Shuffle.GetCardNum is read and added.
			    if (curRoad > 1)
			    {
				    Ctrl.localLog("第三阶段+5,通路>1");
				    FakeRandomUtil.calcMatchSpareCard(list, "+5");
				    _res.add(Shuffle.GetCardNum());
				    for (int j = 0; j < numCount; j++)
				    {
					    FakeRandomUtil.spareFindOneNotMatchArray(list, "+5");
					    _res.add(Shuffle.GetCardNum());
				    }
			    }
			    else
			    {
				    // With at most one road, an empty result from isRealOneRoad adds nothing. A
				    // non-empty result picks one of its entries at random to show, then adds
				    // numCount non-matching spares.
				    var notmatches = FakeRandomUtil.isRealOneRoad(list);
				    if (notmatches != null && notmatches.Count == 0)
				    {
					    Ctrl.localLog("第三阶段+5,通路=1,真一通路");
				    }
				    else if(notmatches != null)
				    {
					    Ctrl.localLog("第三阶段+5,通路=1,假一通路");
					    var indexTemp = MathUtils.randomInt(notmatches.Count);
					    Shuffle.findOneShowNum(notmatches[indexTemp]);
					    _res.add(Shuffle.GetCardNum());
					    for (int j = 0; j < numCount; j++)
					    {
						    FakeRandomUtil.spareFindOneNotMatchArray(list, "+5");
						    _res.add(Shuffle.GetCardNum());
					    }
				    }
			    }
		    }

		    return _res;
	    }

	    /// <summary>
	    /// Puts the +5 rate back to the current stage's start; update5HandRate raises it by the
	    /// stage step.
	    /// </summary>
	    public void reset5HandRate()
	    {
		    baseFakeRandom.curRate5Hand = curFake3Add5X[fake3Add5Index];
	    }

	    public void update5HandRate()
	    {
		    baseFakeRandom.curRate5Hand += curRate5HandAdd;
	    }
	    
	    private void RefreshCurrency(object args)
	    {
		    int type = (int) args;
		    // Only currency type 1 triggers the coin correction check.
		    if (type == 1)
		    {
			    //需要刷新钱，看下是否走需重开矫正
			    checkGoidFix();
		    }
	    }

		/// <summary>
		/// The checks run in this order: already applied, config useType other than 1, feature off,
		/// daily count reached, coins not low enough. Any one of them stops the correction.
		/// </summary>
		private void checkGoidFix()
		{
			if (coinFix)
			{
				return;
			}

			//线上，只跑离线，fake3
			if (baseFakeRandom.config.useType != 1)
			{
				return;
			}

			if (!_mapLevelGlobalConfig.fake3FixGoldOpen)
			{
				return;
			}
			
			// The daily count is kept in player save data and goes up by one each time the
			// correction applies.
			var fakeTodayCoinFixCount = HGameC.playerSave.getStringNum(ConstData.TODAY_LEVEL_FAKE_FIX_COUNT);
			//每日不超过某次数
			if (fakeTodayCoinFixCount >= _mapLevelGlobalConfig.fake3FixGoldDailyTimes)
			{
				return;
			}

			//hasCoin小于enterCoin的某倍数
			if (HGameC.player.hrole.getCurrency(1) >= baseFakeRandom.config.enterCostCoin * _mapLevelGlobalConfig.fake3FixGoldBet)
			{
				return;
			}

			//理论就是将3矫正到2
			changeAToB(2, 1);
			resetAll();
			coinFix = true;

			HGameC.playerSave.addStringValue(ConstData.TODAY_LEVEL_FAKE_FIX_COUNT, 1);
			
			baseFakeRandom.print("========= 金币矫正3到2,矫正次数 =========" + (fakeTodayCoinFixCount + 1));
		}

		private void OnUseUndoProp(object obj)
		{
			// The payload is expected as object[] { int prop type, bool undo }; any other shape
			// makes the casts throw.
			object[] vs = (object[]) obj;
			int propType = (int) vs[0];
			bool undo = (bool) vs[1];

			if (propType == 100)
			{
				if (undo)
				{
					// Only the first undo applies the correction; later undos return before
					// wildUseCount is raised again.
					if (wildUseCount > 0)
					{
						return;
					}

					if (baseFakeRandom.config.useType != 1)
					{
						return;
					}

					if (!_mapLevelGlobalConfig.fake3FixWildOpen)
					{
						return;
					}
					
					//理论就是将3和2矫正到2、1
					changeAToB(3, 2);
					changeAToB(2, 1);
					resetAll();
					wildUseCount ++;
					baseFakeRandom.print("========= wild矫正3到2 =========");
				}
				else
				{
					wildUseCount--;
					if (wildUseCount <= 0)
					{
						if (baseFakeRandom.config.useType != 1)
						{
							return;
						}
						
						if (!_mapLevelGlobalConfig.fake3FixWildOpen)
						{
							return;
						}

						//理论就是将3撤退2到3
						changeAToB(2, 3);
						resetAll();
						baseFakeRandom.print("========= wild矫正撤退2到3 =========");
					}
				}
			}
		}

		/// <summary>
		/// Copies entry B over entry A in all six tables, so the +5 tables must already be built
		/// and both indexes must fit every table.
		/// </summary>
		private void changeAToB(int A, int B)
		{
			curFake3O[A] = curFake3O[B];
			curFake3P[A] = curFake3P[B];
			curFake3X[A] = curFake3X[B];
			curFake3Y[A] = curFake3Y[B];
			curFake3Add5X[A] = curFake3Add5X[B];
			curFake3Add5Y[A] = curFake3Add5Y[B];
		}

		private void resetAll()
		{
			resetFakeRateDesktop();
			resetFakeRateHand();
			reset5HandRate();
		}

		/// <summary>
		/// True once either correction has been applied and, for wild, not yet undone.
		/// </summary>
		public bool isCoinWildFixed() //用完金币，用完wild
		{
			return coinFix || wildUseCount > 0;
		}

		public void afterInitAll()
		{
			// Runs the coin check once setup is done, without waiting for a currency event.
			checkGoidFix();
		}

		/// <summary>
		/// Removes both player listeners by their tags and resets them so a second call does
		/// nothing. It also drops the level config reference.
		/// </summary>
		public void dispose()
	    {
		    if (_currencyListenerTag > 0)
		    {
			    HGameC.player.removeListener(7, _currencyListenerTag);
			    _currencyListenerTag = -1;
		    }
		    
		    if (_propListenerTag > 0)
		    {
			    HGameC.player.removeListener(610, _propListenerTag);
			    _propListenerTag = -1;
		    }

		    _mapLevelGlobalConfig = null;
	    }
    }
}

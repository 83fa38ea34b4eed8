/*
 * Steers which card number the shared static Shuffle deck yields next, so that it matches or
 * avoids the cards a player can act on, and offers helpers that split cards into runs of adjacent
 * numbers. calcMatchDeskCard picks random base cards from the given nodes and asks Shuffle for a
 * match, rejecting any match whose shown number already appears duplicateCount times on the front
 * desk. calcMatchSpareCard and spareFindOneNotMatchArray choose a strategy from the
 * handRemoveDuplicateOpen config flag. One strategy scans Shuffle's number array from its head,
 * reshuffles once, then falls back to the random-base-card algorithm. The other goes to that
 * algorithm directly. Shuffle's head and array and the FakeRandomController singleton's opened and
 * eliminated sets are shared state, and Shuffle.Reset inside these methods moves the head that
 * later calls read.
 */
using System;
using System.Collections.Generic;
using ShineEngine;

namespace TriPeaks.Card
{
	/** 备用牌翻牌（单张）翻到条框中的方块数字组后，应将备用牌剩余的手牌底牌做一次匹配算法（防止某些情况下备用牌底牌形成死牌对），而后激活翻牌操作 */
	public class FakeRandomUtil
	{
		/** 获取一组牌的原始牌组 */
		public static SList<int> getOriginalNumList(SList<CardNumNode> list)
		{
            // Only nodes with initNum set contribute. Each gives its getNextOriginalNum, and a
            // CardNumBigNode adds OriginalBigNum as well, so it yields two entries. A null or
            // empty list yields an empty list.
            SList<int> originalNumList = new SList<int>();
            if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
                    if (list[i].initNum)
                    {
                        originalNumList.add(list[i].getNextOriginalNum());
                        CardNumBigNode bigNode = list[i] as CardNumBigNode;
                        if (bigNode != null)
                        {
                            originalNumList.add(bigNode.OriginalBigNum);
                        }
                    }
                }
			}
			return originalNumList;
		}

		/** [局内桌面牌]公平算法初始化配牌:*洗牌 *根据初始数算匹配组 *消除匹配组 */
		public static void calcMatchDeskCard(SList<CardNumNode> list, bool isDesk, SList<int> notMatchList = null)
		{
            // With no base numbers there is nothing to match against, so Shuffle is left
            // untouched.
            SList<int> tmp = FakeRandomUtil.getOriginalNumList(list);
			if (tmp.Count == 0)
			{
				return;
			}
			// Per-shown-number counts of the front desk, used to cap how often one number can
			// appear; the map is empty unless this is desk play with the dedupe config on.
			IntIntMap map = getDuplicateNumMap(isDesk);
            // Tried entries are removed from this working copy, while tmp keeps the full set so
            // the list can be refilled after one reshuffle.
            SList<int> tmpNumList = tmp.clone();
            bool matched = false;
            // Limits the search to one reshuffle: a second exhaustion ends the loop by forcing
            // matched to true and accepting whatever Shuffle then holds.
            bool hasReset = false;
			while (!matched)
			{
				int randomIndex = MathUtils.randomRange(0, tmpNumList.Count);
                // The search proceeds only when the random index lands inside the list; otherwise
                // the method returns without further matching.
                if(tmpNumList.Count > randomIndex)
                {
                    matched = Shuffle.findOneMatch(tmpNumList[randomIndex], notMatchList);
                    CardCardDataUtil.print("桌面牌：随机选的桌面牌是 ： " + tmpNumList[randomIndex]);

                    if (matched)
                    {
                        // Converts the head card number to a shown number from 1 to 13, e.g. 27 %
                        // 13 + 1 = 2.
                        int showNum = Shuffle.GetHeadNum() % 13 + 1;
                        CardSceneBase scene = HGameC.card.GetCardSceneBase();
                        if(scene != null){
                            int count = map.get(showNum);
                            // A match is thrown away when its shown number has already reached the
                            // level's cap, e.g. a cap of 3 with three 7s on the desk rejects
                            // another 7 and a different base card is tried.
                            if (count >= scene.getGMapLevelConfig().duplicateCount)
                            {
                                CardCardDataUtil.print("桌面牌：去重，随机的匹配牌数字已经有3个及以上了");
                                matched = false;
                            }
                            else
                            {
                                CardCardDataUtil.print("桌面牌：辐射到了，牛逼");
                            }
                        }
                    }

                    if (!matched)
                    {
                        CardCardDataUtil.print("桌面牌：再次随机");
                        // Drops the base card just tried, so each is tried at most once per pass.
                        tmpNumList.remove(randomIndex);
                        //如果随机完都没有随机到合适的就，都试一次
                        if (tmpNumList.Count == 0)
                        {
                            if (hasReset)
                            {
                                CardCardDataUtil.print("桌面牌：reset后也没有找到，纯随机");
                                matched = true;
                            }else{
                                CardCardDataUtil.print("桌面牌：所有基础牌都试过了也没找到能辐射的。。。,换一副新牌，");
                                // Refills the candidates and reshuffles for the single second
                                // pass.
                                tmpNumList = tmp.clone();
                                Shuffle.Reset();
                                hasReset = true;
                            }
                        }
                    }
                }else{
                    CardCardDataUtil.print("桌面牌：此时桌面牌为空了吧，不辐射了");
                    return;
                }
			}
		}


		// isDesk 是否是前台牌： true ： 前台牌 ； false ： 备用牌
		private static IntIntMap getDuplicateNumMap(bool isDesk){
			// Returns an empty map unless a scene exists, removeDuplicateOpen is set for the
			// player's test type, and isDesk is true.
			IntIntMap map = new IntIntMap();
			CardSceneBase scene = HGameC.card.GetCardSceneBase();
            if (!(scene != null && GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(), 1).removeDuplicateOpen && isDesk)) {
				return map;
			}

			// Counts initialized front-desk nodes by showNum, and a big node's showBigNum too,
			// e.g. shown 5, 5 and a big node 5/9 give {5:3, 9:1}.
			SList<CardNumNode> tmpList = scene.getAllFrontDesktopNodes();
			for(int i = 0; i < tmpList.Count; i++){
                if (tmpList[i].initNum)
                {
                    int showNum = tmpList[i].showNum;
                    if (map.contains(showNum))
                    {
                        map.addValue(showNum, 1);
                    }
                    else {
                        map.put(showNum, 1);
                    }
                    CardNumBigNode bigNode = tmpList[i] as CardNumBigNode;
                    if (bigNode != null)
                    {
                        showNum = bigNode.showBigNum;
						if (map.contains(showNum))
                        {
                            map.addValue(showNum, 1);
                        }
                        else
                        {
                            map.put(showNum, 1);
                        }
                    }
                }
			}
			
			return map;
		}

		/** 单纯的随机数不需要匹配的情况 做一个数字不重复后随机 */
		public static int getPureRandomNum(bool isDesk, int notEqual = -1){
			// Stays 0 without a scene; in that case the map is also empty, so no number is
			// excluded.
			int duplicateCount = 0;
			CardSceneBase scene = HGameC.card.GetCardSceneBase();
			if(scene!=null){
				duplicateCount = scene.getGMapLevelConfig().duplicateCount;
			}
			IntIntMap map = getDuplicateNumMap(isDesk);
			SList<int> notEqualList = new SList<int> ();
			// Every shown number at or above the cap becomes an exclusion.
			map.forEach((int k, int v)=>{
				if(v >= duplicateCount){
					notEqualList.add(k);
				}
			});
			// -1 means no extra number to exclude.
			if(notEqual != -1){
				notEqualList.add(notEqual);
			}
			// Both branches return Shuffle.GetCardNum; only the exclusion branch first calls
			// findOneNotEqual with the excluded numbers.
			if(notEqualList.Count > 0){
				Shuffle.findOneNotEqual(notEqualList);
				Ctrl.localLog("桌面牌纯随机，去重");
				return Shuffle.GetCardNum();
			}
			Ctrl.localLog("数字不用去重");
			return Shuffle.GetCardNum();
		} 

		/** [备用牌] 随机不匹配出能激活翻牌的牌 list为手牌底牌 */
		public static void spareFindOneNotMatchArray(SList<CardNumNode> list, string from)
		{
			// Nothing to compare against, so Shuffle is not moved.
			if (list == null || list.Count == 0)
			{
				return;
			}
			/** 策略 */
			if(GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1).handRemoveDuplicateOpen)
			{
				findOneNotMatchArray1(list, from);
			}
			else
			{
				findOneNotMatchArraySpare(list);
			}
		}

		//匹配备用牌
		private static void findOneNotMatchArray1(SList<CardNumNode> list, string from){
			// A scan that reaches the end of the array without a hit goes to spareNotMatchReset.
			int[] arr = Shuffle.getNumArray();
			if (arr == null)
			{
				return;
			}
			// If the head has passed the array end, the deck is reset before scanning.
			int curHead = Shuffle.getHead();
			if (curHead >= arr.Length)
			{
				Shuffle.Reset();
				curHead = Shuffle.getHead();
			}
			bool notMatchFind = false;
			CardNumber cardNum = new CardNumber();
			// A candidate is skipped if it is already opened as a spare or eliminated from the
			// desk, if any listed node equals it, or if any node matchClear's it. The first
			// survivor is handed to findOriginNum.
			for (int i = curHead; i < arr.Length; i++)
			{
				int num = arr[i];
				// 跳过已翻开数字
				if( Singleton<FakeRandomController>.Instance.openedSpareCard.contains(num) 
					|| Singleton<FakeRandomController>.Instance.eliminatedDeskCard.contains(num))
				{
					continue;
				}
				// 有相同的就不是目标
				bool matched = false;
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].equalNum(num))
					{
						matched = true;
						break;
					}
				}
				if (matched)
				{// 相同的过
					continue;
				}
				// 需要标签匹配的换标签
				bool flag = true;
				// 通过反解显示牌获得原始牌
				cardNum.setNum(num);
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].matchClear(cardNum))
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					Shuffle.findOriginNum(num);
					CardCardDataUtil.print("手牌去重算法不匹配，该数字originNum是:"+num);
					notMatchFind = true;
					break;
				}

			}
			// 当需要去重时，没找到就要reset
			if (!notMatchFind)
			{
				spareNotMatchReset(list, from);
            }
		}

		/// <summary>
		/// Second attempt after a full Reset, scanning from the new head.
		/// </summary>
		private static void spareNotMatchReset(SList<CardNumNode> list, string from){
			CardCardDataUtil.print(from + "：不匹配去重111111111111111111111111111111111111111111111111111没找到，洗牌");
			//从头
			Shuffle.Reset();
			int[] arr = Shuffle.getNumArray();
			if (arr == null)
			{
				return;
			}
			// If even the fresh head is past the end, the method goes straight to the original
			// algorithm.
			int curHead = Shuffle.getHead();
			//洗牌了还没找到匹配结果，转为原算法
			if (curHead >= arr.Length)
			{
				findOneNotMatchArraySpare(list);
				return;
			}
			bool notMatchFind = false;
			CardNumber cardNum = new CardNumber();
			for (int i = curHead; i < arr.Length; i++)
			{
				int num = arr[i];
				// 跳过已翻开数字
				if( Singleton<FakeRandomController>.Instance.openedSpareCard.contains(num) )
				{
					continue;
				}
				// 有相同的就不是目标
				bool matched = false;
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].equalNum(num))
					{
						matched = true;
						break;
					}
				}
				if (matched)
				{// 相同的过
					continue;
				}
				// 需要标签匹配的换标签
				bool flag = true;
				// 通过反解显示牌获得原始牌
				cardNum.setNum(num);
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].matchClear(cardNum))
					{
						flag = false;
						break;
					}
				}
				if (flag)
				{
					Shuffle.findOriginNum(num);
					CardCardDataUtil.print("手牌去重算法不匹配，该数字originNum是:"+num);
					notMatchFind = true;
					break;
				}
            }
			// 当需要去重时，没找到就转原算法
			if (!notMatchFind)
			{
				findOneNotMatchArraySpare(list);
			}
			
		}

		// 去重不匹配原算法，逻辑不变
		private static void findOneNotMatchArraySpare(SList<CardNumNode> list){
			// Logs only when the dedupe flag is on, to mark that the scans found nothing.
			if(GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1).handRemoveDuplicateOpen)
			{
				CardCardDataUtil.print("不匹配去重222222222222222222222222222222222222222222没找到，原算法");
			}
			// isDesk false makes getDuplicateNumMap return an empty map, so findOneNotMatchArray
			// skips its exclusion branch here.
			findOneNotMatchArray(list, false);
		}


		/** 随机不匹配出能激活翻牌的牌 list为桌面牌 */
		public static void findOneNotMatchArray(SList<CardNumNode> list, bool isDesk)
		{
            // Base numbers of the given nodes, the cards a result must not match.
            int[] numArr = getOriginalNumList(list).toArray();
            int duplicateCount = 0;
			CardSceneBase scene = HGameC.card.GetCardSceneBase();
			if(scene!=null){
				duplicateCount = scene.getGMapLevelConfig().duplicateCount;
			}
			IntIntMap map = getDuplicateNumMap(isDesk);
			SList<int> notEqualList = new SList<int> ();
			map.forEach((int k, int v)=>{
				if(v >= duplicateCount){
					notEqualList.add(k);
				}
			});
			// When some number hit the cap, the base numbers' shown values join the exclusions,
			// e.g. base 25 adds 25 % 13 + 1 = 13, and findOneNotMatchNum is used with no reset
			// retry.
			if(notEqualList.Count > 0){
				//需要剔除已出现牌
				for (int i = 0; i < numArr.Length; i++)
				{
					notEqualList.add(numArr[i] % 13 + 1);
				}
                Shuffle.findOneNotMatchNum(notEqualList);
                return;
			}
            // 当需要去重时，没找到就要reset
            if (Shuffle.findOneNotMatch(numArr))
			{
				CardCardDataUtil.print("找到不匹配牌");
				return;
			}
			CardCardDataUtil.print("洗牌");
			Shuffle.Reset();
			if (Shuffle.findOneNotMatch(numArr))
			{
				CardCardDataUtil.print("找到不匹配牌");
				return;
			}
			CardCardDataUtil.print("没找到不匹配牌，走默认算法");
		}

		/** 根据showNum 将传入的牌组为连续的几趟牌 返回牌组组 */
		public static SList<CardNumNode>[] getContinueRoads(SList<CardNumNode> list)
		{
			// Sorts the caller's list in place by getSmallNum. Each card then joins the first road
			// holding a card it matchClear's or shares a number with; otherwise it starts a new
			// road. An empty list gives an empty array.
			List<SList<CardNumNode>> roadList = new List<SList<CardNumNode>> ();
			if (list.Count > 0)
			{
                //按照增序排序
                list.sort((numA, numB) => {
                    return numA.getSmallNum() - numB.getSmallNum();
                });

                for (int i = 0; i < list.Count; i++) {
                    groupingList(ref roadList,  list[i]);
                }

				//处理起始为1，结束为13的特殊情况
				if(roadList.Count > 1 && list[0].getSmallNum() == 1 && list[list.Count - 1].getSmallNum() == 13){
					SList<CardNumNode> lastList = roadList[roadList.Count-1];
					roadList.RemoveAt(roadList.Count-1);
					for (int i = lastList.Count-1; i >=0; i--) {
						groupingList(ref roadList,  lastList[i]);
					}
				}
			}

			return roadList.ToArray();
        }

        //排序使用
        private static void groupingList(ref List<SList<CardNumNode>> roadList, CardNumNode oneCard)
        {
			//cur添加到原来能衔接的路上--或者最后一条路的最后
            if (roadList.Count == 0)
            {
                SList<CardNumNode> tmpList = new SList<CardNumNode>(1);
                tmpList.add(oneCard);
                roadList.Add(tmpList);
            }
            else
            {
				bool isAdd = false;
                // The card joins only the first road it links to; two roads it would both link are
                // not merged.
                for (int j = 0; j < roadList.Count; j++)
                {
                    for (int k = 0; k < roadList[j].Count; k++)
                    {
                        //计算相邻
                        if (oneCard.matchClear(roadList[j][k]) || oneCard.isSameNum(roadList[j][k]))
                        {
							//cur添加到原来能衔接的路上
							isAdd = true;
							roadList[j].add(oneCard);
                            break;
                        }
                    }
                    if (isAdd)
                    {
                        break;
                    }
                }

				//遍历完所有的路cur本身还没有被添加到任何一条路上，新生成一条路并添加进去
				if (!isAdd)
                {
                    SList<CardNumNode> tmpList = new SList<CardNumNode>(1);
                    tmpList.add(oneCard);
                    roadList.Add(tmpList);
                }
            }
        }

        /** 根据所有被拆开的牌组计算缺少的一张牌的数量 roadList非连续牌组的情况下生成 */
        public static int getContinueRoadsByOneCard(SList<CardNumNode>[] roadList)
        {
            // For each road, adds its card count minus its longest chain plus one. A road of 5
            // cards whose longest GetRoadList chain is 3 adds 3, and a fully chainable road adds
            // 1. Null roads are skipped.
            int roadCount = 0;
            for (int i = 0; i < roadList.Length; i++)
            {
                if (roadList[i] != null)
                {
                    int max = 0;
                    List<List<CardNumNode>> result = GetRoadList(roadList[i]);
                    for (int k = 0; k < result.Count; k++)
                    {
                        int resultCount = result[k].Count;
                        if (max < resultCount)
                        {
                            max = resultCount;
                        }
                    }
                    roadCount += roadList[i].length() - max + 1;
                }
            }
            return roadCount;
        }

        /** 给定的牌组是否能组成一条完整的连续牌，若是则返回一个列表：包含了能补齐连续牌的showNum。（若无缺失，则返回空列表）
		若组合不成连续序列，则返回null  */
        public static SList<int> isRealOneRoad(SList<CardNumNode> list)
        {
            // Returns null unless the cards form exactly one road.
            SList<CardNumNode>[] roadList = getContinueRoads(list);
			if (roadList.Length != 1)
            {
                return null;
            }
			if (roadList[0].Count == 0)
			{
				return null;
			}
			// A single-card road gives an empty list.
			SList<int> result = new SList<int>(roadList[0].Count);
			if (roadList[0].Count == 1)
			{
				return result;
			}
			// Candidates are the wrap-around neighbours of the road's first and last shown
			// numbers, plus each shown number in the road.
			SList<int> around = getAroundNum(roadList[0][0].showNum, roadList[0][roadList[0].Count - 1].showNum);
			SList<int> target = new SList<int>(roadList[0].Count);
			for (int i = 0; i < roadList[0].Count; i++)
			{
				if (!around.contains(roadList[0][i].showNum))
				{
					around.add(roadList[0][i].showNum);
				}
				target.add(roadList[0][i].showNum);
			}
			// Collects every candidate from which isOneRoad cannot walk through all of the road's
			// shown numbers.
			for (int i = 0; i < around.Count; i++)
			{
				if (!isOneRoad(around[i], target))
				{
					result.add(around[i]);
				}
			}
			return result;
		}

		private static bool isOneRoad(int num, SList<int> curRoadNum)
		{
			// Gathers the distinct numbers in curRoadNum that are one step from num, with 1 and 13
			// treated as neighbours.
			SList<int> pre = new SList<int>(curRoadNum.Count);
			for (int i = 0; i < curRoadNum.Count; i++)
			{
				int lowerNum = curRoadNum[i] - 1;
				int higherNum = curRoadNum[i] + 1;
				if (curRoadNum[i] == 1)
				{
					lowerNum = 13;
				}
				if (curRoadNum[i] == 13)
				{
					higherNum = 1;
				}
				if (num == higherNum || num == lowerNum)
				{
					if (!pre.contains(curRoadNum[i]))
					{
						pre.add(curRoadNum[i]);
					}
				}
			}
			// The walk succeeds when exactly one number is left and it is adjacent. An empty list,
			// or no adjacent number, gives false.
			if (pre.Count == 1 && pre.Count == curRoadNum.Count)
			{
				return true;
			}
            else if (pre.Count == 0)
            {
                return false;
            }
			// Depth-first: steps onto each adjacent number, removes it and recurses. For example,
			// num 4 with [5, 6] steps to 5, then 6 is the last adjacent number, so the result is
			// true.
			for (int i = 0; i < pre.Count; i++)
			{
				int preNum = pre[i];
				SList<int> other = curRoadNum.clone();
				other.removeObj(preNum);
				if (isOneRoad(preNum, other))
				{
					return true;
				}
			}
			return false;
		}

		private static SList<int> getAroundNum(int leftNum, int rightNum)
		{
			// Up to four distinct neighbours, e.g. left 1 and right 3 give [13, 2, 4] because the
			// second 2 is dropped.
			SList<int> result = new SList<int>(4);
			result.add(getPreNum(leftNum));
			int target = getNextNum(leftNum);
			if (!result.contains(target))
			{
				result.add(target);
			}
			target = getPreNum(rightNum);
			if (!result.contains(target))
			{
				result.add(target);
			}
			target = getNextNum(rightNum);
			if (!result.contains(target))
			{
				result.add(target);
			}
			return result;
		}

		/// <summary>
		/// Wraps 1 down to 13.
		/// </summary>
		private static int getPreNum(int showNum)
		{
			if (showNum == 1)
			{
				return 13;
			}
			return showNum - 1;
		}

		private static int getNextNum(int showNum)
		{
			// Wraps 13 up to 1.
			if (showNum == 13)
			{
				return 1;
			}
			return showNum + 1;
		}

		/** 计算手牌底牌被拆开后能形成的趟数 */
		public static int getAllRoads(SList<CardNumNode> list)
        {
            // Sorts the list in place through getContinueRoads before counting.
            SList<CardNumNode>[] roadList = getContinueRoads(list);
            return getContinueRoadsByOneCard(roadList);
        }

		/** showNum游戏操作牌，matchNode公平发牌机制里预设的一个机关牌(若要进行发新牌的匹配，该机关牌是新牌里showNum相对最大的一张)) */
		public static List<List<CardNumNode>> GetRoadList(SList<CardNumNode> roads, CardBaseNode matchNode = null)
        {
			// Enumerates every chain depth-first. A node can follow when it matchClear's the
			// previous one (any node starts a chain), and is removed from a cloned list by nulling
			// its slot. Each returned chain is extended until no node fits, and the work grows
			// quickly with road size.
			List<List<CardNumNode>> roadList = new List<List<CardNumNode>>();
            if (roads.Count > 0)
            {
                int num = 0;
                for (int i = 0; i < roads.Count; i++)
                {
                    if (roads[i] != null)
                    {
                        if (matchNode == null || roads[i].matchClear(matchNode))
                        {
                            // num tracks the last tried showNum at this level, so a candidate is
                            // skipped only when it repeats the shown number of the previously
                            // tried candidate; duplicates that are not adjacent are still tried.
                            if (num != roads[i].showNum)
                            {
                                num = roads[i].showNum;
                                SList<CardNumNode> nextRoads = roads.clone();
                                nextRoads[i] = null;
                                List<List<CardNumNode>> result = GetRoadList(nextRoads, roads[i]);
                                if (result.Count > 0){
                                    for (int j = 0; j < result.Count; j++)
                                    {
                                        result[j].Insert(0, roads[i]);
                                        roadList.Add(result[j]);
                                    }
                                }else{
                                    roadList.Add(new List<CardNumNode> { roads[i] });
                                }
                            }
                        }
                    }
                }
            }
            return roadList;
        }
		
		/** 与GetRoadList相同，但不跳过相邻的相同showNum */
			public static List<List<CardNumNode>> GetRoadList2(SList<CardNumNode> roads, CardBaseNode matchNode = null)
        {
			// Same depth-first enumeration without the showNum skip, so equal shown numbers
			// produce separate chains.
			List<List<CardNumNode>> roadList = new List<List<CardNumNode>>();
            if (roads.Count > 0)
            {
                for (int i = 0; i < roads.Count; i++)
                {
                    if (roads[i] != null)
                    {
                        if (matchNode == null || roads[i].matchClear(matchNode))
                        {
                            SList<CardNumNode> nextRoads = roads.clone();
                            nextRoads[i] = null;
                            List<List<CardNumNode>> result = GetRoadList2(nextRoads, roads[i]);
                            if (result.Count > 0){
                                for (int j = 0; j < result.Count; j++)
                                {
                                    result[j].Insert(0, roads[i]);
                                    roadList.Add(result[j]);
                                }
                            }else{
                                roadList.Add(new List<CardNumNode> { roads[i] });
                            }
                        }
                    }
                }
            }
            return roadList;
        }
		
		/** 备用牌翻牌（单张）翻到条框中的方块数字组后，应将备用牌剩余的手牌底牌做一次匹配算法（防止某些情况下备用牌底牌形成死牌对），而后激活翻牌操作 */
		public static void calcMatchSpareCard(SList<CardNumNode> list, string from)
		{
			// Nothing to match against, so Shuffle is not moved.
			if (list == null || list.Count == 0)
			{
				return;
			}
			/** 策略 */
			if(GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1).handRemoveDuplicateOpen)
			{
				calcMatchSpareCard1(list, from);
			}
			else
			{
				calcMatchSpareCard0(list, from);
			}
		}

		// step1. 在库存中寻找匹配结果，
		// step2. 没有找到满足的数，洗牌
		// step3. 仍没找到满足的数，采用原算法
		private static void calcMatchSpareCard1(SList<CardNumNode> list, string from){
			// Same head-onward scan as the non-matching variant, but takes the first candidate
			// that some listed node matchClear's. Only if nothing is found does it fall to
			// spareMatchReset and then calcMatchSpareCard0.
			int[] arr = Shuffle.getNumArray();
			if (arr == null)
			{
				return;
			}
			int curHead = Shuffle.getHead();
			if (curHead >= arr.Length)
			{

				Shuffle.Reset();
				curHead = Shuffle.getHead();
				
			}
			bool matchFind = false;
			CardNumber cardNum = new CardNumber();
			for (int i = curHead; i < arr.Length; i++)
			{
				int num = arr[i];
				// 跳过已翻开数字
				if( Singleton<FakeRandomController>.Instance.openedSpareCard.contains(num) 
					|| Singleton<FakeRandomController>.Instance.eliminatedDeskCard.contains(num))
				{
					continue;
				}
				// 有相同的就不是目标
				bool stempMatched = false;
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].equalNum(num))
					{
						stempMatched = true;
						break;
					}
				}
				if (stempMatched)
				{// 相同的过
					continue;
				}

				//剩下的都有标签匹配
				//通过反解显示牌获得原始牌
				cardNum.setNum(num);
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].matchClear(cardNum))
					{
						Shuffle.findOriginNum(num);
						CardCardDataUtil.print(from + ",手牌去重算法：匹配了id:" + list[j].instanceID+",showNum:"+list[j].showNum);
						matchFind = true;
						break;
					}
				}
				if (matchFind)
				{
					break;
				}
            }
			// 当需要去重时，没找到就要reset
			if (!matchFind)
			{
				spareMatchReset(list, from);
			}
		}
		// 重置牌库，剩余牌中寻找
		private static void spareMatchReset(SList<CardNumNode> list, string from){
			// Second pass after a full Reset; eliminated desk cards are allowed again and only
			// opened spare cards are skipped.
			CardCardDataUtil.print(from + "：匹配去重111111111111111111111111111111111111111111111111111没找到，洗牌");
			//从头
			Shuffle.Reset();
			int[] arr = Shuffle.getNumArray();
			if (arr == null)
			{
				return;
			}
			int curHead = Shuffle.getHead();
			//洗牌了还没找到匹配结果，转为原算法
			if (curHead >= arr.Length)
			{
				calcMatchSpareCard0(list, from);
				return;
			}
			bool matchFind = false;
			CardNumber cardNum = new CardNumber();
			for (int i = curHead; i < arr.Length; i++)
			{
				int num = arr[i];
				// 跳过已翻开数字
				if( Singleton<FakeRandomController>.Instance.openedSpareCard.contains(num) )
				{
					continue;
				}
				// 有相同的就不是目标
				bool matched = false;
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].equalNum(num))
					{
						matched = true;
						break;
					}
				}
				if (matched)
				{// 相同的过
					continue;
				}

				// 通过反解显示牌获得原始牌
				cardNum.setNum(num);

				//剩下的都有标签匹配
				for (int j = 0; j < list.Count; j++)
				{
					if (list[j].matchClear(cardNum))
					{
						Shuffle.findOriginNum(num);
						CardCardDataUtil.print(from + "：匹配了id:" + list[j].instanceID+",showNum:"+list[j].showNum);
						matchFind = true;
						break;
					}
				}
				if (matchFind)
				{
					break;
				}
            }
			// 当需要去重时，没找到就转原算法
			if (!matchFind)
			{
				calcMatchSpareCard0(list, from);
			}
		}

		//原算法，逻辑不变
		private static void calcMatchSpareCard0(SList<CardNumNode> list, string from){
			if(GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1).handRemoveDuplicateOpen)
			{
				CardCardDataUtil.print(from + "：匹配去重222222222222222222222222222222222222222222没找到，原算法");
			}

			// Parallel lists kept aligned by index. A CardNumSmallNode adds two entries, with
			// suit() and with otherSuit(); other nodes add one entry with suit -1, and big nodes
			// add OriginalBigNum with suitBig().
			SList<int> listNum = new SList<int>(list.Count);
			SList<int> suitList = new SList<int>(list.Count);
			for (int i = 0; i < list.Count; i++)
			{
				if (!list[i].initNum)
				{
					continue;
				}
				CardNumSmallNode node = list[i] as CardNumSmallNode;
				if (node != null)
				{
					listNum.add(list[i].getNextOriginalNum());
					suitList.add((int)list[i].suit());

					listNum.add(node.getNextOriginalNum());
					suitList.add((int)node.otherSuit());
				}
				else
				{
					listNum.add(list[i].getNextOriginalNum());
					suitList.add(-1);

					CardNumBigNode bigNode = list[i] as CardNumBigNode;
					if (bigNode != null)
					{
						listNum.add(bigNode.OriginalBigNum);
						suitList.add((int)bigNode.suitBig());
					}
				}
			}
			if (listNum.length() == 0)
			{
				return;
			}
			SList<int> tmp = listNum.clone();
			SList<int> tmpSuit = suitList.clone();
			bool matched = false;
			while (!matched)
			{
				// Picks a random base card and its suit and asks Shuffle for a match on both.
				int randomIndex = MathUtils.randomRange(0, tmp.Count);
				int num = tmp[randomIndex];
				int suit = tmpSuit[randomIndex];
				matched = Shuffle.findOneMatch(num, suit);
				CardCardDataUtil.print(from + "：伪随机基础牌:" + num + ", showNum:" + (num % 13 + 1) + ", 花色:" + suit);
				if (!matched)
				{
					CardCardDataUtil.print(from + "：没找到能辐射的。。。将更换基础牌");
					// The same index is removed from both lists so number and suit stay paired.
					tmp.remove(randomIndex);
					tmpSuit.remove(randomIndex);
					//如果随机完都没有随机到合适的就
					if (tmp.Count == 0)
					{
						//都试一次
						CardCardDataUtil.print(from + "：所有基础牌都试过了也没找到能辐射的。。。换一副新牌");
						// After every base card failed, reshuffles and tries once more with the
						// last tried number and no suit; a hit breaks out, a miss returns.
						Shuffle.Reset();
						if (Shuffle.findOneMatch(num))
						{
							break;
						}
						CardCardDataUtil.print(from + "：洗牌后应该一定能匹配上，不应该呀");
						return;
					}
				}
				else
				{
					CardCardDataUtil.print(from + "：辐射到了，牛逼");
				}
			}
		}
    }
}

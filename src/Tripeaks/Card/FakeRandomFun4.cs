/*
 * Implements one fake-random strategy that biases which card comes off the spare pile, so that it
 * does or does not match the cards given as nodes. Desktop odds come from a two-entry config
 * array, picked by whether baseFakeRandom is of kite type, and the desktop draw itself is handed
 * to baseFakeRandom. For hand and +5 draws it splits the 52 card numbers into matching and
 * non-matching groups, turns the match count into a percent chance, rolls it, and steers Shuffle
 * toward a card from the chosen group. initFakeRandomRateByType must run before the desktop rate
 * methods, which read curDeskDatas.
 */
using System;
using ShineEngine;

namespace TriPeaks.Card
{
    public class FakeRandomFun4 : FakeRandomInterface
    {
        private static readonly int cardCount = 52;

        /// <summary>
        /// Index 0 is the starting desktop rate and index 1 the step added by each update; null
        /// until initFakeRandomRateByType runs.
        /// </summary>
        private int[] curDeskDatas;
        /// <summary>
        /// Shared state: this class reads its config and isKiteType and writes curFakeDesktop,
        /// curFakeHand and curRate5Hand on it.
        /// </summary>
        private BaseFakeRandom baseFakeRandom;

        public FakeRandomFun4(BaseFakeRandom baseFakeRandom)
        {
            this.baseFakeRandom = baseFakeRandom;

            initCardNumberList();
        }


        /// <summary>
        /// Builds one CardNumber per index 0 to 51, in order; calcMatchNumberList and
        /// calcNotMatchNumberList rebuild it if it is null or short.
        /// </summary>
        private void initCardNumberList()
        {
            cardNumberList = new SList<CardNumber>(cardCount);
            for (int i = 0; i < cardCount; i++)
            {
                CardNumber cardNumber = new CardNumber(i);
                cardNumberList.add(cardNumber);
            }
        }


        public void initFakeRandomRateByType()
        {
            curDeskDatas = new int[baseFakeRandom.config.fakeHard24Desk.Length];

            // Kite type copies the kite desk array, any other type the hard desk array, so the
            // start value and step follow the difficulty.
            if (baseFakeRandom.isKiteType)
            {
                Ctrl.localLog("伪4 风筝");
                Array.Copy(baseFakeRandom.config.fakeKite4Desk, curDeskDatas, baseFakeRandom.config.fakeKite4Desk.Length);
            }
            else
            {
                Ctrl.localLog("伪4 Hard3");
                Array.Copy(baseFakeRandom.config.fakeHard24Desk, curDeskDatas, baseFakeRandom.config.fakeHard24Desk.Length);
            }
        }


        public void initFakeRate()
        {
            baseFakeRandom.curFakeDesktop = curDeskDatas[0];
        }

        public void changeFakeByRandomType(int dailyRateAdd)
        {
        }

        /// <summary>
        /// Each failed desktop draw raises the rate by the step, e.g. start 20 with step 5 gives
        /// 25, then 30, until resetFakeRateDesktop puts it back to 20.
        /// </summary>
        public void updateFakeRateDesktop()
        {
            baseFakeRandom.curFakeDesktop += curDeskDatas[1];
        }


        public void resetFakeRateDesktop()
        {
            baseFakeRandom.curFakeDesktop = curDeskDatas[0];
        }

        public void updateFakeRateHand()
        {
        }


        public void resetFakeRateHand()
        {
        }


        /// <summary>
        /// Only the node list is passed on to baseFakeRandom; the flag, percent and streak
        /// arguments are not used by this strategy.
        /// </summary>
        public void initNumValueFakeRandomForDesktop(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent, bool streakNotMatch)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            Ctrl.localLog("伪4桌面牌概率 ： " + baseFakeRandom.curFakeDesktop);

            baseFakeRandom.deskFindNoMatchRandom("桌面牌4",list);
        }


        public void initNumValueFakeRandomForHand(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Cards that a node can clear but whose number is not already among the nodes; this is
            // the pool drawn from on success.
            SList<CardNumber> matchNumberList = calcMatchNumberList(list);

            int fakeRate = calcRate(matchNumberList, list);
            baseFakeRandom.curFakeHand = fakeRate;

            Ctrl.localLog("手牌4：伪随机概率 ： " + fakeRate);
            // The rolled chance is the fresh calcRate value; the reset or update is called on
            // baseFakeRandom through its interface, not on this object's empty versions.
            if (MathUtils.randomProb(baseFakeRandom.curFakeHand, 100))
            {
                calcMatchSpareCard(matchNumberList, "手牌4匹配");

                ((FakeRandomInterface)baseFakeRandom).resetFakeRateHand();
            }
            else
            {
                // The non-matching pool is built only on the failing branch, so a success costs
                // one scan of the 52 cards.
                SList<CardNumber> notMatchNumberList = calcNotMatchNumberList(list);
                calcMatchSpareCard(notMatchNumberList, "手牌4不匹配");
                ((FakeRandomInterface)baseFakeRandom).updateFakeRateHand();
            }
        }


        private void calcMatchSpareCard(SList<CardNumber> list, string from)
        {
            // This empty check is what keeps the random index in calcMatchSpareCard0 inside the
            // list.
            if (list == null || list.Count == 0)
            {
                return;
            }

            // The config flag for the player's test type chooses between the duplicate-avoiding
            // scan and the plain random pick.
            if (GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(),1).handRemoveDuplicateOpen)
            {
                calcMatchSpareCard1(list, from);
            }
            else
            {
                calcMatchSpareCard0(list, from);
            }
        }


        private void calcMatchSpareCard1(SList<CardNumber> list, string from)
        {
            // Walks the shuffled order from the current head, looking for the first pending card
            // that is in the pool and not already opened from the spare pile or eliminated from
            // the desk.
            int[] nums = Shuffle.getNumArray();

            if (nums == null)
            {
                return;
            }

            int head = Shuffle.getHead();
            // A head at or past the end means no spare cards remain, so it goes straight to
            // reshuffling.
            if (head >= nums.Length)
            {
                removeDuplicate1(list, from);
                return;
            }

            bool findOrigin = false;
            for (int i = head; i < nums.Length; i++)
            {
                int target = nums[i];
                if (!Singleton<FakeRandomController>.Instance.openedSpareCard.contains(target) && !Singleton<FakeRandomController>.Instance.eliminatedDeskCard.contains(target))
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j].originNum == target)
                        {
                            findOrigin = true;
                            Ctrl.localLog(from + "手牌去重算法找到匹配 originNum:" + target);
                            break;
                        }
                    }

                    // Finding a match only logs it; the shuffle order is left as it is.
                    if (findOrigin)
                    {
                        break;
                    }
                }
            }

            if (!findOrigin)
            {
                removeDuplicate1(list, from);
            }
        }


        /// <summary>
        /// Reshuffles, then scans again with a looser filter: only opened spare cards are skipped,
        /// eliminated desk cards may be chosen.
        /// </summary>
        private void removeDuplicate1(SList<CardNumber> list, string from)
        {
            Ctrl.localLog(from + "：去重1没找到，洗牌");

            Shuffle.Reset();

            int[] nums = Shuffle.getNumArray();

            if (nums == null)
            {
                return;
            }

            // An empty shuffle after the reset falls back to the random pick, which reshuffles
            // again if needed.
            int head = Shuffle.getHead();
            //没有备用牌了，不用循环，直接随机一个origin输出
            if (head >= nums.Length)
            {
                //去重之前逻辑
                calcMatchSpareCard0(list, from);
                return;
            }

            bool findOrigin = false;
            for (int i = head; i < nums.Length; i++)
            {
                int target = nums[i];
                if (!Singleton<FakeRandomController>.Instance.openedSpareCard.contains(target))
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j].originNum == target)
                        {
                            findOrigin = true;
                            Ctrl.localLog(from + "手牌去重算法找到匹配 originNum:" + target);
                            break;
                        }
                    }

                    if (findOrigin)
                    {
                        break;
                    }
                }
            }

            if (!findOrigin)
            {
                //去重之前逻辑
                calcMatchSpareCard0(list, from);
            }
        }


        /// <summary>
        /// Picks a random card from the pool and asks Shuffle to bring that number forward; if that
        /// fails it resets and tries once more, and a second failure is only logged.
        /// </summary>
        private void calcMatchSpareCard0(SList<CardNumber> list, string from)
        {
            int randomIndex = MathUtils.randomRange(0, list.Count);
            int matchOriginNum = list[randomIndex].originNum;
            Ctrl.localLog(from + "：随机Origin," + matchOriginNum);
            if (Shuffle.findOriginNum(matchOriginNum))
            {
                Ctrl.localLog(from + "：找到了，牛逼");
            }
            else
            {
                Ctrl.localLog(from + "：洗牌");
                Shuffle.Reset();
                if (Shuffle.findOriginNum(matchOriginNum))
                {
                    Ctrl.localLog(from + "：找到了，牛逼");
                }
                else
                {
                    Ctrl.localLog(from + "：洗牌后应该一定能找到");
                }
            }
        }


        /// <summary>
        /// Chance as a percent: e.g. 5 matches is raised to 8, plus n=3 from config gives 11; nodes
        /// holding 12 numbers leave 40 unseen cards, so 11*100/40 = 27.5, truncated to 27.
        /// </summary>
        private int calcRate(SList<CardNumber> matchNumberList, SList<CardNumNode> list)
        {
            int matchCount = matchNumberList.Count;

            Ctrl.localLog("伪4匹配个数 ： " + matchCount);
            // A floor of 8 keeps the chance from dropping too low when few cards match.
            if (matchCount < 8)
            {
                matchCount = 8;
            }
            Ctrl.localLog("伪4匹配个数矫正 ： " + matchCount);
            int n = baseFakeRandom.config.fake4HandN;
            // The added n comes from the kite config for kite type and from the plain hand config
            // otherwise.
            if (baseFakeRandom.isKiteType)
            {
                n = baseFakeRandom.config.fake4KiteHandN;
                Ctrl.localLog("难度是风筝,n:" + n);
            }
            else
            {
                n = baseFakeRandom.config.fake4HandN;

                Ctrl.localLog("难度是:" + Singleton<FakeRandomController>.Instance.curFakeRandomType + ",n:" + n);
            }

            matchCount += n;
            Ctrl.localLog("伪4最终匹配个数 ： " + matchCount);

            int leftCardCount = cardCount;
            for (int i = 0; i < list.Count; i++)
            {
                // Each node removes its own count of numbers from the 52 to give the denominator.
                leftCardCount -= list[i].numCount();
            }

            // A zero or negative remainder would divide by zero or flip the sign, so it falls back
            // to 52.
            leftCardCount = leftCardCount <= 0 ? cardCount : leftCardCount;
            Ctrl.localLog("伪4分母 ： " + leftCardCount);
            // The result can exceed 100 when the pool is large relative to the remaining cards,
            // which makes the roll always succeed.
            return (int)(matchCount * 100f / leftCardCount);
        }

        private SList<CardNumber> cardNumberList;

        /// <summary>
        /// For each of the 52 cards, the first node that can clear it decides its fate: it is added
        /// unless its number equals some node's number, and either way the node loop stops, so no
        /// card is added twice.
        /// </summary>
        private SList<CardNumber> calcMatchNumberList(SList<CardNumNode> list)
        {
            if (cardNumberList == null || cardNumberList.Count < cardCount)
            {
                initCardNumberList();
            }

            SList<CardNumber> matchNumberList = new SList<CardNumber>();
            for (int i = 0; i < cardNumberList.Count; i++)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].matchClear(cardNumberList[i]))
                    {
                        bool isInNodeList = false;
                        for (int k = 0; k < list.Count; k++)
                        {
                            if (list[k].equalNum(cardNumberList[i].originNum))
                            {
                                isInNodeList = true;
                                break;
                            }
                        }
                        if (isInNodeList)
                        {
                            break;
                        }
                        matchNumberList.add(cardNumberList[i]);
                        break;
                    }
                }
            }


            return matchNumberList;
        }


        /// <summary>
        /// The complement of the match pool: cards no node can clear, again leaving out numbers
        /// already held by the nodes.
        /// </summary>
        private SList<CardNumber> calcNotMatchNumberList(SList<CardNumNode> list)
        {
            if (cardNumberList == null || cardNumberList.Count < cardCount)
            {
                initCardNumberList();
            }

            SList<CardNumber> matchNumberList = new SList<CardNumber>();
            for (int i = 0; i < cardNumberList.Count; i++)
            {
                bool isMatch = true;
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].matchClear(cardNumberList[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch)
                {
                    bool isInNodeList = false;
                    for (int k = 0; k < list.Count; k++)
                    {
                        if (list[k].equalNum(cardNumberList[i].originNum))
                        {
                            isInNodeList = true;
                            break;
                        }
                    }
                    if (!isInNodeList)
                    {
                        matchNumberList.add(cardNumberList[i]);
                    }
                }
            }

            return matchNumberList;
        }


        /// <summary>
        /// Same roll as the hand path, but for the +5 spare cards; the chance is stored in
        /// curRate5Hand and the success or failure is reported through reset5HandRate or
        /// update5HandRate on baseFakeRandom.
        /// </summary>
        public void fakeRandomForMoreSpare(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }

            SList<CardNumber> matchNumberList = calcMatchNumberList(list);

            int fakeRate = calcRate(matchNumberList, list);

            Ctrl.localLog("+5 伪4");
            baseFakeRandom.curRate5Hand = fakeRate;
            Ctrl.localLog("+5 概率 ： " + baseFakeRandom.curRate5Hand);
            if (MathUtils.randomProb(baseFakeRandom.curRate5Hand, 100))
            {
                calcMatchSpareCard(matchNumberList, "+5匹配");
                //1、 如果翻成功，让概率恢复
                ((FakeRandomInterface)baseFakeRandom).reset5HandRate();
            }
            else
            {
                SList<CardNumber> notMatchNumberList = calcNotMatchNumberList(list);
                calcMatchSpareCard(notMatchNumberList, "+5不匹配");
                //1、 如果翻失败，让失败率加
                ((FakeRandomInterface)baseFakeRandom).update5HandRate();
            }
        }



        public void initRate5HandData()
        {
        }



        /// <summary>
        /// Here the +5 chance is recomputed by calcRate on each call of fakeRandomForMoreSpare, so
        /// this class keeps no running value to reset or step.
        /// </summary>
        public void reset5HandRate()
        {
        }


        public void update5HandRate()
        {
        }



        public void afterInitAll()
        {
        }


        public void dispose()
        {
        }
    }
}

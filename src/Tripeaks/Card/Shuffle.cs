/*
 * A single static 52-card deck. Card numbers run 0 to 51, and the face value is n % 13 + 1. Reset
 * shuffles the deck and GetCardNum deals from the index head. The find methods search the undealt
 * cards (head onward) for one that meets a rule. They swap it into the head slot without
 * advancing, so the next deal returns it. The rules cover same face, exact number, suit, adjacent
 * face and non-adjacent face. Some of these reshuffle when nothing qualifies.
 */
using System;
using ShineEngine;
using UnityEngine;

namespace TriPeaks.Card
{
    /// <summary>
    /// 洗牌方法，随机取出牌池中的牌
    /// </summary>
    public class Shuffle
    {
        /// <summary>
        /// The current deck order. Slots below head have been dealt.
        /// </summary>
        private static int[] result;
        private static readonly int cardCount;
        private static readonly int[] primitiveCards;
        /// <summary>
        /// Index of the next card to deal, from 0 to 52. A value of 52 means every card is dealt.
        /// </summary>
        private static int head;
        /// <summary>
        /// The card last returned by findOneNotMatch, or -1. In C#, -1 % 13 is -1, which never
        /// equals a rank from 0 to 12, so -1 matches nothing.
        /// </summary>
        private static int lastNotMatchNum = -1;//保证连续找不到只推进一张牌


        /// <summary>
        /// 初始化
        /// </summary>
        static Shuffle()
        {
            // Fills 0 to 51 in order, then shuffles so the deck is ready before first use. For
            // example, card 27 has face 27 % 13 + 1 = 2.
            cardCount = 52;
            primitiveCards = new int[cardCount];
            for (int i = 0; i < cardCount; i++)
            {
                primitiveCards[i] = i;
            }
            Reset();
        }
        
        /// <summary>
        /// 交换整形数字
        /// </summary>
        /// <param name="InX"></param>
        /// <param name="InY"></param>
        private static void SwapNumber(ref int InX, ref int InY)
        {
            // Swaps through a sum instead of a temporary. For InX = 3 and InY = 8: xValue = 11,
            // yvalue = 3, zValue = 8, giving InX = 8 and InY = 3. When both refs name the same
            // slot, as Reset can pass, the value is unchanged.
            int xValue = InX + InY;
            int yvalue = xValue - InY;
            int zValue = xValue - yvalue;
            InX = zValue;
            InY = yvalue;
        }

        /// <summary>
        /// 重置
        /// </summary>
        public static void Reset()
        {
            // Starts from a fresh copy of 0 to 51, so earlier in-place swaps do not carry over
            // into the new order.
            result = new int[cardCount];
            Array.Copy(primitiveCards, result, cardCount);

            // Unity's integer Random.Range excludes its upper bound, so slot i swaps with itself
            // or a lower slot.
            for (int i = cardCount - 1; i > 0; i--)
            {
                SwapNumber(ref result[i], ref result[UnityEngine.Random.Range(0, i + 1)]);
            }
            printCards();
            // Every card is back up for dealing.
            head = 0;
        }
        

        public static void printCards()
        {
            // Only when BaseSetting.needPrintCard is set, it logs head, "---" and the order as
            // comma-separated numbers.
            if(BaseSetting.needPrintCard)
            {
                System.Text.StringBuilder card = new System.Text.StringBuilder();
                for (int i = 0; i < cardCount; i++)
                {
                    card.Append(result[i]).Append(",");
                }
                Ctrl.print(head + "---" + card);
            }
        }

        /// <summary>
        /// 获得卡牌，返回卡牌数值
        /// </summary>
        /// <returns></returns>
        public static int GetCardNum()
        {
            // An exhausted deck is reshuffled first. The post-increment returns the head card and
            // moves head past it.
            if (head == cardCount)
            {
                Reset();
            }
            return result[head++];
        }

        public static int GetHeadNum()
        {
            // Peeks without dealing, and gives -1 once head reaches 52.
            if (head < cardCount && head >= 0)
            { return result[head]; }
            else { return -1; }
        }

        /// <summary>
        /// Returns the live array, so any write to it changes the deck.
        /// </summary>
        public static int[] getNumArray() { return result; }
        public static int getHead() { return head; }

        /// <summary>
        /// 根据数值查找数组中是否存在
        /// </summary>
        /// <param name="showNum">显示数值</param>
        /// <returns></returns>
        public static bool findOneShowNum(int showNum)
        {
            // showNum is a face value from 1 to 13. For example, 1 matches cards 0, 13, 26 and 39.
            for (int i = head; i < cardCount; i++)
            {
                if (Mathf.Abs(result[i] % 13 + 1 - showNum) == 0)
                {
                    if (i != head)
                    {
                        SwapNumber(ref result[head], ref result[i]);
                    }

                    printCards();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据数值查找数组中是否存在
        /// </summary>
        /// <param name="oriNum"></param>
        /// <returns></returns>
        public static bool findOriginNum(int oriNum)
        {
            // Looks for this exact card number among the undealt cards.
            for (int i = head; i < cardCount; i++)
            {
                if (result[i] == oriNum)
                {
                    if (i != head)
                    {
                        SwapNumber(ref result[head], ref result[i]);
                    }

                    printCards();
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 查找一个相同数值，交换在head的位置上，用于必出牌
        /// </summary>
        /// <param name="oriNum">牌值（连连看）</param>
        /// <returns></returns>
        public static bool findOneNum(int oriNum)
        {
            for (int i = head; i < cardCount; i++)
            {
                // Compares ranks of two card numbers. For example, 14 and 40 both give 1, so they
                // match.
                if (Mathf.Abs(result[i] % 13 - oriNum % 13) == 0)
                {
                    if (i != head)
                    {
                        SwapNumber(ref result[head], ref result[i]);
                    }
                    printCards();
                    return true;
                }
            }
            return false;
        }

        public static bool findSameSuit(int sameSuit)
        {
            for (int i = head; i < cardCount; i++)
            {
                // A card's suit comes from the config tables, looked up by its card number. A miss
                // is logged.
                if (GCardSuitConfig.getG(GGameLevelItemConfig.getG(
                        GGameLevelItemConfig.getIDByTypeParam(1, result[i])).suitType).suitNum ==
                    sameSuit)
                {
                    if (i != head)
                    {
                        SwapNumber(ref result[head], ref result[i]);
                    }

                    printCards();
                    return true;
                }
            }

            Ctrl.print("该数字已经生成了");
            return false;
        }

        public static bool findSameNum(int oriNum)
        {
            // Same search as findOriginNum, but a miss is logged.
            for (int i = head; i < cardCount; i++)
            {
                if (result[i] == oriNum)
                {
                    if (i != head)
                    {
                        SwapNumber(ref result[head], ref result[i]);
                    }

                    printCards();
                    return true;
                }
            }
            
            Ctrl.print("该数字已经生成了");
            return false;
        }

        /// <summary>
        /// 移除指定数值的牌
        /// </summary>
        public static void removeSameNum(int oriNum)
        {
            Ctrl.localLog("移除shuffle:" + oriNum);
            // Moves the card into the head slot, and head++ then consumes it. If the card is not
            // among the undealt cards, whatever sits at head is skipped instead.
            findSameNum(oriNum);

            if(head == cardCount)
            {
                Reset();
            }
            head++;
        }


        /// <summary>
        /// 查找是否有未被添加过的牌，用于亮牌
        /// </summary>
        /// <param name="oriNum">数值</param>
        /// <param name="notMatchList">未被生成的牌的数值</param>
        /// <returns></returns>
        public static bool findOneMatch(int oriNum, SList<int> notMatchList)
        {
            // A null list falls back to the plain adjacent search. A candidate must have a face
            // next to oriNum's face. It must not be next to any card in notMatchList. A rank
            // difference of 12 counts as adjacent, so faces 1 and 13 are neighbours. These
            // searches do not log the deck.
            if (notMatchList == null) { return findOneMatch(oriNum); }
            for (var i = head; i < cardCount; i++)
            {
                var tem = Mathf.Abs(result[i] % 13 - oriNum % 13);
                if (tem == 1 || tem == 12)
                {
                    bool bChange = false;
                    for (int j = 0; j < notMatchList.Count; j++)
                    {
                        var temMatch = Mathf.Abs(result[i] % 13 - notMatchList[j] % 13);
                        if (temMatch == 1 || temMatch == 12)
                        {
                            bChange = true;
                            break;
                        }
                    }

                    if (!bChange)
                    {
                        if (i != head)
                        {
                            SwapNumber(ref result[head], ref result[i]);
                        }
                        return true;
                    }
                }
            }
            return false;
        }




        /// <summary>
        /// 查找一个连续的值交换顶部，提牌
        /// </summary>
        /// <param name="oriNum">数值</param>
        /// <returns></returns>
        public static bool findOneMatch(int oriNum)
        {
            for (var i = head; i < cardCount; i++)
            {
                // For oriNum 25 (rank 12), cards of rank 11 or rank 0 qualify.
                var tem =Mathf.Abs(result[i] % 13 - oriNum % 13);
                if (tem == 1 || tem == 12)
                {
                    if (i != head)
                    {
                        SwapNumber(ref  result[head], ref result[i]);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 查找牌池中匹配数值
        /// </summary>
        /// <param name="oriNum"></param>
        /// <param name="oriSuit"></param>
        /// <returns></returns>
        public static bool findOneMatch(int oriNum, int oriSuit)
        {
            // An oriSuit of -1 means any suit.
            if (oriSuit == -1)
            {
                return findOneMatch(oriNum);
            }
            for (int i = head; i < cardCount; i++)
            {
                if (Mathf.Abs(result[i] % 13 - oriNum % 13) == 1 || Mathf.Abs(result[i] % 13 - oriNum % 13) == 12)
                {
                    if (GCardSuitConfig.getG(GGameLevelItemConfig.getG(
                            GGameLevelItemConfig.getIDByTypeParam(1, result[i])).suitType).suitNum == oriSuit)
                    {
                        if (i != head)
                        {
                            SwapNumber(ref result[head], ref result[i]);
                        }

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 查找一个不一样的数值，交换到顶部，充牌
        /// </summary>
        /// <param name="oriNum"></param>
        public static void findOneNotEqual(int oriNum)
        {
            // Takes the first undealt card whose face differs from oriNum's face. If none is
            // found, the deck is left as it is.
            for (var i = head; i < cardCount; i++)
            {
                if (Mathf.Abs (result[i] % 13 - oriNum % 13)!=0)
                {
                    if (i == head)
                    {
                        return;
                    }
                    SwapNumber(ref result[head], ref result[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// 查找一张面值不在列表中的牌，交换到顶部
        /// </summary>
        /// <param name="notEqualList"></param>
        public static void findOneNotEqual(SList<int> notEqualList)
        {
            // The list holds face values from 1 to 13. If no undealt card avoids them, the deck is
            // reshuffled and searched again from slot 0. If that search also fails, the head card
            // stays.
            bool isBreak = false;
            for (int i = head; i < cardCount; i++)
            {
                if(!notEqualList.contains((result[i] % 13) + 1))
                {
                    isBreak = true;
                    if (i == head)
                    {
                        break;
                    }
                    SwapNumber(ref result[head], ref result[i]);
                    break;
                }
            }
            #region 重新洗牌
            if (!isBreak)
            {
                Reset();
                Ctrl.localLog("桌面牌纯随机，洗牌，找不到也没办法了");

                for (int i = head; i < cardCount; i++)
                {
                    if (!notEqualList.contains((result[i] % 13) + 1))
                    {
                        if (i == head)
                        {
                            break;
                        }
                        SwapNumber(ref result[head], ref result[i]);
                        break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 传入场牌的牌面（不是编号），找牌堆中的下一张牌，要求不同数字，并且花色不能匹配已经要求的匹配数字
        /// </summary>
        /// <param name="notEqualListOrigin"></param>
        public static void findNotEqualMatch(SList<int> notEqualListOrigin)
        {
            // Converts card numbers to faces before comparing. For example, 38 becomes 13.
            SList<int> notEqualList = new SList<int>(notEqualListOrigin.Count);
            for (int i = 0; i < notEqualListOrigin.Count; i++)
            {
                notEqualList.add((notEqualListOrigin[i] % 13) + 1);
            }
            if (!compareEqualMatch(notEqualList))
            {
                Reset();
                Ctrl.localLog("桌面牌纯随机，洗牌，找不到也没办法了");
                compareEqualMatch(notEqualList);
            }
            return;
        }

        /// <summary>
        /// 根据 面值
        /// </summary>
        /// <param name="notEqualList"></param>
        private static bool compareEqualMatch(SList<int> notEqualList)
        {
            // Accepts the first card whose face is not in the list and is not next to any listed
            // face. Returns whether such a card was found, including when it already sits at head.
            bool isBreak = false;
            for (int i = head; i < cardCount; i++)
            {
                if (!notEqualList.contains((result[i] % 13) + 1))
                {
                    bool isCanUse = true;
                    for (int j = 0; j < notEqualList.Count; j++)
                    {
                        var temMatch = Mathf.Abs(result[i] % 13 + 1 - notEqualList[j]);
                        if (temMatch == 1 || temMatch == 12)
                        {
                            isCanUse=false;
                            break;
                        }
                    }

                    if (isCanUse)
                    {
                        isBreak = true;
                        if (i == head)
                        {
                            break;
                        }

                        SwapNumber(ref result[head], ref result[i]);
                        break;
                    }
                }
            }

            return isBreak;
        }


        //查找一个非match 的牌，用于出牌
        public static void findOneNotEqualOrigin(SList<int> notEqualListOrigin)
        {
            // Converts card numbers to faces and delegates to findOneNotEqual.
            SList<int> notEqualList = new SList<int>(notEqualListOrigin.Count);
            for (int i = 0; i < notEqualListOrigin.Count; i++)
            {
                notEqualList.add((notEqualListOrigin[i]%13) + 1);
            }
            findOneNotEqual(notEqualList);
        }

        public static void findOneNotMatchNum(SList<int> notEqualList)
        {
            // The list holds faces, and only adjacency is tested, so a card with a listed face is
            // still accepted. Because isBreak is reset for each card, after the loop it is true
            // only if the last card scanned was rejected.
            bool isBreak = false;
            for (int i = head; i < cardCount; i++)
            {
                isBreak = false;
                for (int j = 0; j < notEqualList.Count; j++)
                {
                    var temMatch =Mathf.Abs(result[i] % 13 + 1 - notEqualList[j]);
                    if (temMatch == 1 || temMatch == 12)
                    {
                        isBreak = true;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }

                if (!isBreak)
                {
                    if (i== head)
                    {
                        break;
                    }
                    
                    SwapNumber(ref result[head],ref result[i]);
                    break;
                }
            }

            #region 重新洗牌
            // If nothing qualified, the deck is reshuffled and searched once more with the same
            // test.
            if (isBreak)
            {
                Reset();
                Ctrl.localLog("桌面牌纯随机，洗牌，找不到也没办法了");
                isBreak = false;
                for (int i = head; i < cardCount; i++)
                {
                    isBreak = false;
                    for (int j = 0; j < notEqualList.Count; j++)
                    {
                        var temMatch = Mathf.Abs(result[i] % 13 + 1 - notEqualList[j]);
                        if (temMatch == 1 || temMatch == 12)
                        {
                            isBreak = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (!isBreak)
                    {
                        if (i == head)
                        {
                            break;
                        }
                        
                        SwapNumber(ref result[head], ref result[i]);
                        break;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 用于一叶知秋玩法，找到没有显示数值的牌，并且交换到前面来
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        public static bool findOneNotMatch(int[] nodes)
        {
            // nodes holds card numbers. The search takes the first undealt card that is not next
            // to any of them. If that card's face repeats the previous result, head moves past it
            // and the search runs again. For example, after returning 3 (face 4), a later 16 (face
            // 4) is skipped.
            bool bFind = false;
            for (var i = head; i < cardCount; i++)
            {
                bFind = false;
                for (int j = 0; j < nodes.Length; j++)
                {
                    var tem =Mathf.Abs(result[i] % 13 - nodes[j]%13);
                    if (tem == 1 || tem == 12)
                    {
                        bFind = true;
                        break;
                    }
                }

                if (!bFind)
                {
                    if (i != head)
                    {
                        SwapNumber(ref result[head], ref result[i]);
                    }

                    if(result[head] % 13 == lastNotMatchNum % 13)
                    {
                        //推进
                        head++;
                        // Moving past the last slot reshuffles the deck before the next search.
                        if (head == cardCount)
                        {
                            Reset();
                        }
                        //重新找一次啊
                        return findOneNotMatch(nodes);
                    }
                    else
                    {
                        lastNotMatchNum = result[head];
                        return true;
                    }
                }
            }
            // With no match found, the memory is cleared, so the next call will not skip a
            // repeated face.
            lastNotMatchNum = -1;
            return false;
        }
    }
}

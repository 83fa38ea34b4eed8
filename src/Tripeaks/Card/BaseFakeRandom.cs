/*
 * Decides for each draw whether the card choice is steered by a FakeRandomUtil helper or left to
 * the plain shuffle. It works from the rates curFakeDesktop, curFakeHand and curRate5Hand, each
 * passed with 100 to MathUtils.randomProb. Each desk or spare method rolls its rate and calls a
 * helper on the given node list. It then tells the FakeRandomInterface to reset that rate after a
 * steered result or update it after a plain one. setInterface must be called before any of these
 * methods or dispose, because the constructor never sets the interface. Spare draws also go
 * through a check that limits runs of the same rank at the head of Shuffle.
 */
using ShineEngine;
using TriPeaks.EnumDeclare;

namespace TriPeaks.Card
{
	public class BaseFakeRandom
	{
		public GMapLevelConfig config;
		
		public int curFakeDesktop;
		public int curFakeHand;
		
		/// <summary>
		/// Length of the current run of spare draws whose head card has the same rank (value mod
		/// 13) as spareLastCard.
		/// </summary>
		private int spareSameCount;//考虑重复牌
		private int spareLastCard;
		
		public int userType;//用户类型
		public int curRate5Hand;
		public bool isKiteType = false;

        private FakeRandomInterface _fakeRandomInterface;

		public FakeRandomInterface FakeRandomInterface => _fakeRandomInterface;

		public void setInterface(FakeRandomInterface fakeRandomInterface)
		{
			_fakeRandomInterface = fakeRandomInterface;
		}

		public BaseFakeRandom(GMapLevelConfig config,int userType)
		{
			this.config = config;
			this.userType = userType;
			//风筝判定
			isKiteType = (config.useType == 1 && HGameC.player.hactivity.checkCanJoinActivityForG(10, false) &&
			              KiteFlyActivityManager.Instance.m_currentStep == 3);
			// So far the flag is true only when useType is 1, the activity check for 10 passes and
			// the kite manager is at step 3; if so, the global config's fakeKiteOpen replaces it.
			if (isKiteType)
			{
				var gconfig = GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(), 1);
				Ctrl.localLog("伪随机风筝开关:"+gconfig.fakeKiteOpen);
				isKiteType = gconfig.fakeKiteOpen;
			}
		}

		/// <summary>
		/// spareLastCard becomes -1 because in C# -1 % 13 is -1, which no non-negative card value
		/// can match, so the next head card starts a fresh run of 1.
		/// </summary>
		public void resetSpareSameCount()
		{
			spareSameCount = 0;
			spareLastCard = -1;
		}

		//手牌随机算法里面的公共部分
		void handFakeRandomCommon(SList<CardNumNode> list)
		{
			// Reads the Shuffle head after the spare draw and counts consecutive heads of the same
			// rank. Example: last card 5, then 18 (18 % 13 = 5) makes the count 2, and a following
			// 31 makes it 3. That exceeds 2, so calcMatchSpareCard is called, the new head is read
			// back and the run restarts at 1 with it.
			int cardValue = Shuffle.GetHeadNum();
			
			if (cardValue % 13 == spareLastCard % 13)
			{
				spareSameCount++;
				if (spareSameCount > 2)
				{
					FakeRandomUtil.calcMatchSpareCard(list,"手牌特殊");
					cardValue = Shuffle.GetHeadNum();
					spareSameCount = 1;
					spareLastCard = cardValue;
				}
			}
			else
			{
				spareSameCount = 1;
				spareLastCard = cardValue;
			}
		}

		//桌牌找匹配
		public void deskFindMatchRandom(string from,SList<CardNumNode> list)
		{
			// On success, one of the branches below asks for a desk match and resets the desktop
			// rate; on failure the shuffle is left as it is, printed, and the rate is updated.
			if (MathUtils.randomProb(curFakeDesktop, 100))
			{
			    if (config.openNewMatchDesk) {
                    print(from + "：随机到，新匹配算法");
                    //分路
                    SList<CardNumNode>[] arr=FakeRandomUtil.getContinueRoads(list);
                    //是否存在手牌匹配
                    int value=-1;

                    // value becomes the showNum of the first node in list that sits in the hand;
                    // -1 means no node in list is in the hand position.
                    for(int j=0;j < list.Count;j++) 
                    {
					    if (list[j].cardAnimPosition == CardNodePosition.Hand) 
                        {
						    value=list[j].showNum;
						    break;
					    }
				    }
					//没有手牌匹配
					if(value == -1)
                    {
						//任意匹配
						print(from + "：新匹配算法，消除的牌是万能牌时，找到匹配");
						
						// With no hand card to compare against, the whole list goes to
						// calcMatchDeskCard.
						FakeRandomUtil.calcMatchDeskCard(list, true);
						
						_fakeRandomInterface.resetFakeRateDesktop();
						return;
                    }
					
					//有手牌匹配
					
					//匹配用的合集
					SList<CardNumNode> matchSList=new SList<CardNumNode>();
					//得到的分路下标
					int index=-1;
					
					// index ends as the first road holding a node with the hand value. Every other
					// road, before or after it, is gathered into matchSList, while the matched
					// road contributes only its original numbers, via getOriginalNumList, to
					// calcMatchDeskCard.
					for(int i=0;i<arr.Length;i++)
					{
						for(int j=0;j<arr[i].Count;j++)
						{
							if(arr[i][j].showNum == value)
							{
								index=i;
								break;
							}
						}

						if (index != i)
						{
							matchSList.addAll(arr[i]);
						}
					}
					
					// No road holds the hand value, so the draw is logged as an error and counted
					// as plain by updating the rate.
					if(index == -1)
					{
						UnityEngine.Debug.LogError(from + "：没随机到，纯随机");
						_fakeRandomInterface.updateFakeRateDesktop();
						return;
					}
					
					//分路原值合集
					SList<int> valueSList=FakeRandomUtil.getOriginalNumList(arr[index]);
					
					//传入匹配合集
					FakeRandomUtil.calcMatchDeskCard(matchSList,true,valueSList);
					_fakeRandomInterface.resetFakeRateDesktop();

				}
                else
                {
                    print(from + "：随机到，找到匹配");
                    FakeRandomUtil.calcMatchDeskCard(list, true);
                    _fakeRandomInterface.resetFakeRateDesktop();
                }
			}
			else
			{
				print(from + "：没随机到，纯随机");
				Shuffle.printCards();
				_fakeRandomInterface.updateFakeRateDesktop();
			}
		}

		//桌牌找不匹配
		public void deskFindNoMatchRandom(string from,SList<CardNumNode> list)
		{
			// Same rate roll as deskFindMatchRandom, but the helpers are asked for a desk
			// arrangement that matches nothing.
			if (MathUtils.randomProb(curFakeDesktop, 100))
			{
				if (config.openNewNotMatchDesk)
				{
					print(from + "：随机到，新完全不匹配算法");
					
					//分路
					SList<CardNumNode>[] arr = FakeRandomUtil.getContinueRoads(list);
					//是否存在手牌匹配
					int value = -1;

					for (int i = 0; i < list.Count; i++)
					{
						if (list[i].cardAnimPosition == CardNodePosition.Hand)
						{
							value = list[i].showNum;
							break;
						}
					}

					if (value == -1)
					{
						//任意匹配
						print(from + "：新匹配算法，消除的牌是万能牌时，找到完全不匹配");
						FakeRandomUtil.findOneNotMatchArray(list,true);
						_fakeRandomInterface.resetFakeRateDesktop();
						return;
					}
					//有手牌匹配
					bool find = false;
					// Only the first road holding the hand value goes to findOneNotMatchArray; if
					// no road holds it, the method returns without resetting or updating the
					// desktop rate.
					for (int i = 0; i < arr.Length; i++)
					{
						for (int j = 0; j < arr[i].Count; j++)
						{
							if (arr[i][j].showNum == value)
							{
								find = true;
								FakeRandomUtil.findOneNotMatchArray(arr[i],true);
								_fakeRandomInterface.resetFakeRateDesktop();
								break;
							}
						}

						if (find)
							break;
					}

					return;
				}
				
				print(from + "：随机到，找到完全不匹配");
				
				FakeRandomUtil.findOneNotMatchArray(list,true);
				
				_fakeRandomInterface.resetFakeRateDesktop();
			}
			else
			{
				print(from + "：没随机到，纯随机");
				Shuffle.printCards();
				_fakeRandomInterface.updateFakeRateDesktop();
			}
		}
		
		//手牌找匹配和不匹配的
		public void spareFindMatchNoMatch(string from,SList<CardNumNode> list)
		{
			// Uses curFakeHand. Success asks calcMatchSpareCard for a match and resets the hand
			// rate; failure asks spareFindOneNotMatchArray for a non-match and updates it. Both
			// paths then run the rank-repeat check.
			if (MathUtils.randomProb(curFakeHand, 100))
			{
				print(from + "：随机到，找到匹配");
				FakeRandomUtil.calcMatchSpareCard(list,from);
				_fakeRandomInterface.resetFakeRateHand();
			}
			else
			{
				print(from + "：没随机到，找到不匹配");
				FakeRandomUtil.spareFindOneNotMatchArray(list,from);
				_fakeRandomInterface.updateFakeRateHand();
			}

			handFakeRandomCommon(list);
		}

		//+5手牌找不匹配的无逻辑
		public void fakeRandomMoreCardCommon(SList<CardNumNode> list)
		{
			// A null or empty list returns before any roll, so the +5 rate is neither reset nor
			// updated; this path has no rank-repeat check.
			if (list == null || list.Count == 0)
			{
				return;
			}

			print("+5 概率 ： " + curRate5Hand);
			if (MathUtils.randomProb(curRate5Hand, 100))
			{
				FakeRandomUtil.calcMatchSpareCard(list,"+5");
				_fakeRandomInterface.reset5HandRate();
			}
			else
			{
				print("+5：找不匹配");
				FakeRandomUtil.spareFindOneNotMatchArray(list,"+5");
				_fakeRandomInterface.update5HandRate();
			}
		}
		/// <summary>
		/// Forwards to Ctrl.print only while BaseSetting.needPrintCard is set.
		/// </summary>
		public void print(params object[] args)
		{
			if(!BaseSetting.needPrintCard)
				return;
			Ctrl.print(args);
		}

		/// <summary>
		/// Disposes the interface given to setInterface, so that call must have happened first.
		/// </summary>
		public void dispose()
		{
			_fakeRandomInterface.dispose();
		}
	}
}

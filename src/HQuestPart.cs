/*
 * Tracks quest progress for a player: it turns each task event into a progress change according to
 * the task's config type, and it replays a game level's operation list to work out level-based
 * task counts. checkGameLevelTask(list,pass) walks the base class's running tasks grouped by type.
 * For each type it calls the task-ID overload, which caches one GTaskData per task in _gameTaskDic
 * and passes the work to the args overload. That overload counts clears, handles undo operations
 * and runs ordered-match attempts through checkOrderClearCard and checkOneClearCard. Streak
 * lengths are then reported as events 118, 177 and 120, and clearGameTask releases and empties the
 * cache.
 */
using ShineEngine;

/// <summary>
/// 任务组件
/// </summary>
public class HQuestPart:QuestPart
{
	//me
	public HPlayer hme;

	private HQuestPartData _d;

	/// <summary>
	/// Holds one GTaskData per task ID, created lazily by checkGameLevelTask(int,...) and emptied
	/// by clearGameTask; each check overwrites num instead of adding to it.
	/// </summary>
	private IntObjectMap<GTaskData> _gameTaskDic=new IntObjectMap<GTaskData>();

	override public void setMe(Player player)
	{
		base.setMe(player);

		// Cast assumes an HPlayer; hme supplies the enterRate used by progress types 173, 118 and
		// 205.
		hme=(HPlayer)player;
	}

	override public void setData(BaseData data)
	{
		base.setData(data);

		// Typed view of the same data object the base holds; getGPartData and getHPartData both
		// return it.
		_d=(HQuestPartData)data;
	}

	/** 取数据(便捷方法) */
	public HQuestPartData getGPartData()
	{
		return _d;
	}

	override public void construct()
	{
		base.construct();
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	override public void init()
	{
		base.init();
	}

	override public void dispose()
	{
		base.dispose();
	}

	override public void afterReadData()
	{
		base.afterReadData();
	}

	override public void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
	}

	override public void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	/** 清空游戏任务 */
	public void clearGameTask()
	{
		//逐个移除
		_gameTaskDic.forEachValue(v=>
		{
			// Each cached entry goes through releaseTask before the map itself is cleared.
			releaseTask(v);
		});

		//清空所有
		_gameTaskDic.clear();
	}

	/// <summary>
	/// Runs after the base handling; vars layout depends on the type, and matching against config
	/// args starts at index 1 because index 0 is read as the type code in checkGameLevelTask.
	/// </summary>
	protected override void toTaskEvent(TaskData data,int[] vars)
	{
		base.toTaskEvent(data,vars);

		int[] aArgs=data.config.args;

		int progressType=data.config.type;
		bool has;
		//特殊处理
		switch(progressType)
		{
			case 100:
			case 106:
			case 107:
			case 111:
			case 122:
			case 125:
			case 128:
			case 129:
			case 131:
			case 132:
			case 135:
			case 160:
			{
				// Max-style progress: num 3 with vars[0] 5 becomes 5, while a smaller value leaves
				// it unchanged.
				if(vars[0]>data.num)
				{
					data.num=vars[0];
				}
			}
				break;
			case 101:
			case 108:
			case 130:
			case 144:
			case 147:
			case 148:
			case 150:
			case 152:
			case 154:
			case 155:
			case 166:
			case 167:
			case 180:
			{
				// Every event adds one, whatever vars holds.
				++data.num;
			}
				break;
			case 146:
			{
				// With a filter arg, only events whose vars[0] equals aArgs[1] count; with none,
				// every event counts.
				if(aArgs.Length>1)
				{
					if(vars[0]==aArgs[1])
					{
						++data.num;
					}
				}
				else
				{
					++data.num;
				}
			}
				break;
			case 173:
			{
				// Adds the role's enterRate, ignoring vars.
				data.num+=hme.hrole.getHPartData().enterRate;
			}
				break;
			case 115:
			case 116:
			case 117:
			case 140:
			case 157:
			case 158:
			case 172:
			case 174:
			case 179:
			case 181:
			case 182:
			{
				// Adds vars[0] directly.
				data.num+=vars[0];
			}
				break;
			case 168:
			{
				// Only vars[0]==1 counts; vars[1]==1 adds aArgs[1], any other value adds aArgs[2].
				if(vars[0]==1)
				{
					if(vars[1]==1)
					{
						data.num+=aArgs[1];
					}
					else
					{
						data.num+=aArgs[2];
					}
				}
			}
				break;
			case 113:
			case 114:
			case 183:
			{
				has=false;
				//遍历
				for(int i=1;i<aArgs.Length;++i)
				{
					if(aArgs[i]==vars[0])
					{
						has=true;
						break;
					}
				}

				if(!has)
					break;

				data.num+=vars[1];
			}
				break;
			case 149:
			case 170:
			{
				// Adds vars[1] only when vars[0] equals the configured key aArgs[1].
				if(aArgs[1]==vars[0])
				{
					data.num+=vars[1];
				}
			}
				break;
			case 162:
			{
				// Keyed maximum: for the matching key, progress only rises to vars[1].
				if(aArgs[1]!=vars[0])
					break;

				if(data.num<vars[1])
				{
					data.num=vars[1];
				}
			}
				break;
			case 119:
			{
				if(vars[1]!=aArgs[1])
					break;

				data.num+=vars[0];
			}
				break;
			case 118:
			{
				if(vars[0]>=aArgs[1]&&aArgs[1]!=0)
				{
					// Each full aArgs[1] inside vars[0] yields enterRate; e.g. vars[0] 7, aArgs[1]
					// 3, enterRate 2 gives 7/3=2, adding 4; the zero check avoids dividing by
					// zero.
					data.num+=vars[0]/aArgs[1]*hme.hrole.getHPartData().enterRate;
				}
			}
				break;
			case 120:
			{
				// From checkGameLevelTask vars[0] is the count of type-11 operations and vars[1]
				// the pass flag, so this counts a passed level with at most aArgs[1] of them.
				if(aArgs[1]>=vars[0]&&vars[1]==1)
				{
					data.num+=1;
				}
			}
				break;
			case 121:
			case 133:
			case 134:
			case 139:
			case 145:
			case 186:
			{
				// All args after index 0 must equal vars; a mismatch returns from the method,
				// which has the same effect as break since nothing follows the switch.
				if(aArgs.Length!=vars.Length)
					break;

				for(int i=1;i<aArgs.Length;++i)
				{
					if(aArgs[i]!=vars[i])
					{
						return;
					}
				}

				data.num+=vars[0];
			}
				break;
			case 205:
				if(aArgs.Length!=vars.Length)
					break;

				for(int i=1;i<aArgs.Length;++i)
				{
					if(aArgs[i]!=vars[i])
					{
						return;
					}
				}

				// Same exact match as the group above, but vars[0] is scaled by enterRate.
				data.num+=vars[0]*hme.hrole.getHPartData().enterRate;
				break;
			case 126:
			{
				// Keyed maximum: the key must match and vars[1] must exceed current progress.
				if(aArgs[1]!=vars[0])
					break;

				//不大于进度
				if(vars[1]<=data.num)
					break;

				data.num=vars[1];
			}
				break;
			case 123:
			case 124:
			case 171:
			{
				// Sets progress outright, so it can also go down.
				data.num=vars[0];
			}
				break;
			case 105:
			{
				if(aArgs[1]!=vars[0])
					break;

				// Keyed set: progress becomes vars[1] when the key matches, even if lower.
				data.num=vars[1];
			}
				break;
			case 127:
			{
				// Progress freezes once complete; until then it is replaced by vars[0].
				if(data.isComplete())
					break;
				
				data.num=vars[0];
			}
				break;
			case 176:
			case 177:
			{
				if(data.isComplete())
					break;

				if(vars[0]>data.num)
				{
					data.num=vars[0];
				}
			}
				break;
			case 178:
			{
				if(data.isComplete())
					break;

				if(vars[0]!=aArgs[1])
					break;

				if(vars[1]>data.num)
				{
					data.num=vars[1];
				}
			}
				break;
			case 159:
			{
				// st becomes 1 if any entry of vars reaches aArgs[1], else 0, so progress can only
				// move from 0 to 1.
				int st=0;

				foreach(int v in vars)
				{
					if(v>=aArgs[1])
					{
						++st;

						break;
					}
				}

				if(st<=data.num)
					break;

				data.num=st;
			}
				break;

			case 175:
			{
				// Expects vars {type,stars,num} and six args; any other shape is logged and
				// skipped.
				if(vars.Length!=3 || aArgs.Length!=6)
				{
					me.errorLog("PassLevelArgs任务参数配置错误",data.config.id,vars.Length,aArgs.Length);

					break;
				}

				int type=vars[0];
				int stars=vars[1];
				int num=vars[2];

				int arg1=aArgs[1];
				int arg2=aArgs[2];
				int norm3=aArgs[3];
				// aArgs[4] is read as thousandths: type 0, stars 4, arg1 100, aArgs[4] 1500 gives
				// 100*1.5*2=300, then capped at max and multiplied by num.
				double coin3=aArgs[4]/1000d;
				int max=aArgs[5];

				int result=norm3;

				if(type==0)
				{
					if(stars<=2)
					{
						result=arg1;
					}
					else
					{
						result=(int)(arg1*coin3 *(stars-2));
					}
				}
				else if(type==1)
				{
					result=arg2;
				}
				else if(type>=2)
				{
					result=norm3;
				}

				if(result>max)
					result=max;

				result*=num;

				if(!data.isComplete())
				{
					data.num+=result;
				}
			}
				break;
		}
	}

	/// <summary>
	/// 检查关卡任务
	/// </summary>
	public void checkGameLevelTask(SList<GameLevelOperationData> operationList,bool pass=false)
	{
		// These three types are streak-based and are reported separately at the end of this
		// method.
		_runningTaskTypeOneDic.forEachS((type,taskDic)=>
		{
			//不需要检查的类型
			if(type==177 || type==118 ||
				type==120)
			{
				return;
			}

			// Within one type, only the first task with a given args array triggers an evaluation
			// and an event.
			SSet<string> keys=new SSet<string>();

			taskDic.forEachValueS(taskData=>
			{
				string key=getArgsKey(taskData.config.args);
				if(!keys.contains(key))
				{
					keys.add(key);
	
					GTaskData gameTaskData = checkGameLevelTask(taskData.id,operationList);

					if(gameTaskData.num>0)
					{
						// Event args carry the computed count at index 0 and copy the config args
						// after it, so the exact-match types in toTaskEvent accept them.
						int[] args=new int[taskData.config.args.Length];
						args[0]=gameTaskData.num;
						for(int i=1;i<args.Length;++i)
						{
							args[i]=taskData.config.args[i];
						}

						//激活一次事件
						taskEvent(taskData.config.type,args);
					}
				}
			});
		});

		//当前长度
		int st=0;
		// Second pass: splits clears into streaks that end at type-11 operations and counts those
		// operations.
		int gooStreak=0;
		//长度数据
		IntList clearTimeList=new IntList();
		//操作data
		IntList operationClearList=new IntList();
		//临时操作消除数量
		int operationClearTime=0;
		//当前步骤是否要结算
		bool isUpdate=false;

		for(int i=0;i<operationList.size();++i)
		{
			GameLevelOperationData operationData = operationList.get(i);
			isUpdate=false;
			if(operationData.type==1)
			{
				//撤回 清理上次消除数据
				int index=operationClearList.length();
				if(index>0)
				{
					int clearTime=operationClearList.remove(index-1);
					if(st>0)
					{
						st-=clearTime;
					}
					else if(clearTimeList.length()>0)
					{
						st=clearTimeList.remove(clearTimeList.length()-1)-clearTime;
					}
				}
			}
			else
			{
				operationClearTime=0;
				switch(operationData.type)
				{
					case 3:
					case 6:
					case 8:
						
						++st;
						++operationClearTime;
						break;
					
					case 7:
					case 9:
					case 10:
						
						// These operations count half their args length as cleared items.
						st += operationData.args.Length/2;
						operationClearTime += operationData.args.Length/2;
						break;
					
					case 11:

						++gooStreak;

						isUpdate=true;

						break;
				}

				operationClearList.add(operationClearTime);

				if(isUpdate)
				{
					// Type 11 ends the streak; only streaks of at least GGlobal.minStreakLength
					// are kept, e.g. with a minimum of 3 a streak of 2 is dropped.
					if(st>=GGlobal.minStreakLength)
					{
						clearTimeList.add(st);
					}

					st=0;
				}
			}
		}

		// The open streak is kept at the end unless the last operation already closed it.
		if(!isUpdate && st>=GGlobal.minStreakLength)
		{
			clearTimeList.add(st);
		}

		// Each kept streak raises both 118 and 177 with its length.
		clearTimeList.forEach(v=>
		{
			taskEvent(118,v);
			taskEvent(177,v);
		});

		taskEvent(120,gooStreak,pass ? 1 : 0);
	}

	/// <summary>
	/// 拿到参数key
	/// </summary>
	private string getArgsKey(int[] args)
	{
		// Builds a key such as "_121_3_5" from {121,3,5}, used only to skip duplicate args.
		string re="";

		for(int i=0;i<args.Length;++i)
		{
			re+="_"+args[i].ToString();
		}

		return re;
	}

	/// <summary>
	/// 更新游戏任务
	/// </summary>
	public void refreshGameTaskData(TaskData data,SList<GameLevelOperationData> operationList)
	{
		GTaskData gameTaskData = checkGameLevelTask(data.id,operationList);

		// Adds the fresh level count on top of the task's existing progress.
		data.num+=gameTaskData.num;
	}

	/// <summary>
	/// 检查关卡任务
	/// </summary>
	public GTaskData checkGameLevelTask(int taskID,SList<GameLevelOperationData> operationList)
	{
		GTaskData data;

		// The first check of a task ID builds an entry from TaskConfig with -1 placeholder IDs;
		// later checks reuse it.
		if(!_gameTaskDic.contains(taskID))
		{
			TaskConfig config = TaskConfig.get(taskID);
			//计算值

			data=new GTaskData();

			data.id=config.id;
			data.config=config;
			data.funcID=-1;
			data.mainID=-1;
			data.num=0;
			data.instanceID=-1;

			_gameTaskDic.put(taskID,data);
		}
		else
		{
			data=_gameTaskDic.get(taskID);
		}

		DIntData re = checkGameLevelTask(data.config.args,operationList);

		// num is overwritten with the level count; args1 keeps the leftover streak or
		// partial-match length.
		data.num=re.key;
		data.args1=re.value;

		return data;
	}

	/// <summary>
	/// 检查关卡任务
	/// </summary>
	public DIntData checkGameLevelTask(int[] taskArgs,SList<GameLevelOperationData> operationList)
	{
		DIntData re=new DIntData();

		int num=0;
        int cardLen=0;
        IntList cardList=new IntList();
        int cardOperationTime=0;
        IntList cardOperationList=new IntList();
        int clearTimeOrStreak=0;
        IntList clearOrStreakGTList=new IntList();
        GameLevelTaskMatchResultData matchResultData;

        // taskArgs[0] selects the counting rule for the whole replay.
        int cacheTaskID=taskArgs[0];
        
        SList<GameLevelTaskMatchResultData> tempList=new SList<GameLevelTaskMatchResultData>();

		for(int i=0;i<operationList.size();++i)
		{
			GameLevelOperationData operationData = operationList.get(i);

			//先撤回类型
			if(operationData.type==1)
			{
				// For 116, each undo itself counts as one.
				if(cacheTaskID==116)
				{
					++num;
					continue;
				}

				//撤回 清理上次消除数据
				int index=cardOperationList.length();
				if(index>0)
				{
					int s = cardOperationList.remove(index-1);

					// For 118 undo reopens streaks as in the outer method; 179 leaves num alone
					// because its total is summed from cardOperationList at the end.
					if(cacheTaskID==118)
					{
						if(clearTimeOrStreak>0)
						{
							clearTimeOrStreak-=s;
						}
						else if(clearOrStreakGTList.length()>0)
						{
							clearTimeOrStreak=clearOrStreakGTList.remove(clearOrStreakGTList.length()-1) -s;
						}
					}
					else if(cacheTaskID!=179)
					{
						num-=s;
					}
				}

				index=cardList.length();
				if(index>0)
				{
					//移除尾部
					int lastTimes=cardList.remove(index-1);

					//更新
					for(int j=tempList.length()-1;j>=0;--j)
					{
						matchResultData = tempList.get(j);
						matchResultData.revertData(lastTimes);
						if(matchResultData.startIndex==lastTimes)
						{
							tempList.remove(j);
						}
					}

					++cardLen;
				}
			}
			else
			{
				//走判断
				//替换
				cardList.add(i);
                
                cardOperationTime = 0;

                switch(cacheTaskID)
				{
                    case 140:
                    {
                    	int type = operationData.type;

						switch(type)
						{
							case 3:
							case 5:
							case 7:
							case 8:
							case 9:
							case 10:
							{
								// Args are records of id, length n and n extra values; stepping by
								// 2+n moves to the next record; ids 56 and 57 count.
								for(int j=0;j<operationData.args.Length;j+=2 + operationData.args[j + 1])
								{
									if(operationData.args[j]==56 ||
									   operationData.args[j]==57)
									{
										++num;
										++cardOperationTime;
									}
								}
							}
								break;
						}

						cardOperationList.add(cardOperationTime);

						continue;
					}
                    case 182:
                    {
                    	int type = operationData.type;

						switch(type)
						{
							case 3:
							case 5:
							case 7:
							case 8:
							case 9:
							case 10:
							{
								// Same record walk as type 140, counting ids 95 and 96.
								for(int j=0;j<operationData.args.Length;j+=2 + operationData.args[j + 1])
								{
									if(operationData.args[j]==95 ||
									   operationData.args[j]==96)
									{
										++num;
										++cardOperationTime;
									}
								}
							}
								break;
						}

						cardOperationList.add(cardOperationTime);

						continue;
                    }
                    case 115:
                    case 117:
                    {
						// Only type-2 operations count.
						if(operationData.type==2)
						{
							++num;
							++cardOperationTime;
						}

						cardOperationList.add(cardOperationTime);

						continue;
                    }
                    case 119:
                    {
						if(operationData.type>=3 && operationData.type<=10)
						{
							int j=0;
							while(j<operationData.args.Length)
							{
								int id=operationData.args[j];
								int aj=operationData.args[j + 1];

								// A record counts when its id equals taskArgs[1]; for the item
								// from getIDByTypeParam(2,6) with a third task arg, its first
								// extra value must match too; an id-94 record counts if any extra
								// value is taskArgs[1].
								if(id==taskArgs[1])
								{
									if(taskArgs.Length>2 && operationData.args.Length>(j + 1 + aj) &&
										id==GGameLevelItemConfig.getIDByTypeParam(2,6))
									{
										if(taskArgs[2]==operationData.args[j + 1 + aj])
										{
											++num;
											++cardOperationTime;
										}
									}
									else
									{
										++num;
										++cardOperationTime;
									}
								}
								else if(id==94)
								{
									for(int k=j+2;k<j+2+aj && k<operationData.args.Length;++k)
									{
										if(operationData.args[k]==taskArgs[1])
										{
											++num;
											++cardOperationTime;
											break;
										}
									}
								}

								j+=2 + aj;
							}
						}

						cardOperationList.add(cardOperationTime);

						continue;
                    }
                    case 145:
                    {
						if(operationData.type>=3 && operationData.type<=10)
						{
							int ss=0;
							int kk=taskArgs[1];
							int kk1=taskArgs[2];

							while(ss<operationData.args.Length)
							{
								int aj=operationData.args[ss+1];

								SList<GGameLevelItemConfig> configList=revertGMapLevelConfig(operationData.args,ss);

								for(int k=0;k<configList.length();++k)
								{
									GGameLevelItemConfig gameLevelConfig = configList.get(k);

									// kk of -1 accepts any color; rank is param%13+1, e.g. param
									// 14 gives 2; each record counts at most once.
									if(kk==-1 || kk==gameLevelConfig.colorType)
									{
										if(gameLevelConfig.param % 13 + 1==kk1 && gameLevelConfig.type==1)
										{
											++num;
											++cardOperationTime;
											break;
										}
									}
								}

								ss+=2 +aj;
							}
						}

						cardOperationList.add(cardOperationTime);

						continue;
                    }
                    case 138:
                    {
						// Counts each obstacle entry equal to taskArgs[1].
						for(int j=0;j<operationData.obstacles.Length;++j)
						{
							if(operationData.obstacles[j]==taskArgs[1])
							{
								++num;

								++ cardOperationTime;
							}
						}

						cardOperationList.add(cardOperationTime);

						continue;
                    }
                    case 121:
                    case 133:
                    case 134:
                    case 136:
                    case 139:
                    case 186:
                    case 205:
                    {
						int argsLength;
                    	// 136 and 139 use pairs of args, so a pattern {139,1,5,2,7} has length 2.
                    	if(cacheTaskID==136 || cacheTaskID==139)
						{
							argsLength=(taskArgs.Length-1)/2;
						}
						else
						{
							argsLength=taskArgs.Length-1;
						}

						switch(operationData.type)
						{
							case 3:
							case 6:
							case 8:
							{
								int j=0;

								// For 3, 6 and 8, mismatches are forced unless the first record id
								// is 60; each record opens an attempt at cardLen and is tested
								// against all open attempts.
								bool needForce = operationData.args[0]!=60;

								while(j<operationData.args.Length)
								{
									int len = operationData.args[j + 1];

									matchResultData=GameLevelTaskMatchResultData.create(cardLen,argsLength);

									tempList.add(matchResultData);

									++cardLen;

									checkOrderClearCard(tempList,operationData.args,j,taskArgs,needForce,i);

									j+=2 + len;
								}
							}
								continue;
							case 5:
							case 7:
							case 9:
							case 10:
							{
								int j=0;

								while(j<operationData.args.Length)
								{
									int len = operationData.args[j + 1];

									matchResultData=GameLevelTaskMatchResultData.create(cardLen,argsLength);

									tempList.add(matchResultData);

									++cardLen;

									checkOrderClearCard(tempList,operationData.args,j,taskArgs,false,i);

									j+=2 + len;
								}
							}
								continue;
							case 11:
							{
								//一次性消除完成
								matchResultData=GameLevelTaskMatchResultData.create(cardLen,argsLength);
								tempList.add(matchResultData);

								// Type 11 records code 2, the same code as a forced mismatch, on
								// every open attempt.
								addGameLevelResultType(tempList,i,2);

								++cardLen;
							}
								continue;
							default:
							{
								matchResultData=GameLevelTaskMatchResultData.create(cardLen,argsLength);
								tempList.add(matchResultData);

								// Other operation types record code 3, the same code as a
								// non-forced mismatch.
								addGameLevelResultType(tempList,i,3);

								++cardLen;
							}
								continue;
						}
                    }
					case 118:
					case 177:
					case 179:
					{
						bool type11 = false;

						switch(operationData.type)
						{
							case 3:
							{
								// Type-1 items count one, ids 67–71 and 73 count nothing, 77
								// counts two, others one; an unknown id counts nothing.
								GGameLevelItemConfig gameLevelConfig = GGameLevelItemConfig.getG(operationData.args[0]);
								if(gameLevelConfig!=null)
								{
									if(gameLevelConfig.type==1)
									{
										++clearTimeOrStreak;
										++cardOperationTime;
									}
									else
									{
										switch(gameLevelConfig.id)
										{
											case 67:
											case 68:
											case 69:
											case 70:
											case 71:
											case 73:
												break;
											case 77:
											{
												clearTimeOrStreak+=2;
												cardOperationTime+=2;
											}
												break;
											default:
											{
												++clearTimeOrStreak;
												++cardOperationTime;
											}
												break;
										}
									}
								}
							}
								break;
							case 6:
							case 8:
							{
								++clearTimeOrStreak;
								++cardOperationTime;
							}
								break;

							case 7:
							case 9:
							case 10:
							{
								clearTimeOrStreak+=operationData.args.Length/2;
								cardOperationTime+=operationData.args.Length/2;
							}
								break;
							case 11:
							{
								type11=true;
							}
								break;

						}

						// Type 11 closes the current streak into the list and starts a new one at
						// zero.
						if(type11)
						{
							clearOrStreakGTList.add(clearTimeOrStreak);
							clearTimeOrStreak=0;
						}

						cardOperationList.add(cardOperationTime);

						continue;
					}
					// Type 120 falls through to the generic count below; any other type counts
					// nothing.
					case 120:
						break;
					default:
						continue;
				}

				switch(operationData.type)
				{
					case 3:
					case 6:
					case 8:
						++num;
						++cardOperationTime;
						break;
				}

				cardOperationList.add(cardOperationTime);
			}
		}

		// A success counts once and skips attempts starting inside its span, e.g. start 2 with
		// realMatchLen 3 skips starts up to 4; a failure reached after a success or with no streak
		// yet stores its partial length.
		int checkClearCardResult=-1;

		for(int i=0;i<tempList.length();++i)
		{
			matchResultData=tempList.get(i);
			if(matchResultData.startIndex>=checkClearCardResult)
			{
				if(matchResultData.isMatchSuccess())
				{
					++num;
					checkClearCardResult=matchResultData.startIndex+matchResultData.realMatchLen;
					clearTimeOrStreak=0;
				}
				else
				{
					if(clearTimeOrStreak==0)
					{
						clearTimeOrStreak=matchResultData.countMatchSuccessLen();
					}
				}
			}
		}

		if(cacheTaskID==118)
		{
			clearOrStreakGTList.add(clearTimeOrStreak);

			if(clearOrStreakGTList.length()>0)
			{
				int gt;

				foreach(int xx in clearOrStreakGTList)
				{
					// Each streak adds floor(len/taskArgs[1])*enterRate; streaks 7 and 4 with 3
					// add 3*enterRate, and the last remainder, 1, is kept.
					gt=xx / taskArgs[1];

					num+=gt * hme.hrole.getHPartData().enterRate;

					clearTimeOrStreak=xx % taskArgs[1];
				}
			}
		}

		re.value=clearTimeOrStreak;
		re.key=num;

		if(cacheTaskID==119 && taskArgs[1]==77)
		{
			// For type 119 targeting item 77 the count is halved by a right shift.
			re.key = re.key>>1;
		}

		if(cacheTaskID==179)
		{
			// Type 179 totals the per-operation counts that remain after undo.
			for(int kk=0;kk<cardOperationList.length();++kk)
			{
				re.key+=cardOperationList.get(kk);
			}
		}

		return re;
	}

	/// <summary>
	/// 还原GameLevelConfig
	/// </summary>
	private SList<GGameLevelItemConfig> revertGMapLevelConfig(int[] args,int startIndex)
	{
		SList<GGameLevelItemConfig> tempList=new SList<GGameLevelItemConfig>();

		// An unknown id gives an empty list; listed ids expand to the items in their extra values,
		// skipping -1 and unknown ids; others return just themselves.
		GGameLevelItemConfig temp=GGameLevelItemConfig.getG(args[startIndex]);
		if(temp==null)
		{
			return tempList;
		}
		int len=args[startIndex + 1];
		startIndex+=2;
		bool isNeedCheckLen=false;
		//参数中带有数量的
		switch(temp.id)
		{
			case 53:
			case 56:
			case 57:
			case 62:
			case 63:
			case 74:
			case 75:
			case 77:
			case 83:
			case 89:
			case 91:
			case 92:
			case 94:
				isNeedCheckLen=true;
				break;
		}
		if(isNeedCheckLen && len>0)
		{
			for(int i = startIndex;i < startIndex + len;i++)
			{
				if(args[i] != -1)
				{
					temp=GGameLevelItemConfig.getG(args[i]);

					if(temp!=null)
					{
						tempList.add(temp);
					}
				}
			}
		}
		else
		{
			tempList.add(temp);
		}

		return tempList;
	}

	private void addGameLevelResultType(SList<GameLevelTaskMatchResultData> tempList,int i,int type)
	{
		for(int j=0;j<tempList.length();++j)
		{
			GameLevelTaskMatchResultData matchResultData=tempList.get(j);
			if(matchResultData!=null)
			{
				// Every open attempt gets the same result code for this operation index.
				matchResultData.addData(i,type);
			}
		}
	}

	/// <summary>
	/// 记录消除卡牌结果
	/// </summary>
	private void checkOrderClearCard(SList<GameLevelTaskMatchResultData> tempList,int[] args,int startIndex,int[] taskArgs,bool needForce,int fromIndex)
	{
		// Records with id 70 or 71 leave all attempts untouched.
		if(args[startIndex]==70 || args[startIndex]==71)
			return;

		SList<GGameLevelItemConfig> tempConfig = revertGMapLevelConfig(args,startIndex);

		//结果的匹配方式
		for(int i=0;i<tempList.length();++i)
		{
			GameLevelTaskMatchResultData matchResultData=tempList.get(i);
			if(matchResultData!=null)
			{
				// Each item is tried in turn; the first match records 1, otherwise the last item's
				// code, or 2 when there are no items.
				int result=2;
				for(int j=0;j<tempConfig.length();++j)
				{
					result=checkOneClearCard(matchResultData,tempConfig.get(j),taskArgs,needForce);
					//匹配到了
					if(result == 1)
					{
						break;
					}
				}
				//合成判断
				matchResultData.addData(fromIndex,result);
			}
		}

	}

	/// <summary>
	/// 检查一个clearCard
	/// </summary>
	private int checkOneClearCard(GameLevelTaskMatchResultData gameLevelTaskData,GGameLevelItemConfig gameLevelConfig,int[] taskArgs,bool needForce)
	{
		// Full attempts report 2 without checking the item.
		if(gameLevelTaskData.isMacthFull())
		{
			return 2;
		}

		int arg=-1;
		int matchOne=-1;
		bool matchSpecial = true;

		// matchLen selects the next expected value; 133 and 205 treat -1 as a wildcard; 136 uses
		// pairs where selector 1 means color and 2 suit; 139 pairs a color, with -1 for any, and a
		// rank.
		switch(taskArgs[0])
		{
			case 121:
				arg=gameLevelConfig.id;
				matchOne=taskArgs[1 + gameLevelTaskData.matchLen];
				break;
			case 133:
			case 205:
				arg=gameLevelConfig.colorType;
				matchOne=taskArgs[1 + gameLevelTaskData.matchLen];

				if(matchOne==-1)
				{
					matchOne=arg;
				}

				break;
			case 134:
			case 186:
				arg=gameLevelConfig.suitType;
				matchOne=taskArgs[1 + gameLevelTaskData.matchLen];
				break;
			case 136:
				matchOne=taskArgs[1 + gameLevelTaskData.matchLen*2];

				if(matchOne==1)
				{
					arg=gameLevelConfig.colorType;
				}
				else if(matchOne==2)
				{
					arg=gameLevelConfig.suitType;
				}

				matchOne=taskArgs[1 + gameLevelTaskData.matchLen*2+1];
				break;
			case 139:
				arg=gameLevelConfig.colorType;
				matchOne=taskArgs[1 + gameLevelTaskData.matchLen*2];

				if(matchOne==-1)
				{
					arg=-1;
				}
				
				matchSpecial=gameLevelConfig.param % 13 + 1==taskArgs[1 + gameLevelTaskData.matchLen * 2 + 1];

				break;
		}

		if(arg==matchOne && matchSpecial)
		{
			//匹配到了
			return 1;
		}
		else
		{
			// Mismatch code depends on needForce: 2 when forced, 3 otherwise.
			if(needForce)
			{
				return 2;
			}
			else
			{
				return 3;
			}
		}
	}

	/** 取数据 */
	public HQuestPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		// setData casts this object, so the base must receive data of this type.
		return new HQuestPartData();
	}
}

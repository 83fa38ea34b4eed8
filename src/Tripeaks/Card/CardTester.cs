/*
 * Drives an automated play test inside Unity. Awake starts the engine controls and loads version
 * info, bundle info and then config.bin. Once the config is applied, each level from StartLevel to
 * EndLevel is played EveryLevelTestCount times. Each run gets its test case from TesterFactory by
 * the level's cardSceneType and reports through GameOverCallback. That callback stores a
 * ResultInfo in the level's GameInfo, then starts another run, moves to the next level, or writes
 * all results as JSON. GameInfo turns a level's results into success rate, average clover and
 * outcome buckets.
 */
using System;
using UnityEngine;
using ShineEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TriPeaks;
using Application = UnityEngine.Application;
using TriPeaks.Card.Node;
using TriPeaks.Card;

namespace TriPeaks.Card
{
	public class CardTester : MonoBehaviour
	{
		[Tooltip("每关测试多少次")]
		public int EveryLevelTestCount = 100;
		[Tooltip("起始关卡")]
		public int StartLevel = 5;
		[Tooltip("结束关卡")]
		public int EndLevel = 20;

		private int curLevel;
		private GMapLevelConfig curLevelConfig;
		/// <summary>
		/// Node layout of the current level, loaded once per level; each run is given a clone of
		/// it.
		/// </summary>
		NodeInfoCollection InfoCollection;
		
		[Tooltip("消牌方式")]
		TesterFactory.EliminateType EType = TesterFactory.EliminateType.Most;
		public enum CalcType
		{
			Random = 0,
			FakeRandom,
		}

		public enum userType
		{
			RL = 0,
			RM,
			RS,
		}
		
		[Tooltip("手牌随机算法")]
		CalcType HandRandomType = CalcType.FakeRandom;
		[Tooltip("桌面牌随机算法")]
		CalcType DeskRandomType = CalcType.FakeRandom;
		[Tooltip("用户类型")]
		userType UserType = userType.RS;
		[Tooltip("数值难度")]
		FakeRandomController.FakeRandomType FakeRandomType = FakeRandomController.FakeRandomType.Normal;

	    [Tooltip("是否开启：临界型关卡算法")]
	    private bool openAlmostTypeFunc = true;

	    public TesterFactory.EliminateType EType1 => EType;

	    public FakeRandomController.FakeRandomType FakeRandomType1 => FakeRandomType;

	    public userType UserType1 => UserType;

	    public CalcType DeskRandomType1 => DeskRandomType;

	    public CalcType HandRandomType1 => HandRandomType;
		/// <summary>
		/// Results keyed by level number; Init puts a new GameInfo for each level.
		/// </summary>
		ShineEngine.IntObjectMap<GameInfo> gameInfoDic;
		private string timeBegin;

	    void Awake()
		{
			// Each load starts inside the completion callback of the previous one: version, then
			// bundle info, then config.bin, whose completion calls loadOver.
			BaseSetting.openAlmostTypeFunc = openAlmostTypeFunc;
			gameObject.AddComponent<ShineBehavious>();
			//线程
			ThreadControl.init();
			BytesControl.init();
			
			LoadControl.init();
			SystemControl.init();
			SystemControl.netChangeFunc+=netChangeFunc;
			
			ResourceInfoControl.init();
			ResourceInfoControl.loadVersion(() =>
			{
				//加载资源信息
				ResourceInfoControl.loadBundleInfo(() =>
				{
					HGameFactoryControl clientFactory = new HGameFactoryControl();
					GameC.factory = clientFactory;
					//创建设置
					BaseC.config = clientFactory.createConfigControl();
					//初始化
					BaseC.config.preInit();
					ShineSetting.needError = false;
					
					_loader = new ShineLoader();
					_loader.setCompleteCall(loadOver);
					_loader.loadFromOther(toGetPath("config.bin"),true);
				});
			});
		}
		
		private void netChangeFunc()
		{
		}
		private ShineLoader _loader;
		private ConfigReadData _readData;
		/** 加载文件完毕 */
		private void loadOver()
		{
			// The loader is unloaded once its bytes are taken; decoding runs on an assist thread
			// and applying the config runs on the main thread.
			byte[] data=_loader.getBytes();
			_loader.unload();

			long t=Ctrl.getTimer();
			ThreadControl.addAssistFunc(()=>
			{
				BytesReadStream stream=new BytesReadStream(data);
				
				if(CommonSetting.configNeedCompress)
					stream.unCompress();
				
				// A version mismatch exits setup, so no level starts.
				if(!stream.checkVersion(ShineGlobal.configVersion))
				{
					ShineSetup.exit("config结构版本不对");
					return;
				}
				
				// Three ints after the version are read and discarded before the config data
				// itself.
				stream.readInt();
				stream.readInt();
				stream.readInt();
				
				if(this._readData==null)
					this._readData=GameC.factory.createConfigReadData();
				
				this._readData.readBytes(stream);
				
				ThreadControl.addMainFunc(()=>
				{
					this._readData.setToConfig();
					this._readData.refreshData();
					AttributeControl.init();
					
					this._readData.afterReadConfigAll();
					
					if(ShineSetting.needDebugLog)
					{
						Ctrl.print("配置表加载耗时",Ctrl.getTimer()-t);
					}

					// An EndLevel below StartLevel is raised to StartLevel, so at least one level
					// runs.
					if (EndLevel < StartLevel) {
	                    EndLevel = StartLevel;
	                }
					curLevel = StartLevel;
					gameInfoDic = new IntObjectMap<GameInfo>();
					Init();
				});
			});
		}

		void Init()
		{
			curLevelConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), curLevel);

			gameInfoDic.put(curLevelConfig.level, new GameInfo(curLevelConfig.level));

			// The first run's coroutine starts only after the level's node data has loaded.
			LoadMainInfos(CardUtility.GetCardNewPath(curLevelConfig.name), () =>
			{
				StartCoroutine(StartCase());
			});
		}

		IEnumerator StartCase()
		{
			// Each run begins with Shuffle reset and one end-of-frame wait, and receives a clone
			// of InfoCollection rather than the stored collection.
			Shuffle.Reset();
			yield return new WaitForEndOfFrame();
			TesterFactory.GetFactory().GetTestCase(curLevelConfig.cardSceneType).StartGame(this, curLevelConfig, InfoCollection.Clone(), GameOverCallback);

		}

		void GameOverCallback(ResultInfo resultInfo)
		{
			print("result:" + resultInfo.isSuccess.ToString()+",handCard:"+ resultInfo.handCard.ToString()+",deskCard:" + resultInfo.deskCard.ToString());
			GameInfo curGameInfo = gameInfoDic[curLevelConfig.level];
			curGameInfo.AppendGameInfo(resultInfo);

			// A level finishes when its result count equals EveryLevelTestCount; after the last
			// level SaveAssets writes the file, otherwise the next level loads.
			if (curGameInfo.GetResultCount() == EveryLevelTestCount)
			{
				CalcGameInfo();
				curLevel++;
				if (curLevel > EndLevel)
				{
					SaveAssets();
				}
				else
				{
					Init();
				}
			}
			else
			{
				StartCoroutine(StartCase());
			}

		}


		void CalcGameInfo()
		{
			Debug.LogError(gameInfoDic[curLevelConfig.level]);
		}

		void LoadMainInfos(string InName, Action callback)
		{
			string path = string.Format(CardResource.CARD_DATA, InName);
			LoadControl.loadOne(path, () =>
			{
				// The loaded asset is cloned before its resource is unloaded, and only then does
				// the callback run.
				NodeInfoCollection data = LoadControl.getResource(path) as NodeInfoCollection;
				InfoCollection = data.Clone();
				LoadControl.unloadOne(path);
				callback?.Invoke();
			});
		}

		void SaveAssets()
		{
			GameInfoCollection gameInfoCollection = ScriptableObject.CreateInstance<GameInfoCollection>();
			if (gameInfoDic != null)
			{
				var arrayGameInfo = gameInfoDic.getValueList();//必须排序
				// Sorts ascending by level; the comparer never returns 0, and levels are distinct
				// keys of gameInfoDic, so equal pairs do not arise.
				arrayGameInfo.sort((d1, d2) =>
				{
					if (d1.level < d2.level)
					{
						return -1;
					}
					return 1;
				});
				gameInfoCollection.gameInfos = arrayGameInfo.toArray();


				SList<InputDataEntry> inputEntryArr = new ShineEngine.SList<InputDataEntry>();
				for (int m = 0; m < gameInfoCollection.gameInfos.Length; m++)
				{
					if (gameInfoCollection.gameInfos[m] != null)
					{
						InputDataEntry inputEntry = new InputDataEntry();
						inputEntry.testCount = EveryLevelTestCount;
						inputEntry.gameInfo = gameInfoCollection.gameInfos[m];
						inputEntryArr.add(inputEntry);
					}
				}
				// time is the whole seconds between now and the DateTime built here, both
				// converted to local time, and it makes each title distinct.
				DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0);
				long time = (long)(System.DateTime.Now.ToLocalTime() - dt1970.ToLocalTime()).TotalSeconds;
				JsonGameInfo jsonGameInfo = new JsonGameInfo();
				jsonGameInfo.data = inputEntryArr.toArray();

				jsonGameInfo.title = "关卡测试结果_" + StartLevel.ToString() + "_" + EndLevel.ToString() + "_" + time.ToString() + ".xls";
				jsonGameInfo.excelInfo = "消牌方式:" + EType.ToString() + ", 手牌随机算法:" + HandRandomType.ToString() + ", 桌面牌随机算法:" + DeskRandomType.ToString() + ", 用户类型:" + UserType.ToString() + ", 数值类型:" + FakeRandomType.ToString()+ "是否开启：临界型关卡算法" + openAlmostTypeFunc.ToString();
				var json = UnityEngine.JsonUtility.ToJson(jsonGameInfo, true);
				// File.WriteAllText replaces any earlier inputdate.json under
				// Application.dataPath/Resources.
				File.WriteAllText(Application.dataPath + "/Resources/" + "inputdate.json", json, System.Text.Encoding.UTF8);
			}
			Debug.LogError("所有结束");
		}
		string toGetPath(string url)
		{
			var sb=StringBuilderPool.create();
			sb.Append("file:///");
			sb.Append(Application.dataPath);
			sb.Append(ShineGlobal.sourcePath);
			sb.Append('/');
			sb.Append("common/");
			sb.Append(url);
			return sb.ToString();
		}
		private void print(string str)
		{
			if(!BaseSetting.needPrintCard)
				return;
			Ctrl.print(str);
		}
	}

	/// <summary>
	/// One level's run results; resultMap is filled only by GetResultMap.
	/// </summary>
	[Serializable]
	public class GameInfo
	{
		public int level;
		public List<ResultInfo> resultList;

		public ShineEngine.IntIntMap resultMap;

		public GameInfo(int InLevel)
		{
			level = InLevel;
			resultList = new List<ResultInfo>();
		}
		public GameInfo(int InLevel, List<ResultInfo> InResultList)
		{
			level = InLevel;
			resultList = InResultList;
		}

		public int GetResultCount()
		{
			return resultList.Count;
		}
		/// <summary>
		/// Sums clover from successful runs only but divides by all runs. Example: four runs with
		/// two wins of 3 and 1 clover give 4 / 4 = 1.0.
		/// </summary>
		public float GetCloverAll()
		{
			if (resultList.Count == 0)
			{
				return 0;
			}
			else
			{
				int allClover = 0;
				for (int i = 0; i < resultList.Count; i++)
				{
					if (resultList[i].isSuccess)
					{
						allClover += resultList[i].clover;
					}
				}
				return allClover * 1.0f / resultList.Count;
			}

		}
		/// <summary>
		/// Rebuilds resultMap on each call with one count per bucket. Desk cards left from 1 to 10
		/// use that number, and more than 10 use 11. A cleared desk uses 0 with no hand cards left,
		/// 20 + hand for 1 to 10 (so 21 to 30), and 31 above 10.
		/// </summary>
		public ShineEngine.IntIntMap GetResultMap()
		{
			resultMap = new IntIntMap();
			for (int i = 0; i < resultList.Count; i++)
			{
				int deskCard = resultList[i].deskCard;
				int handCard = resultList[i].handCard;

				if (deskCard == 0)
				{
					if (handCard == 0)
					{
						putResultMap(0);
					}
					else if (handCard > 10)
					{
						int result = 31;
						putResultMap(result);
					}
					else
					{
						int result = (20 + handCard);
						putResultMap(result);
					}
				}
				else
				{
					if (deskCard <= 10)
					{
						putResultMap(deskCard);
					}
					else
					{
						putResultMap(11);
					}
				}
			}

			return resultMap;
		}

		void putResultMap(int key)
		{
			if (resultMap.contains(key))
			{
				resultMap.addValue(key, 1);
			}
			else
			{
				resultMap.put(key, 1);
			}
		}

		/// <summary>
		/// Counts runs by hand cards left, with every count above 10 grouped under 11.
		/// </summary>
		public ShineEngine.IntIntMap GetHandCountMap()
		{
			ShineEngine.IntIntMap handResultMap = new IntIntMap();

			for (int i = 0; i < resultList.Count; i++)
			{
				int handCount = resultList[i].handCard > 10 ? 11 : resultList[i].handCard;

				if (handResultMap.contains(handCount))
				{
					handResultMap.addValue(handCount, 1);
				}
				else
				{
					handResultMap.put(handCount, 1);
				}
			}
			return handResultMap;
		}
		/// <summary>
		/// Returns the share of successful runs on a 0 to 100 scale, or 0 when there are no runs.
		/// </summary>
		public float CalcSuccessPercent()
		{
			if (resultList.Count > 0)
			{
				int num = 0;
				for (int i = 0; i < resultList.Count; i++)
				{
					if (resultList[i].isSuccess)
					{
						num++;
					}
				}
				return num * 100.0f / resultList.Count;
			}

			return 0;
		}
		public void AppendGameInfo(ResultInfo resultInfo)
		{
			resultList.Add(resultInfo);
		}

		/// <summary>
		/// The clone is handed the same resultList object, so appending to either one shows in
		/// both; resultMap is not carried over.
		/// </summary>
		public GameInfo Clone()
		{
			return new GameInfo(level, resultList);
		}

		public override string ToString()
		{
			return "level :" + level.ToString();
		}
	}


	[Serializable]
	public class ResultInfo
	{
		public bool isSuccess;
		public int handCard;
		public int deskCard;
		public int clover;

		public ResultInfo(bool InIsSuccess, int InHandCard, int InDeskCard, int InClover)
		{
			isSuccess = InIsSuccess;
			handCard = InHandCard;
			deskCard = InDeskCard;
			clover = InClover;
		}
	}
}

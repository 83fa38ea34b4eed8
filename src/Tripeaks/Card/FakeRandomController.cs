/*
 * Sets up and holds the per-level pseudo-random dealing state for the card game. init picks a
 * difficulty from one of three sources: a restored snapshot, the TmpFakeRandomType override or the
 * dynamic difficulty calculation. It then builds a BaseFakeRandom with a strategy object chosen by
 * the level config and runs the strategy's rate setup in a fixed order. The dealing calls on the
 * controller forward to that strategy, and some act only when it is a FakeRandomFun3. A payment
 * listener registered in init can later drop the difficulty to Easy and rerun the rate setup, and
 * dispose releases the strategy and that listener.
 */
using GamePlus.utils;
using NCommon;
using ProjectDV;
using ShineEngine;
using UnityEngine;

namespace TriPeaks.Card{
	/// <summary>
	/// 伪随机控制器
	/// </summary>
	public class FakeRandomController:Singleton<FakeRandomController>{
		/// <summary>
		/// Replaced by each init or initTester call; the forwarding methods expect one of those to
		/// have run, while isCoinWildFixed also copes with it being null.
		/// </summary>
		private BaseFakeRandom fakeRandomFun = null;
		
		private GMapLevelConfig _config = null;
		
		/// <summary>
		/// Tag returned by addListener; -1 means no listener is registered, and dispose uses the
		/// tag to remove the listener.
		/// </summary>
		private int _payListenerTag = -1;
		
		private int _userType = -1;
		
		public bool isDeskStage4 = false;

		/// <summary>
		/// 控制器的类型
		/// </summary>
		public FakeRandomType curFakeRandomType = FakeRandomType.Easy;
		
		/// <summary>
		/// When not -1 and no restore is active, init converts this ordinal into the difficulty
		/// instead of computing it dynamically, e.g. 2 gives Normal.
		/// </summary>
		public int TmpFakeRandomType = -1;

		public BaseFakeRandom FakeRandomFun => fakeRandomFun;

		public int GetUserType => _userType;
		
		/// <summary>
		/// Order matters here: curFakeRandomType must be final before the strategy is built,
		/// because choosing FakeRandomFun4 depends on it. dailyRateChange also runs between
		/// initFakeRandomRateByType and initFakeRate, so that in FakeRandomFun1 the raised hand
		/// rate and step are what initFakeRate copies into the live hand rate.
		/// </summary>
		public void init(GMapLevelConfig config,int userType){
			_config = config;
			_userType = userType;
			// 注册付费监听
			_payListenerTag = HGameC.player.addListener(614, OnPayChangeFake3);
			isDeskStage4 = false;
			clearCardNum();
			// A restored snapshot wins over both the override and the dynamic difficulty, and it
			// also replaces the userType passed in.
			if(HGameC.cardRestore.IsRestored){
				_userType = HGameC.cardRestore.GetMemento.UserType;
				curFakeRandomType = HGameC.cardRestore.GetMemento.FakeRandomType;
				Ctrl.localLog("卡牌恢复-用户类型："+_userType.ToString()+",跃迁难度:"+curFakeRandomType.ToString());
			}else if(TmpFakeRandomType!=-1){
				Ctrl.localLog("全部数值难度更改:" + TmpFakeRandomType.ToString());
				curFakeRandomType = (FakeRandomController.FakeRandomType)System.Enum.ToObject(typeof(FakeRandomController.FakeRandomType),TmpFakeRandomType);
			}else{
				initDifficultyDynamic();
			}
			// 初始化伪随机方法
			initFakeRandom();
			// 之前移动到上面去了，重置相同牌数量
			fakeRandomFun.resetSpareSameCount();
			// 初始化伪随机概率
			fakeRandomFun.FakeRandomInterface.initFakeRandomRateByType();
			// 每日算法Change
			dailyRateChange();
			// 初始化伪随机概率、手牌步长
			fakeRandomFun.FakeRandomInterface.initFakeRate();
			// 第五手牌概率
			fakeRandomFun.FakeRandomInterface.initRate5HandData();
			// 初始化之后所有方法
			fakeRandomFun.FakeRandomInterface.afterInitAll();
		}

		/// <summary>
		/// Same setup as init but with a caller-chosen difficulty; it registers no payment
		/// listener, does not clear the card-value lists or consult the restore, and skips
		/// dailyRateChange and afterInitAll.
		/// </summary>
		public void initTester(GMapLevelConfig config, int userType, FakeRandomType fakeRandomType)
		{
			_config = config;
			_userType = userType;
			curFakeRandomType = fakeRandomType;
			// 初始化伪随机方法
			initFakeRandom();
			// 之前移动到上面去了，重置相同牌数量
			fakeRandomFun.resetSpareSameCount();
			// 初始化伪随机概率
			fakeRandomFun.FakeRandomInterface.initFakeRandomRateByType();
			// 初始化伪随机概率、手牌步长
			fakeRandomFun.FakeRandomInterface.initFakeRate(); 
			// 第五手牌概率
			fakeRandomFun.FakeRandomInterface.initRate5HandData();
		}
		
		/// <summary>
		/// 初始化伪随机方法
		/// </summary>
		private void initFakeRandom(){
			// A new BaseFakeRandom is made on every call, so the rates set afterwards start on a
			// fresh object.
			fakeRandomFun = new BaseFakeRandom(_config,_userType);
			// 创建伪接口
			FakeRandomInterface fakeRandomInterface;
			// 防卡死方法分类
			switch(_config.noMatchAtAllOpen){
				// Value 3 yields FakeRandomFun4 only for Hard3; every other value and difficulty
				// gets FakeRandomFun3.
				case 2:
					fakeRandomInterface = new FakeRandomFun3(fakeRandomFun);
					break;
				case 3:
					if (curFakeRandomType == FakeRandomType.Hard3) {
	                   fakeRandomInterface = new FakeRandomFun4(fakeRandomFun);
					} else {
					   fakeRandomInterface = new FakeRandomFun3(fakeRandomFun);
					}
					break;
				default:
					fakeRandomInterface=new FakeRandomFun3(fakeRandomFun);
					break;
			}
			fakeRandomFun.setInterface(fakeRandomInterface);
		}
		
		/// <summary>
		/// 根据日期和翻牌次数修改难度
		/// </summary>
		private void initDifficultyDynamic(){
			// 获得局内难度
			curFakeRandomType=Singleton<DifficultyDynamic>.Instance.initFakeRandomType(_config);
			if(!HGameC.cardRecord.IsPlayBack) {
				// 局内输出之前数据下标
				Singleton<DifficultyDynamic>.Instance.saveDynamicLog();
				// 埋点之前的数据
				GamePlusLog.Instance.GpLogDynamicInit(_config);
			}
		}

		/// <summary>
		/// 每日算法Change
		/// </summary>
		public void dailyRateChange(){
			// 如果是卡死预判类型，则不进行文件修改
			if(fakeRandomFun.FakeRandomInterface is FakeRandomFun4){
				// The rates of the FakeRandomFun4 strategy are never changed by the daily boost.
				return;
			}
			// Only useType 1 levels with a positive daily count get the boost. The add is the gap
			// between 100 and the first success rate, divided by a per-difficulty global and
			// rounded up; e.g. sucRate[0] of 70 with a divisor of 4 gives ceil(30/4)=8.
			if(_config.useType==1){
				int daily=HGameC.player.hrole.getHPartData().dailyRateActiveCount;
				if(daily>0){
					int sucRt=_config.sucRate[0];
					int dailyRateAdd=0;
					switch (curFakeRandomType) {
						case FakeRandomType.Easy:
							dailyRateAdd=Mathf.CeilToInt((100-sucRt)*1f/GGlobal.dailyRateEasyP);
							break;
						case FakeRandomType.Normal:
							dailyRateAdd=Mathf.CeilToInt((100-sucRt)*1f/GGlobal.dailyRateNormalP);
							break;
						case FakeRandomType.Hard:
							dailyRateAdd=Mathf.CeilToInt((100-sucRt)*1f/GGlobal.dailyRateHardP);
							break;
					}
					CardCardDataUtil.print("========= 当前每日算法次数 ========= "+daily);
					// For NearEasy, NearHard, Hard2 and Hard3 the add stays 0, but
					// changeFakeByRandomType is still called with it.
					fakeRandomFun.FakeRandomInterface.changeFakeByRandomType(dailyRateAdd);
				}
			}
		}
		
		/// <summary>
		/// 初始化桌牌伪随机列表数值优化（不匹配）
		/// </summary>
		public void initNumValueFakeRandomForDesktop(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent, bool streakNotMatch){
			fakeRandomFun.FakeRandomInterface.initNumValueFakeRandomForDesktop(list,hasBackDeskNumCard,deskPercent,streakNotMatch);
		}

		/// <summary>
		/// 多张备选牌效果
		/// </summary>
		public void fakeRandomForMoreSpare(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent){
			fakeRandomFun.FakeRandomInterface.fakeRandomForMoreSpare(list, hasBackDeskNumCard, deskPercent);
		}
		/// <summary>
		/// 多张备选牌效果
		/// </summary>
		public SList<int> fakeRandomForMoreSpareCheck(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent, int numCount)
		{
			// Returned empty when the strategy is not FakeRandomFun3, so callers get an empty list
			// instead of null.
			SList<int> inits = new SList<int>(5);
			// 历史遗留问题，只有3打过来的
			FakeRandomFun3 fakeRandomFun3 = fakeRandomFun.FakeRandomInterface as FakeRandomFun3;
			if (fakeRandomFun3 != null){
				return fakeRandomFun3.fakeRandomForMoreSpareCheck(list, hasBackDeskNumCard, deskPercent, numCount);
			}
			return inits;
		}

		/// <summary>
		/// 检查当前 期望值
		/// </summary>
		public void checkStage(SList<CardNumNode> list, bool hasBackDeskNumCard, float deskPercent) {
			// Does nothing for strategies other than FakeRandomFun3.
			FakeRandomFun3 fakeRandomFun3 = fakeRandomFun.FakeRandomInterface as FakeRandomFun3;
			if (fakeRandomFun3 != null){
				fakeRandomFun3.checkStage(list, hasBackDeskNumCard, deskPercent);
			}
		}

		/// <summary>
		/// 查询是否是否开启钻石coin
		/// </summary>
		/// <returns>1：开启成功 0：没开启</returns>
		public int isCoinWildFixed() {
			// Gives 0 before init, when no strategy is set, or when the strategy is not
			// FakeRandomFun3.
			if (fakeRandomFun != null && fakeRandomFun.FakeRandomInterface != null) {
				FakeRandomFun3 fakeRandomFun3 = fakeRandomFun.FakeRandomInterface as FakeRandomFun3;
				if (fakeRandomFun3 != null) {
					if (fakeRandomFun3.isCoinWildFixed()) {
						return 1;
					} 
					return 0;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// 初始化手牌伪随机列表数值优化（不匹配）
		/// </summary>
		public void initNumValueFakeRandomForHand(SList<CardNumNode> list,bool hasBackDeskNumCard, float deskPercent){
			fakeRandomFun.FakeRandomInterface.initNumValueFakeRandomForHand(list,hasBackDeskNumCard,deskPercent);
		}
		
		/// <summary>
		/// 付费监听方法
		/// </summary>
		private void OnPayChangeFake3(){
			// Only lowers a harder difficulty to Easy; a level that is already Easy is left alone.
			if(curFakeRandomType==FakeRandomType.Easy){
				return;
			}
			if(_config.useType==1){
				// 获得付费等级
				int easyPayLevel=HGameC.playerSave.getStringNum("after_pay_level_easy");
				Ctrl.localLog("付费简单:"+easyPayLevel.ToString());
				// The switch needs both the level to be at or above the afterPayOpenLevel
				// threshold and a positive saved easy pay level.
				if (_config.level >= GMapLevelGlobalConfig.getG(HGameC.player.hrole.getNewAbnTestType(), 1).afterPayOpenLevel && easyPayLevel > 0){
					// The strategy object is not rebuilt, so the one picked in init,
					// FakeRandomFun4 included, keeps running with the Easy rates, and
					// resetSpareSameCount is not called again.
					curFakeRandomType = FakeRandomType.Easy;
					// 难度变更必须调用两个方法
					fakeRandomFun.FakeRandomInterface.initFakeRandomRateByType();
					// 每日算法Change
					dailyRateChange();
					// 初始化伪随机概率、手牌步长
					fakeRandomFun.FakeRandomInterface.initFakeRate();
					// 第五手牌概率
					fakeRandomFun.FakeRandomInterface.initRate5HandData();
					// 初始化之后所有方法
					fakeRandomFun.FakeRandomInterface.afterInitAll();
				}
			}
		}
		
		public void dispose(){
			if(fakeRandomFun!=null){
				fakeRandomFun.dispose();
			}
			// Resetting the tag to -1 makes a second dispose skip the removal.
			if (_payListenerTag > 0) {
				HGameC.player.removeListener(614, _payListenerTag);
			   _payListenerTag = -1;
			}
		}

		/// <summary>
		/// 备选牌开局数值 和 桌牌开局数值 清理缓存
		/// </summary>
		public SList<int> openedSpareCard = new SList<int>(1);   // 备选牌 已开局的数值
		public SList<int> eliminatedDeskCard = new SList<int>(1);// 桌面牌 已开局消除的数值

		/// <summary>
		/// Only init runs this, so initTester keeps whatever values the lists already held.
		/// </summary>
		private void clearCardNum() {
			openedSpareCard.clear();
			eliminatedDeskCard.clear();
		}

		/// <summary>
		/// The add methods skip values already present, so each value appears at most once; the
		/// remove methods ignore values that are absent.
		/// </summary>
		public void addSpareCardNum(int oriNum) {
			if (!openedSpareCard.contains(oriNum)) {
				openedSpareCard.add(oriNum);
			}
		}

		public void addDeskCardNum(int oriNum) {
			if (!eliminatedDeskCard.contains(oriNum)) {
				eliminatedDeskCard.add(oriNum);
			}
		}

		public void removeSpareCardNum(int oriNum) {
			if (openedSpareCard.contains(oriNum)) {
				openedSpareCard.removeObj(oriNum);
			}
		}

		public void removeDeskCardNum(int oriNum) {
			if (eliminatedDeskCard.contains(oriNum)) {
				eliminatedDeskCard.removeObj(oriNum);
			}
		}
		
		/// <summary>
		/// Ordinal order matters, because TmpFakeRandomType is converted by position.
		/// </summary>
		public enum FakeRandomType{
			Easy,//简单（存粹防卡死）
			NearEasy,//偏易（加概率加rate等+平滑自配置库防卡死+防出现）
			Normal,//正常（加概率加rate等+重置概率自配置库防卡死）
			NearHard,//偏难（减概率减rate等+平滑自配置库防卡死）
			Hard,//困难（减概率减rate等+重置概率自配置库防卡死）
			Hard2,//困难（减概率减rate等+重置概率自配置库防卡死+完全不匹配）
			Hard3,//已废弃，不要用
		}
	}
	
}

/*
 * Keeps the player's puzzle-game progress for each function ID in _d.funcDataMap: total score,
 * unlocked pieces, correctly placed pieces, finished pictures and claimed score chests. Opening an
 * activity resets its data. PlayPiece and RequestReward send requests and change the local data at
 * once, while ReceiveUnlockDebris and ReceiveRequestedReward apply the server's replies and
 * dispatch events. Pictures and pieces unlock in order, max+1, unless the config marks a picture
 * as freely unlockable. HasRedpoint uses that order to decide whether the player can afford the
 * next piece, and the coin-update listener refreshes that red point.
 */
using PeltaLor.utils;
using System.Collections.Generic;
using ShineEngine;

public class PuzzleGamePart : PlayerBasePart
{
	public HPlayer hme;
	PuzzleGamePartData _d;
	public int processPage = -1;//打开记录需求的索引位置
	public int processScrollPos = -1;//打开记录需求的索引y位置
	public int beforeTotalScore = -1;//播放动画之前记录的分数
	public bool _isCommit;//是否防止连点
	public bool isContinued;//是否播放完整图片动画
	public bool BtnContinuedActive;//是否激活btn_continued
	//——————————————通用方法——————————————
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme = (HPlayer) player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d = (PuzzleGamePartData) data;
	}

	public PuzzleGamePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new PuzzleGamePartData();
	}

	public override void init()
	{
	}

	public override void dispose()
	{
	}

	public override void afterReadData()
	{
	}

	public override void construct()
	{
		//主要监听服务器推送货币数量来判断红点
		me.addListener(MeEvent.COIN_UPDATE, OnPuzzleCoinRefresh);
	}

	protected override void beforeMakeData()
	{
	}

	public override void onFunctionOpen(int id)
	{
	}

	public override void onFunctionClose(int id)
	{
	}

	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);
		// Only the three puzzle activity IDs trigger the red point reset event; data reset below
		// applies to any activity whose function has puzzle main config.
		if (id == (int)ActivityKeyEnum.PUZZLE_GAME1_ACTIVITY_ID
		   || id == (int)ActivityKeyEnum.PUZZLE_GAME2_ACTIVITY_ID || id == (int)ActivityKeyEnum.PUZZLE_GAME3_ACTIVITY_ID)
		{
			//重置活动时清除红点数据
			me.dispatch(GameEvent.puzzleGameResetRedPoint, id);
		}
		int functionId = GActivityConfig.getG(id).functionID;
		if(GPuzzleGameMainConfig.getG(functionId)==null)
		{
			return;
		}
		PuzzleGameData data = _d.funcDataMap.get(functionId);
		if (data == null)
		{
			data = new PuzzleGameData();
			data.initDefault();
			_d.funcDataMap.put(functionId, data);
		}
		// Score, claimed chests, finished pictures and placed pieces are cleared, while the entry
		// itself is reused, so other methods can rely on funcDataMap holding this function.
		data.totalScore = 0;
		data.gainScoreRewardIndexSet.clear();
		data.puzzleFinishPictureIdSet.clear();
		data.puzzleSuccessDebrisIdMap.clear();
		data.gainScoreRewardIndexSet.clear();
		//重置活动时清除巩固活动的标识
		processScrollPos = -1;
		processPage = -1;
		_isCommit = false;
		beforeTotalScore = -1;
	}
	/**
	 * 摆放碎片请求
	 */
	public void PlayPiece(int functionId, int pictureId, IntList piecelist)
	{
		//当碎片列表不为空时
		if (piecelist.Count != 0)
		{
			// Nothing is sent for an empty list.
			_isCommit = true;
			hme.send(ReceivePuzzleGamePuzzlePictureRequest.create(functionId,
				pictureId, piecelist), false);
			IntList psdmap = hme.puzzleGame.getHPartData().funcDataMap.get(functionId).puzzleSuccessDebrisIdMap.get(pictureId);
			//去重后的碎片列表
			List<int> refinedPieceList = new List<int>();
			//求同分数
			foreach (int id in piecelist)
			{
				// IsNotContainDebris only checks whether the picture is finished, so pieces already
				// placed or listed twice are skipped here.
				if (hme.puzzleGame.IsNotContainDebris(functionId, id, pictureId) && !refinedPieceList.Contains(id) && (psdmap == null || !psdmap.contains(id)))
				{
					refinedPieceList.Add(id);
					// Each piece is scored once, from its config gainScore. For example, with
					// pieces [3,3,5] where 5 is already placed, only 3 is kept and scored.
					hme.puzzleGame.AddTotalScore(functionId, GPuzzleGameDebrisConfig.getG(pictureId, id).gainScore);
				}
			}
			if (psdmap == null)
			{
				IntList ps = new IntList();
				ps.addAll(refinedPieceList);
				hme.puzzleGame.getHPartData().funcDataMap.get(functionId).puzzleSuccessDebrisIdMap.put(pictureId, ps);
			}
			else
			{
				//将正确的碎片加入已经拼对的碎片列表中
				for (int i = 0; i < refinedPieceList.Count; i++)
				{
					int item = refinedPieceList[i];
					if (!psdmap.contains(item))
					{
						psdmap.add(item);
					}
				}
			}
			//当碎片已被拼对时，清空该碎片的已正确摆放碎片ID列表
			int pixelsCount = GPuzzleGamePictureConfig.getG(functionId, pictureId).size * GPuzzleGamePictureConfig.getG(functionId, pictureId).size;
			if (hme.puzzleGame.getHPartData().funcDataMap.get(functionId).puzzleSuccessDebrisIdMap.get(pictureId).Count >= pixelsCount)
			{
				if (!hme.puzzleGame.getHPartData().funcDataMap.get(functionId).puzzleFinishPictureIdSet.contains(pictureId))
				{
					hme.puzzleGame.getHPartData().funcDataMap.get(functionId).puzzleFinishPictureIdSet.add(pictureId);
				}
				// Once all pieces are placed, the picture is marked finished and its placed list
				// is emptied. Later pieces for it then fail IsNotContainDebris and score nothing.
				hme.puzzleGame.getHPartData().funcDataMap.get(functionId).puzzleSuccessDebrisIdMap.get(pictureId).clear();
			}
		}
	}
	/**
	 * 请求解锁碎片
	 */
	public void RequestUnlockPiece(int functionId, int pictureId, int pieceId)
	{
		hme.send(ReceivePuzzleGameUnlockDebrisRequest.create(functionId,
			pictureId, pieceId), false);
	}
	/**
	 * 解锁碎片
	 */
	public void UnlockPiece(int functionId, int pictureId, int pieceId)
	{
		// Appends to the picture's unlocked list, creating the list on the first unlock.
		IntList ids = hme.puzzleGame.getHPartData().funcDataMap.get(functionId).unlockDebrisInfoMap.get(pictureId);
		if (ids != null)
		{
			ids.add(pieceId);
			return;
		}
		IntList newIds = new IntList();
		newIds.add(pieceId);
		hme.puzzleGame.getHPartData().funcDataMap.get(functionId).unlockDebrisInfoMap.put(pictureId, newIds);
	}
	/**
	 * 请求领取积分宝箱
	 */
	public void RequestReward(int functionId, int rewardIndex)
	{
		hme.send(ReceivePuzzleGameGainRewardRequest.create(functionId,
			rewardIndex), false);
		// The chest index is marked claimed right after sending, so IsContainIndex reports it
		// before the server replies.
		hme.puzzleGame.getHPartData().funcDataMap.get(functionId).gainScoreRewardIndexSet.add(rewardIndex);
	}
	/**
	 * 解锁碎片成功
	 */
	public void ReceiveUnlockDebris(int functionId, int pictureId, int pieceId)
	{
		//派发解锁碎片成功
		object[] objects = { functionId, pictureId, pieceId };
		// Local data is updated before dispatching, so listeners and the red point refresh see the
		// new piece.
		hme.puzzleGame.UnlockPiece(functionId, pictureId, pieceId);
		hme.dispatch(GameEvent.puzzleGameRequestUnlockDebrisSuccess, objects);
		HGameC.redPoint.refreshOne(RedPoint.PUZZLE);
	}
	/**
	 * 领取宝箱成功
	 */
	public void ReceiveRequestedReward(int functionId, bool status, int totalScore)
	{
		//派发领取宝箱成功
		object[] objects = { functionId, status, totalScore };
		// The server total replaces any score added locally by PlayPiece.
		hme.puzzleGame.SetTotalScore(functionId, totalScore);
		hme.dispatch(GameEvent.puzzleGameRequestGetRewardSuccess, objects);
	}
	/**
	 * 检查货币是否足够(普通的解锁碎片)
	 */
	public bool CheckNeedCurrency(int functionId, int pictureId, int debrisId)
	{
		int countNeeded = GPuzzleGameDebrisConfig.getG(pictureId, debrisId).unlockNeedCurrency;
		return hme.role.getCurrency(ECurrencyType.ETC_PuzzleGameCoin) >= countNeeded;
	}
	/**
	 * 检查宝箱是否已领取
	 */
	public bool IsContainIndex(int functionID, int index)
	{
		return _d.funcDataMap.get(functionID).gainScoreRewardIndexSet.contains(index);
	}
	//——————————活动数据——————————
	/**
	 * 设置总分
	 */
	public void SetTotalScore(int functionID, int totalScore)
	{
		_d.funcDataMap.get(functionID).totalScore = totalScore;
		// beforeTotalScore follows only server-set totals; AddTotalScore does not change it.
		beforeTotalScore = totalScore;
	}


	/**
	 * 增加总分
	 */
	public void AddTotalScore(int functionID, int Score)
	{
		// The previous total is kept so the log can find the score thresholds crossed by this
		// addition.
		int lastScore = _d.funcDataMap.get(functionID).totalScore;
		_d.funcDataMap.get(functionID).totalScore += Score;
		//log打点
		LogScorePhaseFinish(functionID, lastScore, _d.funcDataMap.get(functionID).totalScore);
	}
	/**
	 * 碎片未被摆放成功
	 */
	public bool IsNotContainDebris(int functionID, int id, int pictureId)
	{
		// Only whether the picture is finished is checked; id is not used.
		if (!_d.funcDataMap.get(functionID).puzzleFinishPictureIdSet.contains(pictureId)) return true;
		return false;
	}
	/**
	 * 是否离散解锁图片
	 */
	public bool IsDiscreteUnLockPicture(int functionID, int pictureId)
	{
		bool itemtype = GPuzzleGamePictureConfig.getG(functionID, pictureId).unlock;
		// Pictures that the config marks as unlockable are always allowed; any other picture must
		// be the one right after the highest finished picture.
		if (itemtype.Equals(true)) return true;
		IntSet puzzleSets = _d.funcDataMap.get(functionID).puzzleFinishPictureIdSet;
		int finishedMaxPictureId = 0;//已解锁的最大的图片ID
		foreach (var psItem in puzzleSets)
		{
			if (finishedMaxPictureId < psItem)
			{
				finishedMaxPictureId = psItem;
			}
		}
		// For example, with finished pictures {1,2,4}, the highest is 4, so only picture 5
		// qualifies; with none finished, only picture 1 qualifies.
		if (pictureId != finishedMaxPictureId + 1) return false;
		return true;
	}
	/**
	 * 是否离散解锁碎片
	 */
	public bool IsDiscreteUnlockDebris(int functionID, int pictureId, int pieceId)
	{
		IntList itemUnlockDebris = _d.funcDataMap.get(functionID).unlockDebrisInfoMap.get(pictureId);
		// With nothing unlocked yet for the picture, only piece 1 may be unlocked; otherwise only
		// the piece after the highest unlocked one may be, for example 4 after [1,2,3].
		if (itemUnlockDebris == null && pieceId.Equals(1)) return true;
		if (itemUnlockDebris == null && !pieceId.Equals(1)) return false;
		int unlockMaxId = 0;//已解锁的最大的碎片ID
		foreach (var dsItem in itemUnlockDebris)
		{
			if (unlockMaxId < dsItem)
			{
				unlockMaxId = dsItem;
			}
		}
		if (pieceId != unlockMaxId + 1) return false;
		return true;
	}
	/**
	 * 完成图片摆放
	 */
	public void FinishPuzzlePicture(int FunctionId, int pictureId)
	{
		//派发拼图完成
		object[] objects = { FunctionId, pictureId };
		hme.dispatch(GameEvent.puzzleGameRequestPlaySuccess, objects);
	}
	/// <summary>
	/// 获得已完成的图片的最大id
	/// </summary>
	public int GetFinishedMaxPictureId(int functionID)
	{
		PuzzleGameData puzzleGameData = _d.funcDataMap.get(functionID);
		// Returns 0 when the function has no data or no finished set, which callers treat as
		// starting before picture 1.
		if (puzzleGameData == null) return 0;
		IntSet puzzleSets = puzzleGameData.puzzleFinishPictureIdSet;
		int finishedMaxPictureId = 0;//已解锁的最大的图片ID
		if(puzzleSets == null) return finishedMaxPictureId;
		foreach (var psItem in puzzleSets)
		{
			if (finishedMaxPictureId < psItem)
			{
				finishedMaxPictureId = psItem;
			}
		}
		return finishedMaxPictureId;
	}
	/// <summary>
	/// 获得配置中最大的图id
	/// </summary>
	public int GetConfigMaxPictureId()
	{
		// Scans picture configs of every function; GetFunctionMaxPictureId limits the scan to one
		// function through item.id.
		LongObjectMap<GPuzzleGamePictureConfig> gPictureMap = GPuzzleGamePictureConfig.getGDic();
		int gPictureMaxId = 0;//配置中最大的图片ID
		foreach (var item in gPictureMap)
		{
			if (gPictureMaxId < item.pictureId)
			{
				gPictureMaxId = item.pictureId;
			}
		}
		return gPictureMaxId;
	}
	/// <summary>
	/// 获得一个功能配置中最大的图id
	/// </summary>
	public int GetFunctionMaxPictureId(int functionID)
	{
		int gPictureMaxId = 0;
		foreach (var item in GPuzzleGamePictureConfig.getGDic())
		{
			if (item.id == functionID && gPictureMaxId < item.pictureId)
			{
				gPictureMaxId = item.pictureId;
			}
		}
		return gPictureMaxId;
	}
	//——————————登录-onDaily发送数据至GameEvent至ActivityControl刷新活动期间红点状态——————————
	public bool HasRedpoint(int functionID)
	{
		//已解锁的图片
		int finishedMaxPictureId = GetFinishedMaxPictureId(functionID);
		//当前货币数量
		long coinNum = hme.role.getCurrency(ECurrencyType.ETC_PuzzleGameCoin);
		//若小于配置最大图片
		if (finishedMaxPictureId < GetFunctionMaxPictureId(functionID))
		{
			// The next picture to work on is the one after the highest finished.
			finishedMaxPictureId++;
			if (_d.funcDataMap.get(functionID) == null)
			{
				return false;
			}
			//获得当前图片已解锁的最大碎片ID
			if (_d.funcDataMap.get(functionID).unlockDebrisInfoMap.get(finishedMaxPictureId) == null)
			{
				// Adds an empty unlocked list for that picture if it has none, so checking the red
				// point also changes the saved data.
				_d.funcDataMap.get(functionID).unlockDebrisInfoMap.put(finishedMaxPictureId, new IntList());
			}
			IntList unlockDebrisInfo = _d.funcDataMap.get(functionID).unlockDebrisInfoMap.get(finishedMaxPictureId);
			int debrisUnlockedMaxId = 0;//已解锁的最大的碎片ID
			foreach (int debris in unlockDebrisInfo)
			{
				if (debris > debrisUnlockedMaxId) debrisUnlockedMaxId = debris;
			}
			GPuzzleGamePictureConfig gPictureIdInfo = GPuzzleGamePictureConfig.getG(functionID, finishedMaxPictureId);
			int debrisSize = gPictureIdInfo.size * gPictureIdInfo.size;//碎片总数
			//当已解锁的碎片数小于总数时
			if (debrisUnlockedMaxId < debrisSize)
			{
				// For example, with picture 3 of size 3 (9 pieces) and highest unlocked piece 4,
				// the red point shows if coins cover the cost of piece 5 of picture 3.
				return coinNum >= GPuzzleGameDebrisConfig.getG(finishedMaxPictureId, debrisUnlockedMaxId + 1).unlockNeedCurrency;
			}
			else
			{
				// When the current picture is fully unlocked, the red point checks the cost of
				// piece 1 of the following picture, if the function has one.
				finishedMaxPictureId++;
				if (finishedMaxPictureId <= GetFunctionMaxPictureId(functionID))
				{
					gPictureIdInfo = GPuzzleGamePictureConfig.getG(functionID, finishedMaxPictureId);
					return coinNum >= GPuzzleGameDebrisConfig.getG(finishedMaxPictureId, 1).unlockNeedCurrency;
				}
				else return false;
			}
		}
		else return false;
	}
	/**
 	* 监听对应ECurrencyType是否变化
 	*/
	public void OnPuzzleCoinRefresh(object obj)
	{
		// The COIN_UPDATE parameter is the currency type; only puzzle coin changes refresh the
		// puzzle red point.
		if (((int)obj).Equals(ECurrencyType.ETC_PuzzleGameCoin))
		{
			GameC.redPoint.refreshOne(RedPoint.PUZZLE);
		}
	}
	/// <summary>
	/// 获得本期已完成的图片数量
	/// </summary>
	public int GetPuzzleFinishPictureCount(int functionId)
	{
		PuzzleGameData data = _d.funcDataMap.get(functionId);
		if (data == null)
		{
			// A function with no data counts as 0 finished pictures.
			return 0;
		}
		return data.puzzleFinishPictureIdSet.Count;
	}
	/// <summary>
	/// 判断功能的图片是否全部摆放完成
	/// </summary>
	public bool allComplete(int functionId)
	{
		PuzzleGameData puzzleGameData = _d.funcDataMap.get(functionId);
		if (puzzleGameData == null)
		{
			return false;
		}
		//已完成的图片
		IntSet set = puzzleGameData.puzzleFinishPictureIdSet;
		//所有的图片
		var allPictures = GPuzzleGamePictureConfig.getGDic();
		//本期活动完成的数量
		var count = 0;
		//本期活动的所有图片数量
		int allCount = 0;
		
		foreach (var item in allPictures)
		{
			// Config entries of other functions are skipped.
			if (item.id != functionId)
			{
				continue;
			}
			if (set.contains(item.pictureId))
			{
				count++;
			}
			allCount++;
		}
		// With data present but no config pictures for the function, both counts are 0, so the
		// result is true.
		return count == allCount;
	}

	#region 日志

	private void LogScorePhaseFinish(int functionId, int lastScore, int nowScore)
	{
		var list = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(functionId);
		if (list != null)
		{
			list.forEach(score =>
			{
			// Logs each threshold in the range (lastScore, nowScore]. For example, with thresholds
			// 100, 200 and 300, going from 150 to 320 logs 200 and 300.
			if (score > lastScore && score <= nowScore)
			{
					PeltaLorLog.Instance.GpLogActivityScorePhaseFinish(functionId, score);
				}
			});
		}
	}

	#endregion
}

/*
 * Builds the per-level card scene data: it clones the level's node collection, optionally stacks
 * several configured levels vertically into one desk, creates a node object with an instance ID
 * for every card and trap, and sorts them into desk, spare and trap lists with their start
 * animation paths. init must run first; it calls changeToVerticalLevel, initInstanceID,
 * initVerticalData and initOtherData in that order, because each reads fields the one before it
 * set. Before play, changeDeskCardBeforeStart (or changeDeskCardTester) rewrites card types and
 * fixed numbers on those nodes. All steps share _nodeDataMap, keyed by instance ID, and
 * _indexToInstanceID, which maps positions in the info array to those IDs.
 */
using System;
using System.Collections.Generic;
using Shine;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using TriPeaks.Card;
using TriPeaks.Card.Node;
using TriPeaks.EnumDeclare;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;
using hotfix;

public class CardSceneData
{
	/// <summary>
	/// Reset to false by init and set to true by genTargetNumCard; DeskPureRandom reads and writes
	/// the same field.
	/// </summary>
	public bool _deskPureRandom = false;
	private GMapLevelConfig _config;
	/// <summary>
	/// One desk card count per stacked level, copied from _data after changeToVerticalLevel has
	/// rebuilt it.
	/// </summary>
	private int[] _desktopNodeCountArray;
	/// <summary>
	/// Index in InfoArray where hand nodes start; entries from here on become spare cards.
	/// </summary>
	private int _handNodeStartIndex;
	private ChestInfo _chestInfo;
	/// <summary>
	/// Cards and traps share this map, so every lookup casts to the subtype it expects.
	/// </summary>
	private IntObjectMap<NodeData> _nodeDataMap = new IntObjectMap<NodeData>();
	/// <summary>
	/// One list of instance IDs per entry of StartAnimIndexArray, in the same order.
	/// </summary>
	private SList<IntList> _startAnimList = new SList<IntList>();
	/// <summary>
	/// Keys run over cards first, then traps, then (for useType 17) the generated hand cards, each
	/// block starting where the previous one ended.
	/// </summary>
	private IntIntMap _indexToInstanceID = new IntIntMap();

	private SList<CardNodeData> _desktopNodeList = new SList<CardNodeData>();
	/// <summary>
	/// Stays null until initVerticalData finds a non-empty count array; keys are stacked level
	/// indices starting at 0.
	/// </summary>
	private Dictionary<int, SList<CardNodeData>> _deskNodesDic = null;
	private SList<CardNodeData> _handNodeList = new SList<CardNodeData>();
	private SList<CardNodeData> _spareNodeList = new SList<CardNodeData>();
	private SList<TrapNodeData> _trapNodeList = new SList<TrapNodeData>();
	
	private NodeInfoCollection _data;//统一数据，方便动态改变
	
	GTaskConfig numTaskConfig;//数字目标的task配置
	/// <summary>
	/// genTargetNumCard fills the first entry; randomOneTargetCard trims the entries past the
	/// current target before it appends the next one, so entry k always belongs to the k-th target
	/// being tried.
	/// </summary>
	SList<SList<int>> ranAll;//每个数字目标可分配的节点


	/// <summary>
	/// One spare count per stacked level; stays null when changeToVerticalLevel returns early.
	/// </summary>
	private SList<int> arraySpareCounts;
	/// <summary>
	/// Card count after the two added cards are dropped; trap indices start at this value in both
	/// initInstanceID and initOtherData.
	/// </summary>
	private int _cardCount;
	
	/// <summary>
	/// Call before any other method. The collection is cloned because changeToVerticalLevel and
	/// initInstanceID write into InfoArray, and the caller's copy must stay as loaded.
	/// </summary>
	public void init(NodeInfoCollection data, GMapLevelConfig config, IndexMaker indexMaker)
	{
		_deskPureRandom = false;
		_config = config;
		_data = data.Clone();
		changeToVerticalLevel();
		_desktopNodeCountArray = _data.DesktopNodeCountArray;
		_handNodeStartIndex = _data.HandNodePointer;
		initInstanceID(indexMaker);
		initVerticalData();
		initOtherData();
	}
	/// <summary>
	/// Merges the levels from the player's current stage to the end into one desk. Example: if
	/// levels at stage 1 and 2 have 10 and 12 desk nodes, the second level's links are shifted by
	/// 10, offset ends at 22, the hand pointer becomes 22 and the spare pointer 23. The hand and
	/// spare entries come only from the stage's own level. StartAnimIndexArray is emptied, so
	/// initOtherData builds no start animation groups for merged data.
	/// </summary>
	private void changeToVerticalLevel()
	{
		// A level without a level array keeps the collection exactly as init cloned it.
		if (_config.levelArray.Length<=0)
		{
			return;
		}
		int stage = HGameC.player.constellChallenge.getLevelStage(_config.level);
		// A stage past the end of the array leaves the data as cloned.
		int levelLength = _config.levelArray.Length - stage;
		if (levelLength < 0)
		{
			return;
		}
		SList<int> deskCount = new SList<int>(levelLength);
		arraySpareCounts = new SList<int>(levelLength);
		SList<NodeInfo> infos = new SList<NodeInfo>();
		int offset = 0;
		for (int i = stage; i < _config.levelArray.Length; i++)
		{
			var configG = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _config.levelArray[i]);
			NodeInfoCollection itemData = (LoadControl.getResource(string.Format(CardResource.CARD_DATA,CardUtility.GetCardNewPath(configG.name))) as NodeInfoCollection).Clone();
			deskCount.add(itemData.DesktopNodeCount);
			for(int j =0;j<itemData.DesktopNodeCount;j++)//从零开始到deskcount
			{
				NodeInfo info = itemData.InfoArray[j];
				// Curse cards keep a node index in their first parameter, so it is shifted like
				// the up and bottom links.
				if (info.Type == NodeType.CurseCardTypePascal && info.nodeParams.Count>0)
				{
					info.nodeParams[0] += offset;
				}
				for(int k =0;k < info.UpNodes.Count; k++)
				{
					info.UpNodes[k] += offset;
				}
				for(int k = 0; k < info.BottomNodes.Count; k++)
				{
					info.BottomNodes[k] += offset;
				}
				infos.add(info);
			}
			offset += itemData.DesktopNodeCount;
			arraySpareCounts.add(itemData.SpareNodeCount);
		}
		GMapLevelConfig stageConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _config.levelArray[stage]);
		NodeInfoCollection data = (LoadControl.getResource(string.Format(CardResource.CARD_DATA,CardUtility.GetCardNewPath(stageConfig.name))) as NodeInfoCollection).Clone();
		// Only the stage level's desk count is stored here, while DesktopNodeCountArray below
		// holds every level's count; getAllDesktopNodeCount sums the array for scene type 3.
		_data.DesktopNodeCount = data.DesktopNodeCount;
		// Copies the hand entry plus SpareNodeCount spare entries, so they sit right after the
		// desk entries at index offset.
		for (int i = data.HandNodePointer;i< data.HandNodePointer + data.SpareNodeCount+1;i++)
		{
			infos.add(data.InfoArray[i]);
		}
		_data.DesktopNodeCountArray = deskCount.toArray();
		_data.InfoArray = infos.toArray();
		_data.HandNodePointer = offset;
		_data.SpareNodePointer = offset + 1;
		_data.StartAnimIndexArray = new MultiArray[0];
    }
	
	/// <summary>
	/// Runs in passes: IDs for all cards, then IDs for traps, then card init and placement, so
	/// every index already has an ID when cardNodeData.init receives the index table.
	/// </summary>
	private void initInstanceID(IndexMaker indexMaker)
	{
		int cardCount = _data.InfoArray.Length;
		// With useType 1 and the activity open, the last two info entries get no node at all.
		if (_config.useType == 1 &&
		    HGameC.player.hactivity.checkCanJoinActivityForG(FuncOpenType.ConstellChallenge,false))//活动海像挑战
		{
			cardCount -= 2;//去掉加牌的两张牌
		}
		_cardCount = cardCount;
		for (int i = 0; i < cardCount; ++i)
		{
			CardNodeData cardNodeData = new CardNodeData();
			cardNodeData.instanceID = indexMaker.get();
			_nodeDataMap.put(cardNodeData.instanceID, cardNodeData);
			_indexToInstanceID.put(i, cardNodeData.instanceID);
		}

		if (_data.trapArray != null)
		{
			// Trap indices run from cardCount to cardCount + trap count - 1; initOtherData reads
			// them back in the same range.
			for (int i = cardCount; i < _data.trapArray.Length+cardCount; ++i)
			{
				TrapNodeData trapNodeData = new TrapNodeData();
				trapNodeData.instanceID = indexMaker.get();
				_nodeDataMap.put(trapNodeData.instanceID, trapNodeData);
				_indexToInstanceID.put(i, trapNodeData.instanceID);
			}
		}
	
		for (int i = 0; i < cardCount; ++i)
		{
			
			CardNodeData cardNodeData = (CardNodeData)_nodeDataMap.get(_indexToInstanceID.get(i));
			cardNodeData.init(_data.InfoArray[i], _indexToInstanceID);
			// Must run after init, since it reads the type and parameters init sets and may
			// replace the type.
			genRandomRewardNode(cardNodeData);

			_data.InfoArray[i].Type = cardNodeData.type;//节点随机完后，要把类型赋值下来，重启需要用
			
			// An index that is neither below this bound nor at or past _handNodeStartIndex is left
			// unplaced in this pass; initVerticalData handles the stacked levels.
			if (i < _data.DesktopNodePointer + _data.DesktopNodeCount)
			{
				cardNodeData.position = CardNodePosition.Destop;
				genDeskNodeStartAnimPath(ref cardNodeData);
				_desktopNodeList.add(cardNodeData);
			}
			else if(i >= _handNodeStartIndex)
			{
				// The break ends the loop, so no later entries are initialized here; the block
				// after the loop builds the hand.
				if (_config.useType == 17)
				{
					//棋盘扑克走默认排序，用新的方式生成手牌
					break;
				}

				if (_config.useType == 22) //巫术牌局只要里面的第一个手牌，其他都显示牌背
				{
					cardNodeData.type = CardTypes.SpareBlueCardTypePascal;
				}
				
				cardNodeData.position = CardNodePosition.Spare;
				// The hand card gets spare index 0, the first spare 1, and so on, each one place
				// further left.
				genSpareNodeStartAnimPath2(ref cardNodeData, i - _handNodeStartIndex);
				_spareNodeList.add(cardNodeData);
			}
		}

		// Every generated hand card is built from the same NodeInfo at the hand start.
		if (_config.useType == 17)
		{
			NodeInfo nodeInfo = _data.InfoArray[_handNodeStartIndex];
			
			int tempCardCount = cardCount;//手牌的随机值需要跳过桌面上手动配置的不随机手牌和trap节点
			if (_data.trapArray != null)
			{
				tempCardCount += _data.trapArray.Length;
			}
			
			// Example: 30 cards, 2 traps and 5 hand cards give indices 32 to 36 with spare indices
			// 0 to 4.
			int handCardNum = tempCardCount+HGameC.player.boardGame.GetHandCardNum(HGameC.player.boardGame.CurFunctionId);

			for (int i = tempCardCount; i < handCardNum; ++i)
			{
				CardNodeData cardNodeData = new CardNodeData();
				cardNodeData.instanceID = indexMaker.get();
				_nodeDataMap.put(cardNodeData.instanceID, cardNodeData);
				_indexToInstanceID.put(i, cardNodeData.instanceID);

				cardNodeData.init(nodeInfo, _indexToInstanceID);
			
				cardNodeData.position = CardNodePosition.Spare;
				int spareIndex = i - tempCardCount;
				genSpareNodeStartAnimPath2(ref cardNodeData, spareIndex);
				_spareNodeList.add(cardNodeData);
			}
		}
	}

	//多层cs需求初始化数据，cs类型二三四通用
	private void initVerticalData()
	{
		// Without a count array _deskNodesDic stays null, and getDesktopDic returns null.
		if (_desktopNodeCountArray == null || _desktopNodeCountArray.Length == 0)
		{
			return;
		}
		
		_deskNodesDic = new Dictionary<int, SList<CardNodeData>>(_desktopNodeCountArray.Length);
		_deskNodesDic.Add(0,_desktopNodeList.clone());//第一排是默认

		// Each later level starts where the previous one ended; with counts [10, 12] level 1 uses
		// indices 10 to 21.
		int offset = _desktopNodeCountArray[0];
		for (int i = 1; i < _desktopNodeCountArray.Length; i++) //第0层是默认工程中配置的，不算配置表的
		{
			SList<CardNodeData> curDeskNodes = new SList<CardNodeData>(_desktopNodeCountArray.Length);
			for (int j = offset; j < offset+_desktopNodeCountArray[i]; j++)//开始位置是上阶层的节点结束位置数
			{
				CardNodeData cardNodeData = (CardNodeData)_nodeDataMap.get(_indexToInstanceID.get(j));
				// Runs init again with the same InfoArray entry, whose Type initInstanceID has
				// already written back.
				cardNodeData.init(_data.InfoArray[j], _indexToInstanceID);
				cardNodeData.position = CardNodePosition.Destop;
				// Each level is raised by i times the screen height (never less than BASE_HEIGHT)
				// divided by VerticleGameScale, so level 2 sits twice as high as level 1.
				cardNodeData.localPosition = cardNodeData.localPosition+ new Vector3(0,(Screen.height<ConstData.BASE_HEIGHT?ConstData.BASE_HEIGHT:Screen.height)*i/ConstData.VerticleGameScale);
				curDeskNodes.add(cardNodeData);
				_desktopNodeList.add(cardNodeData);
			}
			_deskNodesDic.Add(i,curDeskNodes);
			offset +=_desktopNodeCountArray[i];//新的偏移量
		}
	}
	
	private void initOtherData()
	{
		// Only the first chest entry is used.
		if (_data.chestArray.Length > 0)
		{
			_chestInfo = _data.chestArray[0];
		}
		
		int nodeCount = _cardCount;
		if (_data.trapArray != null)
		{
			// Traps are looked up starting at the card count, which must equal the start index
			// used when their IDs were made in initInstanceID.
			for (int i = nodeCount; i < _data.trapArray.Length+nodeCount; ++i)
			{
				TrapNodeData trapNodeData = (TrapNodeData)_nodeDataMap.get(_indexToInstanceID.get(i));
				trapNodeData.init(_data.trapArray[i-nodeCount]);
				
				trapNodeData.position = CardNodePosition.Destop;
				_trapNodeList.add(trapNodeData);
			}
		}

		// cardSiblingIndex is not reset per group, so groups of 3 and 1 cards get sibling indices
		// 0 to 2 and then 3.
		int startAnimCount = _data.StartAnimIndexArray.Length;
		int cardSiblingIndex = 0;
		for (int i = 0; i < startAnimCount; ++i)
		{
			IntList cardTempList = new IntList();
			_startAnimList.add(cardTempList);

			int cardCount = _data.StartAnimIndexArray[i].IntArray.Length;
			for (int j = 0; j < cardCount; ++j)
			{
				int cardIndex = _data.StartAnimIndexArray[i].IntArray[j];
				CardNodeData cardNodeData = (CardNodeData)_nodeDataMap.get(_indexToInstanceID.get(cardIndex));
				cardNodeData.firstSiblingIndex = cardSiblingIndex;
				++cardSiblingIndex;
				cardTempList.add(cardNodeData.instanceID);
			}
		}
	}

	/// <summary>
	/// 生成随机奖励节点的具体内容
	/// </summary>
	/// <param name="nodeData"></param>
	private void genRandomRewardNode(CardNodeData nodeData)
	{
		// Every other type is marked as not random and keeps its type.
		if (nodeData.type != CardTypes.CardRandomRewardPascal)//巫术奖励牌
		{
			nodeData.isRandomCard = false;
			return;
		}
		GMapLevelConfig levelConfig = _config;
		int instanceIdTemp = 0;
		// Finds which stacked level the card belongs to by running sums. With counts [10, 12] and
		// instance ID 15, 14 <= 10 fails and 14 <= 22 picks levelArray[1]; if nothing matches, the
		// level's own config is kept.
		for (int i = 0; i < _data.DesktopNodeCountArray.Length; i++)
		{
			instanceIdTemp += _data.DesktopNodeCountArray[i];
			if (nodeData.instanceID - 1 <= instanceIdTemp)
			{
				levelConfig = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _config.levelArray[i]);
				break;
			}
		}
		
		nodeData.isRandomCard = true;
		int currentRewardId = 0;
		// The first parameter picks which of the level's reward IDs to use; without one, the first
		// reward ID is used.
		if (nodeData.nodeParams != null && nodeData.nodeParams.Count>0)//同一个关卡包含多个不同的随机奖励
		{ 
			currentRewardId = levelConfig.randomeRewardID[nodeData.nodeParams[0]];
		}
		else
		{
			currentRewardId = levelConfig.randomeRewardID[0];
		}
		
		GCardRandomRewardNodeConfig config = GCardRandomRewardNodeConfig.getG(currentRewardId);
		int maxProb = 0;
		for (int j = 0; j < config.eventProb.Length; ++j)
		{
			maxProb += config.eventProb[j][0]; 
		}

		// Weighted pick. With weights [20, 30, 50] (sum 100) and random 65, subtracting 50 leaves
		// 50 and 65 >= 50 picks the third entry; random 10 passes 50 and 20 and picks the first at
		// 0. The first entry is the default.
		int random = MathUtils.randomRange2(0, maxProb);
		int[] nodeRewardInfo = config.eventProb[0];
		for (int j = config.eventProb.Length - 1; j>=0 ; j--)
		{
			maxProb -= config.eventProb[j][0];
			if (random >= maxProb)
			{
				nodeRewardInfo = config.eventProb[j];
				break;
			}
		}
		Debug.Log("random:"+nodeRewardInfo[0]+","+nodeRewardInfo[1]);
		GCardRandomRewardNodeEventConfig eventConfig = GCardRandomRewardNodeEventConfig.getG(nodeRewardInfo[1]);
		if(eventConfig == null)
		{
			Debug.LogError("GCardRandomRewardNodeEventConfig null " + nodeRewardInfo[1]);
			return;
		}

		// In playback the roll above still happens, but the type, parameters and buff come from
		// the record; recorded parameters are only appended when the node already has a parameter
		// list.
		if (HGameC.cardRecord.IsPlayBack)
		{
			CardRecordNodeData recordNodeData = HGameC.cardRecord.GetRecordNodeData(nodeData.instanceID);
			nodeData.type = (NodeType)recordNodeData.nodeType;
			if (recordNodeData.nodeParams != null && recordNodeData.nodeParams.Count > 0)
			{
				for (int i = 0; i < recordNodeData.nodeParams.Count; i++)
				{
					if (nodeData.nodeParams != null)
					{
						nodeData.nodeParams.Add(recordNodeData.nodeParams.get(i));
					}
				}
			}

			nodeData.buffID = recordNodeData.buffId;
			return;
		}
		
		// The event ID picks how the node changes. Most events take the type from the level item
		// param of args[0]; events 3 to 5 add args[1] or 0 as a parameter; events 1 and 9 add the
		// third value of the probability entry or 3; event 10 keeps a normal type and uses the
		// param as buff. Other IDs leave the type unchanged.
		switch(nodeRewardInfo[1])
		{
			case 2:
			case 6:
			case 7:
			case 8:
			case 11:
			case 12:
				nodeData.type = (NodeType) GGameLevelItemConfig.getG(eventConfig.args[0]).param;
				break;
			
			case 3:
			case 4:
			case 5:
			{
				nodeData.type = (NodeType) GGameLevelItemConfig.getG(eventConfig.args[0]).param;
				nodeData.nodeParams = new List<int>();
				if (eventConfig.args.Length > 1)
				{
					nodeData.nodeParams.Add(eventConfig.args[1]);
				}
				else
				{
					nodeData.nodeParams.Add(0);
				}
			}

				break;
				
			case 1:
				case 9:
				nodeData.type = (NodeType) GGameLevelItemConfig.getG(eventConfig.args[0]).param;
				nodeData.nodeParams = new List<int>();
				if (nodeRewardInfo.Length > 2)
				{
					nodeData.nodeParams.Add(nodeRewardInfo[2]);
				}
				else
				{
					nodeData.nodeParams.Add(3);
				}
				break;
			case 10:
				nodeData.type = CardTypes.CardNormalTypePascal;
				nodeData.buffID = GGameLevelItemConfig.getG(eventConfig.args[0]).param;
				break;
		}
	}

	/// <summary>
	/// Scene type 3 with needAll sums every stacked level; otherwise it returns the stage level's
	/// count only.
	/// </summary>
	public int getAllDesktopNodeCount(bool needAll = true)
	{
		if (_config.cardSceneType == 3 & needAll)
		{//cs类型三通用
			int allNum = 0;
			for (int i = 0; i < _desktopNodeCountArray.Length; i++)
			{
				allNum += _desktopNodeCountArray[i];
			}
			return allNum;
		}
		
		return _data.DesktopNodeCount;
	}

	//动态改变手牌生成的位置
	public void genSpareNodeStartAnimPath2(ref CardNodeData nodeData, int spareIndex)
	{
		// While the hand is folded, every card beyond the fold limit shares the last fold position
		// instead of moving further left. The level tester builds its data with no scene running.
		if (HGameC.card.GetCardSceneBase() != null && HGameC.card.GetCardSceneBase().IsHandCardFold && spareIndex >= HGameC.card.GetCardSceneBase().HandCardMaxFoldNum)
		{
			spareIndex = HGameC.card.GetCardSceneBase().HandCardMaxFoldNum;
		}
		
		// Cards move left of the center by one spacing per index: index 3 starts three spacings
		// left.
		Vector3 startPos = CardResource.SPARE_NODE_CENTER_VECTOR3 - new Vector3(spareIndex * CardResource.SUB_CARD_SPACE_F, 0);
		nodeData.startAnimPath.PositionArray = CardUtility.CalculateBezierPathSpareCard(startPos, 20).ToArray();
		nodeData.localPosition = startPos;
	}
	
	/// <summary>
	/// A card with no rotation starts from a fixed rotation about the z axis; a rotated card starts
	/// unrotated. Both end at the card's own rotation.
	/// </summary>
	private void genDeskNodeStartAnimPath(ref CardNodeData nodeData)
	{
		nodeData.startAnimPath.PositionArray = CardUtility.CalculateBezierPathDeskCard(nodeData.localPosition, 20).ToArray();
		nodeData.startAnimPath.RotationArray = new Quaternion[2];
		nodeData.startAnimPath.RotationArray[0] = nodeData.localRotation == Quaternion.identity ? new Quaternion(0,0,-0.7f,0.7f) : Quaternion.identity;
		nodeData.startAnimPath.RotationArray[1] = nodeData.localRotation;
	}

	/// <summary>
	/// Only the node map and index table are emptied.
	/// </summary>
	public void clear()
	{
		_nodeDataMap.clear();
		_indexToInstanceID.clear();
	}

	public ChestInfo getChestInfo()
	{
		return _chestInfo;
	}
	
	/// <summary>
	/// Returns the live map, so callers' changes affect this object.
	/// </summary>
	public IntObjectMap<NodeData> getNodeDataMap()
	{
		return _nodeDataMap;
	}

	public SList<CardNodeData> getDesktopNodeList()
	{
		return _desktopNodeList;
	}
	//多层切换需要的数据
	public Dictionary<int, SList<CardNodeData>> getDesktopDic() => _deskNodesDic;

	public SList<CardNodeData> getHandNodeList()
	{
		return _handNodeList;
	}
	
	public SList<CardNodeData> getSpareNodeList()
	{
		return _spareNodeList;
	}

	public SList<TrapNodeData> getTrapNodeList()
	{
		return _trapNodeList;
	}
	
	public SList<IntList> getStartAnimList()
	{
		return _startAnimList;
	}

	public SList<int> getArraySpareCounts() => arraySpareCounts;
	
	public int[] getDeskCountArray()
	{
		return _data.DesktopNodeCountArray;
	}

	#region HGridCore重构修改

	public bool DeskPureRandom
	{
		get => _deskPureRandom;
		set => _deskPureRandom = value;
	}
	
	/// <summary>
	/// Picks up to num different normal desk cards at random; each pick is removed from the list,
	/// so none is chosen twice, and fewer candidates than num ends early.
	/// </summary>
	public void randomReward(int num)
	{
		SList<CardNodeData> list = new SList<CardNodeData>();
		_nodeDataMap.forEachValue(v =>{
			if (v.position == CardNodePosition.Destop &&
			    v.type == CardTypes.CardNormalTypePascal)
			{
				list.add((CardNodeData)v);
			}
		});
		for (int i = 0; i < num; i++)
		{
			if (list.size() == 0)
			{
				break;
			}
			int index = MathUtils.randomRange(0, list.size());
			var item = list.remove(index);
			item.type = CardTypes.CardRandomRewardPascal;
		}
	}
	
	/// <summary>
	/// Order matters: static numbers come first, because gold and extra cards only take cards with
	/// initNum -1; gold runs before extra, so gold cards are no longer normal; the number-target
	/// step then also accepts gold cards.
	/// </summary>
	public void changeDeskCardBeforeStart()
	{
		genStaticCard();
		if (_config.useType == 4)
		{
			changeAllGoldCard();
		}
		else
		{
			resetGoldCard();
		}
		resetExtraCard();
		numTargetRandomCard();
		
		if (Singleton<GameBigTicketControl>.Instance.GameTicket != null)
		{
			randomBigTicket();
		}

		initSpider();
	}

	//初始化蜘蛛牌,找到桌牌上最下底的蜘蛛牌
	private void initSpider()
	{
		var listEffectSpider = new SList<int>(_desktopNodeList.size());
		for(int i=0;i<_desktopNodeList.size();i++)
		{
			if( _desktopNodeList[i].type == CardTypes.CardDefaultSpiderPascal &&
			    _desktopNodeList[i].upNodes.Count == 0)//最上面的，也就是最下层的蜘蛛
			{
				if (HGameC.cardRecord.IsPlayBack)//恢复牌局，只对蜘蛛卡效果起作用
				{
					if (HGameC.cardRecord.GetRecordNodeData(_desktopNodeList[i].instanceID).buffId == (int)LevelNodeItemType.NodeBuffItemTypeSpiderPascal)
					{
						listEffectSpider.add(i);
					}
				}
				else
				{
					listEffectSpider.add(i);
				}
			}
		}

		if (listEffectSpider.size() > 0)
		{
			if (HGameC.cardRestore.IsRestored)
			{
				Ctrl.localLog("蜘蛛牌: 恢复牌局，不再初始化随机并指定蜘蛛");
				return;
			}
			var index = MathUtils.randomInt(listEffectSpider.size());
			var indexFinal = listEffectSpider[index];
			_desktopNodeList[indexFinal].buffID = (int)LevelNodeItemType.NodeBuffItemTypeSpiderPascal;//标记蜘蛛
			Ctrl.localLog("蜘蛛牌:" + _desktopNodeList[indexFinal].instanceID);
		}
	}

	//移除需要做重复处理的牌的数值
	public void removeNumFromShuffle()
	{
		foreach (var node in getDesktopNodeList())
		{
			removeNumFromShuffle(node);
		}
		if (BaseSetting.IsRemoveHandFromShuffle)
		{
			foreach (var node in getHandNodeList())
			{
				removeNumFromShuffle(node);
			}
			foreach (var node in getSpareNodeList())
			{
				removeNumFromShuffle(node);
			}
		}
	}

	private void removeNumFromShuffle(CardNodeData cardNodeData)
	{
		// On tutorial levels the numbers come from the tutorial config for this instance and
		// level; otherwise initNum is used when set (-1 means unset).
		if (cardNodeData.type == CardTypes.CardNormalTypePascal ||
		    cardNodeData.type == CardTypes.CardTargetNumber)
		{
			if (HGameC.tutorial.IsNowTutorLevel(HGameC.player.hrole.getCurLevelLevel2()))
			{
				GTutorialCardConfig config = GTutorialCardConfig.getG(cardNodeData.instanceID,
					HGameC.player.hrole.getCurLevelLevel2());
				if (config != null)
				{
					Shuffle.removeSameNum(config.oriCardNum);
					if (config.oriBigCardNum > 0)
					{
						Shuffle.removeSameNum(config.oriBigCardNum);
					}
				}
			}
			else if (cardNodeData.initNum != -1)
			{
				Shuffle.removeSameNum(cardNodeData.initNum);
			}
		}
	}
	
	/// <summary>
	/// Applies only the static numbers and the number targets.
	/// </summary>
	public void changeDeskCardTester()
	{
		genStaticCard();
		numTargetRandomCard();
	}
	#endregion

	
	#region 背包大门票
	/// <summary>
	/// A configured position is used as an instance ID; when there is none, it is not in the map,
	/// or it is not a card, a random candidate is chosen instead.
	/// </summary>
	private void randomBigTicket()
	{
		int pos = -1;
		if (_config.ticketPos != null && _config.ticketPos.Length > 0)
		{
			pos = _config.ticketPos[MathUtils.randomRange(0, _config.ticketPos.Length)];
		}

		CardNodeData randomCard;
		if (_nodeDataMap.contains(pos))
		{
			CardNodeData node = _nodeDataMap.get(pos) as CardNodeData;
			if (node != null)
			{
				randomCard = node;
			}
			else
			{
				randomCard = randomBigTicketCard();
			}
		}
		else
		{
			randomCard = randomBigTicketCard();
		}

		if (randomCard != null)
		{
			randomCard.isRandomTicket = true;
		}
		else
		{
			Ctrl.print("找不到位置放大门票");
		}
	}
	
	/// <summary>
	/// Candidates are desk cards with no bottom nodes and at least one up node. Scene types 2 and 4
	/// also require x left of MOVE_HORIZENTAL_RIGHT_POS_X and skip instance 3 on level 322, and
	/// retry without the up-node rule when nothing is found; scene type 3 looks only at stacked
	/// level 0.
	/// </summary>
	private CardNodeData randomBigTicketCard()
	{
		SList<CardNodeData> ticketList = new SList<CardNodeData>();
		switch (_config.cardSceneType)
		{
			case 2:
			case 4:
				_nodeDataMap.forEachValue(v => {
					CardNodeData t = v as CardNodeData;
					if (t != null)
					{
						if (t.instanceID != 3 || _config.level != 322)
						{
							if (t.bottomNodes.Count == 0 && t.upNodes.Count > 0 && 
							    t.position == CardNodePosition.Destop && t.localPosition.x < CardResource.MOVE_HORIZENTAL_RIGHT_POS_X)
							{
								ticketList.add(t);
							}
						}
					}
				});
				//如果一个都找不到的话， 就放宽标准， 随机生成在任何一个位置， 这种情况一般是在关卡最后的几张色块都是切掉的情况
				if (ticketList.size() == 0)
				{
					_nodeDataMap.forEachValue(v => {
						CardNodeData t = v as CardNodeData;
						if (t != null)
						{
							if (t.instanceID != 3 || _config.level != 322)
							{
								if (t.bottomNodes.Count == 0 &&
								    t.position == CardNodePosition.Destop && t.localPosition.x < CardResource.MOVE_HORIZENTAL_RIGHT_POS_X)
								{
									ticketList.add(t);
								}
							}
						}
					});
				}

				break;
			case 3:
				_deskNodesDic[0].forEach(v => {
					if (v != null)
					{
						CardNodeData t = v;
						if (t.bottomNodes.Count == 0 && t.upNodes.Count > 0 &&
						    t.position == CardNodePosition.Destop )
						{
							ticketList.add(t);
						}
					}
				});
				break;
			default:
				_nodeDataMap.forEachValue(v => {
					CardNodeData t = v as CardNodeData;
					if (t != null)
					{
						if (t.bottomNodes.Count == 0 && t.upNodes.Count > 0 &&
						    t.position == CardNodePosition.Destop)
						{
							ticketList.add(t);
						}
					}
				});
				break;
		}

		return ticketList.get(MathUtils.randomRange(0, ticketList.size()));
	}
	#endregion

	#region 关卡固定数字
	//任务关卡 固定几张牌出现的位置， 牌的数值会提前生成好也可以配置几张默认的牌
	private void genStaticCard()
	{
		for (int i = 0; i < _config.staticNums.Length; i++)
		{
			if (_config.staticNums[i].Length > 1)
			{
				int pos = _config.staticNums[i][0];
				int cardNum = _config.staticNums[i][1];
				Ctrl.localLog("固定数字:" + pos + ", " + cardNum);
				CardNodeData randomCard = (CardNodeData)_nodeDataMap.get(pos);
				randomCard.initNum = cardNum;
				if (_config.staticNums[i].Length > 2)
				{
					int cardNumBig = _config.staticNums[i][2];
					randomCard.initNumBig = cardNumBig;
				}
			}
		}
	}
	#endregion
	
	
	#region 金币牌

	// 配置中的所有节点都为金币节点
	private void changeAllGoldCard()
	{
		Ctrl.localLog("全部变成金币牌");
		HGameC.playerSave.setBool(ConstData.LEVEL_GEN_GOLD, true);
		
		_nodeDataMap.forEachValue(
			   v => {
				   CardNodeData t = v as CardNodeData;
				   if (t != null && t.position == CardNodePosition.Destop &&
				       t.type == CardTypes.CardNormalTypePascal && t.initNum == -1)
				   {
					   t.type = CardTypes.CardGoldTypePascal;
				   }
			   });
	}
	
	// 金币牌概率出现
	private void resetGoldCard()
	{
		int gloldRate = _config.goldCardRandomRate[0];
		int failTimes = HGameC.playerSave.getStringNum(ConstData.GOLD_LEVEL_FAIL_TIMES);			
		gloldRate += _config.goldCardRandomRate[1]*failTimes;	//根据失败次数提升概率
		Ctrl.localLog("金币牌概率:" + gloldRate);
		if (MathUtils.randomProb(gloldRate, 100))
		{
			if (_config.goldCardCount.Length < 3)
			{
				HGameC.playerSave.setBool(ConstData.LEVEL_GEN_GOLD, false);
				return;	
			}
			
			HGameC.playerSave.setBool(ConstData.LEVEL_GEN_GOLD, true);
			int goldCount = _config.goldCardCount[0];
			Ctrl.localLog("生成" + goldCount + "张金币牌");
			SList<CardNodeData> goldList = new SList<CardNodeData>();
			_nodeDataMap.forEachValue(
				v => {
					CardNodeData t = v as CardNodeData;
					if (t != null && t.position == CardNodePosition.Destop &&
					    t.type == CardTypes.CardNormalTypePascal && t.initNum == -1 && t.buffID != (int)LevelNodeItemType.NodeBuffItemTypeDiffuseAllOppositeNumPascal)//巫术核弹牌不考虑
					{
						goldList.add(t);
					}
				});
			for (int i = 0; i < goldCount; i++)
			{
				if (goldList.size() == 0)
				{
					break;
				}
				int index = MathUtils.randomRange(0, goldList.size());
				CardNodeData item = goldList.remove(index);
				item.type = CardTypes.CardGoldTypePascal;
				Ctrl.localLog("生成金币牌:" + item.instanceID);
			}
		}
		else
		{
			HGameC.playerSave.setBool(ConstData.LEVEL_GEN_GOLD, false);
		}
	}
	#endregion

	#region 额外奖励牌

	// 额外奖励牌概率出现
	private void resetExtraCard()
	{
		if (_config.extraCardRandomRate.Length == 0)
		{
			return;
		}

		int rate = _config.extraCardRandomRate[0];
		int failTimes = HGameC.playerSave.getStringNum(ConstData.EXTRA_CARD_FAIL_TIMES);			
		rate += _config.extraCardRandomRate[1]*failTimes;	//根据失败次数提升概率
		Ctrl.localLog("N张奖励概率:" + rate);
		if (MathUtils.randomProb(rate, 100))
		{
			if (_config.extraCardCount.Length < 3)
			{
				HGameC.playerSave.setBool(ConstData.LEVEL_GEN_EXTRA_CARD, false);
				return;	
			}
			
			HGameC.playerSave.setBool(ConstData.LEVEL_GEN_EXTRA_CARD, true);
			int extraCardCount = _config.extraCardCount[0];
			Ctrl.localLog("生成" + extraCardCount + "张奖励牌");
			SList<CardNodeData> extraCardList = new SList<CardNodeData>();
			_nodeDataMap.forEachValue(
				v => {
					CardNodeData t = v as CardNodeData;
					if (t != null && t.position == CardNodePosition.Destop &&
					    t.type == CardTypes.CardNormalTypePascal && t.initNum == -1 && t.upNodes.Count > 0)
					{
						extraCardList.add(t);
					}
				});
			for (int i = 0; i < extraCardCount; i++)
			{
				if (extraCardList.size() == 0)
				{
					break;
				}
				int index = MathUtils.randomRange(0, extraCardList.size());
				CardNodeData item = extraCardList.remove(index);
				item.type = CardTypes.CardRewardTypePascal;
				Ctrl.localLog("生成奖励牌:" + item.instanceID);
			}
		}
		else
		{
			HGameC.playerSave.setBool(ConstData.LEVEL_GEN_EXTRA_CARD, false);
		}
	}
	#endregion
	#region 目标牌的随机数

    /// <summary>
    /// Uses the first target task whose first arg is 121 or 139. For 121 every later arg is one
    /// target; for 139 they come in pairs, so args [139, -1, 5, 1, 7] give 2 targets.
    /// </summary>
    private void numTargetRandomCard()
    {
	    if (GGlobal.numTargetDeskOpen && _config.cardSceneType == 1)
	    {
		    int columnCount =0;//有几列
		    for (int i = 0; i < _config.targetTask.Length; ++i)
		    {
			    GTaskConfig taskConfig = GTaskConfig.getG(_config.targetTask[i]);
			    if (taskConfig.args[0] == 121)
			    {
				    columnCount = taskConfig.args.Length - 1;
				    numTaskConfig = taskConfig;
				    break;
			    }else if (taskConfig.args[0] == 139)
			    {
				    columnCount = (taskConfig.args.Length - 1)/2;
				    numTaskConfig = taskConfig;
				    break;
			    }
		    }
		    if (columnCount > 0)
		    {
			    genTargetNumCard(columnCount);
		    }
	    }
    }

    /// <summary>
    /// Candidates are normal or gold desk cards. Each failed attempt removes its first pick from
    /// ranAll[0], so the loop stops when a full placement is found or every first pick has been
    /// tried.
    /// </summary>
    private void genTargetNumCard(int targetNum)
    {
	    _deskPureRandom = true;//打乱顺序纯随机为true
	    ranAll = new SList<SList<int>>(targetNum);//把以后可分配的节点都存放在ranall中

	    SList<int> ranThis = new SList<int>(_desktopNodeList.size());
	    for (int i = 0;i < _desktopNodeList.size(); ++i)
	    {
			if(_desktopNodeList[i].type == CardTypes.CardNormalTypePascal ||
			   _desktopNodeList[i].type == CardTypes.CardGoldTypePascal)
			{
					ranThis.add(_desktopNodeList[i].instanceID);
			}
	    }
	    ranAll.add(ranThis.clone());
	    

	    bool isPlaced = false;
	    while(!isPlaced && ranAll[0].Count>0)
	    {
		    isPlaced = randomOneTargetCard(0, targetNum, ranThis);
	    }
	}

    //从根节点递归找一个可以更改的节点，并给节点赋值
	//numIndex代表轮到第几个目标进行数字随机，比如前两个目标已经随完之后就进入第三个目标，同理
	//targetNum总数字目标个数
	//ranList可进行随机的棋盘节点
    private bool randomOneTargetCard(int numIndex, int targetNum, SList<int> ranList)
    {
	    bool isPlaced = false;
	    if (ranAll[numIndex].Count > 0)//遍历并且筛选，该数字可以应用到的节点
	    {
		    int n = MathUtils.randomRange(0, ranAll[numIndex].Count);
		    var ranIndex = ranAll[numIndex][n];
		    Ctrl.localLog("关卡数字目标位置:" + ranIndex);
		    CardNodeData cardNodeData = (CardNodeData)_nodeDataMap.get(ranIndex);//取出节点
		    int oldInitNum = cardNodeData.initNum;
		    if (numTaskConfig.args[0] == 121)
		    {
			    int itemIndex = numTaskConfig.args[1 + numIndex];
			    cardNodeData.initNum = GGameLevelItemConfig.getG(itemIndex).param;	//赋值节点数字
		    }else if (numTaskConfig.args[0] == 139)
		    {
			    int type = numTaskConfig.args[1 + numIndex*2];
			    int number = numTaskConfig.args[2 + numIndex*2];
			    if (type == -1)
			    {
				    // With type -1 the item index is number plus one of 0, 13, 26 or 39; type 1
				    // uses 0 or 26; any other type uses 13 or 39.
				    int itemIndex = MathUtils.randomRange(0, 4)*13 + number;
				    cardNodeData.initNum = GGameLevelItemConfig.getG(itemIndex).param;
			    }else if(type == 1)
			    {
				    int itemIndex = (MathUtils.randomRange(0, 2)==0?0:26) + number;
				    cardNodeData.initNum = GGameLevelItemConfig.getG(itemIndex).param;
			    }
			    else
			    {
				    int itemIndex = (MathUtils.randomRange(0, 2)==0?13:39) + number;
				    cardNodeData.initNum = GGameLevelItemConfig.getG(itemIndex).param;
			    }
		    }
		    ranAll[numIndex].remove(n);//已选中位置 移除ranAll里的位置，目的是为了防止后面的数字位置重叠

		    if (targetNum > numIndex + 1)//当前数字不是最后一个数字，还有数字需要继续分配，当前数字的节点不能再变化
		    {
			    SList<int> ranList2;
			    if (numIndex == 0)
			    {
				    // For deeper targets the next list is this target's remaining list, so later
				    // targets only use cards that are still open to this one.
				    ranList2 = ranList.clone();//目的是要保留ranList是增加时的状态，如果第一个数字，就需要备份第一次的无重复数列表
				    ranList2.removeObj(ranIndex);//不希望已选中的位置再被后面的数字选到
			    }
			    else
			    {
				    ranList2 = ranAll[numIndex].clone();
			    }
			    
			    removeBottomNodes(cardNodeData, ref ranList2);
			    removeUpperNodes(cardNodeData, ref ranList2);
			    while (ranAll.size() > numIndex + 1)
			    {
				    ranAll.remove(ranAll.size() - 1);
			    }
			    ranAll.add(ranList2);

			    // ranList is passed down unchanged; only the first target reads it.
			    isPlaced = randomOneTargetCard(numIndex + 1, targetNum, ranList);//一次只随机一个节点，如果找到了，就停止
			    if (!isPlaced)
			    {
				    cardNodeData.initNum = oldInitNum;
			    }

		    }
		    else
		    {
			    isPlaced = true;
		    }
	    }

	    return isPlaced;
	}

    /// <summary>
    /// Walks every ancestor through upNodes recursively and removes each from the list. The local
    /// copy is needed because a lambda cannot capture a ref parameter.
    /// </summary>
    private void removeUpperNodes(CardNodeData InNode, ref SList<int> ranList2)
    {
	    if (InNode.upNodes.Count > 0)
	    {
		    var range = ranList2;
		    InNode.upNodes.forEach(upper =>{
			    CardNodeData fatherNode = (CardNodeData)_nodeDataMap.get(upper);
			    removeUpperNodes(fatherNode, ref range);
			    if (range.contains(upper))
			    {
				    range.removeObj(upper);
			    }
		    });
		    ranList2 = range;
	    }
    }

    /// <summary>
    /// Same walk as removeUpperNodes, but down through bottomNodes.
    /// </summary>
    private void removeBottomNodes(CardNodeData InNode, ref SList<int> ranList2)
    {
	    if (InNode.bottomNodes.Count > 0)
	    {
		    var range = ranList2;
		    InNode.bottomNodes.forEach(bottom =>{
			    CardNodeData fatherNode = (CardNodeData)_nodeDataMap.get(bottom);
			    removeBottomNodes(fatherNode, ref range);
			    if (range.contains(bottom))
			    {
				    range.removeObj(bottom);
			    }
		    });
		    ranList2 = range;
	    }
    }

    //判断某张牌是不是虚线选中状态
    public bool isTopOnly(int cardInstanceId)
    {
	    // A missing card also counts as top-only.
	    var nodeData = (CardNodeData)_nodeDataMap.get(cardInstanceId);
	    return nodeData == null || nodeData.upNodes.Count == 0;
    }
    #endregion
}

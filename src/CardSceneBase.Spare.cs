/*
 * Manages the spare pile of a card scene: `_spareList` holds spare card instance ids in order, and
 * `_nodeMap` maps each id to its node. Every builder clones the first template from
 * `_cardSceneData.getSpareNodeList()`, stamps a fresh instance id and the Spare position, then
 * creates, inits and skins the node. `onClickMoreCardBtn` pauses the scene and disables clicks,
 * and `add5CardToSpare` picks a generator. `playMoreCardStartAnim` starts `moreCardStartAnim`,
 * which later unpauses, re-enables clicks and refreshes hints. The desk-to-spare coroutines hold
 * `isAddMoreCardToSpareFromDesk` true and keep the bottom buttons off until a timer restores them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Card;
using ConstDefine;
using DG.Tweening;
using FunctionNode;
using GamePlus.Analysis;
using Rennolia.Game;
using Newtonsoft.Json;
using ShineEngine;
using Shine;
using Tutorial;
using TriPeaks;
using TriPeaks.Card;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.Skin;
using UnityEngine;
using TriPeaks.Debugger;
using hotfix;
using static TriPeaks.Global.ConstData;

public partial class CardSceneBase
{
	/// <summary>
	/// Builds one spare card of the given type from the first spare template, with both init
	/// numbers set to -1. It enters through `initCardByReward`, so it starts at the Reward position
	/// before being added at `posIndex`. A joker only has its animations hidden; other types get
	/// the current front skin. `recordInfo` runs last, after type, position and skin are set.
	/// </summary>
	private CardBaseNode genNewSpareNode(NodeType nodeType, int posIndex = -1)
	{
		CardNodeData cardNodeData = _cardSceneData.getSpareNodeList()[0].clone();
		cardNodeData.initNum = -1;
		cardNodeData.initNumBig = -1;
		int instanceId = createInstanceID();
		cardNodeData.type = nodeType;
		cardNodeData.instanceID = instanceId;
		cardNodeData.position = CardNodePosition.Spare;
		CardBaseNode cardBaseNode = createNode(cardNodeData);
		cardBaseNode.showCardBack(HGameC.card.CardBackPath);
		initCardByReward(cardBaseNode, CardNodePosition.Spare, posIndex);
		if (cardBaseNode.nodeType == NodeType.JOKER)
		{
			((CardJokerNode)cardBaseNode).hideAllAnim();
		}
		else
		{
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
		}
		cardBaseNode.recordInfo();
		return cardBaseNode;
	}

	/// <summary>
	/// Does nothing when the card is not in the spare list.
	/// </summary>
	private void removeCardFromSpare(CardBaseNode cardBaseNode, Vector3 endPos)
	{
		int spareIndex = _spareList.indexOf(cardBaseNode.instanceID);
		if (spareIndex != -1)
		{
			// Each card from the removed card's index onward is told to move to slot i - 1, one
			// step closer to the front. This runs before the entry is removed, so `i` still
			// indexes the old list.
			for (int i = spareIndex; i < _spareList.Count; i++)
			{
				_nodeMap.get(_spareList[i]).moveCloseToMain(i - 1);
			}
			// The list entry and the map entry are removed before the node flies to `endPos`.
			// After this, `SpareListCountChange` sees the new count.
			_spareList.remove(spareIndex);
			_nodeMap.remove(cardBaseNode.instanceID);
			cardBaseNode.moveBackToStreak(endPos);
			SpareListCountChange();
		}
	}

	/// <summary>
	/// The node is first placed at the Reward position so its move starts from there. It is then
	/// registered in `_nodeMap` before `addCard`, which takes the target position and optional
	/// index. `cardPosition` is set only after the add.
	/// </summary>
	private void initCardByReward(CardBaseNode node, CardNodePosition position, int index = -1)
	{
		node.initPosition(CardNodePosition.Reward);
		_nodeMap.put(node.instanceID, node);
		addCard(node, position, index);
		node.cardPosition = position;
	}

	public GamePropPart GetGamePropPart()
	{
		return _gamePropPart;
	}

	/// <summary>
	/// `typeObj` must be an object array with an int item id at index 0 and a bool success flag at
	/// index 2; index 1 is not read here. A wrong shape fails the casts.
	/// </summary>
	private void OnUseItem(object typeObj)
	{
		object[] payload = (object[])typeObj;
		int itemId = (int)payload[0];
		bool success = (bool)payload[2];
		if (success)
		{
			// On success a prop object is built for the item and its use runs straight away.
			genCardProp(itemId).onUseInner1();
		}
		else
		{
			Debug.LogWarning("使用道具失败 " + itemId);
		}
	}

	/// <summary>
	/// Picks a prop class by the first value of the item's first use action. Example: a first value
	/// of 118 gives `CardPropColorWild(false)` and 119 gives `CardPropColorWild(true)`.
	/// </summary>
	public CardBaseProp genCardProp(int itemId)
	{
		CardBaseProp cardBaseProp = new CardBaseProp();
		GItemConfig g = GItemConfig.getG(itemId);
		// A missing config, null actions or an empty action array each return a bare
		// `CardBaseProp` without calling `init`.
		if (g == null)
		{
			return cardBaseProp;
		}
		if (g.useActions == null)
		{
			return cardBaseProp;
		}
		if (g.useActions.Length == 0)
		{
			return cardBaseProp;
		}
		switch (g.useActions[0][0])
		{
		case 116:
			cardBaseProp = new CardPropAttachTime();
			break;
		case 117:
			cardBaseProp = new CardPropAttachStep();
			break;
		case 100:
			cardBaseProp = new CardPropWild();
			break;
		case 109:
			cardBaseProp = new CardPreSeeUnderProp();
			break;
		case 102:
			cardBaseProp = new CardPreHintProp();
			break;
		case 123:
			cardBaseProp = new CardPropStreakD();
			break;
		case 122:
			cardBaseProp = new CardPreSlotProp();
			break;
		case 111:
			cardBaseProp = new CardPropAddSpare();
			break;
		case 120:
			cardBaseProp = new CardPropUndo();
			break;
		case 101:
			cardBaseProp = new CardPropBlackHole();
			break;
		case 118:
			cardBaseProp = new CardPropColorWild(false);
			break;
		case 119:
			cardBaseProp = new CardPropColorWild(true);
			break;
		}
		// A first value that no case matches still reaches here, so a bare `CardBaseProp` is
		// initialised with the item id.
		cardBaseProp.init(itemId);
		return cardBaseProp;
	}

	public void ShowSpareCardTip()
	{
		if (_spareList.Count > 0)
		{
			// Only the front spare card (index 0) is touched; the null-conditional skips an id
			// with no node in the map.
			_nodeMap.get(_spareList.get(0))?.showTooltip();
		}
	}

	public void HieSpareCardTip()
	{
		if (_spareList.Count > 0)
		{
			_nodeMap.get(_spareList.get(0))?.hideTooltip();
		}
	}

	/// <summary>
	/// Hints run only while item tool status 102 is on. A desk card gets a tooltip when it is on
	/// top, matches the top hand card and has neither activation buff status 4 nor 5; all other
	/// desk cards are hidden. The front spare card shows a tooltip only when no desk hint was
	/// shown.
	/// </summary>
	public void checkUseToolTips()
	{
		if (!_gamePropPart.getItemToolStatus(102))
		{
			return;
		}
		CardBaseNode topHandNode = getTopHandNode();
		// Starts true when the desk set is empty, so an empty desk also keeps the spare tooltip
		// hidden.
		bool isDeskTipShowing = _desktopSets.Count == 0;
		_desktopSets.forEach(delegate(int instanceID)
		{
			CardBaseNode cardBaseNode = _nodeMap.get(instanceID);
			if (cardBaseNode != null)
			{
				if (cardBaseNode.isTop() && cardBaseNode.matchClear(topHandNode) && !cardBaseNode.hasActivationBuffStatus(4) && !cardBaseNode.hasActivationBuffStatus(5))
				{
					isDeskTipShowing = true;
					cardBaseNode.showTooltip();
				}
				else
				{
					cardBaseNode.hideTooltip();
				}
			}
		});
		for (int i = 0; i < _spareList.length(); i++)
		{
			CardBaseNode cardBaseNode2 = _nodeMap.get(_spareList.get(i));
			// Only the first spare card can show a tip; every later spare card is hidden on each
			// pass.
			if (i == 0 && !isDeskTipShowing)
			{
				cardBaseNode2.showTooltip();
			}
			else
			{
				cardBaseNode2.hideTooltip();
			}
		}
	}

	/// <summary>
	/// Same gate as `checkUseToolTips`; hides all desk tooltips and every spare tooltip.
	/// </summary>
	private void clearUseToolTips()
	{
		if (_gamePropPart.getItemToolStatus(102))
		{
			clearToolTip();
			for (int i = 0; i < _spareList.length(); i++)
			{
				_nodeMap.get(_spareList.get(i)).hideTooltip();
			}
		}
	}

	public void clearToolTip()
	{
		_desktopSets.forEach(delegate(int instanceID)
		{
			CardBaseNode cardBaseNode = _nodeMap.get(instanceID);
			if (cardBaseNode != null)
			{
				cardBaseNode.hideTooltip();
			}
		});
	}

	public void closeMask()
	{
		GetGameInner().ShowRootUI(true);
	}

	/// <summary>
	/// When the spare pile is empty and the desk still has a matching card, the pending wild flag
	/// for the next add is dropped. The more-card button is then shown only when the pile is empty.
	/// </summary>
	public void checkSpareMoreCard(bool needLog = true)
	{
		bool spareEmpty = isSpareListEmpty();
		if (spareEmpty)
		{
			if (deskHasMatchedCard())
			{
				isAdd5Wild = false;
			}
		}
		HGameC.card.GetGameInnerBase().SetMoreCardActive(spareEmpty, needLog);
	}

	/// <summary>
	/// Adds one plain spare card without animation, only on level 1 or when `useType` is 4.
	/// </summary>
	private void endlessSpare()
	{
		if (_config.level == 1 || _config.useType == 4)
		{
			addMoreCardToSpare(1);
		}
	}

	public bool isSpareListEmpty()
	{
		return _spareList.Count == 0;
	}

	/// <summary>
	/// With an empty pile the hand centre is returned; otherwise the local position of the last
	/// spare card.
	/// </summary>
	public Vector3 getLastCardPosition()
	{
		if (_spareList.Count == 0)
		{
			return CardResource.HAND_CARD_CENTER_VECTOR3;
		}
		return _nodeMap.get(_spareList.get(_spareList.length() - 1)).localPosition;
	}

	/// <summary>
	/// The spawn point is `localPosition` raised by `desktopYOffset / desktopScale + spareDelta /
	/// handScale`. Each card gets a random int in [0, `extraCard1MoveRandom`). The values are
	/// sorted ascending, so cards spawned later get equal or larger values. Cards are placed one
	/// per `extraCardSpaceTime` and stay unclickable until the timer fires.
	/// </summary>
	public System.Collections.IEnumerator addMoreCardToSpareFromDeskNew(Vector3 localPosition, int addNum, SpareGenFunc randomFunc)
	{
		isAddMoreCardToSpareFromDesk = true;
		GetGameInner().bottomLogic.SetEndGameAndMoreCardActive(false);
		float genYOffset = desktopYOffset / desktopScale + spareDelta / handScale;
		Vector3 genPos = localPosition + new Vector3(0f, genYOffset);
		CardBaseNode[] spareNodes = addMoreCardToSpareFromDesk(addNum, randomFunc, true);
		RecordRestoreInfo(false);
		List<int> randomList = new List<int>(addNum);
		for (int j = 0; j < addNum; j++)
		{
			int item = UnityEngine.Random.Range(0, MonoSingleton<CardParams>.Instance.extraCard1MoveRandom);
			randomList.Add(item);
		}
		randomList.Sort();
		int i = 0;
		while (i < addNum)
		{
			spareNodes[i].transform.localPosition = genPos;
			spareNodes[i].ExtraMoveToSpareNew(randomList[i]);
			spareNodes[i].CanClick = false;
			yield return new WaitForSeconds(MonoSingleton<CardParams>.Instance.extraCardSpaceTime);
			i++;
		}
		// The timer is set after the last card has spawned. Its delay in ms is `(extraCard1Time +
		// extraCard2Time) * 1000`; for example, 0.4 and 0.6 give 1000 ms. When it fires it
		// decrements `ExtraCardEffectNum`, restores the buttons and clickability, and moves the
		// desk.
		TimeDriver.instance.setTimeOut(delegate
		{
			ExtraCardEffectNum--;
			GetGameInner().bottomLogic.SetEndGameAndMoreCardActive(isSpareListEmpty());
			isAddMoreCardToSpareFromDesk = false;
			moveDeskTable();
			for (int l = 0; l < spareNodes.Length; l++)
			{
				if (spareNodes[l] != null)
				{
					spareNodes[l].ClearExtraAnim();
					spareNodes[l].CanClick = true;
				}
			}
		}, (int)((MonoSingleton<CardParams>.Instance.extraCard1Time + MonoSingleton<CardParams>.Instance.extraCard2Time) * 1000f));
		// These run right after the timer is set, not when it fires.
		_gamePropPart.checkSeeUnder();
		_gameTargetPart.waitCheckFinishTarget();
		yield return null;
	}

	/// <summary>
	/// First waits the add-card start delay, then spawns cards at the raised point. Spacing is the
	/// start delay divided by `EXTRA_MOVE_CLICK_SPEED` while `_isExtraMoreCardSpeedUp` is true, and
	/// the full delay otherwise.
	/// </summary>
	public System.Collections.IEnumerator addMoreCardToSpareFromDesk(Vector3 localPosition, int addNum, SpareGenFunc randomFunc)
	{
		isAddMoreCardToSpareFromDesk = true;
		GetGameInner().bottomLogic.SetEndGameAndMoreCardActive(false);
		yield return new WaitForSeconds(CardResource.ADD_CARD_ANIM_START_PLAY_TIME_F);
		float genYOffset = desktopYOffset / desktopScale + spareDelta / handScale;
		Vector3 genPos = localPosition + new Vector3(0f, genYOffset);
		CardBaseNode[] spareNodes = addMoreCardToSpareFromDesk(addNum, randomFunc, true);
		RecordRestoreInfo(false);
		// Set just before the loop, so the faster spacing applies unless the flag is cleared while
		// the loop waits.
		_isExtraMoreCardSpeedUp = true;
		int i = 0;
		while (i < addNum)
		{
			spareNodes[i].transform.localPosition = genPos;
			spareNodes[i].extraMoveToSpare(0f);
			if (!_isExtraMoreCardSpeedUp)
			{
				yield return new WaitForSeconds(CardResource.ADD_CARD_ANIM_START_PLAY_TIME_F);
			}
			else
			{
				yield return new WaitForSeconds(CardResource.ADD_CARD_ANIM_START_PLAY_TIME_F / CardResource.EXTRA_MOVE_CLICK_SPEED);
			}
			i++;
		}
		// The delay here is `EXTRA_MOVE_TIME` in ms. Unlike the New variant, `ExtraCardEffectNum`
		// is decremented right after the timer is set, not inside it.
		TimeDriver.instance.setTimeOut(delegate
		{
			GetGameInner().bottomLogic.SetEndGameAndMoreCardActive(isSpareListEmpty());
			isAddMoreCardToSpareFromDesk = false;
			moveDeskTable();
			for (int j = 0; j < spareNodes.Length; j++)
			{
				if (spareNodes[j] != null)
				{
					spareNodes[j].ClearExtraAnim();
				}
			}
		}, (int)(CardResource.EXTRA_MOVE_TIME * 1000f));
		_gamePropPart.checkSeeUnder();
		ExtraCardEffectNum--;
		_gameTargetPart.waitCheckFinishTarget();
	}

	/// <summary>
	/// Returns `addNum` nodes in creation order, each with a new instance id.
	/// </summary>
	private CardBaseNode[] addMoreCardToSpareFromDesk(int addNum, SpareGenFunc randomFunc, bool isInitCard)
	{
		CardBaseNode[] nodes = new CardBaseNode[addNum];
		for (int i = 0; i < addNum; i++)
		{
			int instanceId = createInstanceID();
			CardBaseNode cardBaseNode = createNodeBySpareFromDesk(instanceId, randomFunc, isInitCard);
			nodes[i] = cardBaseNode;
		}
		return nodes;
	}

	/// <summary>
	/// The card is always a Number type made from the first spare template. When the hand is
	/// folded, its start-animation path comes from `GetSpareStartAnimIndex`.
	/// </summary>
	public CardBaseNode createNodeBySpareFromDesk(int instanceId, SpareGenFunc randomFunc, bool isInitCard)
	{
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		CardNodeData data = null;
		data = spareNodeList[0].clone();
		data.initNum = -1;
		data.initNumBig = -1;
		if (IsHandCardFold)
		{
			int animIndex = GetSpareStartAnimIndex();
			_cardSceneData.genSpareNodeStartAnimPath2(ref data, animIndex);
		}
		data.type = NodeType.Number;
		data.instanceID = instanceId;
		data.position = CardNodePosition.Spare;
		CardBaseNode cardBaseNode = createNode(data);
		if (isInitCard)
		{
			// With `isInitCard` false the node is created but not passed to `initCard`.
			initCard(cardBaseNode, CardNodePosition.Spare);
		}
		cardBaseNode.setShadowEnable(false);
		cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
		cardBaseNode.showCardBack(HGameC.card.CardBackPath);
		cardBaseNode.addSpareNodeInit();
		if (!IsHandCardFold)
		{
			// For an unfolded hand the end point steps left from the spare centre by one
			// `SUB_CARD_SPACE_F` per existing card beyond the first. Example: with a count of 3 it
			// is the centre minus 2 spacings.
			cardBaseNode.spareEndPos = CardResource.SPARE_NODE_CENTER_VECTOR3 - (float)(_spareList.Count - 1) * new Vector3(CardResource.SUB_CARD_SPACE_F, 0f);
		}
		cardBaseNode.setBackActive(false);
		if (cardBaseNode is CardNumNode cardNumNode)
		{
			// Only number cards keep the generator function; other node types ignore it.
			cardNumNode.spareGenFunc = randomFunc;
		}
		return cardBaseNode;
	}

	/// <summary>
	/// Disposes every current spare node and clears the list, then builds `resetCount` Number
	/// cards.
	/// </summary>
	public void resetSpareCard(int resetCount)
	{
		for (int i = 0; i < _spareList.Count; i++)
		{
			getCardNode(_spareList[i]).dispose();
		}
		_spareList.clear();
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		for (int j = 0; j < resetCount; j++)
		{
			CardNodeData cardNodeData = spareNodeList[0].clone();
			cardNodeData.initNum = -1;
			cardNodeData.initNumBig = -1;
			// The animation index is the current list count, so the cards get 0, 1, 2 and so on as
			// the list grows.
			_cardSceneData.genSpareNodeStartAnimPath2(ref cardNodeData, _spareList.Count);
			cardNodeData.type = NodeType.Number;
			cardNodeData.instanceID = createInstanceID();
			cardNodeData.position = CardNodePosition.Spare;
			CardBaseNode cardBaseNode = createNode(cardNodeData);
			initCard(cardBaseNode, CardNodePosition.Spare);
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
			cardBaseNode.showCardBack(HGameC.card.CardBackPath);
			cardBaseNode.addSpareNodeInit();
			// From the second card on, each card sits one `SUB_CARD_SPACE_F` left of the entry at
			// `Count - 2`. Its current position becomes its `spareEndPos`.
			if (_spareList.Count > 1)
			{
				cardBaseNode.transform.localPosition = _nodeMap.get(_spareList.get(_spareList.Count - 2)).transform.localPosition - new Vector3(CardResource.SUB_CARD_SPACE_F, 0f);
			}
			cardBaseNode.spareEndPos = cardBaseNode.transform.localPosition;
		}
	}

	/// <summary>
	/// Algorithm 1 uses `add5CardToSpare0` when the tutorial jump flag is set, and
	/// `add5CardToSpare1` otherwise. Algorithm 2 also uses `add5CardToSpare0` for the tutorial jump
	/// or a negative script id, and the scripted builder otherwise. Any other value uses
	/// `add5CardToSpare0`. `RecordRestoreInfo` runs after every branch.
	/// </summary>
	public void add5CardToSpare(int addNum, bool isAddWild)
	{
		CardBaseNode[] spareNodes;
		switch (_config.add5Algorithm)
		{
		case 1:
			if (HGameC.tutorial.GetJumpPropAddMore())
			{
				spareNodes = add5CardToSpare0(addNum, isAddWild);
				playMoreCardStartAnim(spareNodes);
			}
			else
			{
				spareNodes = add5CardToSpare1(addNum, isAddWild);
				playMoreCardStartAnim(spareNodes);
			}
			break;
		case 2:
			if (HGameC.tutorial.GetJumpPropAddMore())
			{
				spareNodes = add5CardToSpare0(addNum, isAddWild);
				playMoreCardStartAnim(spareNodes);
			}
			else
			{
				_cardRandom.calcScriptId();
				if (_cardRandom.GameScriptId < 0)
				{
					spareNodes = add5CardToSpare0(addNum, isAddWild);
					playMoreCardStartAnim(spareNodes);
				}
				else
				{
					_cardRandom.calcAdd5ScriptId();
					GGameLevelAdd5ScriptConfig gGameLevelAdd5ScriptConfig = GGameLevelAdd5ScriptConfig.getG(HGameC.player.hrole.getNewAbnTestType(), _cardRandom.Add5ScriptId);
					// The stage is the use count of prop 111 minus one, clamped to the `step_id`
					// range. Example: a 3rd use with two step ids gives 2, which is clamped to 1;
					// a count of 0 gives -1, which is clamped to 0.
					int scriptStage = _gamePropPart.getUsePropTimes(111) - 1;
					scriptStage = ((scriptStage >= gGameLevelAdd5ScriptConfig.step_id.Length) ? (gGameLevelAdd5ScriptConfig.step_id.Length - 1) : scriptStage);
					scriptStage = ((scriptStage < 0) ? 0 : scriptStage);
					int stepId = gGameLevelAdd5ScriptConfig.step_id[scriptStage];
					Ctrl.localLog(string.Concat("剧本： +5 id:", stepId, ",是否是结束节点：", (gGameLevelAdd5ScriptConfig.endStep == scriptStage).ToString()));
					GGameLevelAdd5Config gGameLevelAdd5Config = GGameLevelAdd5Config.getG(HGameC.player.hrole.getNewAbnTestType(), stepId);
					// The scripted path builds exactly scriptedCount cards. Any cards above scriptedCount
					// come from add5CardToSpare1 with no wild, placed after the scripted ones.
					int scriptedCount = 5;
					if (addNum > scriptedCount)
					{
						spareNodes = new CardBaseNode[addNum];
						CardBaseNode[] scriptedNodes = add5CardToSpare2(gGameLevelAdd5Config, scriptedCount, isAddWild);
						CardBaseNode[] extraNodes = add5CardToSpare1(addNum - scriptedCount, isAddWild: false);
						for (int i = 0; i < scriptedNodes.Length; i++)
						{
							spareNodes[i] = scriptedNodes[i];
						}
						for (int j = 0; j < extraNodes.Length; j++)
						{
							spareNodes[scriptedCount + j] = extraNodes[j];
						}
						playMoreCardStartAnim(spareNodes);
					}
					else
					{
						spareNodes = add5CardToSpare2(gGameLevelAdd5Config, scriptedCount, isAddWild);
						playMoreCardStartAnim(spareNodes);
					}
					// Stored fail count plus one; it is logged as `play_number`.
					int stringNum = HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES) + 1;
					int enterRate = HGameC.player.hrole.getHPartData().enterRate;
					// This split needs at least two '_' parts, or reading roadParts[1] throws.
					string[] roadParts = HGameC.card.GetCardSceneBase().getMaxContinueRoad().Split('_');
					((EventLog)EventTracker.Instance()).Add("play_number", stringNum).Add("first_time", HGameC.player.hrole.getHPartData().isFirstPass ? 1 : 0)
						.Add("desktop_cards_left", _cardRandom.DesktopCardsLeft)
						.Add("player_type", _cardRandom.GameScriptId)
						.Add("math_type", _config.difficultyType)
						.Add("script_id", _cardRandom.Add5ScriptId)
						.Add("pass_required_num", gGameLevelAdd5ScriptConfig.passNeedTims)
						.Add("script_stage", scriptStage)
						.Add("cards_num", gGameLevelAdd5Config.matchCount)
						.Add("purchases_num", _gamePropPart.getBuyPropTimes(ConstData.item_add_card))
						.Add("valid_series", getScritValidSeries(gGameLevelAdd5Config.matchPos))
						.Add("ifarrive_scriptid", gGameLevelAdd5ScriptConfig.endStep == scriptStage)
						.Add("is_pay_ingame", HGameC.playerSave.getBool(ConstData.GAME_PAID))
						.Add("wild_num", _gamePropPart.getUsePropTimes(100))
						.Add("recently_7days", HGameC.player.hsystem.getNearestLoginTimes(7))
						.Add("pass_num", HGameC.playerSave.getStringNum(ConstData.TODAY_CUMULATIVE_LEVEL_SUC_TIMES))
						.Add("winning_streak", HGameC.player.hrole.getHPartData().nowLastWinTimes)
						.Add("player_ad_layer", Singleton<CardConditionUtil>.Instance.UserType)
						.Add("multiNum", enterRate)
						.Add("if_paid_level", HGameC.playerSave.getStringNum("after_pay_level_script") > 0)
						.Add("gold_ticket_ratio", Singleton<CardConditionUtil>.Instance.GoldAdd5Bet)
						.Add("desk_count", HGameC.card.GetCardSceneBase().getDeskCardCount())
						.Add("deskFrontCard", HGameC.card.GetCardSceneBase().getDeskCardCount(isFront: true))
						.Add("deskBackCard", HGameC.card.GetCardSceneBase().getDeskCardCount(isFront: false))
						.Add("continueRoadsCount", roadParts[0])
						.Add("continueCardsMax", roadParts[1])
						.LogEvent("add_five_script_action");
				}
			}
			break;
		default:
			spareNodes = add5CardToSpare0(addNum, isAddWild);
			playMoreCardStartAnim(spareNodes);
			break;
		}
		RecordRestoreInfo(false);
	}

	/// <summary>
	/// Joins the positions with commas, for example {2,4,5} becomes "2,4,5"; an empty array gives
	/// an empty builder.
	/// </summary>
	private StringBuilder getScritValidSeries(int[] matchPos)
	{
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < matchPos.Length; i++)
		{
			stringBuilder.Append(matchPos[i]);
			if (i < matchPos.Length - 1)
			{
				stringBuilder.Append(",");
			}
		}
		return stringBuilder;
	}

	/// <summary>
	/// Returns 0 when the desk-left percentage reaches `GGlobal.scriptDeskPercent` or there are at
	/// least 4 roads. Otherwise 3 roads give 1, 2 roads give 2, and 1 road gives 3 or 4. Zero roads
	/// fall through to 0. Example: 12 of 60 desk cards left is 20.0 percent.
	/// </summary>
	public int getDesktopLeftType()
	{
		int result = 0;
		SList<CardNumNode> allAvailableNumNodes = getAllAvailableNumNodes();
		int allRoads = FakeRandomUtil.getAllRoads(allAvailableNumNodes);
		float deskLeftPercent = (float)(getDeskCount() * 100) / (float)_cardSceneData.getAllDesktopNodeCount();
		if (deskLeftPercent >= GGlobal.scriptDeskPercent || allRoads >= 4)
		{
			result = 0;
		}
		else
		{
			switch (allRoads)
			{
			case 1:
			{
				SList<int> sList = FakeRandomUtil.isRealOneRoad(allAvailableNumNodes);
				// One road counts as real only when `isRealOneRoad` returns a non-null empty list;
				// this gives 3, anything else gives 4.
				bool realOneRoad = sList != null && sList.Count == 0;
				if (realOneRoad)
				{
					result = 3;
				}
				else
				{
					result = 4;
				}

				Ctrl.localLog("脚本，是否是真一通路：" + realOneRoad);
				break;
			}
			case 2:
				result = 2;
				break;
			case 3:
				result = 1;
				break;
			}
		}
		Ctrl.localLog("剧本通路：" + allRoads + ",百分比：" + deskLeftPercent);
		return result;
	}

	/// <summary>
	/// A null or empty array starts nothing. When `CheckAddConnectRopeShow` is true and the first
	/// new card is a number card, that card alone gets buff 16. Its id is kept so
	/// `moreCardStartAnim` can apply the connect buff at the end.
	/// </summary>
	private void playMoreCardStartAnim(CardBaseNode[] spareNodes)
	{
		if (spareNodes != null && spareNodes.Length != 0)
		{
			if (_hme.hrole.CheckAddConnectRopeShow() && spareNodes[0] is CardNumNode cardNumNode)
			{
				cardNumNode.addBuff(16);
				cardNumNode.doInitAddConnect();
				_addConnectNodeId = cardNumNode.instanceID;
			}
			StartCoroutine(moreCardStartAnim(spareNodes));
			resetSpareSiblingIndex();
		}
	}

	/// <summary>
	/// Builds `addNum` cards from a scripted step. A joker is placed only when `isAddWild` is true.
	/// Slots listed in `sList` get `SpareGenFunc.Zero`, and other number slots get `RandomInLogin`.
	/// With a `matchCount` of 0, or an empty `matchPos`, `sList` stays empty.
	/// </summary>
	private CardBaseNode[] add5CardToSpare2(GGameLevelAdd5Config gameLevelAdd5Config, int addNum, bool isAddWild)
	{
		int speToZeroCardShowId = -1;
		SList<int> sList = new SList<int>(addNum);
		if (gameLevelAdd5Config.matchCount == 0)
		{
			speToZeroCardShowId = MathUtils.randomRange(0, addNum);
		}
		else if (gameLevelAdd5Config.matchPos.Length != 0)
		{
			// A leading -1 means random slots: the joker slot is drawn at random. Then
			// `matchCount` slots, or one fewer when a wild is added, are drawn without repeats.
			// Drawn slots can include the joker slot.
			if (gameLevelAdd5Config.matchPos[0] == -1)
			{
				speToZeroCardShowId = MathUtils.randomRange(0, addNum);
				int drawCount = isAddWild ? (gameLevelAdd5Config.matchCount - 1) : gameLevelAdd5Config.matchCount;
				SList<int> slotPool = new SList<int>(addNum);
				for (int i = 0; i < addNum; i++)
				{
					slotPool.add(i);
				}
				for (int j = 0; j < drawCount; j++)
				{
					int index = MathUtils.randomRange(0, slotPool.Count);
					sList.add(slotPool[index]);
					slotPool.remove(index);
				}
			}
			else
			{
				// A joker is put on one randomly chosen listed position, and the other listed
				// positions get Zero. Example: `matchPos` {1,3} with 3 picked puts the joker at 3
				// and Zero at 1. Without a wild, the id stays -1, so every listed position goes to
				// `sList`.
				int index2 = MathUtils.randomRange(0, gameLevelAdd5Config.matchPos.Length);
				if (isAddWild)
				{
					speToZeroCardShowId = gameLevelAdd5Config.matchPos[index2];
				}
				for (int k = 0; k < gameLevelAdd5Config.matchPos.Length; k++)
				{
					if (gameLevelAdd5Config.matchPos[k] != speToZeroCardShowId)
					{
						sList.add(gameLevelAdd5Config.matchPos[k]);
					}
				}
			}
		}
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		CardBaseNode[] nodes = new CardBaseNode[addNum];
		for (int l = 0; l < addNum; l++)
		{
			CardNodeData cardNodeData = spareNodeList[0].clone();
			cardNodeData.initNumBig = -1;
			cardNodeData.initNum = -1;
			int animIndex = GetSpareStartAnimIndex();
			_cardSceneData.genSpareNodeStartAnimPath2(ref cardNodeData, animIndex);
			cardNodeData.type = ((isAddWild && l == speToZeroCardShowId) ? NodeType.JOKER : NodeType.Number);
			cardNodeData.instanceID = createInstanceID();
			cardNodeData.position = CardNodePosition.Spare;
			CardBaseNode cardBaseNode = createNode(cardNodeData);
			initCard(cardBaseNode, CardNodePosition.Spare);
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
			cardBaseNode.showCardBack(HGameC.card.CardBackPath);
			cardBaseNode.addSpareNodeInit();
			nodes[l] = cardBaseNode;
			if (cardBaseNode is CardNumNode cardNumNode2)
			{
				cardNumNode2.spareGenFunc = ((!sList.contains(l)) ? SpareGenFunc.RandomInLogin : SpareGenFunc.Zero);
			}
			cardBaseNode.setSpareStartAnimPos();
		}
		return nodes;
	}

	/// <summary>
	/// Asks the fake-random controller for suggested numbers for the available desk number cards.
	/// It passes whether any desk card is face down, a lack rate and 3 or 4, depending on the wild
	/// flag. Example lack rate: 21 desk cards left of 80 gives 20/80 = 0.25.
	/// </summary>
	private CardBaseNode[] add5CardToSpare1(int addNum, bool isAddWild)
	{
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		CardBaseNode[] nodes = new CardBaseNode[addNum];
		int speToZeroCardShowId = MathUtils.randomRange(0, addNum);
		SList<int> suggestedNums = new SList<int>();
		float lackRate = (float)(getDeskCount() - 1) * 1f / (float)_cardSceneData.getAllDesktopNodeCount();
		suggestedNums = Singleton<FakeRandomController>.Instance.fakeRandomForMoreSpareCheck(getAllAvailableNumNodes(), hasBackDesktopCard() > 0, lackRate, isAddWild ? 3 : 4);
		for (int i = 0; i < addNum; i++)
		{
			CardNodeData cardNodeData = spareNodeList[0].clone();
			cardNodeData.initNumBig = -1;
			// Suggestions are drawn without repeats; once they run out, later cards get -1. With a
			// wild, the joker slot takes no suggestion.
			if (suggestedNums.Count > 0)
			{
				if (isAddWild)
				{
					if (i != speToZeroCardShowId)
					{
						int index = MathUtils.randomRange(0, suggestedNums.Count);
						cardNodeData.initNum = suggestedNums[index];
						suggestedNums.remove(index);
					}
				}
				else
				{
					int index2 = MathUtils.randomRange(0, suggestedNums.Count);
					cardNodeData.initNum = suggestedNums[index2];
					suggestedNums.remove(index2);
				}
			}
			else
			{
				cardNodeData.initNum = -1;
			}
			int animIndex = GetSpareStartAnimIndex();
			_cardSceneData.genSpareNodeStartAnimPath2(ref cardNodeData, animIndex);
			cardNodeData.type = ((isAddWild && i == speToZeroCardShowId) ? NodeType.JOKER : NodeType.Number);
			cardNodeData.instanceID = createInstanceID();
			cardNodeData.position = CardNodePosition.Spare;
			CardBaseNode cardBaseNode = createNode(cardNodeData);
			initCard(cardBaseNode, CardNodePosition.Spare);
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
			cardBaseNode.showCardBack(HGameC.card.CardBackPath);
			cardBaseNode.addSpareNodeInit();
			nodes[i] = cardBaseNode;
			if (cardBaseNode is CardNumNode cardNumNode)
			{
				cardNumNode.spareGenFunc = SpareGenFunc.Random;
			}
			cardBaseNode.setSpareStartAnimPos();
		}
		return nodes;
	}

	/// <summary>
	/// The simplest builder: all init numbers are -1, one random slot becomes the joker when
	/// `isAddWild` is set, and number cards use Zero during the tutorial jump and Random otherwise.
	/// </summary>
	public CardBaseNode[] add5CardToSpare0(int addNum, bool isAddWild)
	{
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		CardBaseNode[] nodes = new CardBaseNode[addNum];
		int speToZeroCardShowId = MathUtils.randomRange(0, addNum);
		for (int i = 0; i < addNum; i++)
		{
			CardNodeData cardNodeData = spareNodeList[0].clone();
			cardNodeData.initNumBig = -1;
			cardNodeData.initNum = -1;
			int animIndex = GetSpareStartAnimIndex();
			_cardSceneData.genSpareNodeStartAnimPath2(ref cardNodeData, animIndex);
			cardNodeData.type = ((isAddWild && i == speToZeroCardShowId) ? NodeType.JOKER : NodeType.Number);
			cardNodeData.instanceID = createInstanceID();
			cardNodeData.position = CardNodePosition.Spare;
			CardBaseNode cardBaseNode = createNode(cardNodeData);
			initCard(cardBaseNode, CardNodePosition.Spare);
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
			cardBaseNode.showCardBack(HGameC.card.CardBackPath);
			cardBaseNode.addSpareNodeInit();
			nodes[i] = cardBaseNode;
			if (cardBaseNode is CardNumNode cardNumNode)
			{
				cardNumNode.spareGenFunc = ((!HGameC.tutorial.GetJumpPropAddMore()) ? SpareGenFunc.Random : SpareGenFunc.Zero);
			}
			cardBaseNode.setSpareStartAnimPos();
		}
		return nodes;
	}

	/// <summary>
	/// Adds plain Number cards. With `needAnim`, each card is set to its start-animation pose and
	/// the batch is animated by `moreCardStartAnim`. Otherwise each card from the second on copies
	/// the position of the entry at `Count - 2`. It shifts one `SUB_CARD_SPACE_F` left only when
	/// the hand is unfolded.
	/// </summary>
	public void addMoreCardToSpare(int addNum, bool needAnim = false)
	{
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		CardBaseNode[] nodes = new CardBaseNode[addNum];
		for (int i = 0; i < addNum; i++)
		{
			CardNodeData cardNodeData = spareNodeList[0].clone();
			cardNodeData.initNumBig = -1;
			cardNodeData.initNum = -1;
			int animIndex = GetSpareStartAnimIndex();
			_cardSceneData.genSpareNodeStartAnimPath2(ref cardNodeData, animIndex);
			cardNodeData.type = NodeType.Number;
			cardNodeData.instanceID = createInstanceID();
			cardNodeData.position = CardNodePosition.Spare;
			CardBaseNode cardBaseNode = createNode(cardNodeData);
			initCard(cardBaseNode, CardNodePosition.Spare);
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
			cardBaseNode.showCardBack(HGameC.card.CardBackPath);
			cardBaseNode.addSpareNodeInit();
			nodes[i] = cardBaseNode;
			if (needAnim)
			{
				cardBaseNode.setSpareStartAnimPos();
				continue;
			}
			if (_spareList.Count > 1)
			{
				Vector3 localPosition = _nodeMap.get(_spareList.get(_spareList.Count - 2)).transform.localPosition;
				if (!IsHandCardFold)
				{
					localPosition -= new Vector3(CardResource.SUB_CARD_SPACE_F, 0f);
				}
				cardBaseNode.transform.localPosition = localPosition;
			}
			cardBaseNode.spareEndPos = cardBaseNode.transform.localPosition;
		}
		if (needAnim)
		{
			StartCoroutine(moreCardStartAnim(nodes));
		}
		resetSpareSiblingIndex();
		RecordRestoreInfo(false);
	}

	/// <summary>
	/// Uses the stored template entries from `startIndex` for `count` items without cloning them.
	/// It changes their type and position in place and keeps their existing instance ids. Each card
	/// from the second on is placed exactly on the entry at `Count - 2`, with no spacing.
	/// </summary>
	public void addLastSpareNodeToSpare(int startIndex, int count)
	{
		SList<CardNodeData> spareNodeList = _cardSceneData.getSpareNodeList();
		SList<CardNodeData> sList = new SList<CardNodeData>();
		for (int i = startIndex; i < startIndex + count; i++)
		{
			CardNodeData cardNodeData = spareNodeList[i];
			cardNodeData.type = NodeType.Number;
			cardNodeData.position = CardNodePosition.Spare;
			sList.add(cardNodeData);
			CardBaseNode cardBaseNode = createNode(cardNodeData);
			initCard(cardBaseNode, CardNodePosition.Spare);
			cardBaseNode.refreshCardFront(HGameC.card.RoleSkinFront);
			cardBaseNode.showCardBack(HGameC.card.CardBackPath);
			cardBaseNode.addSpareNodeInit();
			if (_spareList.Count > 1)
			{
				cardBaseNode.transform.localPosition = _nodeMap.get(_spareList[_spareList.Count - 2]).transform.localPosition;
			}
			cardBaseNode.spareEndPos = cardBaseNode.transform.localPosition;
		}
	}

	/// <summary>
	/// Normally the current spare count. A folded hand caps it at `HandCardMaxFoldNum - 1`; for
	/// example, a cap of 3 and 5 cards gives 2.
	/// </summary>
	protected int GetSpareStartAnimIndex()
	{
		int result = _spareList.Count;
		if (IsHandCardFold && _spareList.Count >= HandCardMaxFoldNum)
		{
			result = HandCardMaxFoldNum - 1;
		}
		return result;
	}

	/// <summary>
	/// Order matters here: the scene is paused and clicks are disabled before cards are built, and
	/// `moreCardStartAnim` undoes both afterwards. `isAdd5Wild` is cleared after use, so a wild is
	/// added on one click only.
	/// </summary>
	public void onClickMoreCardBtn(int InAddCardCount)
	{
		_cardRandom.addCardOperateDatas();
		_gameTargetPart.updateAndCheckTarget();
		pause(value: true);
		allclickEnable(false, true);
		add5CardToSpare(InAddCardCount, isAdd5Wild);
		Singleton<AddCardNumPortalActivityManager>.Instance.Log_addN_succeed();
		isAdd5Wild = false;
	}

	/// <summary>
	/// Waits the start delay, then flips and starts each card one spacing apart. After the full
	/// start-animation time it refreshes hints, unpauses, re-enables clicks and checks see-under.
	/// It then applies any pending connect buff, clearing the id to -1. If the hand is empty it
	/// passes the front spare id to `eliminateSpareCard`.
	/// </summary>
	private System.Collections.IEnumerator moreCardStartAnim(CardBaseNode[] spareNodes)
	{
		yield return new WaitForSeconds(CardResource.ADD_CARD_ANIM_START_PLAY_TIME_F);
		WaitForSeconds wait = new WaitForSeconds(CardResource.SPARE_NODE_ANIM_SPACE_TIME_F);
		for (int i = 0; i < spareNodes.Length; i++)
		{
			spareNodes[i].refreshCardBack(HGameC.card.CardBackPath);
			spareNodes[i].playStartAnim();
			yield return wait;
		}
		yield return new WaitForSeconds(CardResource.SPARE_NODE_START_ANIM_TIME_F);
		checkUseToolTips();
		pause(value: false);
		allclickEnable(true, true);
		_gamePropPart.checkSeeUnder();
		if (_addConnectNodeId > 0)
		{
			ExecuteAddConnectBuff(_addConnectNodeId);
			_addConnectNodeId = -1;
		}
		if (_handList.length() == 0 && _spareList.length() > 0)
		{
			eliminateSpareCard(_spareList.get(0));
		}
	}
}

/*
 * Runs the AddConnect buff as a three-step sequence on a StepTool. First it eliminates the first
 * spare card, then it waits 1000 ms, then it launches. The launch asks FindAddConnectNode for one
 * or two desktop cards. With one card, a CardNodeRopeTool pulls that card into the hand through
 * EliminateByRope, and onAddConnectFrame moves the rope handle each frame until
 * OnAddConnectDesktopToHandEnd stops the tracking. With two cards, both are rebuilt as CONNECT
 * nodes that point at each other. Both branches finish in AddConnectNodeEnd, which plays an effect
 * on the last hand card, removes it and re-enables touch.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Spine.Unity;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;

namespace hotfix
{
	public class AddConnectRopePart
	{
		/// <summary>
		/// Set by Init; every other method dereferences it, so Init must run before any buff is
		/// executed.
		/// </summary>
		private CardSceneBase _scene;
		/// <summary>
		/// Exists only while one buff run is in progress; AddConnectNodeEnd completes the last step
		/// and sets it back to null.
		/// </summary>
		private StepTool _addConnectStepTool;
		/// <summary>
		/// Timer key of the pending HandShow pause, or -1 when no pause is pending.
		/// </summary>
		private int _addConnectShowTimeKey = -1;
		/// <summary>
		/// Created only on the single-card path; a new launch or Dispose releases the previous
		/// instance.
		/// </summary>
		private CardNodeRopeTool _cardNodeRopeTool;
		/// <summary>
		/// Result of FindAddConnectNode: at most two instance ids, because every branch adds one id
		/// or a single pair and the pair search stops once two are stored.
		/// </summary>
		private List<int> _addConnectNodeIds = new List<int>();
		private List<int> _tempConnectNodeIds = new List<int>();
		/// <summary>
		/// One record per replaced card, filled by AddConnectChange and read back when the new
		/// connect nodes are placed.
		/// </summary>
		private List<AddConnectNodeData> _addConnectNodeDatas = new List<AddConnectNodeData>();
		private StringBuilder _addConnectSB = new StringBuilder();
		/// <summary>
		/// Instance id that the rope handle follows in onAddConnectFrame; a value of 0 or below
		/// means nothing is being tracked.
		/// </summary>
		private int _tempLeftConnectId = -1;

		public void Init()
		{
			_scene = HGameC.card.GetCardSceneBase();
		}

		public void Dispose()
		{
			if (_cardNodeRopeTool != null)
			{
				_cardNodeRopeTool.Dispose();
				_cardNodeRopeTool = null;
			}
		}

		/// <summary>
		/// Entry point for a card carrying the AddConnect buff; the buff is removed before anything
		/// else is scheduled.
		/// </summary>
		public void ExecuteAddConnectBuff(int instanceId)
		{
			CardBaseNode cardBaseNode = _scene.getCardNode(instanceId);
			cardBaseNode.removeBuff(BuffType.AddConnect);

			// Touch stays off for the whole sequence and is turned back on only by the delayed
			// call in AddConnectNodeEnd.
			GUIControl.setTouchEnabled(false, 30000);
			// Each handler below signals its end by calling completeStep with its own step id, and
			// checkStep starts the chain from the first registered step.
			_addConnectStepTool = new StepTool();
			_addConnectStepTool.addStep((int)AddConnectStep.TurnSpareToHand, () =>
			{
				OnAddConnectTurnToHand(cardBaseNode);
			});
			_addConnectStepTool.addNext((int)AddConnectStep.HandShow, () =>
			{
				OnAddConnectHandShow(cardBaseNode);
			});
			_addConnectStepTool.addNext((int)AddConnectStep.Launch, () =>
			{
				OnAddConnectLaunch(cardBaseNode);
			});
			_addConnectStepTool.checkStep();
		}

		/// <summary>
		/// Declared in the same order the steps are registered in ExecuteAddConnectBuff.
		/// </summary>
		private enum AddConnectStep
		{
			TurnSpareToHand,
			HandShow,
			Launch,
		}

		/// <summary>
		/// IsFront becomes true in AddConnectChange when the replaced card was face up, so the
		/// launch can turn the new node face up without animation.
		/// </summary>
		private class AddConnectNodeData
		{
			public int InstanceId;
			public bool IsFront;
		}

		private void OnAddConnectTurnToHand(CardBaseNode source)
		{
			// Always takes the spare at index 0; the callback advances the sequence only after the
			// elimination animation reports completion.
			_scene.eliminateSpareCard(_scene.SpareList.get(0), false, false, true, () =>
			{
				_addConnectStepTool.completeStep((int)AddConnectStep.TurnSpareToHand);
			});
		}

		private void OnAddConnectHandShow(CardBaseNode source)
		{
			// Cancels any earlier pause first, so only one timer can complete HandShow.
			if (_addConnectShowTimeKey > 0)
			{
				TimeDriver.instance.clearTimeOut(_addConnectShowTimeKey);
				_addConnectShowTimeKey = -1;
			}
			_addConnectShowTimeKey = TimeDriver.instance.setTimeOut(() =>
			{
				_addConnectStepTool.completeStep((int)AddConnectStep.HandShow);
				_addConnectShowTimeKey = -1;
			}, 1000);
		}

		private void OnAddConnectLaunch(CardBaseNode source)
		{
			_addConnectNodeIds.Clear();
			FindAddConnectNode();
			// No candidate: an error is logged with the level number and the sequence ends without
			// a rope.
			if (_addConnectNodeIds.Count < 1)
			{
				Ctrl.errorLog("@程序看看，绳子没找到可以连接的牌, level is " + _scene.getGMapLevelConfig().level.ToString());
				AddConnectNodeEnd();
				return;
			}

			if (_addConnectNodeIds.Count < 2)
			{
				// Single-card path: the rope is anchored at the card, and when the desktop-to-hand
				// move finishes the card is eliminated through EliminateByRope.
				int tempId = _addConnectNodeIds[0];
				_cardNodeRopeTool?.Dispose();
				_cardNodeRopeTool = new CardNodeRopeTool();
				_cardNodeRopeTool.InitConnectInfo();
				_cardNodeRopeTool.InitConnect(true);
				_cardNodeRopeTool.SetRawSiblingIndex(-1);
				_cardNodeRopeTool.SetLeftHandlerPosition(tempId);
				_cardNodeRopeTool.SetRawObjActive(true);
				_cardNodeRopeTool.DesktopToHandMove(() =>
				{
					EliminateByRope(tempId, false);
				});
			}
			else
			{
				// Two-card path: both cards are replaced first, because AddConnectChange registers
				// a CardNumConnectNode under the same instance id, and the casts below rely on
				// that.
				_addConnectNodeDatas.Clear();
				for (int i = 0; i < 2; i++)
				{
					_addConnectNodeDatas.Add(new AddConnectNodeData()
					{
						InstanceId = _addConnectNodeIds[i],
						IsFront = false,
					});
					AddConnectChange(_addConnectNodeDatas[i]);
				}

				for (int i = 0; i < 2; i++)
				{
					CardNumConnectNode cardNumNode = (CardNumConnectNode)_scene.getCardNode(_addConnectNodeIds[i]);
					int targetInstanceId;
					if (i == 0)
					{
						targetInstanceId = _addConnectNodeIds[1];
					}
					else
					{
						targetInstanceId = _addConnectNodeIds[0];
					}
					// Each node is linked to the other id: node 0 gets id 1 and node 1 gets id 0.
					cardNumNode.InitAnotherNode(targetInstanceId);
					cardNumNode.InitConnectInfo();
					cardNumNode.InitConnect(false);
				}

				// The desktop levels are refreshed after both links exist and before each node's
				// sibling order and position are refreshed.
				_scene.RefreshDesktopLevel();

				for (int i = 0; i < 2; i++)
				{
					AddConnectNodeData nodeData = _addConnectNodeDatas[i];
					CardNumConnectNode cardNumNode = (CardNumConnectNode)_scene.getCardNode(nodeData.InstanceId); 
					// A card that was face up before replacement is shown face up again, and its
					// drop function is reopened when one is set.
					if (nodeData.IsFront)
					{
						cardNumNode.TurnBackToFrontNoAni();
						if (cardNumNode.DropFunctionId > 0)
						{
							cardNumNode.onOpenCollect(cardNumNode.DropFunctionId);
						}
					}
					cardNumNode.refreshUpSiblingIndex();
					cardNumNode.HandToDesktopMove(true);
					cardNumNode.SetRawObjActive(true);
					cardNumNode.recordRestoreInfo(true, false);
				}
				// After the two moves, every connect node on the desktop refreshes its rope
				// sibling index, because the new nodes changed the order.
				_scene.DesktopSets.forEach((int tempInstanceId) =>
				{
					CardNumConnectNode cardNumNode = _scene.getCardNode(tempInstanceId) as CardNumConnectNode;
					if (cardNumNode != null)
					{
						cardNumNode.refreshRawSiblingIndex();
					}
				});
			}
			AddConnectNodeEnd();
		}

		private void AddConnectNodeEnd()
		{
			// The effect chain starts asynchronously. The step is completed and the step tool
			// cleared right away, and touch returns 1000 ms later whether or not the effect has
			// finished.
			EliminateAddConnectNode();
			_addConnectStepTool.completeStep((int)AddConnectStep.Launch);
			_addConnectStepTool = null;
			TimeDriver.instance.setTimeOut(() =>
			{
				GUIControl.setTouchEnabled(true, 30000);
			}, 1000);
		}

		/// <summary>
		/// Swaps a number card for a CONNECT node under the same instance id. The cloned data
		/// shares the original's upNodes and bottomNodes sets, so cover relations carry over to the
		/// new node.
		/// </summary>
		private void AddConnectChange(AddConnectNodeData addConnectNodeData)
		{
			GMainC.audio.playSoundByID(AudioType.CARD_LINBO, true);
			int instanceId = addConnectNodeData.InstanceId;
			CardNumNode cardNumNode = (CardNumNode)_scene.getCardNode(instanceId);
			CardNodeData tempNode = cardNumNode.nodeData.clone();
			tempNode.instanceID = instanceId;
			tempNode.type = NodeType.CONNECT;
			CardNumConnectNode newConnectNode = (CardNumConnectNode)_scene.createNode(tempNode);
			newConnectNode.showCardBack(HGameC.card.CardBackPath);
			// Putting the new node in NodeMap under the old id makes later getCardNode calls for
			// that id return the new node.
			_scene.NodeMap.put(newConnectNode.instanceID, newConnectNode);
			_scene.addCard(newConnectNode, CardNodePosition.Destop, -1);
			newConnectNode.refreshCardFront(HGameC.card.RoleSkinFront);
			newConnectNode.setFinalPos(cardNumNode);
			newConnectNode.resetRotateRotation();
			newConnectNode.changeDeskToHandAim();
			newConnectNode.DropFunctionId = cardNumNode.DropFunctionId;
			// The new node takes the original's sibling index, which pushes the original up by
			// one. The original is then moved last and disposed.
			newConnectNode.transform.SetSiblingIndex(cardNumNode.transform.GetSiblingIndex());
			if (cardNumNode.isFront())
			{
				addConnectNodeData.IsFront = true;
				tempNode.initNum = cardNumNode.originalNum;
			}
			cardNumNode.transform.SetAsLastSibling();
			cardNumNode.dispose();
		}

		private void EliminateAddConnectNode()
		{
			// Pops the last hand entry. If the hand is empty, tempId stays 0 and node 0 is looked
			// up.
			int tempId = 0;
			if (_scene.HandList.Count > 0)
			{
				tempId = _scene.HandList.get(_scene.HandList.Count - 1);
				_scene.HandList.remove(_scene.HandList.Count - 1);
			}
			CardBaseNode targetNode = _scene.getCardNode(tempId);
			LoadControl.loadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S, () =>
			{
				GameObject _bowAndArrowObj = LoadControl.getAsset(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
				SkeletonGraphic _bowAndArrowSkeleton = _bowAndArrowObj.GetComponent<SkeletonGraphic>();
				_bowAndArrowObj.transform.SetParent(targetNode.GetAnimRootTransform());
				_bowAndArrowObj.transform.localScale = Vector3.one;
				_bowAndArrowObj.transform.localRotation = Quaternion.identity;
				// This name marks the skeleton object so that the loop below can hide every other
				// child of the animation root while keeping it.
				_bowAndArrowObj.name = ConstData.BOWANDARROWROOTNAME;
				LoadControl.loadOne(ConstData.lazhupaitexiaoSpinePath, () =>
				{
					Transform animRootTransform = targetNode.GetAnimRootTransform();
					for (int i = 0; i < animRootTransform.childCount; i++)
					{
						Transform child = animRootTransform.GetChild(i);
						if (!child.name.Equals(ConstData.BOWANDARROWROOTNAME))
						{
							child.gameObject.SetActive(false);
						}
					}

					targetNode.setShadowEnable(false);
					targetNode.GetBuffTransform().gameObject.SetActive(false);

					_bowAndArrowSkeleton.skeletonDataAsset = LoadControl.getResource(ConstData.lazhupaitexiaoSpinePath) as SkeletonDataAsset;
					_bowAndArrowSkeleton.Initialize(false);
					_bowAndArrowSkeleton.transform.localPosition = new Vector3(0, 0, 0);

					// After LAZHUPAI_EFFECT_START_TIME, the impact effect is loaded under the same
					// parent, 80 units below it.
					TimeDriver.instance.setTimeOut(() =>
					{
						LoadControl.loadOne(CardResource.lazhupaitexiaoPath, () =>
						{
							var _bowAndArrowImpactObj = LoadControl.getAsset(CardResource.lazhupaitexiaoPath);
							GGameUtils.setCusParent(_bowAndArrowImpactObj.transform, _bowAndArrowObj.transform.parent);
							_bowAndArrowImpactObj.transform.localPosition = new Vector3(0, -80, 0);
						}, -1);
					}, ConstData.LAZHUPAI_EFFECT_START_TIME);

					GMainC.audio.playSoundByID(AudioType.CARD_LAZHUPAI, true);
					// The animation plays once on track 0. When it completes, both loaded
					// resources are unloaded, the hand card is removed from the scene and the
					// pending operation is cleared.
					_bowAndArrowSkeleton.AnimationState.SetAnimation(0, "xiaoshi", false).Complete += delegate (Spine.TrackEntry entry)
					{
						LoadControl.unloadOne(ConstData.lazhupaitexiaoSpinePath);
						LoadControl.unloadOne(CardResource.lazhupaitexiaoPath);
						_scene.removeOneHandCard(tempId);
						_scene.clearOperate();
					};
				}, -1);
			}, -1);
		}

		/// <summary>
		/// Clears the operation data for an AddConnect operation and starts the rope tracking for
		/// this card. An UBER_MIRROR card copies the top hand card instead of being eliminated.
		/// After 800 ms the tracking stops.
		/// </summary>
		public void EliminateByRope(int instanceId, bool initiative)
		{
			var util = _scene.getCardCardDataUtil();
			var opData = new GameLevelOperationData();
			opData.type = (int)CardOperationType.AddConnect;
			opData.args = new int[] { (int)CardOperationSTATE.AddConnect, 0 };
			util.clearOperateData(opData);
			_tempLeftConnectId = instanceId;
			if (_scene.getCardNode(instanceId).nodeType == NodeType.UBER_MIRROR)
			{
				_scene.MirrorCardCopyTopHandCard(instanceId);
			}
			else
			{
				_scene.eliminateDesktopCard(instanceId);
			}
			TimeDriver.instance.setTimeOut(() =>
			{
				OnAddConnectDesktopToHandEnd(instanceId);
			}, 800);
		}

		/// <summary>
		/// Runs every frame. It uses _cardNodeRopeTool whenever a card is tracked, and only the
		/// single-card path sets tracking while the tool exists.
		/// </summary>
		public void onAddConnectFrame(int delay)
		{
			if (_tempLeftConnectId <= 0)
			{
				return;
			}
			CardBaseNode cardBaseNode = _scene.getCardNode(_tempLeftConnectId);
			Vector3 cardPos = cardBaseNode.getNodeBottom();
			// Moves the rope handle to the bottom point of the tracked card.
			_cardNodeRopeTool.moveHandlePos(cardPos, true, cardBaseNode.cardPosition);
		}

		public void OnAddConnectDesktopToHandEnd(int instanceId)
		{
			// Acts only when the id matches, so a timeout left over from an earlier card does
			// nothing.
			if (_tempLeftConnectId == instanceId)
			{
				_tempLeftConnectId = -1;
				_cardNodeRopeTool.SetRawObjActive(false);
			}
		}

		/// <summary>
		/// These types are excluded as candidates, and a card with one of them above it is also
		/// excluded in the three-or-more branch.
		/// </summary>
		private NodeType[] _invalidNodeTypes = { NodeType.CONNECT, NodeType.RANDOM_MIRROR };

		private List<int> _tempTopConnectNodeIds = new List<int>();
		private List<int> _tempAddConnectNodeIds = new List<int>();
		private bool CheckInvalidNodeType(NodeType selfType)
		{
			bool isInvalid = false;
			for (int i = 0; i < _invalidNodeTypes.Length; i++)
			{
				if (selfType == _invalidNodeTypes[i])
				{
					isInvalid = true;
					break;
				}
			}

			return isInvalid;
		}
		/// <summary>
		/// First it collects the fallback pool: top desktop cards that pass isUpLocker, are not of
		/// an excluded type and are not the spider card. Every fallback reads index 0 of that pool,
		/// so the pool must not be empty when a fallback is taken.
		/// </summary>
		private void FindAddConnectNode()
		{
			_tempTopConnectNodeIds.Clear();
			_addConnectNodeIds.Clear();
			_tempAddConnectNodeIds.Clear();
			_scene.DesktopSets.forEach((int instanceID) =>
			{
				CardBaseNode cardBaseNode = _scene.getCardNode(instanceID);
				if (cardBaseNode != null && cardBaseNode.isTop() && cardBaseNode.isUpLocker() && !CheckInvalidNodeType(cardBaseNode.nodeType)
					&& cardBaseNode.instanceID != _scene.SpiderInstanceId)
				{
					_tempTopConnectNodeIds.Add(cardBaseNode.instanceID);
				}
			});

			// 桌面只剩最后两张最优先出主绳子，其次出数字牌或者正逆牌
			if (_scene.DesktopSets.Count < 2)
			{
				_addConnectNodeIds.Add(_tempTopConnectNodeIds[0]);
				return;
			}
			else if (_scene.DesktopSets.Count == 2)
			{
				// Exactly two desktop cards: it prefers top, buff-free, plain DESTOP number cards.
				// With none it uses the fallback, with one it uses that card, and with two it uses
				// both.
				_scene.DesktopSets.forEach((int instanceID) =>
				{
					CardBaseNode cardBaseNode = _scene.getCardNode(instanceID);
					if (cardBaseNode != null)
					{
						CardNumNode cardNumNode = cardBaseNode as CardNumNode;
						if (cardNumNode != null && cardBaseNode.isTop() && cardBaseNode.nodeType == NodeType.DESTOP
							&& cardBaseNode.getBuffCount() == 0)
						{
							_tempAddConnectNodeIds.Add(cardNumNode.instanceID);
						}
					}
				});
				if (_tempAddConnectNodeIds.Count == 0)
				{
					_addConnectNodeIds.Add(_tempTopConnectNodeIds[0]);
				}
				else if (_tempAddConnectNodeIds.Count == 1)
				{
					_addConnectNodeIds.Add(_tempAddConnectNodeIds[0]);
				}
				else
				{
					_addConnectNodeIds.Add(_tempAddConnectNodeIds[0]);
					_addConnectNodeIds.Add(_tempAddConnectNodeIds[1]);
				}
				return;
			}

			_tempConnectNodeIds.Clear();
			_tempAddConnectNodeIds.Clear();
			// Three or more desktop cards: the candidates are buff-free, plain DESTOP number cards
			// with no excluded type above them.
			_scene.DesktopSets.forEach((int instanceID) =>
			{
				CardBaseNode cardBaseNode = _scene.getCardNode(instanceID);
				if (cardBaseNode != null)
				{
					CardNumNode cardNumNode = cardBaseNode as CardNumNode;
					if (cardNumNode != null && cardBaseNode.nodeType == NodeType.DESTOP
						&& cardBaseNode.getBuffCount() == 0 && !cardBaseNode.isUpByNodeType(_invalidNodeTypes))
					{
						_tempConnectNodeIds.Add(cardNumNode.instanceID);
					}
				}
			});

			if (_tempConnectNodeIds.Count == 0)
			{
				_addConnectNodeIds.Add(_tempTopConnectNodeIds[0]);
				return;
			}

			// 1，筛选出删除顺子
			// 2，筛选出顶层的数字牌
			// 3，筛选出顶层剩余未删除的数字牌角标最大的两张【创建绳子添加两张牌】，特殊：角标最大的正好是3删除的牌，则生成一张绳子
			for (int i = 0; i < _tempConnectNodeIds.Count; ++i)
			{
				CardBaseNode cardBaseNode = _scene.getCardNode(_tempConnectNodeIds[i]);
				if (cardBaseNode != null && cardBaseNode.isTop())
				{
					_tempAddConnectNodeIds.Add(cardBaseNode.instanceID);
				}
			}

			// 找到顶层可绳子连接牌后判断是否为顺子
			if (_tempAddConnectNodeIds.Count > 2)
			{
				// More than two top candidates: CheckIsPassage picks the pair from them.
				CheckIsPassage(_tempAddConnectNodeIds);
				return;
			}

			if (_tempAddConnectNodeIds.Count == 2)
			{
				_addConnectNodeIds.Add(_tempAddConnectNodeIds[0]);
				_addConnectNodeIds.Add(_tempAddConnectNodeIds[1]);
				return;
			}

			// 优先筛选其他牌不压的牌，如果没有找到，则直接取两张最顶层牌，可能会压其他牌
			for (int i = 0; i < _tempConnectNodeIds.Count; ++i)
			{
				int tempId = _tempConnectNodeIds[i];
				CardBaseNode cardBaseNode = _scene.getCardNode(tempId);
				// Zero or one top candidate: UpLevel is cached on each candidate first, so the
				// sort comparator can read it.
				cardBaseNode.UpLevel = cardBaseNode.CheckUpLevel();
			}
			_tempConnectNodeIds.Sort(OnUpLevelSort);

			// The single top candidate, if there is one, is left out of the pair search and kept
			// only as a fallback.
			int topId = -1;
			if (_tempAddConnectNodeIds.Count > 0)
			{
				topId = _tempAddConnectNodeIds[0];
				_tempAddConnectNodeIds.Clear();
			}

			// Takes the first pair i<j in sorted order where neither card reaches the other
			// through upNodes or bottomNodes. Example: sorted [A,B,C] with topId B gives A paired
			// with C, if C and A have no cover link.
			for (int i = 0; i < _tempConnectNodeIds.Count - 1; ++i)
			{
				int leftConnectNodeId = _tempConnectNodeIds[i];
				if (leftConnectNodeId == topId)
				{
					continue;
				}

				if (_addConnectNodeIds.Count >= 2)
				{
					break;
				}

				for (int j = i + 1; j < _tempConnectNodeIds.Count; ++j)
				{
					int rightConnectNodeId = _tempConnectNodeIds[j];
					if (rightConnectNodeId == topId || rightConnectNodeId == leftConnectNodeId)
					{
						continue;
					}
					if (_addConnectNodeIds.Count >= 2)
					{
						break;
					}
					if (CheckCardIsCover(rightConnectNodeId, true, leftConnectNodeId) == false && CheckCardIsCover(rightConnectNodeId, false, leftConnectNodeId) == false)
					{
						_addConnectNodeIds.Add(leftConnectNodeId);
						_addConnectNodeIds.Add(rightConnectNodeId);
					}
				}
			}
			// When no pair is found, it falls back to the top candidate, or to the first entry of
			// the fallback pool when there is no top candidate.
			if (_addConnectNodeIds.Count == 0)
			{
				if (topId > 0)
				{
					_addConnectNodeIds.Add(topId);
				}
				else
				{
					_addConnectNodeIds.Add(_tempTopConnectNodeIds[0]);
				}
			}
		}

		/// <summary>
		/// Sorts by ascending UpLevel. On a tie, the higher sibling index comes first. Example:
		/// UpLevel 1 comes before 2, and with equal levels sibling 8 comes before sibling 5. Every
		/// candidate passed the CardNumNode check, so the casts hold.
		/// </summary>
		private int OnUpLevelSort(int x, int y)
		{
			CardNumNode cardNumNodeX = (CardNumNode)_scene.getCardNode(x);
			CardNumNode cardNumNodeY = (CardNumNode)_scene.getCardNode(y);
			if (cardNumNodeX.UpLevel != cardNumNodeY.UpLevel)
			{
				return cardNumNodeX.UpLevel.CompareTo(cardNumNodeY.UpLevel);
			}
			else
			{
				return cardNumNodeY.transform.GetSiblingIndex().CompareTo(cardNumNodeX.transform.GetSiblingIndex());
			}
		}

		/// <summary>
		/// 检查顺子，并放入创建绳子的牌结果集
		/// </summary>
		private bool CheckIsPassage(List<int> ids)
		{
			// Sorts the caller's list in place by rank originalNum % 13 + 1, which runs from 1 to
			// 13. For example, 14 gives 2 and 12 gives 13.
			ids.Sort((int x, int y) =>
			{
				CardNumNode cardNumNodeX = (CardNumNode)_scene.getCardNode(x);
				CardNumNode cardNumNodeY = (CardNumNode)_scene.getCardNode(y);
				int FX = cardNumNodeX.originalNum % 13 + 1;
				int FY = cardNumNodeY.originalNum % 13 + 1;
				return FX.CompareTo(FY);
			});

			bool _isPassage = true;
			int passageIndex = 0;
			// Walks the neighbouring pairs. If matchClear holds for every pair, the first two ids
			// are chosen. Otherwise the first failing pair is chosen: with ranks 3, 4, 9, if only
			// 4 and 9 fail, the ids at indexes 1 and 2 are chosen.
			for (int i = 0; i < ids.Count - 1; i++)
			{
				CardNumNode leftNode = (CardNumNode)_scene.getCardNode(ids[i]);
				CardNumNode rightNode = (CardNumNode)_scene.getCardNode(ids[i + 1]);
				if (leftNode.matchClear(rightNode) == false)
				{
					passageIndex = i;
					_isPassage = false;
					break;
				}
			}

			if (_isPassage)
			{
				_addConnectNodeIds.Add(ids[0]);
				_addConnectNodeIds.Add(ids[1]);
			}
			else
			{
				_addConnectNodeIds.Add(ids[passageIndex]);
				_addConnectNodeIds.Add(ids[passageIndex + 1]);
			}

			return _isPassage;
		}

		/// <summary>
		/// Returns true when id2 is in id1's upNodes (isUp) or bottomNodes. It also follows the
		/// chain recursively through linked cards that are not top. Keys equal to 0 are skipped.
		/// </summary>
		private bool CheckCardIsCover(int id1, bool isUp, int id2)
		{
			CardBaseNode cardBaseNode = _scene.getCardNode(id1);
			IntSet tempSet = isUp ? cardBaseNode.nodeData.upNodes : cardBaseNode.nodeData.bottomNodes;
			if (tempSet.contains(id2))
			{
				return true;
			}

			int[] keys = tempSet.getKeys();
			for (int i = 0; i < keys.Length; ++i)
			{
				int tempId = keys[i];
				if (tempId != 0)
				{
					cardBaseNode = _scene.getCardNode(tempId);
					if (!cardBaseNode.isTop() && CheckCardIsCover(tempId, isUp, id2))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}

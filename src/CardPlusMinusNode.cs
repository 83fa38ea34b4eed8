/*
 * A card whose number steps up (plus) or down (minus) on each step, unless buff 9, a chain, holds
 * it. doInit picks a spine prop and an effect prefab for the card type, and the effect loads
 * asynchronously. Turning face up plays the first clip and, under buff 9, loads or shows a chain
 * skeleton. doOnStep and doOnStepBack apply the change in opposite directions. They skip it when
 * the card is chained now or was chained when it last went face down, and they skip one step after
 * a chain break flagged by _hasChainLink2. Eliminating a chained card clears the chain operation
 * and buff instead of playing the elimination clip.
 */
using System;
using hotfix;
using ShineEngine;
using Spine.Unity;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;

/// <summary>
/// 加减牌
/// </summary>
public class CardPlusMinusNode : CardNumNode
{
	/// <summary>
	/// The values line up with the clip indices passed to playSpineAnim: 0 on face-up, 1 on a step,
	/// 2 on elimination. -1 hides the skeleton.
	/// </summary>
	public enum PlusMinusAnim
	{
		None = -1,
		Appear,
		Run,
		Eliminate
	}

	private GameObject effObj;

	/// <summary>
	/// Set when a chain breaks while the hand holds exactly one card, and consumed by the next step
	/// or step-back, which then skips its change once.
	/// </summary>
	private bool _hasChainLink2;

	private float _chainLinkOffY;

	private SkeletonGraphic _chainLinkSkele;

	private string effectPath;

	/// <summary>
	/// Buff ID the card had when it last went face down, or -1. It keeps the number from changing
	/// on the step that follows a chained face-down.
	/// </summary>
	private int _lastFrontBuffID = -1;

	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="nodeData">牌的数据</param>
	public override void doInit(NodeData nodeData)
	{
		base.doInit(nodeData);
		// The minus path uses this default effect. The plus path replaces it below.
		effectPath = "uiEffect/effct/chilunpai_up.prefab";
		if (nodeType == NodeType.plus)
		{
			effectPath = "uiEffect/effct/chilunpai_down.prefab";
			_cardPropData = new CardPropData(_animRootTransform, CardResource.PLUS_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.PLUS_OR_MINUS_CARD_SKELETON_PATH_S);
		}
		else
		{
			_cardPropData = new CardPropData(_animRootTransform, CardResource.MINUS_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.PLUS_OR_MINUS_CARD_SKELETON_PATH_S);
		}
		// effObj is assigned only when this load completes, so code that touches it checks for
		// null first.
		LoadControl.loadOne(effectPath, delegate
		{
			effObj = LoadControl.getAsset(effectPath);
			GGameUtils.setCustomParent(effObj.transform, _cardPropData.propTrans, moveDefaultPos: false);
			effObj.SetActive(false);
		});
	}

	/// <summary>
	/// 释放
	/// </summary>
	public override void dispose()
	{
		base.dispose();
		if (effObj != null)
		{
			// Unloads the effect only if it was created, pairing with the loadOne in doInit.
			LoadControl.unloadOne(effectPath);
			UnityEngine.Object.Destroy(effObj);
			effObj = null;
		}
		if (_chainLinkSkele != null)
		{
			// Releases both chain loads made in turnBackToFrontMedian.
			LoadControl.unloadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
			LoadControl.unloadOne(ConstData.suolianpaiSpinePath);
			UnityEngine.Object.Destroy(_chainLinkSkele.gameObject);
			_chainLinkSkele = null;
		}
	}

	protected override void turnBackToFrontMedian()
	{
		base.turnBackToFrontMedian();
		// Cleared because the card is face up again and no earlier chain state should block its
		// steps.
		_lastFrontBuffID = -1;
		_cardPropData.playSpineAnim(0);
		_cardPropData.propGameObj.SetActive(true);
		if (!hasBuff(9))
		{
			return;
		}
		// The chain skeleton is created on first use, through two nested loads: the skeleton
		// prefab, then the chain spine data. Its Y offset is flipped for plus cards.
		if (_chainLinkSkele == null)
		{
			LoadControl.loadOne(CardResource.CARD_SKELETONGRAPHIC_PATH_S, delegate
			{
				GameObject asset = LoadControl.getAsset(CardResource.CARD_SKELETONGRAPHIC_PATH_S);
				_chainLinkSkele = asset.GetComponent<SkeletonGraphic>();
				asset.transform.SetParent(_cardPropData.propTrans);
				asset.transform.localScale = Vector3.one;
				asset.transform.localRotation = Quaternion.identity;
				asset.name = "chainLink";
				LoadControl.loadOne(ConstData.suolianpaiSpinePath, delegate
				{
					_chainLinkSkele.skeletonDataAsset = LoadControl.getResource(ConstData.suolianpaiSpinePath) as SkeletonDataAsset;
					_chainLinkSkele.Initialize(overwrite: false);
					_chainLinkSkele.AnimationState.SetAnimation(0, "idle", loop: true);
					_chainLinkSkele.transform.localPosition = new Vector3(0f, (nodeType == NodeType.minus) ? _chainLinkOffY : (0f - _chainLinkOffY), 0f);
				});
			});
		}
		else
		{
			// AnimationState can still be null if the inner spine-data load has not finished.
			if (_chainLinkSkele.AnimationState != null)
			{
				_chainLinkSkele.AnimationState.SetAnimation(0, "idle", loop: true);
			}
			_chainLinkSkele.gameObject.SetActive(true);
		}
	}

	protected override void turnFrontToBackFinished()
	{
		base.turnFrontToBackFinished();
		_cardPropData.propGameObj.SetActive(false);
		if (hasBuff(9) && _chainLinkSkele != null)
		{
			_chainLinkSkele.gameObject.SetActive(false);
		}
	}

	public override void turnFrontToBack(Action inMedAction = null, Action completeAction = null)
	{
		// Records the buff before the base flip so the step triggered below sees the chain state
		// from before the flip.
		if (hasBuff(_baseNodeData.buffID))
		{
			_lastFrontBuffID = _baseNodeData.buffID;
		}
		else
		{
			_lastFrontBuffID = -1;
		}
		base.turnFrontToBack(inMedAction, completeAction);
		_cardPropData.propGameObj.SetActive(false);
		// Turning face down counts as a step, so it runs doOnStep directly.
		doOnStep();
	}

	protected override void moveDesktopToHandEnd()
	{
		base.moveDesktopToHandEnd();
		_cardPropData.propGameObj.SetActive(false);
	}

	protected override void doOnStep()
	{
		base.doOnStep();
		// Make-trouble flips never change the number.
		if (IsExecuteMakeTrouble)
		{
			return;
		}
		initPlusMinusChangeContent();
		// The change runs only if there was no chain at the last face-down and there is none now.
		if (_lastFrontBuffID != 9 && !hasBuff(9))
		{
			if (_hasChainLink2)
			{
				_hasChainLink2 = false;
				return;
			}
			if (null != effObj)
			{
				effObj.SetActive(false);
				// Toggling the effect off and then on restarts it from the beginning.
				effObj.SetActive(true);
			}
			if (nodeType == NodeType.plus)
			{
				plusMinusChangeExecuteAction(true);
			}
			else if (nodeType == NodeType.minus)
			{
				plusMinusChangeExecuteAction(false);
			}
			playSpineAnim(1);
		}
	}

	public override void doOnStepTester(int visibleIndex)
	{
		if (hasBuff(9))
		{
			_cardTestCase.print("数字变动,锁链不变" + instanceID);
			return;
		}
		// Keeps the rank from before the change so the log can show old -> new.
		int showNum = base.showNum;
		int realOriginalNum = 0;
		if (nodeType == NodeType.plus)
		{
			realOriginalNum = getRealOriginalNum(originalNum, 1);
		}
		else
		{
			realOriginalNum = getRealOriginalNum(originalNum, -1);
		}
		_originalNum = realOriginalNum;
		_cardTestCase.print("数字变动," + instanceID + ":" + showNum + "->" + base.showNum);
	}

	protected override void doOnStepBack()
	{
		base.doOnStepBack();
		if (IsExecuteMakeTrouble)
		{
			return;
		}
		initPlusMinusChangeContent();
		if (_lastFrontBuffID != 9 && !hasBuff(9))
		{
			if (_hasChainLink2)
			{
				_hasChainLink2 = false;
				return;
			}
			if (nodeType == NodeType.plus)
			{
				plusMinusChangeExecuteAction(false);
			}
			else if (nodeType == NodeType.minus)
			{
				plusMinusChangeExecuteAction(true);
			}
			playSpineAnim(1);
		}
	}

	public override int getNextOriginalNum()
	{
		if (hasBuff(9))
		{
			return base.getNextOriginalNum();
		}
		// Without a chain, this predicts the number after one step: +1 for plus, -1 for minus.
		return getRealOriginalNum(originalNum, (nodeType != NodeType.minus) ? 1 : (-1));
	}

	protected override void doEliminateOnce()
	{
		base.doEliminateOnce();
		if (hasBuff(9))
		{
			CardCardDataUtil cardCardDataUtil = _scene.getCardCardDataUtil();
			GameLevelOperationData gameLevelOperationData = new GameLevelOperationData();
			// Builds an operation of type 3 with args 81, 0 and hands it to clearOperateData, and
			// only then removes buff 9.
			gameLevelOperationData.type = 3;
			gameLevelOperationData.args = new int[2]
			{
				81,
				0
			};
			cardCardDataUtil.clearOperateData(gameLevelOperationData);
			removeBuff(9);
			// If exactly one card is in the hand when the chain breaks, the next step is
			// suppressed once.
			if (_scene.GetHandListCount() == 1)
			{
				_hasChainLink2 = true;
			}
			if (_chainLinkSkele != null && _chainLinkSkele.AnimationState != null)
			{
				_chainLinkSkele.AnimationState.SetAnimation(0, "open", false);
			}
		}
		else
		{
			playSpineAnim(2);
		}
	}

	protected override bool canRemove2()
	{
		return !hasBuff(9);
	}

	public override bool canBeDeepEliminate()
	{
		return true;
	}

	protected override void moveHandToDesktopFinished()
	{
		base.moveHandToDesktopFinished();
		_cardPropData.propGameObj.SetActive(true);
		playSpineAnim(0);
	}

	public override bool matchClear(CardNumber cardNumber)
	{
		int nextNum = getRealOriginalNum(originalNum, 1);
		if (nodeType == NodeType.minus)
		{
			nextNum = getRealOriginalNum(originalNum, -1);
		}
		// Compares against the rank the card will show after its next step. For example, a plus
		// card whose next number is 25 gives 25 % 13 + 1 = 13, which matches a showNum of 1
		// through the gap of 12.
		int rankGap = Mathf.Abs(nextNum % 13 + 1 - cardNumber.showNum);
		if (rankGap != 1)
		{
			return rankGap == 12;
		}
		return true;
	}

	protected override int[] makeOperationArgs()
	{
		// The first element is an item ID derived from the node type, so plus and minus cards
		// produce different codes.
		return new int[3]
		{
			GGameLevelItemConfig.getIDByTypeParam(2, (short)nodeType),
			1,
			GGameLevelItemConfig.getIDByTypeParam(1, originalNum)
		};
	}

	/// <summary>
	/// 播放翻转中间动画
	/// </summary>
	/// <param name="inMedAction">中间的执行action</param>
	/// <param name="completeAction">结束时候的执行action</param>
	public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		base.restoreTurnBackToFront(inMedAction, completeAction);
	}

	public override void restoreCheckBuff()
	{
		CardRestoreNodeData recordNodeData = HGameC.cardRestore.GetRecordNodeData(instanceID);
		// If no buff record was saved for this card, it keeps its current buffs.
		if (recordNodeData.HasBuff == null)
		{
			return;
		}
		// If the saved state has no chain, the chain is removed and hidden and firstAddBuff is
		// reset before the base restore runs.
		if (!recordNodeData.HasBuff.ContainsKey(9))
		{
			removeBuff(9);
			if (_chainLinkSkele != null)
			{
				_chainLinkSkele.gameObject.SetActive(false);
			}
			firstAddBuff = false;
		}
		base.restoreCheckBuff();
	}

	public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
	{
		base.restoreToHand(inMedAction, completeAction);
		_cardPropData.propGameObj.SetActive(true);
		// A card restored to the hand loses its chain, but its prop overlay stays visible.
		if (_nodeData.buffID == 9)
		{
			removeBuff(9);
			if (_chainLinkSkele != null)
			{
				_chainLinkSkele.gameObject.SetActive(false);
			}
		}
	}
}

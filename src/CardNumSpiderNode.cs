/*
 * A spider card whose buff 12 marks it as the desk's active spider. Initialising it with buff 12
 * registers it with the scene, and a restore rebuilds buff 12 from the saved spider memento by
 * matching the instance ID. While the buff is present the card cannot be matched. Eliminating it
 * asks the scene to remove all spiders and keeps the result in IsRemoveSpider. Turning it face
 * down drops buff 12 and refreshes the saved spider state. The desk flag captured then, along with
 * whether the face-up flip was a normal one, decides whether the flip's median calls
 * scene.turnOneSpider.
 */
using System;
using hotfix;
using ShineEngine;
using TriPeaks.EnumDeclare;

/// <summary>
/// 蜘蛛牌
/// </summary>
public class CardNumSpiderNode : CardNumNode
{
	/// <summary>
	/// 是否重置蜘蛛牌
	/// </summary>
	private bool isRemoveSpider;

	/// <summary>
	/// Snapshot of the scene's DeskHasSpider flag taken at the end of turnFrontToBack.
	/// </summary>
	private bool _deskHasSpider;

	/// <summary>
	/// Set by turnBackToFront when the flip is not a make-trouble flip, and read in
	/// turnBackToFrontMedian.
	/// </summary>
	private bool _needTurnOneSpider;

	/// <summary>
	/// 是否是移除蜘蛛
	/// </summary>
	public bool IsRemoveSpider
	{
		get
		{
			return isRemoveSpider;
		}
		set
		{
			isRemoveSpider = value;
		}
	}

	public override void doInit(NodeData nodeData)
	{
		base.doInit(nodeData);
		isRemoveSpider = false;
		// Only a card created with buff 12 becomes the scene's spider, and the scene records its
		// instance ID.
		if (nodeData.buffID == 12)
		{
			_scene.DeskHasSpider = true;
			_scene.SetSpiderInstanceId(instanceID);
		}
	}

	public override void doRestoreInit(NodeData nodeData)
	{
		base.doRestoreInit(nodeData);
		CardRestoreSpider spider = HGameC.cardRestore.GetMemento.Spider;
		// Buff 12 is restored only if the memento says a spider was present and names this very
		// card; every other spider card is set to -1.
		if (spider.DeskHasSpider && spider.instanceId == instanceID)
		{
			nodeData.buffID = 12;
		}
		else
		{
			nodeData.buffID = -1;
		}
	}

	protected override void doRefreshCardFront(GRoleSkinConfig roleSkinFront)
	{
		base.doRefreshCardFront(roleSkinFront);
		_frontBgImg.sprite = LoadControl.getSprite(CardResource.SpiderCardFrontIcon);
	}

	protected override void doRefreshCardBack(string path)
	{
		path = CardResource.SpiderCardBackIcon;
		base.doRefreshCardBack(path);
	}

	public override bool matchClear(CardBaseNode from)
	{
		// A card carrying the spider buff refuses every match until the buff is removed.
		if (hasBuff(12))
		{
			return false;
		}
		return base.matchClear(from);
	}

	protected override void doEliminateOnce()
	{
		base.doEliminateOnce();
		// The scene's answer decides whether this elimination counted as removing the spider, and
		// it is exposed through IsRemoveSpider.
		isRemoveSpider = _scene.removeAllSpider();
	}

	public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		base.turnBackToFront(inMedAction, completeAction);
		// Assigned after the base flip starts. The median reads it to decide whether to turn a
		// spider.
		_needTurnOneSpider = !IsExecuteMakeTrouble;
	}

	protected override void turnBackToFrontMedian()
	{
		base.turnBackToFrontMedian();
		if (_needTurnOneSpider || _deskHasSpider)
		{
			_scene.turnOneSpider(this);
		}
	}

	public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		base.restoreTurnBackToFront(inMedAction, completeAction);
		// A restore calls the median directly, so the spider turn still happens without a flip
		// animation.
		turnBackToFrontMedian();
		NodeBuffData buffData = getBuffData(_baseNodeData.buffID);
		if (buffData != null)
		{
			CardRestoreSpider spider = HGameC.cardRestore.GetMemento.Spider;
			if (spider.DeskHasSpider && spider.instanceId == instanceID)
			{
				// The saved round count is copied into the buff data before the spider is shown
				// again, so it resumes from the recorded round.
				buffData.round = spider.Round;
				appearSpider(buffData);
			}
		}
	}

	public override void turnFrontToBack(Action inMedAction = null, Action completeAction = null)
	{
		base.turnFrontToBack(inMedAction, completeAction);
		// A make-trouble flip keeps the spider. A normal flip to the back clears buff 12 and the
		// desk flag, then updates the saved state.
		if (!IsExecuteMakeTrouble && hasBuff(12))
		{
			removeBuff(12);
			_scene.DeskHasSpider = false;
			HGameC.cardRestore.RefreshSpider();
		}
		// Captured after any clearing above, so it reflects the desk state following this flip.
		_deskHasSpider = _scene.DeskHasSpider;
	}

	protected override int[] makeOperationArgs()
	{
		return new int[3]
		{
			89,
			1,
			GGameLevelItemConfig.getIDByTypeParam(1, originalNum)
		};
	}
}

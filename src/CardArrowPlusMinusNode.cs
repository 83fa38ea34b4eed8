/*
 * Implements a plus or minus arrow card on top of the shared card node. Initialization picks the
 * direction from the node type and builds a spine-animated prop, and the flip and return-to-hand
 * overrides show or hide that prop. The first reveal and the first move to hand each fire a
 * one-shot guide event, with a counter kept in the player's stored strings. The card can be
 * cleared by number, joker or other arrow cards, and its operation arguments carry its level item
 * config id.
 */
using GameBase;
using System;
using System.Linq;
using TriPeaks;
using TriPeaks.ConfigData;
using TriPeaks.EnumDeclare;
using UnityEngine;
using TriPeaks.Global;
using DG.Tweening;
using UnityEngine.UI;
using hotfix;

/// <summary>
/// 箭头牌
/// </summary>
public class CardArrowPlusMinusNode : CardBaseNode
{
    public bool IsAdd { get; private set; }

    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        // Only NT_ARROW_PLUS counts as add; any other node type falls to the minus branch.
        if (nodeType == NodeType.NT_ARROW_PLUS)
        {
            IsAdd = true;
            _cardPropData = new CardPropData(_animRootTransform, CardResource.ARROW_PLUS_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.ARROW_CARD_SKELETON_PATH_S, "", "");
        }
        else
        {
            IsAdd = false;
            _cardPropData = new CardPropData(_animRootTransform, CardResource.ARROW_MINUS_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.ARROW_CARD_SKELETON_PATH_S, "", "");
        }
    }

    public override void dispose()
    {
        base.dispose();
    }

    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.turnBackToFront(inMedAction, completeAction);
        // The stored string is read as a counter; zero means this guide step has not run yet.
        var isTrigger = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_TRIGGER_ARROWPLUSMINUS));
        if (isTrigger == 0)
        {
            // The card's instance id is saved before guide event 1202 is raised, then the counter
            // is bumped so later reveals skip this block.
            HGameC.player.hsystem.saveKeepIntOffLine(800, this.instanceID);
            GameC.guide.triggerEvent(1202);
            HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_TRIGGER_ARROWPLUSMINUS, (++isTrigger).ToString());
        }
    }

    protected override void turnBackToFrontMedian()
    {
        base.turnBackToFrontMedian();
        // The prop starts its looping animation and becomes visible at the flip midpoint, after
        // the base step runs.
        _cardPropData.playSpineAnim(0, true);
        _cardPropData.propGameObj.SetActive(true);
    }

    protected override void turnFrontToBackFinished()
    {
        base.turnFrontToBackFinished();
        _cardPropData.propGameObj.SetActive(false);
    }

    public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
    {
        // The prop is re-enabled before the base restore so it is visible during the move back to
        // hand.
        _cardPropData.playSpineAnim(0, true);
        _cardPropData.propGameObj.SetActive(true);
        base.restoreToHand(inMedAction, completeAction);
    }

    protected override void moveDesktopToHandEnd()
    {
        base.moveDesktopToHandEnd();
        var isTrigger = Convert.ToInt32(HGameC.player.hsystem.getKeepString(ConstData.GUIDE_TRIGGER_ARROWPLUSMINUS_TOHAND));
        if (isTrigger == 0)
        {
            GameC.guide.triggerEvent(1203);
            HGameC.player.hsystem.saveKeepStringOffLine(ConstData.GUIDE_TRIGGER_ARROWPLUSMINUS_TOHAND, (++isTrigger).ToString());
        }
        else
        {
            // Once the guide has run, each later move to hand shows the dialog of the level item
            // config for type 2 and this node type, if such a config exists.
            var conf = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(2, (int)nodeType));
            if (conf != null)
            {
                _scene.CardSceneGuide.triggerDialog(conf.dialogId);
            }
        }
    }

    public override bool matchClear(CardBaseNode from)
    {
        return from is CardNumNode || from is CardJokerNode || from is CardArrowPlusMinusNode;
    }

    /// <summary>
    /// The empty override does nothing on reaching the black hole and does not call the base
    /// behaviour.
    /// </summary>
    protected override void moveDesktopToBlackHoleEnd()
    {
    }

    public override bool canBeWildKill()
    {
        // A wild card can kill this card only when it is on top and not buff-locked.
        return !beBuffLocked() && isTop();
    }

    protected override int[] makeOperationArgs()
    {
        return new int[] { GGameLevelItemConfig.getIDByTypeParam(2, (int)nodeType), 0 };
    }
}

/*
 * A special card drawn with the joker skeleton and hole back art, and with no card back. Moving it
 * from the spare pile to the hand, or restoring it there, disables all clicks first; once the move
 * finishes, the scene's useBlackHole is called with this card's instance ID. switchShow and
 * switchHide do nothing, so the prop is unaffected by them.
 */
using System;
using TriPeaks;
using UnityEngine;
using Object = UnityEngine.Object;
using hotfix;


public class CardLaseGunNode : CardBaseNode
{
    protected override bool needCardBack
    {
        get { return false; }
    }
    
    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        _cardPropData = new CardPropData(_animRootTransform, CardResource.JOKER_SPINE_ANIM_CLIP_NAME_STRINGS, CardResource.JOKER_SKELE_SORTING_ORDER_I,
           CardResource.JOKER_CARD_SKELETON_DATA_PATH_S, CardResource.CARD_BACK_HOLE_PATH_S);
        _cardPropData.propGameObj.SetActive(true);
        // The prop is active, but its animation is hidden from the start.
        _cardPropData.hidePropAnim();
    }
    
    public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
    {
        // Clicks are disabled before the base move runs, so no input is taken while the card
        // travels to the hand.
        _scene.allclickEnable(false, false);
        base.restoreToHand(inMedAction, completeAction);
    }
    
    public override void turnSpareToHand(Action inMedAction = null, Action completeAction = null)
    {
        _scene.allclickEnable(false, false);
        base.turnSpareToHand(inMedAction, completeAction);
    }
    
    protected override void turnSpareToHandFinished()
    {
        base.turnSpareToHandFinished();
        _cardPropData.propGameObj.transform.localPosition = Vector3.zero;
        // Runs only after the prop is re-centred, passing this card's instance ID to the scene.
        _scene.useBlackHole(instanceID);
    }
    
    public enum LaseGunAnim
    {
        None = -1,
        Appear = 0,
        
        Idle = 1,
    }

    public override void switchShow()
    {
        
    }

    protected override void playSpineAnimOver(Spine.TrackEntry entry)
    {
        base.playSpineAnimOver(entry);
    }

    public override void switchHide()
    {
    }

    protected override int[] makeOperationArgs()
    {
        return new[] { (int)CommenGuideGif.UseTennis, 0 };
    }
}

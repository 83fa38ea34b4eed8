/*
 * A number card covered by jelly layers. Each elimination attempt that cannot remove the card
 * strips one layer and plays the matching spine clip, until no layers remain. The layer count
 * comes from the first node parameter (default 1), or from the restore record when restoring.
 * Clips are chosen by the remaining count. Every one-shot clip chains into an idle clip, which
 * hides the jelly prop once the count reaches 0.
 */
using System;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using Spine;
using TriPeaks;
using Object = UnityEngine.Object;
using hotfix;

public class CardJellyNode : CardNumNode
{
    /// <summary>
    /// Indices into the jelly spine clip list, in three groups of three: idle, appear and
    /// eliminate.
    /// </summary>
    private enum JellyAnim
    {
        None = -1,
        Idle_1 = 0,
        Idle_2 = 1,
        Idle_3 = 2,
        
        appear_1 = 3,
        appear_2 = 4,
        appear_3 = 5,
        
        Eliminate_1 = 6,
        Eliminate_2 = 7,
        Eliminate_3 = 8,
    }

    /// <summary>
    /// Layers still covering the card; 0 or less means uncovered, which canRemove2 and
    /// ClearCollectDesk rely on.
    /// </summary>
    private int _coverLayer = 0;


    public int GetCoverLayer { get { return _coverLayer; } }

    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        if (_nodeData.nodeParams != null && _nodeData.nodeParams.Count>0)
        {
            this._coverLayer = _nodeData.nodeParams[0];
        }
        else
        {
            _coverLayer = 1;
        }

        _cardPropData =  new CardPropData(_animRootTransform, CardResource.JELLY_SPINE_ANIM_CLIP_NAME_STRINGS,-1, 
            CardResource.JELLY_CARD_SKELETON_DATA_PATH_S);
    }

    public override void initTester(CardNodeData InNodeData)
    {
        base.initTester(InNodeData);
        if (_nodeData.nodeParams != null && _nodeData.nodeParams.Count>0)
        {
            this._coverLayer = _nodeData.nodeParams[0];
        }
        else
        {
            _coverLayer = 1;
        }
    }

    protected override void doEliminateOnce()
    {
        // When hasBuff(10) holds, the base elimination runs regardless of the remaining layers.
        if(hasBuff(10))
        {
            base.doEliminateOnce();
            return;
        }

        // canRemove is checked before a layer is taken. changeOneLayer runs only when the card
        // was not removed.
        if(canRemove())
        {
            base.doEliminateOnce();
            return;
        }

        // For example, with 2 layers this leaves 1 and plays Eliminate_2.
        changeOneLayer();
    }

    public override void deepEliminate()
    {
        // Forcing the count to 1 before stripping always ends at 0, so one deep elimination
        // removes every layer.
        _coverLayer = 1;
        changeOneLayer();
        _cardPropData.propGameObj.SetActive(false);
        
        // A collected card also has ClearFly called, unless buff 10 is present.
        if (isCollect)
        {
            if (hasBuff(10))
            {
                return;
            }
            ClearFly();
        }
    }

    private void changeOneLayer()
    {
        _coverLayer--;
        playEliminate();
    }

    private void playAppear()
    {
        int audioId = 0;
        // With 2 layers appear_2 plays, with 1 layer appear_3, and any other count (such as 3)
        // plays appear_1.
        if (_coverLayer == 2)
        {
            audioId = (int) JellyAnim.appear_2;
            
        }
        else if (_coverLayer == 1)
        {
            audioId = (int) JellyAnim.appear_3;
        }
        else
        {
            audioId = (int) JellyAnim.appear_1;
        }
        
        playSpineAnim(audioId, false).Complete += playSpineAnimOver;
       
    }

    /// <summary>
    /// After any one-shot clip finishes, the idle clip for the current count plays.
    /// </summary>
    protected override void playSpineAnimOver(TrackEntry entry)
    {
        base.playSpineAnimOver(entry);
        playSpineIdle();
    }
    
    private void playEliminate()
    {
        int animID = 0;
        // This runs after the decrement, so 2 layers left plays Eliminate_1, 1 plays Eliminate_2,
        // and 0 plays Eliminate_3.
        if (_coverLayer == 2)
        {
            animID = (int) JellyAnim.Eliminate_1;
            
        }
        else if (_coverLayer == 1)
        {
            animID = (int) JellyAnim.Eliminate_2;
        }
        else
        {
            animID = (int) JellyAnim.Eliminate_3;
        }
        
        playSpineAnim(animID, false).Complete += playSpineAnimOver;
       
    }

    private void playSpineIdle()
    {
        int animID = 0;
        // Counts outside 1 to 3 keep animID 0, which is Idle_1.
        if (_coverLayer == 1)
        {
            animID = (int) JellyAnim.Idle_3;
        }else if (_coverLayer == 2)
        {
            animID = (int) JellyAnim.Idle_2;
        }
        else if (_coverLayer == 3)
        {
            animID = (int) JellyAnim.Idle_1;
        }

        playSpineAnim(animID, true);

        // The prop is hidden once no layers remain, after the idle clip has been started.
        if (_coverLayer <= 0)
        {
            _cardPropData.propGameObj.SetActive(false);
        }
    }

    protected override bool canRemove2()
    {
        return _coverLayer <= 0;
    }

    protected override void turnFrontToBackFinished()
    {
        base.turnFrontToBackFinished();
        _cardPropData.propGameObj.SetActive(false);
    }
    
    protected override void turnBackToFrontMedian()
    {
        base.turnBackToFrontMedian();
        // An uncovered card skips the appear clip and keeps the prop as it is.
        if (_coverLayer <= 0)
        {
            return;
        }
        playAppear();
        if (!_cardPropData.propGameObj.activeSelf)
        {
            _cardPropData.propGameObj.SetActive(true);
        }
    }
    
    public override bool canBeDeepEliminate()
    {
        return true;
    }

    protected override int[] makeOperationArgs()
    {
        // The item ID is built from the normal-card type and originalNum.
        return new[] {(int)CommenGuideGif.ClearOneLayer, 1, GGameLevelItemConfig.getIDByTypeParam((int)GGameLevelItemType.NormalCard, (int)originalNum)};
    }
    
    public override void eliminateByWild()
    {
        _scene.eliminateDesktopCard(this, true, false, true, false);
    }

    public override void ClearCollectDesk()
    {
        // A card still covered by jelly is not cleared from the collect desk.
        if(_coverLayer > 0)
        {
            return;
        }
        base.ClearCollectDesk();
    }

    /// <summary>
    /// 测试器减层数
    /// </summary>
    public bool TesterCoverLayer()
    {
        // Removes a layer only while more than one remains, so the count never reaches 0 here;
        // returns whether a layer was removed.
        if(_coverLayer > 1)
        {
            _coverLayer--;
            return true;
        }
        return false;
    }
    
    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        // The count is read from the restore record before the base flip, so turnBackToFrontMedian
        // uses the restored value.
        _coverLayer = HGameC.cardRestore.GetRecordNodeData(instanceID).CoverLayer;
        base.restoreTurnBackToFront(inMedAction, completeAction);
    }
}

/*
 * Builds a pair-matching card that clears only against another match card of the same group. The
 * group comes from the second node parameter, and any value other than 1 is treated as group 2.
 * Two Spine layers, a front layer and a background layer, play idle loops after the flip. They
 * play elimination clips when the card clears, and the finished front clip hides the whole card.
 * The node type picks the Key clips for RND nodes and the Lock clips for the others, while the
 * group picks the plain or "2" suffix. A glow or swirl effect is chosen the same way and attached
 * to the background layer.
 */
using DG.Tweening;
using Spine;
using UnityEngine;
using MimeLin;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using TriPeaks.Runtime;
using UnityEngine.UI;
using hotfix;
using EnumDeclare = TriPeaks.EnumDeclare;

public class CardMatchNode : CardBaseNode
{
    //顺序组
    int orderGroup;
    //背景动画
    protected CardPropData _cardBgPropData;

    protected override int[] makeOperationArgs()
    {
        // The trailing 0 marks that no extra state is recorded for this card.
        return new int[] { GGameLevelItemConfig.getIDByTypeParam(2, (int)nodeType), 0 };
    }
    private enum MatchAnim
    {
        None = -1,
        /// <summary>
        /// 阴克消除loop
        /// </summary>
        DispelKey,
        /// <summary>
        /// 阴克消除中
        /// </summary>
        DispelKey2,
        /// <summary>
        /// 阴锁消除Loop
        /// </summary>
        DispelLock,
        /// <summary>
        /// 阴锁消除中
        /// </summary>
        DispelLock2,

        /// <summary>
        /// Elimination clips: Key variants play for RND nodes and Lock variants for the rest, with
        /// the "2" suffix used for groups other than 1.
        /// </summary>
        EliminateKey,
        EliminateKey2,

        EliminateLock,
        EliminateLock2,
        Guide,
        Guide2,
        IdleKey,
        IdleKey2,
        IdleLock,
        IdleLock2
    }
    public override void doInit(NodeData cardNodeData)
    {
        base.doInit(cardNodeData);
        // orderGroup must be set before InitEffect runs below, because the effect path depends on
        // it.
        if (_nodeData.nodeParams != null && _nodeData.nodeParams.Count > 1)
        {
            orderGroup = nodeData.nodeParams[1];
        }
        // The front and background layers load different clip name tables but share one skeleton
        // data path.
        _cardPropData = new CardPropData(_animRootTransform, CardResource.MATCH_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.HUMAN_CARD_SKELETON_DATA_PATH_S);
        _cardBgPropData = new CardPropData(_animRootTransform, CardResource.MATCH_BG_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.HUMAN_CARD_SKELETON_DATA_PATH_S);
        setShadowEnable(false);
        InitEffect();


    }

    /// <summary>
    /// Re-reads the parameter on each call and folds the value into 1 or 2. For example, a
    /// parameter of 0 or 3 both give group 2.
    /// </summary>
    public int getMatchGroup()
    {
        if (_nodeData.nodeParams != null && _nodeData.nodeParams.Count > 1)
        {
            orderGroup = nodeData.nodeParams[1];
        }
        if (orderGroup != 1)
        {
            return 2;
        }
        return 1;
    }

    protected override bool needCardBack
    {
        get
        {
            return true;
        }
    }

    protected override void turnBackToFrontMedian()
    {
        base.turnBackToFrontMedian();
        if (orderGroup == 1)
        {
            // The background layer and the front layer play the same looping idle clip so they
            // stay in step.
            _cardBgPropData.playSpineAnim((int)(nodeType == EnumDeclare.NodeType.RND ? MatchAnim.IdleKey : MatchAnim.IdleLock), true);
            playSpineAnim((int)(nodeType == EnumDeclare.NodeType.RND ? MatchAnim.IdleKey : MatchAnim.IdleLock), true);
        }
        else
        {
            _cardBgPropData.playSpineAnim((int)(nodeType == EnumDeclare.NodeType.RND ? MatchAnim.IdleKey2 : MatchAnim.IdleLock2), true);
            playSpineAnim((int)(nodeType == EnumDeclare.NodeType.RND ? MatchAnim.IdleKey2 : MatchAnim.IdleLock2), true);
        }
        // Both layers are activated if needed, since doEliminateOnce may have hidden the
        // background layer earlier.
        if (!_cardPropData.propGameObj.activeSelf)
        {
            _cardPropData.propGameObj.SetActive(true);
        }
        if (!_cardBgPropData.propGameObj.activeSelf)
        {
            _cardBgPropData.propGameObj.SetActive(true);
        }
    }

    /// <summary>
    /// 针对牌进行匹配判定
    /// </summary>
    /// <param name="from"></param>
    /// <returns></returns>
    public override bool matchClear(CardBaseNode from)
    {
        if(from == null)
        {
            return false;
        }
        //先判断当前是否对应1、2组
        if (from is CardMatchNode switchNode)
        {
            if (switchNode.getMatchGroup() == this.getMatchGroup())
            {
                return true;
            }
        }
        return false;
    }

    protected override void doEliminateOnce()
    {
        GMainC.audio.playSoundByID(40, true);
        if (orderGroup == 1)
        {
            if (nodeType == EnumDeclare.NodeType.RND)
            {
                _cardBgPropData.propGameObj.SetActive(false);
            }
            else
            {
                _cardBgPropData.playSpineAnim((int)MatchAnim.EliminateLock, false);

            }
            // Completion runs playSpineAnimOver, which hides the root after the front clip ends.
            playSpineAnim((int)(nodeType == EnumDeclare.NodeType.RND ? MatchAnim.EliminateKey : MatchAnim.EliminateLock), false).Complete += playSpineAnimOver;

        }
        else
        {
            if (nodeType == EnumDeclare.NodeType.RND)
            {
                _cardBgPropData.propGameObj.SetActive(false);
            }
            else
            {
                _cardBgPropData.playSpineAnim((int)MatchAnim.EliminateLock2, false);
            }
            playSpineAnim((int)(nodeType == EnumDeclare.NodeType.RND ? MatchAnim.EliminateKey2 : MatchAnim.EliminateLock2), false).Complete += playSpineAnimOver;
        }
        // The state is saved as an elimination so a restore can reproduce the cleared card.
        recordRestoreInfo(true, true);
    }

    protected override void playSpineAnimOver(TrackEntry entry)
    {
        base.playSpineAnimOver(entry);
        // Hides the whole card root once the elimination clip ends, not just the prop.
        _rooTransform.gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化特效
    /// </summary>
    private void InitEffect()
    {
        Transform effectParent = this._cardBgPropData.propTrans;
        string effectName;
        // Four effects: JINKA assets for group 1 and YINKA assets otherwise, with GLOW for RND
        // nodes and XUANWO for the rest.
        if (orderGroup == 1)
        {
            if (nodeType == EnumDeclare.NodeType.RND)
            {
                effectName = CardResource.FX_JINKA_GLOW01_PATH;
            }
            else
            {
                effectName = CardResource.FX_JINKA_XUANWO01_PATH;
            }
        }
        else
        {
            if (nodeType == EnumDeclare.NodeType.RND)
            {
                effectName = CardResource.FX_YINKA_GLOW01_PATH;
            }
            else
            {
                effectName = CardResource.FX_YINKA_XUANWO01_PATH;
            }
        }
        // The asset loads asynchronously, and on load it is parented with zero local position,
        // identity rotation and unit scale so it sits exactly on the background layer.
        LoadControl.loadOne(effectName, () =>
        {
            GameObject go = LoadControl.getAsset(effectName);
            go.transform.SetParent(effectParent.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        });
    }

    public override void dispose()
    {
        base.dispose();
        // The background layer is owned here, so it is disposed and cleared after the base
        // cleanup.
        _cardBgPropData?.dispose();
        _cardBgPropData = null;
    }
}

/*
 * Shows a mirror card whose face is a live copy of the card on top of the hand pile. doInit
 * subscribes to the hand refresh event, and each refresh rebuilds the copy while the mirror is
 * face up. Most card kinds are cloned from the top card's anim root, with parts hidden or
 * backgrounds replaced by card kind. Joker, suit-wild and arrow plus/minus cards are instead
 * rebuilt from their own resources into _cardPropData or _copyRoot. Flipping face down destroys
 * the copy and hides the mirror effect, and dispose removes the event listener.
 */
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using hotfix;
using EnumDeclare = TriPeaks.EnumDeclare;

/// <summary>
/// 镜像牌
/// </summary>
public class CardMirrorNode : CardBaseNode
{
    /// <summary>
    /// 镜像背面摆放翻转
    /// </summary>
    public bool IsMirrorBack = false;

    /// <summary>
    /// Handle returned by addListener, needed to remove the same listener in dispose.
    /// </summary>
    private int _listenerIndex = 0;

    /// <summary>
    /// Current copy of the top hand card, either a clone or a loaded prefab. ClearCopyRoot destroys
    /// it before each rebuild.
    /// </summary>
    private GameObject _copyRoot = null;

    /// <summary>
    /// Mirror effect object created with the card front, shown at the flip midpoint and hidden on
    /// flipping back.
    /// </summary>
    private GameObject _effectRoot = null;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="nodeData"></param>
    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        IsMirror = true;
        // Subscribes so each hand refresh recopies the top card. The index is kept because dispose
        // removes the listener by it.
        _listenerIndex = HGameC.player.addListener(EnumDeclare.EventType.OnRefreshHandCard, OnRefreshHandCard);
        if (isFront())
        {
            // A mirror created already face up gets its front scale at once.
            _animTransform.transform.localScale = Vector3.one * _mirrorScale;
        }
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void dispose()
    {
        base.dispose();
        HGameC.player.removeListener(_listenerIndex);
        _copyRoot = null;
        _effectRoot = null;
    }

    /// <summary>
    /// 移动至牌堆
    /// </summary>
    protected override void doOnStep()
    {
        base.doOnStep();
    }

    /// <summary>
    /// 牌堆前移
    /// </summary>
    protected override void doOnStepBack()
    {
        base.doOnStepBack();
    }

    /// <summary>
    /// 镜像消除
    /// </summary>
    protected override void doEliminateOnce()
    {
        base.doEliminateOnce();
    }

    protected override void doInitCardFront()
    {
        base.doInitCardFront();
        _effectRoot = LoadControl.getAsset(CardResource.MIRROR_YINGSHE_PATH);
        // Parented under the buff transform, so the effect follows the card's buff layer.
        GGameUtils.setCusParent(_effectRoot.transform, GetBuffTransform());
    }

    /// <summary>
    /// 翻转至正面
    /// </summary>
    /// <param name="inMedAction"></param>
    /// <param name="completeAction"></param>
    public override void turnBackToFront(System.Action inMedAction = null, System.Action completeAction = null)
    {
        base.turnBackToFront(inMedAction, completeAction);
        IsMirrorBack = false;
        // Reads how many times the mirror guide has fired, stored as a string.
        int count = System.Convert.ToInt32(HGameC.player.hsystem.getKeepString(TriPeaks.Global.ConstData.GUIDE_TRIGGER_MIRROR));

        // The guide event fires only when the stored count is 0, and the count is then saved as 1
        // so later flips skip it.
        if (count == 0)
        {
            GameC.guide.triggerEvent(1198);
            HGameC.player.hsystem.saveKeepStringOffLine(TriPeaks.Global.ConstData.GUIDE_TRIGGER_MIRROR, ((++count).ToString()));


        }
    }

    /// <summary>
    /// 翻转中 中间点
    /// </summary>
    protected override void turnBackToFrontMedian()
    {
        base.turnBackToFrontMedian();
        if (_effectRoot != null)
        {
            _effectRoot.SetActive(true);
        }
    }

    /// <summary>
    /// 翻转至反面
    /// </summary>
    /// <param name="inMedAction"></param>
    /// <param name="completeAction"></param>
    public override void turnFrontToBack(System.Action inMedAction = null, System.Action completeAction = null)
    {
        base.turnFrontToBack(inMedAction, completeAction);
        // The copied face is destroyed before the effect is hidden, so a face-down mirror shows no
        // copy.
        ClearCopyRoot();
        if (_effectRoot != null)
        {
            _effectRoot.SetActive(false);
        }
    }

    /// <summary>
    /// 网球是否能翻过来
    /// </summary>
    /// <returns></returns>
    public override bool canBeTennisKill()
    {
        // Tennis can hit the mirror only when it is not buff-locked, not moving and on top.
        if (!beBuffLocked() && !isMoving && isTop())
        {
            return true;
        }
        return false;
    }

    #region
    protected override int[] makeOperationArgs()
    {
        // Uses the MIRROR type id directly instead of nodeType, with 0 as the trailing flag.
        return new int[] { GGameLevelItemConfig.getIDByTypeParam(2, (int)EnumDeclare.NodeType.MIRROR), 0 };
    }

    /// <summary>
    /// 复制牌堆栈顶牌
    /// </summary>
    private void CopyTopHandNode()
    {
        CardBaseNode node = _scene.getTopHandNode();
        // An empty hand or an iced top card leaves the current copy in place, because the return
        // comes before ClearCopyRoot.
        if (node == null || node.hasBuff((int)EnumDeclare.BuffType.Ice))
        {
            return;
        }
        // The previous clone and any prop data are removed before choosing how to rebuild.
        ClearCopyRoot();
        if (node != null)
        {
            CardJokerNode jokerNode = node as CardJokerNode;
            if (jokerNode != null)
            {
                RefreshJokerNode(jokerNode);
                return;
            }
            CardSuitWildNode suitWildNode = node as CardSuitWildNode;
            if (suitWildNode != null)
            {
                RefreshSuitWildNode(suitWildNode);
                return;
            }
            if (node is CardArrowPlusMinusNode arrowPlusMinusNode)
            {
                RefreshArrowPlusMinusNode(arrowPlusMinusNode);
                return;
            }
            //普通数字牌
            _copyRoot = Object.Instantiate(node.GetAnimRootTransform().gameObject, _animTransform, false);
            _copyRoot.transform.localPosition = Vector3.zero;
            var siblingIndex = node.GetBuffTransform().transform.GetSiblingIndex();
            // Matches the top card's layering by taking its buff transform's sibling index.
            _copyRoot.transform.SetSiblingIndex(siblingIndex);
            // Plus/minus and bomb cards show their face without the prop child, found by the prop
            // data name. Nothing else is adjusted for them.
            if (node is CardPlusMinusNode || node is CardBombNode) //加减牌炸弹牌镜像显示
            {
                string propName = node.GetCardPropDataName();
                if (!string.IsNullOrEmpty(propName))
                {
                    Transform propTransform = _copyRoot.transform.Find(propName);
                    if (propTransform != null)
                    {
                        propTransform.gameObject.SetActive(false);
                    }
                }
                return;
            }

            CardNumNode numNode = node as CardNumNode;
            if (numNode != null)
            {
                // Spider, frozen and Oreo numbered cards get the plain card background in the
                // copy, so their special background is not mirrored.
                if ((node is CardNumSpiderNode) || node.hasBuff((int)EnumDeclare.BuffType.Frozen) || node.hasBuff((int)EnumDeclare.BuffType.Oreo))
                {
                    RefreshNormalCardBg(numNode.GetNumTransformName(), numNode.GetNormalCardPath());
                }
                // The child that the numbered card names for hiding is turned off in the copy.
                Transform hideLayout = _copyRoot.transform.Find(numNode.GetMirrorHideRootName());
                if (hideLayout != null)
                {
                    hideLayout.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 清理复制对象
    /// </summary>
    private void ClearCopyRoot()
    {
        if (_copyRoot != null)
        {
            Object.Destroy(_copyRoot.gameObject);
            _copyRoot = null;
        }
        // Prop data is disposed too, because the joker and arrow copies live in _cardPropData
        // instead of _copyRoot.
        if (_cardPropData != null)
        {
            _cardPropData.dispose();
            _cardPropData = null;
        }
    }

    /// <summary>
    /// 刷新Joker镜像
    /// </summary>
    /// <param name="jokerNode"></param>
    private void RefreshJokerNode(CardJokerNode jokerNode)
    {
        // Jokers are rebuilt from the joker skeleton, with the animation hidden, and only the
        // background sprite is set by the source card's colour.
        _cardPropData = new CardPropData(_animRootTransform, CardResource.JOKER_SPINE_ANIM_CLIP_NAME_STRINGS, CardResource.JOKER_SKELE_SORTING_ORDER_I, CardResource.JOKER_CARD_SKELETON_DATA_PATH_S, CardResource.CARD_BACK_WILD_PATH_S);
        _cardPropData.propGameObj.SetActive(true);
        _cardPropData.hidePropAnim();
        // A colour that is neither Red nor Black keeps the background the prop data was created
        // with.
        if (jokerNode.ColorType == (int)EnumDeclare.CardColor.Red)
        {
            _cardPropData.refreshCardBgSprite(ConstData.redCard);
        }
        else if (jokerNode.ColorType == (int)EnumDeclare.CardColor.Black)
        {
            _cardPropData.refreshCardBgSprite(ConstData.blackCard);
        }
    }

    /// <summary>
    /// 刷新花色万能牌镜像
    /// </summary>
    /// <param name="suitWildNode"></param>
    private void RefreshSuitWildNode(CardSuitWildNode suitWildNode)
    {
        // The suit-wild prefab is loaded, not cloned, and placed first among siblings so it sits
        // behind the other layers.
        _copyRoot = LoadControl.getAsset(CardResource.SUIT_WILD_CARD_PATH_S);
        GGameUtils.setCusParent(_copyRoot.transform, _animRootTransform);
        _copyRoot.transform.SetAsFirstSibling();
        var suitLoader = _copyRoot.transform.Find("suit").GetComponent<ImageLoader>();
        // Without an ImageLoader on the "suit" child, an error is logged and no suit image loads.
        if (suitLoader == null)
        {
            Ctrl.errorLog("花色万能牌预制体错误，请检查" + CardResource.SUIT_WILD_CARD_PATH_S);
            return;
        }
        string path = "";
        // The suit comes from originalNum / 13 added to CardSuit.Suit. For example, originalNum 27
        // gives 27 / 13 = 2, so the value is Suit + 2.
        switch ((EnumDeclare.CardSuit)((int)EnumDeclare.CardSuit.Suit + suitWildNode.originalNum / 13))
        {
            case EnumDeclare.CardSuit.Heart:
                path = CardResource.SUIT_WILD_CARD_HEART_PATH_S;
                break;
            case EnumDeclare.CardSuit.Diamond:
                path = CardResource.SUIT_WILD_CARD_DIAMOND_PATH_S;
                break;
            case EnumDeclare.CardSuit.Spade:
                path = CardResource.SUIT_WILD_CARD_SPADE_PATH_S;
                break;
            case EnumDeclare.CardSuit.Club:
                path = CardResource.SUIT_WILD_CARD_CLUB_PATH_S;
                break;
        }
        suitLoader.load(path);
    }

    /// <summary>
    /// 刷新加减镜像
    /// </summary>
    /// <param name="arrowPlusMinusNode"></param>
    private void RefreshArrowPlusMinusNode(CardArrowPlusMinusNode arrowPlusMinusNode)
    {
        // ArrowPlus uses the plus clips and any other arrow node the minus clips, both looping
        // clip 0 on the shared arrow skeleton.
        if (arrowPlusMinusNode.nodeType == EnumDeclare.NodeType.ArrowPlus)
        {
            _cardPropData = new CardPropData(_animRootTransform, CardResource.ARROW_PLUS_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.ARROW_CARD_SKELETON_PATH_S);
        }
        else
        {
            _cardPropData = new CardPropData(_animRootTransform, CardResource.ARROW_MINUS_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.ARROW_CARD_SKELETON_PATH_S);
        }
        _cardPropData.playSpineAnim(0, true);
        _cardPropData.propGameObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// 刷新增减镜像牌背景
    /// </summary>
    /// <param name="numTransName"></param>
    /// <param name="cardBgPath"></param>
    private void RefreshNormalCardBg(string numTransName, string cardBgPath)
    {
        // Only the copy's "<numTransName>/CardBg" image is replaced, and a null name or a missing
        // child leaves the copy unchanged.
        if(  numTransName !=null)
        {
            Transform bgTransform = _copyRoot.transform.Find(numTransName + "/CardBg");
            if (bgTransform != null)
            {
                bgTransform.GetComponent<Image>().sprite = LoadControl.getSprite(cardBgPath);
            }
        }
    }
    #endregion

    /// <summary>
    /// 刷新手牌
    /// </summary>
    private void OnRefreshHandCard()
    {
        // Refreshes arriving while the mirror is face down are ignored, and the next refresh after
        // flipping up rebuilds the copy.
        if (!isFront())
        {
            return;
        }
        CopyTopHandNode();
    }

    /// <summary>
    /// 记录一次牌面状态信息
    /// </summary>
    /// <param name="save">是否保存信息</param>
    /// <param name="isEliminate"></param>
    public override void recordRestoreInfo(bool save = true, bool isEliminate = false)
    {
        // Skips recording for a disposed card, since a hand refresh or a late call can still reach
        // it.
        if (IsDisposed)
        {
            return;
        }
        base.recordRestoreInfo(save, isEliminate);
    }
}

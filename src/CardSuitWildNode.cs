/*
 * Implements a suit wildcard that matches any card of its own suit, regardless of rank. The suit
 * comes from originalNum / 13 added to CardSuit.HEART. RefreshView lazily loads the wildcard
 * prefab and sets the suit icon from that suit. The usual number display is hidden after every
 * flip or restore. The matching rules live in the two matchClear overloads and colorMatch, and
 * equalNum refuses any match by number.
 */
using System;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using System.Linq;
using TriPeaks.Card;
using TriPeaks.Global;
using Spine.Unity;
using TriPeaks.EnumDeclare;

/// <summary>
/// 花色万能牌
/// </summary>
public class CardSuitWildNode:CardNumNode
{
    /// <summary>
    /// Created on the first RefreshView call and destroyed in dispose.
    /// </summary>
    GameObject _suitWildRoot;
    /// <summary>
    /// Level item type of the node (looked up by nodeType, as CardBaseNode.getGuideConfig does)
    /// </summary>
    private const int CardType = (int)GGameLevelItemType.SpeciallCard;
    ImageLoader _imgSuit;

    void initCardFront()
    {
        RefreshView();
    }

    private void RefreshView()
    {
        if (_suitWildRoot == null)
        {
            // Loaded once and placed first among the siblings under the animation root, so it
            // draws behind the other children.
            _suitWildRoot = ShineEngine.LoadControl.getAsset(CardResource.SUIT_WILD_CARD_PATH_S);
            GGameUtils.setCusParent(_suitWildRoot.transform, _animRootTransform);
            _suitWildRoot.transform.SetAsFirstSibling();
        }
        if (_imgSuit == null)
        {
            _imgSuit = _suitWildRoot.transform
                   .Find("suit").GetComponent<ImageLoader>();
        }

        // If the prefab has no "suit" ImageLoader, the error is logged and no icon is loaded.
        if (_imgSuit == null)
        {
            ShineEngine.Ctrl.errorLog("花色万能牌预制体错误，请检查" + CardResource.SUIT_WILD_CARD_PATH_S);
            return;
        }
        string path = "";
        // For example, originalNum 27 gives 27 / 13 = 2, so the suit is HEART + 2. Within one
        // suit, all 13 numbers give the same icon.
        switch ((CardSuit)((int)CardSuit.HEART + originalNum / 13))
        {
            case CardSuit.HEART:
                path = CardResource.SUIT_WILD_CARD_HEART_PATH_S;
                break;
            case CardSuit.DIAMOND:
                path = CardResource.SUIT_WILD_CARD_DIAMOND_PATH_S;
                break;
            case CardSuit.SPADE:
                path = CardResource.SUIT_WILD_CARD_SPADE_PATH_S;
                break;
            case CardSuit.CLUB:
                path = CardResource.SUIT_WILD_CARD_CLUB_PATH_S;
                break;
        }
        _imgSuit.load(path);
    }

    protected override void doInitCardFront()
    {
        base.doInitCardFront();
        this.initCardFront();
    }

    protected override int[] makeOperationArgs()
    {
        if (IsMirror)
        {
            return new int[] { (int)GameOperation.SuitWildMirror, 1, GGameLevelItemConfig.getIDByTypeParam(CardType, (int)nodeType) };
        }
        else
        {
            return new int[] { (int)GameOperation.SuitWild, 1, GGameLevelItemConfig.getIDByTypeParam(CardType, (int)nodeType) };
        }
    }

    /// <summary>
    /// A null card, a wildcard not yet face up, or a numbered card not yet face up never matches. A
    /// joker decides the match itself. Big and small number cards match by suit name. Any other
    /// numbered card matches through colorMatch, and non-numbered cards never match.
    /// </summary>
    public override bool matchClear(CardBaseNode from)
    {

        if (from == null)
        {
            return false;
        }
        if (!_initFront || (from is CardNumNode && !from.initFront()))
        {
            return false;
        }
        var jokerNode = from as CardJokerNode;
        if (jokerNode != null)
        {
            return jokerNode.matchClear(this);
        }
        var numNode = from as CardNumNode;
        if (numNode != null)
        {
            var numBigNode = numNode as CardNumBigNode;
            if (numBigNode != null)
            {
                return numBigNode.matchSuit(this.suit().ToString());
            }
            var numSmallNode = numNode as CardNumSmallNode;
            if (numSmallNode != null)
            {
                return numSmallNode.matchSuit(this.suit().ToString());
            }

            return this.colorMatch(this.originalNum, numNode.originalNum);
        }
        return false;
    }

    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.turnBackToFront(inMedAction, completeAction);
        // The suit icon stands in for the number, so the number transform stays hidden after each
        // flip.
        _numTransform.gameObject.SetActive(false);
        if (IsExecuteMakeTrouble)
        {
            RefreshView();
        }
    }

    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.restoreTurnBackToFront(inMedAction, completeAction);
        _numTransform.gameObject.SetActive(false);
    }

    public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
    {
        base.restoreToHand(inMedAction, completeAction);
        _numTransform.gameObject.SetActive(false);
        RefreshView();
    }

    public override GGameLevelItemConfig getGuideConfig()
    {
        return GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(CardType, (int)nodeType));
    }

    /// <summary>
    /// 彻底随机
    /// </summary>
    protected override void pureRandom()
    {
        // The random number decides only the suit shown, through originalNum / 13.
        _originalNum = Shuffle.GetCardNum();
        ShineEngine.Ctrl.localLog(string.Format("花色万能牌随机数字为:{0}", _originalNum));
    }

    protected override bool IsNumGuide()
    {
        // In a guided level, the tutorial config for this instance and level replaces the number.
        // The view is refreshed so the guided suit's icon shows.
        if (_scene.HasGuideCardStep)
        {
            GTutorialCardConfig config = GTutorialCardConfig.getG(instanceID, HGameC.player.hrole.getCurLevelLevel2());
            if (config != null)
            {
                ShineEngine.Ctrl.localLog("花色万能牌新手引导数字:" + config.oriCardNum);
                _originalNum = config.oriCardNum;
                RefreshView();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 只要花色匹配即可通过
    /// </summary>
    /// <param name="inOriginalNum"></param>
    /// <param name="matchNum"></param>
    /// <returns></returns>
    bool colorMatch(int inOriginalNum, int matchNum)
    {
        // Integer division by 13 groups numbers into suits. For example, 14 and 25 both give 1 and
        // match, while 5 (0) and 17 (1) do not.
        var color = (int)CardSuit.HEART + inOriginalNum / 13;
        var color2 = (CardSuit)((int)CardSuit.HEART + matchNum / 13);
        return color == (int)color2;
    }

    public override bool matchClear(CardNumber cardNumber)
    {
        return colorMatch(originalNum, cardNumber.originNum);
    }

    public override bool equalNum(int originNum)
    {
        // Never matches by number, so only suit-based matching applies.
        return false;
    }

    protected override void doEliminateOnce()
    {
        base.doEliminateOnce();
    }

    public override bool canBeArrowPlusMinusChange()
    {
        // Arrow plus/minus effects cannot change this card.
        return false;
    }

    public override void dispose()
    {
        base.dispose();
        if (_suitWildRoot != null)
        {
            // Destroyed immediately so the prefab instance does not outlive the node.
            GameObject.DestroyImmediate(_suitWildRoot.gameObject);
        }
    }
}

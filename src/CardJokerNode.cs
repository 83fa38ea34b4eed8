/*
 * A wild card that matches anything until changeColor assigns color 1 or 2; after that, matchClear
 * limits matches by suit pair. Non-random jokers build their spine prop in doInit and flip without
 * animation. Random jokers build it in doInitCardFront, where playback can supply the color, and
 * use the base flip and back. In the spare pile the prop is mirrored with _scale1; moving to the
 * hand resets its scale to one.
 */
using UnityEngine;
using System;
using TriPeaks;
using TriPeaks.Global;
using Spine;
using CodeStage.AntiCheat.ObscuredTypes;
using Object = UnityEngine.Object;
using hotfix;
using TriPeaks.EnumDeclare;

/// <summary>
/// 万能牌
/// </summary>
public class CardJokerNode : CardBaseNode
{
    /// <summary>
    /// X-mirrored scale applied to the prop while the card is in the spare pile.
    /// </summary>
    private Vector3 _scale1 = new Vector3(-1, 1, 1);

    /// <summary>
    /// 0 means no color and matches any card; matchClear pairs 1 with hearts and diamonds, and 2
    /// with spades and clubs.
    /// </summary>
    private int _colorType;

    public int ColorType
    {
        get { return _colorType; }
    }

    private enum JokerAnim
    {
        None = -1,
        idle = 0,
        idle2 = 1,
        idle3 = 2,
    }

    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        if (!_nodeData.isRandomCard)
        {
            initCardFront();
            _animRootTransform.localRotation = Quaternion.identity;
        }

        // The prop exists only after initCardFront, so a random joker skips this block in doInit.
        if (_cardPropData != null && _cardPropData.propGameObj != null)
        {
            if (nodeData.position == CardNodePosition.Spare)
            {
                _cardPropData.propGameObj.transform.localScale = _scale1;
            }
            else
            {
                _cardPropData.propGameObj.transform.localScale = Vector3.one;
            }
        }
    }

    private void initCardFront()
    {
        _cardPropData = new CardPropData(_animRootTransform, CardResource.JOKER_SPINE_ANIM_CLIP_NAME_STRINGS, CardResource.JOKER_SKELE_SORTING_ORDER_I,
            CardResource.JOKER_CARD_SKELETON_DATA_PATH_S, CardResource.CARD_BACK_WILD_PATH_S);
        _cardPropData.propGameObj.SetActive(true);
        playSpineAnim((int)JokerAnim.idle, false);
    }

    protected override void doInitCardFront()
    {
        if (_nodeData.isRandomCard)
        {
            // During playback, the recorded originalNum is used as the color.
            if (HGameC.cardRecord.IsPlayBack)
            {
                _colorType = HGameC.cardRecord.GetRecordNodeData(instanceID).originalNum;
            }
            initCardFront();
        }
        recordInfo();
    }

    #region 牌型判断
    public void changeColor(int colorType)
    {
        _colorType = colorType;
        // Values other than 1 and 2 are stored but change neither the animation nor the
        // background.
        switch (_colorType)
        {
            case 1:
                playSpineAnim((int)JokerAnim.idle3, false); //红色

                _cardPropData.refreshCardBgSprite(ConstData.redCard);
                break;
            case 2:
                playSpineAnim((int)JokerAnim.idle2, false); //黑色

                _cardPropData.refreshCardBgSprite(ConstData.blackCard);
                break;

            default:
                break;
        }
    }
    #endregion

    public override void switchHide()
    {
        playSpineAnim((int)JokerAnim.None, false);
    }

    public override void switchShow()
    {
        switch (_colorType)
        {
            case 1:
                playSpineAnim((int)JokerAnim.idle3, true);
                break;
            case 2:
                playSpineAnim((int)JokerAnim.idle2, true);
                break;
            default:
                playSpineAnim((int)JokerAnim.idle, true);
                break;
        }
    }

    public override bool canBeDeepEliminate()
    {
        return true;
    }

    public override bool canBeWildKill()
    {
        return !beBuffLocked() && isTop();
    }

    public override bool canBeTennisKill()
    {
        return !beBuffLocked() && !isMoving && isTop();
    }

    /// <summary>
    /// A joker with color 0 or any value other than 1 and 2 matches everything. A colored joker
    /// matches number cards by its suit pair, other jokers that are uncolored or share its color,
    /// and arrow plus-minus cards. For example, color 1 against a diamonds card gives sameSuit1 =
    /// diamonds, so it returns true.
    /// </summary>
    public override bool matchClear(CardBaseNode from)
    {
        switch(_colorType)
        {
            case 1:
            case 2:
                
                var numNode = from as CardNumNode;
                if (numNode != null)
                {
                    var sameSuit = _colorType == 1 ? TriPeaks.EnumDeclare.CardSuit.hearts : TriPeaks.EnumDeclare.CardSuit.spades;
                    var sameSuit1 = _colorType == 1 ? TriPeaks.EnumDeclare.CardSuit.diamonds : TriPeaks.EnumDeclare.CardSuit.clubs;
                    var isSel = numNode.suit() == sameSuit || numNode.suit() == sameSuit1;


                    // A big number card matches if either its primary suit or suitBig falls in the
                    // pair.
                    var numBigNode = from as CardNumBigNode;
                    if (numBigNode != null)
                    {
                        if (isSel)
                        {
                            return true;
                        }
                        return numBigNode.suitBig() == sameSuit || numBigNode.suitBig() == sameSuit1;
                    }
                    else
                    {
                        return isSel;
                    }
                }
                else if (from is CardJokerNode)
                {
                    var jokerNode = from as CardJokerNode;
                    return jokerNode.ColorType == 0 || _colorType == jokerNode.ColorType;
                }
                else if (from is CardArrowPlusMinusNode)
                {
                    return true;
                }
            
                return false;
            default:
            return true;
        }
    }

    protected override void turnSpareToHandFinished()
    {
        base.turnSpareToHandFinished();
        if (_cardPropData != null)
        {
            _cardPropData.propGameObj.transform.localPosition = Vector3.zero;
        }
    }

    public override void turnHandToSpareFinished()
    {
        base.turnHandToSpareFinished();
        if (_cardPropData != null)
        {
            _cardPropData.propGameObj.transform.localPosition = Vector3.zero;
            _cardPropData.propGameObj.transform.localScale = _scale1;
        }
    }

    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        if (_nodeData.isRandomCard)
        {
            base.turnBackToFront(inMedAction, completeAction);
            return;
        }
        // Non-random jokers skip the flip animation: the card is marked front-facing, its mirror
        // background is loaded and its rotation reset, then both callbacks run synchronously
        // before turnBackToFrontFinished.
        _isFront = true;
        LoadMirrorCardBgRoot();
        resetAnimRotation();

        if (inMedAction != null)
        {
            inMedAction();
        }

        if (completeAction != null)
        {
            completeAction();
        }

        turnBackToFrontFinished();
    }
    
    protected override void turnFrontToBackRotate()
    {
        if (_nodeData.isRandomCard)
        {
            base.turnFrontToBackRotate();
            return;
        }
        // Non-random jokers skip the rotation and finish the turn at once.
        turnFrontToBackFinished();
    }

    /// <summary>
    /// Only random jokers have a card back.
    /// </summary>
    protected override bool needCardBack
    {
        get { return _nodeData.isRandomCard; }
    }

    protected override int[] makeOperationArgs()
    {
        // A mirror-derived joker reports the mirror-card guide instead of the wild guide.
        if (IsMirror)
        {
            return new[] { (int)CommenGuideGif.GetMirrorCard, 1, GGameLevelItemConfig.getIDByTypeParam((int)GGameLevelItemType.SpeciallCard, (int)CardNodeType.CardMirrorCardBuffNode) };
        }
        
        return new[] { (int)CommenGuideGif.UseWild, 0 };
    }
    
    public override GGameLevelItemConfig getGuideConfig()
    {
        // Any color other than 1, including 0, uses 17.
        var id = _colorType == 1 ? 16 : 17;
        return GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam((int)GGameLevelItemType.SpeciallCard, id));
    }

    /// <summary>
    /// Uses the same rule as the joker branch of matchClear: an uncolored joker matches any color.
    /// </summary>
    public bool isMatchColor(int colorType)
    {
        if (_colorType == 0)
        {
            return true;
        }
        if (_colorType == colorType)
        {
            return true;
        }
        return false;
    }

    protected override void turnSpareToHandMedian()
    {
        base.turnSpareToHandMedian();
        if (_cardPropData != null)
        {
            // Undoes the spare-pile mirroring midway through the move to the hand.
            _cardPropData.propGameObj.transform.localScale = Vector3.one;
        }
    }
}

/*
 * Models a card that carries two numbers at once: the inherited _originalNum and a second
 * _originalBigNum. Each is a raw value whose rank is value % 13 + 1 and whose suit block is value
 * / 13. Several paths fill both values: tutorial config, presets, a preset suit, random draws,
 * restore and playback. Most of them draw the second number from Shuffle after the first, and each
 * ends by calling refreshBigNumShow to paint the pair into the Content and Content1 children of
 * the loaded front prefab. Clearing, suit, color and equality checks accept a hit on either
 * number, and the plus/minus change effect updates both.
 */
using DG.Tweening;
using TriPeaks.EnumDeclare;
using ShineEngine;
using TriPeaks;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大小牌  作为基础牌
/// </summary>
public class CardNumBigNode : CardNumNode
{
    /// <summary>
    /// Raw value of the second number; it stays -1 until one of the generation, restore or playback
    /// paths assigns it.
    /// </summary>
    private int _originalBigNum = -1;

    public int OriginalBigNum
    {
        get { return _originalBigNum; }
    }

    //real show number  
    public int showBigNum
    {
        // Gives rank 1..13 for any non-negative raw value, ignoring the suit block. For example,
        // 27 gives 27 % 13 + 1 = 2, the same rank as raw 1 or raw 14.
        get { return _originalBigNum % 13 + 1; }
    }

    /// <summary>
    /// Display slot for the second number, the Content1 child of the current front prefab; it is
    /// looked up again each time the front is rebuilt.
    /// </summary>
    Transform _contentTransform1;

    /// <summary>
    /// Copy of Content1 used by the plus/minus change animation; it is created on first use in
    /// initPlusMinusChangeContent and destroyed in dispose.
    /// </summary>
    Transform _plusMinusChangeContentTransform1;

    public override void dispose()
    {
        base.dispose();

        // The copy is destroyed immediately rather than at the end of the frame. The reference is
        // then cleared, so a later initPlusMinusChangeContent builds a fresh copy instead of
        // reusing a destroyed object.
        if (_plusMinusChangeContentTransform1 != null)
            GameObject.DestroyImmediate(_plusMinusChangeContentTransform1.gameObject);
        _plusMinusChangeContentTransform1 = null;
    }

    protected override void doRefreshCardFront(GRoleSkinConfig roleSkinFront)
    {
        string backPrefabsPath = "Card_big_1";

        //front
        _frontNumName = "png/card/Card_1";
        _frontNumName2 = "png/card/Card_1";

        // Rebuilding the front destroys any earlier prefab instance first, so two fronts never
        // stack under the anim root.
        if (_numTransform != null)
            GameObject.Destroy(_numTransform.gameObject);
        _numTransform = LoadControl.getAsset(CardResource.FRONT_NODE_PREFABS_PATH_S + backPrefabsPath + ".prefab").transform;
        GGameUtils.setCustomParent(_numTransform, _animRootTransform, false);
        // First sibling, so the front draws beneath the other children of the anim root.
        _numTransform.SetAsFirstSibling();
        // Spare cards keep the front hidden.
        if (_nodeData.position == CardNodePosition.Spare)
        {
            _numTransform.gameObject.SetActive(false);
        }
        _contentTransform = _numTransform.Find("Content");
        _contentTransform1 = _numTransform.Find("Content1");
        _frontBgImg = _numTransform.GetComponent<Image>();

        string frontBgImgPath = string.Format(CardResource.FRONT_CARD_PATH_3, CardResource.FRONT_BIG_PATH_S);
        _frontBgImg.sprite = LoadControl.getSprite(frontBgImgPath);
        // Before any number is generated there is nothing to paint; the generation paths call
        // refreshBigNumShow themselves once they have assigned both values.
        if (!initNum)
        { return; }
        refreshBigNumShow();
    }

    protected override void PlaybackRefresh()
    {
        // Replay takes both raw values from the recorded node data instead of generating them, so
        // the card shows the same pair it had when recorded.
        _originalNum = HGameC.cardRecord.GetRecordNodeData(instanceID).originalNum;
        _originalBigNum = HGameC.cardRecord.GetRecordNodeData(instanceID).originalBigNum;
        Ctrl.localLog($"instaceId: {instanceID}, Shuffle Head: {_originalNum}, Shuffle Head大: {_originalBigNum}");
        refreshBigNumShow();
    }

    public override void RestoreRefresh()
    {
        var recordNodeData = HGameC.cardRestore.GetRecordNodeData(instanceID);
        _originalNum = recordNodeData.originalNum;
        // A card saved before its numbers existed is reset to uninitialised and generates them
        // now; in that case the stored second value is not used.
        if (!recordNodeData.isInitNum)
        {
            _initNum = false;
            initNumValue(true);
            return;
        }
        _originalNum = recordNodeData.originalNum;
        _originalBigNum = recordNodeData.originalBigNum;
        Ctrl.localLog($"instaceId: {instanceID}, Shuffle Head: {_originalNum}, Shuffle Head大: {_originalBigNum}");
        refreshBigNumShow();
    }

    /// <summary>
    /// Puts the higher rank in Content and the lower in Content1. Example: showNum 5 and showBigNum
    /// 9 fail 5 &gt; 9, so Content shows the second number. When the ranks are equal, the second
    /// number also goes to Content.
    /// </summary>
    private void refreshBigNumShow()
    {
        if (showNum > showBigNum)
        {
            refreshNumShow(_contentTransform, _originalNum);
            refreshNumShow(_contentTransform1, _originalBigNum);
        }
        else
        {
            refreshNumShow(_contentTransform, _originalBigNum);
            refreshNumShow(_contentTransform1, _originalNum);
        }
    }

    protected override bool IsNumGuide()
    {
        // This tutorial path runs only when the level has guided card steps and a tutorial config
        // row exists for this instance at the current level. Otherwise it returns false and leaves
        // both numbers untouched.
        if (_scene.HasGuideCardStep)
        {//引导数字
            GTutorialCardConfig cData = GTutorialCardConfig.getG(instanceID, HGameC.player.hrole.getCurLevelLevel2());
            if (cData != null)
            {
                _originalNum = cData.oriCardNum;
                Ctrl.localLog("新手引导数字1:" + cData.oriCardNum);
                // The config can fix the second number too. A value of -1 leaves the second number
                // to the node's preset or to Shuffle.
                if (cData.oriBigCardNum != -1)
                {
                    _originalBigNum = cData.oriBigCardNum;
                    Ctrl.localLog("新手引导数字2:" + cData.oriBigCardNum);
                }
                else
                {
                    if (nodeData.initNumBig != -1)//先按是有指定数字的处理
                    {
                        // The find call must run before GetCardNum, whose result is then taken as
                        // the second number.
                        Shuffle.findSameNum(_nodeData.initNumBig);
                        _originalBigNum = Shuffle.GetCardNum();
                    }
                    else
                    {
                        Shuffle.findOneNotEqual(_originalNum);
                        _originalBigNum = Shuffle.GetCardNum();
                    }
                }
                refreshBigNumShow();
                return true;
            }
        }
        return false;
    }

    protected override bool IsInitNum()
    {
        // Either preset is enough to take this path, and a number without a preset is drawn from
        // Shuffle. The first number must be settled before the second number's fallback, because
        // findOneNotEqual is given _originalNum.
        if (nodeData.initNum != -1 || nodeData.initNumBig != -1)
        {
            if (nodeData.initNum != -1)
            {
                Ctrl.print("生成指定数字:" + nodeData.initNum);
                _originalNum = _nodeData.initNum;
            }
            else
            {
                _originalNum = Shuffle.GetCardNum();
            }

            if (nodeData.initNumBig != -1)
            {
                Ctrl.print("生成指定数字大:" + nodeData.initNumBig);
                _originalBigNum = _nodeData.initNumBig;
            }
            else
            {
                Shuffle.findOneNotEqual(_originalNum);
                _originalBigNum = Shuffle.GetCardNum();
            }
            refreshBigNumShow();
            return true;
        }
        return false;
    }

    protected override bool IsInitSuit()
    {
        if (InitSuit != -1)
        {
            // With a preset suit, the first number comes from Shuffle after findSameSuit, and the
            // second from Shuffle after findOneNotEqual with that first number.
            Shuffle.findSameSuit(InitSuit);
            _originalNum = Shuffle.GetCardNum();
            Shuffle.findOneNotEqual(_originalNum);
            _originalBigNum = Shuffle.GetCardNum();
            Ctrl.localLog($"生成指定花色:{InitSuit}, instaceId: {instanceID}, Shuffle Head: {_originalNum}, Shuffle Head大: {_originalBigNum}");
            refreshBigNumShow();
            return true;
        }
        return false;
    }

    protected override void pureRandom()
    {
        // Both numbers come from FakeRandomUtil. The first call passes -1; the second passes the
        // first number's rank, so raw 30 gives 30 % 13 + 1 = 5.
        _originalNum = FakeRandomUtil.getPureRandomNum(cardPosition == CardNodePosition.Destop, -1);
        Ctrl.localLog("Shuffle Head: " + _originalNum);
        Shuffle.findOneNotEqual(_originalNum);
        _originalBigNum = FakeRandomUtil.getPureRandomNum(cardPosition == CardNodePosition.Destop, _originalNum % 13 + 1);
        Ctrl.localLog("Shuffle Head大: " + _originalBigNum);
        refreshBigNumShow();
    }

    protected override void initNumValuePureTester()
    {
        // Makes the same two draws as pureRandom, but both pass -1 and only the values are set;
        // nothing is painted.
        _originalNum = FakeRandomUtil.getPureRandomNum(cardPosition == CardNodePosition.Destop, -1);
        Shuffle.findOneNotEqual(_originalNum);
        _originalBigNum = FakeRandomUtil.getPureRandomNum(cardPosition == CardNodePosition.Destop, -1);
    }

    public override bool matchClear(CardBaseNode from)
    {
        // The base check covers the first number. What follows tries the second number, with rules
        // that depend on the other card's type.
        if (base.matchClear(from))
            return true;

        CardNumNode cardNumNode = from as CardNumNode;
        if (cardNumNode != null)
        {
            int difNumber;
            if (cardNumNode is CardNumBigNode)
            {
                // A difference of 1 or 12 counts as adjacent, so ranks wrap: 13 and 1 give 12 and
                // match. Against another two-number card, the second rank is tried against that
                // card's first rank, then against its second rank.
                difNumber = Mathf.Abs(showBigNum - cardNumNode.showNum);
                if (difNumber == 1 || difNumber == 12)
                {
                    return true;
                }

                CardNumBigNode cardNumBigNode = cardNumNode as CardNumBigNode;
                difNumber = Mathf.Abs(showBigNum - cardNumBigNode.showBigNum);
                return (difNumber == 1 || difNumber == 12);
            }
            else if (cardNumNode is CardNumSmallNode)
            {
                difNumber = Mathf.Abs(showBigNum - cardNumNode.showNum);
                // Against a small card, adjacency alone is not enough: colorMatch must also hold
                // between the raw second number and the small card's raw number.
                return ((difNumber == 1 || difNumber == 12) && colorMatch(_originalBigNum, (cardNumNode as CardNumSmallNode).originalNum));
            }
            else if (cardNumNode is CardSuitWildNode)
            {
                // A suit wildcard matches by suit name, which matchSuit checks against both of
                // this card's suits.
                return matchSuit((cardNumNode as CardSuitWildNode).suit().ToString());
            }
            else
            {
                // Any other numbered card uses plain rank adjacency against the second number.
                difNumber = Mathf.Abs(showBigNum - cardNumNode.showNum);
                return (difNumber == 1 || difNumber == 12);
            }
        }
        return false;
    }

    public override bool matchClear(CardNumber cardNumber)
    {
        int difNumber;
        // Either of this card's ranks may be adjacent to the given number, with the same 1-or-12
        // wrap rule.
        difNumber = Mathf.Abs(showNum - cardNumber.showNum);
        if (difNumber == 1 || difNumber == 12)
        {
            return true;
        }

        difNumber = Mathf.Abs(showBigNum - cardNumber.showNum);
        return (difNumber == 1 || difNumber == 12);
    }

    public override bool equalNum(int originNum)  //点数是否一致
    {
        // Compares raw values, not ranks, so raw 0 and raw 13 (both rank 1) are not equal here.
        return (originalNum == originNum || _originalBigNum == originNum);
    }

    public override int numCount()
    {
        return 2;
    }

    public override bool matchSuit(string suitName)
    {
        if (base.matchSuit(suitName))
            return true;

        return suitName.Equals(suitBig().ToString());
    }

    public override bool isSameNum(CardNumNode numNode)
    {
        CardNumBigNode numBigNode = numNode as CardNumBigNode;
        if (numBigNode != null)
        {
            // Any shared rank among the two numbers of each card counts, four comparisons in all.
            return (numBigNode.showNum == showNum) || (numBigNode.showBigNum == showNum) || (numBigNode.showNum == showBigNum) || (numBigNode.showBigNum == showBigNum);
        }

        return (numNode.showNum == showNum) || (numNode.showNum == showBigNum);
    }

    public override int getSmallNum()
    {
        // Returns the lower of the two ranks; when they are equal, showNum is returned.
        return (showBigNum < showNum) ? showBigNum : showNum;
    }

    public override bool isFirstNumMatch(CardBaseNode from)
    {
        // Checks only the first number's match, skipping the second-number rules in this class's
        // matchClear.
        return base.matchClear(from);
    }

    public CardSuit suitBig()
    {
        // Each block of 13 raw values maps to the next CardSuit value, counting up from 53: raw
        // 0..12 give 53, raw 13..25 give 54, and so on.
        return (CardSuit)(53 + (int)(_originalBigNum / 13));
    }

    public override SList<int> getAllSuit()
    {
        // Returns the first suit and then the second; when both suits are the same, the duplicate
        // is kept.
        SList<int> result = new SList<int>(1);
        result.add((int)suit());
        result.add((int)suitBig());
        return result;
    }

    public override bool isMatchColor(int colorType)
    {
        // If the first number's color already equals colorType, the card matches. Otherwise the
        // second suit decides: CardSuit values up to 54 (raw second number 0..25) count as color
        // 1, and the rest as color 2.
        if (getCardColor() != colorType)
        {
            if ((int)suitBig() <= 54)
                return (1 == colorType);
            else
                return (2 == colorType);
        }
        return true;
    }

    protected override int[] makeOperationArgs()
    {
        // The second entry equals how many config ids follow it: 3 for a mirrored card, which
        // carries an extra type entry before the two number ids, and 2 otherwise.
        if (IsMirror)
        {
            return new int[5] {
                94,
                3,
                GGameLevelItemConfig.getIDByTypeParam(2, 23),
                GGameLevelItemConfig.getIDByTypeParam(1, originalNum),
                GGameLevelItemConfig.getIDByTypeParam(1, _originalBigNum)
            };
        }
        return new int[4] {
                74,
                2,
                GGameLevelItemConfig.getIDByTypeParam(1, originalNum),
                GGameLevelItemConfig.getIDByTypeParam(1, _originalBigNum)
            };
    }

    protected override void initPlusMinusChangeContent()
    {
        base.initPlusMinusChangeContent();
        // The copy is made once; later calls reuse it until dispose destroys it.
        if (_plusMinusChangeContentTransform1 == null)
        {
            _plusMinusChangeContentTransform1 = CopyContentTransform(_contentTransform1);
        }
    }

    protected override void plusMinusChangeExecuteAction(bool up, bool playSoundBy = true)
    {
        // The base handles the first number. For the second slot, the pending change is completed
        // before a new one starts, and the returned value replaces _originalBigNum.
        base.plusMinusChangeExecuteAction(up, playSoundBy);
        plusMinusExecuteActionComplete(_contentTransform1, _plusMinusChangeContentTransform1, _originalBigNum);
        _originalBigNum = executeOncePlusMinusChange(up, _originalBigNum, _contentTransform1, _plusMinusChangeContentTransform1);
    }
}

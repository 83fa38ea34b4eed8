/*
 * Adds a balloon to a numbered card that blocks clearing until it is popped. doInit reads the
 * colour from the first node parameter and loops that colour's balloon clip. While the balloon is
 * intact, matching and the rocket, wild, tennis, black hole, deep-elimination and plus/minus-swap
 * checks all return false. clearBalloon sets the popped flag and plays the colour's pop clip, and
 * the clip's completion hides the balloon prop. Restoring to the hand always counts as popped.
 * Restoring a flip counts as popped only when the scene has no scissors.
 */
using ShineEngine;
using System;
using TriPeaks.Global;
using UnityEngine;
using hotfix;

/// <summary>
/// 气球牌
/// </summary>
public class CardNumBalloonNode : CardNumNode
{
    /// <summary>
    /// 气球动画状态
    /// </summary>
    public enum BalloonAnim
    {
        None = -1,
        /// <summary>
        /// 红色
        /// </summary>
        hong,
        /// <summary>
        /// 红色破裂
        /// </summary>
        hongpiao,
        /// <summary>
        /// 黄色
        /// </summary>
        huang,
        /// <summary>
        /// 黄色破裂
        /// </summary>
        huangpiao,
        /// <summary>
        /// 绿色
        /// </summary>
        lv,
        /// <summary>
        /// 绿色破裂
        /// </summary>
        lvpiao,
        /// <summary>
        /// 拳拍消除
        /// </summary>
        quanping
    }

    //是否被打破
    bool eliminateBalloon;
    //气球颜色 0：红色 1：黄色 2：绿色
    int balloonColor;

    public override void doInit(NodeData cardNodeData)
    {
        base.doInit(cardNodeData);
        balloonColor = nodeData.nodeParams[0];

        _cardPropData = new CardPropData(_animRootTransform, CardResource.BALLOON_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.BALLOON_ANIM_PATH_S);
        _cardPropData.propGameObj.SetActive(true);

        switch (balloonColor)
        {
            case 0:
                playSpineAnim((int)BalloonAnim.hong, true);
                break;
            case 1:
                playSpineAnim((int)BalloonAnim.huang, true);
                break;
            case 2:
                playSpineAnim((int)BalloonAnim.lv, true);
                break;
        }

        eliminateBalloon = false;
    }

    /// <summary>
    /// 是否能快乐消除
    /// </summary>
    /// <returns></returns>
    public override bool canBeDeepEliminate()
    {
        return eliminateBalloon;
    }

    /// <summary>
    /// 是否能火箭击碎
    /// </summary>
    /// <returns></returns>
    public override bool canBeRocketKill()
    {
        return eliminateBalloon;
    }

    /// <summary>
    /// 是否能网球击碎
    /// </summary>
    /// <returns></returns>
    public override bool canBeTennisKill()
    {
        return base.canBeTennisKill() && eliminateBalloon;
    }

    /// <summary>
    /// 是否能万能拍击碎
    /// </summary>
    /// <returns></returns>
    public override bool canBeWildKill()
    {
        return eliminateBalloon && isTop();
    }

    /// <summary>
    /// 能否被匹配消除
    /// </summary>
    /// <param name="from"></param>
    /// <returns></returns>
    public override bool matchClear(CardBaseNode from)
    {
        // The balloon is checked before the base rules, so an intact balloon can't match whatever
        // the card's number is.
        return eliminateBalloon && base.matchClear(from);
    }

    /// <summary>
    /// Sets the flag before the clip starts, so the card can clear while the pop animation still
    /// plays.
    /// </summary>
    public void clearBalloon()
    {
        eliminateBalloon = true;
        switch (balloonColor)
        {
            case 0:
                playSpineAnim((int)BalloonAnim.hongpiao, false).Complete += playSpineAnimOver;
                break;
            case 1:
                playSpineAnim((int)BalloonAnim.huangpiao, false).Complete += playSpineAnimOver;
                break;
            case 2:
                playSpineAnim((int)BalloonAnim.lvpiao, false).Complete += playSpineAnimOver;
                break;

        }
    }

    /// <summary>
    /// Same state change as clearBalloon without animation, for callers that only need the logic.
    /// </summary>
    public void clearBalloonTester()
    {
        eliminateBalloon = true;
    }


    /// <summary>
    /// 破裂动画播放结束
    /// </summary>
    protected override void playSpineAnimOver(Spine.TrackEntry entry)
    {
        base.playSpineAnimOver(entry);
        // Hides the balloon prop once the pop clip ends, leaving the numbered card visible.
        _cardPropData.propGameObj.SetActive(false);
    }

    /// <summary>
    /// 该牌发牌后是否会接触在牌堆里的气泡(恒返回false)
    /// </summary>
    /// <returns></returns>
    public override bool bubbleAvailable()
    {
        // Always false, so dealing this card never affects bubbles in the pile.
        return false;
    }

    protected override bool CheckBeBlackHoleKill()
    {
        return eliminateBalloon;
    }

    /// <summary>
    /// 是否能加减互换
    /// </summary>
    /// <returns></returns>
    public override bool canBeArrowPlusMinusChange()
    {
        return base.canBeArrowPlusMinusChange() && eliminateBalloon;
    }

    protected override int[] makeOperationArgs()
    {
        // The args hold 78, the flag 1 and the item id derived from originalNum.
        return new int[] { 78, 1, GGameLevelItemConfig.getIDByTypeParam(1, originalNum) };
    }

    /// <summary>
    /// 还原——翻转
    /// </summary>
    /// <param name="inMedAction"></param>
    /// <param name="completeAction"></param>
    public override void restoreTurnBackToFront(System.Action inMedAction = null, System.Action completeAction = null)
    {
        base.restoreTurnBackToFront(inMedAction, completeAction);

        // With scissors in the scene, the balloon stays in its restored state. Without them, it is
        // treated as popped and hidden.
        if (!_scene.checnkIsHasScissors())
        {
            eliminateBalloon = true;
            _cardPropData.propGameObj.SetActive(false);
        }
    }

    public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
    {
        base.restoreToHand(inMedAction, completeAction);

        // A card restored to the hand always has its balloon popped and hidden.
        eliminateBalloon = true;
        _cardPropData.propGameObj.SetActive(false);
    }

}

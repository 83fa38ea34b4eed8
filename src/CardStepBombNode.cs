/*
 * Implements a step bomb card whose countdown drops by one on every player step. It rises by one
 * on a step back, and by GGlobal.failAddStepCount when addCardStep is called. All value changes go
 * through changeBombValue, which updates the fill image, picks the idle clip, saves restore data,
 * and at zero or below calls stepBomb to hand the card to the bomb part. Once _normalNum is set,
 * the card has turned into a normal number and all value changes stop. restoreTurnBackToFront
 * reads the saved fields back and replays the value so the display and trigger match the record.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using DG.Tweening;
using TriPeaks.Card;
using Spine;
using hotfix;

public class CardStepBombNode : CardBombNode
{
    /// <summary>
    /// Level item type of the card's number (as CardTimeBombNode looks up originalNum)
    /// </summary>
    private const int CardType = (int)GGameLevelItemType.NormalCard;

    /// <summary>
    /// The fill image under step_bomb/bg shows the remaining steps. The inherited timer object is
    /// hidden because this bomb counts steps, not time.
    /// </summary>
    public override void doInit(NodeData nodeData)
    {
        base.doInit(nodeData);
        _bombImage = _cardPropData.propGameObj.transform
            .Find("step_bomb/bg").GetComponent<Image>();
        _timeGObj.SetActive(false);
    }

    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        // The saved fields are restored before the base restore runs, so the base works with the
        // recorded bomb state.
        var reData = HGameC.cardRestore.GetRecordNodeData(instanceID);
        _alreadyBomb = reData.AlreadyBomb;
        this.BombOver = reData.BombOver;
        _normalNum = reData.NormalNum;
        _bombValue = reData.BombValue;

        base.restoreTurnBackToFront(inMedAction, completeAction);
        if (BombOver || _normalNum)
        {
            _normalNum = true;
        }
        else
        {
            if (!IsExecuteMakeTrouble)
            {
                playSpineAnim((int)CardBombNode.BombAnim.idle_2, true);
            }

            // The limits are loaded before changeBombValue because the fill amount divides by
            // _maxBombValue.
            InitStepValue();

            // _alreadyBomb is cleared so replaying the value can trigger again at zero. Because of
            // stepBomb's own guard, the extra call below does nothing when changeBombValue already
            // triggered it.
            _alreadyBomb = false;
            changeBombValue(_bombValue);
            if (_alreadyBomb)
            {
                stepBomb();
            }
        }
    }

    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
    {
        base.turnBackToFront(inMedAction, completeAction);
        if (!IsExecuteMakeTrouble)
        {
            playSpineAnim((int)CardBombNode.BombAnim.idle_4, true);
        }
    }

    protected override void doInitCardFront()
    {
        base.doInitCardFront();
        this.InitStepValue();
        // A new card starts at the level's full bombStep.
        changeBombValue(_maxBombValue);
    }


    /// <summary>
    /// 初始化补步需要的值
    /// </summary>
    void InitStepValue()
    {
        // Both values come from the current level's config.
        _maxBombValue = _scene.getGMapLevelConfig().bombStep;
        _maxBombValueLimit = _scene.getGMapLevelConfig().bombStepLimit;
    }

    /// <summary>
    /// 编辑器初始化补步值
    /// </summary>
    /// <param name="InConfig"></param>
    public void InitStepValueTester(GMapLevelConfig InConfig)
    {
        _maxBombValue = InConfig.bombStep;
        _maxBombValueLimit = InConfig.bombStepLimit;
        changeBombValueTester(_maxBombValue);
    }


    public override void doOnStepTester(int visibleIndex)
    {
        // Test path: it only decrements and registers a removal once the value reaches zero or
        // below. The real display and trigger logic is not involved.
        _bombValue--;
        if (_bombValue <= 0)
        {
            _cardTestCase.addStepRemoveCount(visibleIndex);
        }
        _cardTestCase.print("步数炸弹变动," + instanceID.ToString() + ":" + _bombValue.ToString());
    }

    protected override void doOnStep()
    {
        base.doOnStep();
        // After the card becomes a normal number, steps no longer affect it.
        if (_normalNum) return;
        changeBombValue(_bombValue - 1);
    }

    protected override void changeBombValue(int v)
    {
        //防呆设置只有炸弹状态中的步数牌才会被防呆
        if (hasActivationBuffStatus((int)CardBuffType.ArtificialFool))
        {
            return;
        }

        // Holds for every caller, including step back and addCardStep.
        if (_normalNum) return;

        base.changeBombValue(v);
        // Fill is remaining / max. For example, 5 of 10 steps gives 0.5.
        _bombImage.fillAmount = _bombValue * 1f / _maxBombValue;

        if (_bombValue > 0)
        {
            _alreadyBomb = false;
            // Above 8 steps idle_4 loops, and from 1 to 8 idle_3 loops. The current clip name is
            // checked so an already playing loop is not restarted.
            if (_bombValue > 8)
            {
                if (!_cardPropData.skeleAnimAnimationName(BombAnim.idle_4.ToString()))
                {
                    playSpineAnim((int)CardBombNode.BombAnim.idle_4, true);
                }
            }
            else
            {
                if (!_cardPropData.skeleAnimAnimationName(BombAnim.idle_3.ToString()))
                {
                    playSpineAnim((int)CardBombNode.BombAnim.idle_3, true);
                }
            }

            GMainC.audio.playSoundByID(46,true);
        }
        else
        {
            //回退不让执行炸弹
            if (HGameC.cardRecord.IsPlayBack)
            {
                return;
            }
            stepBomb();
        }
        // Saved after every applied change, except when playback returns early at zero.
        recordRestoreInfo(true, false);
    }
    /// <summary>
    /// 触发步数炸弹
    /// </summary>
    public void stepBomb()
    {
        // The guard makes the trigger fire once. Until a value above zero clears the flag, further
        // calls return.
        if (_alreadyBomb) return;

        _alreadyBomb = true;
        // Records the operation with code 2 before asking the bomb part to run spareBomb.
        HGameC.cardRecord.RecordCommand(CardRecordCommandType.CardOperation, new int[] { instanceID, 2 });
        _scene.GetCardBombPart().spareBomb();
    }

    public override void bombMoveToSpare()
    {
        // Hides the step counter before the base moves the bomb to its spare slot.
        _stepFrontGObj.SetActive(false);
        _stepGObj.SetActive(false);

        base.bombMoveToSpare();
    }

    /// <summary>
    /// 爆炸结束
    /// </summary>
    public override void bombOver()
    {
        // Marks the bomb finished. The Hit clip's completion then turns the card into a normal
        // card through playSpineAnimOver2.
        base.BombOver = true;

        GMainC.audio.playSoundByID(42, true);
        this.playSpineAnim((int)CardBombNode.BombAnim.Hit, false).Complete += this.playSpineAnimOver2;

        recordRestoreInfo(true, false);
    }

    /// <summary>
    /// 在其他地方爆炸(重摇爆炸/道具爆炸)
    /// </summary>
    public override void bombCardDirectOver()
    {
        base.BombOver = true;

        GMainC.audio.playSoundByID(42, true);
        this.playSpineAnim((int)CardBombNode.BombAnim.Hit, false).Complete += this.playSpineAnimOver2;

        _stepFrontGObj.SetActive(false);
        _stepGObj.SetActive(false);
        // Switching _bombGObj off and on again re-enables it, which re-runs its components'
        // OnEnable.
        _bombGObj.SetActive(false);
        _bombGObj.SetActive(true);
    }


    protected override void playSpineAnimOver2(TrackEntry entry)
    {
        base.playSpineAnimOver2(entry);
        changeToNormalCard();
    }

    protected override void doOnStepBack()
    {
        base.doOnStepBack();
        if (_normalNum) return;
        changeBombValue(_bombValue + 1);
    }

    /// <summary>
    /// 补步炸弹增加操作步数
    /// </summary>
    public void addCardStep()
    {
        if(_normalNum)
        {
            return;
        }
        // Shows the step counter again and adds failAddStepCount, for example 2 + 5 = 7. The sum
        // goes through changeBombValue, so the fill, clip and save rules still apply.
        _stepGObj.SetActive(true);
        _stepFrontGObj.SetActive(true);
        changeBombValue(_bombValue + GGlobal.failAddStepCount);
    }

    protected override int[] makeOperationArgs()
    {
        // The third value is the level item ID of a normal card with this card's originalNum.
        return new int[] { (int)GameOperation.StepBomb, 1, GGameLevelItemConfig.getIDByTypeParam(CardType, originalNum) };
    }
}

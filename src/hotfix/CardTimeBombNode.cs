/*
 * Turns a bomb card's counter into a countdown in seconds. The countdown starts after the
 * START_TIME_BOMB player event, and only while the card has nothing above it, has no
 * ActiveBaseBuff status and has not become a normal card. onFrame gathers milliseconds, lowers the
 * value each full second and draws the remaining share on the gauge image. When the value reaches
 * zero outside playback, timeUp records the command and asks the bomb part to run spareBomb. The
 * restore path reloads the bomb flags from the recorded node data before rebuilding the timer.
 * dispose removes the listeners that doInit adds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using Spine;
using TriPeaks.Card;
using TriPeaks.EnumDeclare;
using TriPeaks.ObjectPool;

namespace hotfix
{
    public class CardTimeBombNode : CardBombNode
    {
        /// <summary>
        /// Milliseconds gathered since the last decrement; it is reset to 0 when it reaches 1000
        /// and when time is added.
        /// </summary>
        private int _onFrameDelay = 0;
        /// <summary>
        /// Switched by the START_TIME_BOMB and STOP_TIME_BOMB events and turned off by
        /// onBowAndArrowEliminate; the countdown runs only while it is true.
        /// </summary>
        private bool startTime = false;
        
        private int liserOpenId;
        
        private int liserCloseId;
        
        public override void doInit(NodeData nodeData)
        {
            base.doInit(nodeData);
            // The "time_bomb/bg" image acts as the fill gauge; the step object and the number text
            // are hidden for this card type.
            _bombImage = _cardPropData.propGameObj.transform.Find("time_bomb/bg").GetComponent<Image>();
            _stepGObj.SetActive(false);
            _bombText.gameObject.SetActive(false);
            startTime = false;
            liserOpenId = HGameC.player.addListener(ECardPlayerEvent.START_TIME_BOMB, () => { startTime = true; });
            liserCloseId = HGameC.player.addListener(ECardPlayerEvent.STOP_TIME_BOMB, () => { startTime = false; });
        }
        
        public override void dispose()
        {
            base.dispose();
            HGameC.player.removeListener(liserOpenId);
            HGameC.player.removeListener(liserCloseId);
        }
        
        protected override void doInitCardFront()
        {
            base.doInitCardFront();
            InitTimeValue();
        }
        
        private void InitTimeValue()
        {
            // The limit and the starting value come from the level config, so each front init
            // restarts from the full time.
            _maxBombValueLimit = _scene.getGMapLevelConfig().bombTimeLimit;
            _maxBombValue = _scene.getGMapLevelConfig().bombTime;
            changeBombValue(_maxBombValue);
        }
        
        public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
        {
            CardRestoreNodeData data = HGameC.cardRestore.GetRecordNodeData(instanceID);
            _alreadyBomb = data.AlreadyBomb;
            BombOver = data.BombOver;
            _normalNum = data.NormalNum;
            base.restoreTurnBackToFront(inMedAction, completeAction);
            // A card that has already blown or become normal stays normal and gets no timer.
            if (BombOver || _normalNum)
            {
                _normalNum = true;
                return;
            }
            if (IsExecuteMakeTrouble == false)
            {
                playSpineAnim((int)BombAnim.idle_1, true);
            }
            // Read before InitTimeValue, because changeBombValue clears _alreadyBomb when the
            // value is above 0. timeUp therefore runs again for a recorded time-up.
            bool recordedTimeUp = _alreadyBomb;
            InitTimeValue();
            if (recordedTimeUp)
            {
                timeUp();
            }
        }
        
        public override void turnBackToFront(Action inMedAction = null, Action completeAction = null)
        {
            base.turnBackToFront(inMedAction, completeAction);
            if (IsExecuteMakeTrouble == false)
            {
                playSpineAnim((int)BombAnim.idle_1, true);
            }
        }
        
        public override void onFrame(int dealy)
        {
            base.onFrame(dealy);
            if (hasActivationBuffStatus((int)BuffType.ActiveBaseBuff))
            {
                return;
            }
            if (_nodeData.upNodes.Count > 0)
            {
                return;
            }
            if (_normalNum)
            {
                return;
            }
            if (startTime == false)
            {
                return;
            }
            // Remainders above 1000 are dropped. Example: 990 ms plus a 20 ms frame reaches 1010,
            // which resets to 0 and lowers the value by one.
            if ((_onFrameDelay += dealy) >= 1000)
            {
                _onFrameDelay = 0;
                changeBombValue(_bombValue - 1);
            }
            // Smooth share of the full time left. Example: value 10, 250 ms gathered and a maximum
            // of 20 give (10000 - 250) / 20000 = 0.4875. Negative results are clamped to 0.
            float ratio = (_bombValue * 1000 * 1f - _onFrameDelay) / (_maxBombValue * 1000);
            if (ratio < 0)
            {
                ratio = 0f;
            }
            _bombImage.fillAmount = ratio;
        }
        
        protected override void changeBombValue(int v)
        {
            if (_normalNum)
            {
                return;
            }
            base.changeBombValue(v);
            // Above 5 it plays idle_1 with the first alarm, and from 1 to 5 it plays idle_2 with
            // the second. The animation restarts only when skeleAnimAnimationName reports false
            // for it.
            if (_bombValue > 0)
            {
                _alreadyBomb = false;
                if (_bombValue > 5)
                {
                    if (_cardPropData.skeleAnimAnimationName(BombAnim.idle_1.ToString()) == false)
                    {
                        playSpineAnim((int)BombAnim.idle_1, true);
                    }
                    GMainC.audio.playSoundByID(AudioType.CARD_TIMEBOMB_ALARM_1, true);
                }
                else
                {
                    if (_cardPropData.skeleAnimAnimationName(BombAnim.idle_2.ToString()) == false)
                    {
                        playSpineAnim((int)BombAnim.idle_2, true);
                    }
                    GMainC.audio.playSoundByID(AudioType.CARD_TIMEBOMB_ALARM_2, true);
                }
            }
            else if (HGameC.cardRecord.IsPlayBack == false)
            {
                timeUp();
            }
        }
        
        public void timeUp()
        {
            // _alreadyBomb makes this run once until changeBombValue clears the flag again.
            if (_alreadyBomb)
            {
                return;
            }
            _alreadyBomb = true;
            HGameC.cardRecord.RecordCommand(CardRecordCommandType.CardOperation, instanceID, (int)CardOperationSTATE.TimeUp);
            recordRestoreInfo(true, false);
            _scene.GetCardBombPart().spareBomb();
        }
        
        public override void bombMoveToSpare()
        {
            _timeGObj.SetActive(false);
            base.bombMoveToSpare();
        }
        
        /// <summary>
        /// The card becomes a normal card through the overridden playSpineAnimOver2 when the
        /// disappear animation completes.
        /// </summary>
        public override void bombOver()
        {
            BombOver = true;
            GMainC.audio.playSoundByID(AudioType.CARD_BOMB, true);
            playSpineAnim((int)BombAnim.disappear).Complete += playSpineAnimOver2;
            recordRestoreInfo(true, false);
        }
        
        public override void bombCardDirectOver()
        {
            BombOver = true;
            GMainC.audio.playSoundByID(AudioType.CARD_BOMB, true);
            playSpineAnim((int)BombAnim.disappear).Complete += playSpineAnimOver2;
            _timeGObj.SetActive(false);
            _bombGObj.SetActive(false);
            _bombGObj.SetActive(true);
        }
        
        protected override void playSpineAnimOver2(TrackEntry entry)
        {
            base.playSpineAnimOver2(entry);
            changeToNormalCard();
        }
        
        /// <summary>
        /// Adds GGlobal.failAddTimeCount seconds and restarts the partial second, so the gauge is
        /// measured from a whole value again.
        /// </summary>
        public void addCardTime()
        {
            if (_normalNum)
            {
                return;
            }
            _timeGObj.SetActive(true);
            _onFrameDelay = 0;
            changeBombValue(_bombValue + GGlobal.failAddTimeCount);
        }
        
        public override void onBowAndArrowEliminate()
        {
            base.onBowAndArrowEliminate();
            startTime = false;
        }
        
        protected override int[] makeOperationArgs()
        {
            // Argument layout: the TIME_BOMB type, then 1, then the item id that getIDByTypeParam
            // returns for 1 and originalNum.
            return new int[]{(int)NodeType.TIME_BOMB, 1, GGameLevelItemConfig.getIDByTypeParam(1, originalNum)};
        }
    }
}

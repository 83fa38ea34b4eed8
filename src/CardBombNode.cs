/*
 * A number card that carries a bomb prop. doInit builds the bomb spine prop and finds its child
 * objects by name. The flip overrides hide the prop while the card is face down and show it again
 * only while the card is still a bomb. On elimination, doEliminateOnce plays the bomb animation
 * and turns the card into a plain number card through _normalNum, which then controls removal,
 * desk clearing and the guide lookup. recordRestoreInfo copies the bomb state into the restore
 * record and, the first time BombOver is seen as true, marks spare cards as eliminated.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using hotfix;

public class CardBombNode: CardNumNode {
    public enum BombAnim {
        None = -1,
        Disappear = 0,
        Disappear1 = 1,
        chuchangyindao = 2,
        guide_step = 3,
        guide_time = 4,
        idle_1 = 5,
        idle_2 = 6,
        idle_3 = 7,
        idle_4 = 8,
        idle_5 = 9,
        idle_zhan = 10,
        useProp = 11,
        useProp1 = 12,
        zhanshi = 13,
        Hit = 14,
        disappear = 15
    }
    
    /// <summary>
    /// Set to true by changeToNormalCard and never cleared here; after that the card behaves as an
    /// ordinary number card.
    /// </summary>
    protected bool _normalNum;
    protected Text _bombText;
    protected Image _bombImage;
    protected int _bombValue;
    protected int _maxBombValue;
    protected int _maxBombValueLimit;

    protected bool _alreadyBomb;
    /// <summary>
    /// Once true, flips stop showing the prop again, and recordRestoreInfo compares it with the
    /// stored record.
    /// </summary>
    public bool BombOver;

    protected GameObject _bombGObj;
    protected GameObject _timeGObj;
    protected GameObject _stepGObj; //step_bomb
    protected GameObject _stepFrontGObj;

    public bool IsNormalNum => _normalNum;
    public bool AlreadyBomb => _alreadyBomb;

    public override void doInit(NodeData nodeData) {
        base.doInit(nodeData);

        _cardPropData = new CardPropData(_animRootTransform, CardResource.BOMB_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.BOMB_CARD_SKELETON_PATH_S, "", CardResource.PROP_BOMB_CARD_PREFABS_PATH_S);

        // Transform.Find returns null for a missing child, so the prefab must contain these names
        // or the following lines throw; "Text_num" backs both _bombText and _stepFrontGObj.
        Transform text = _cardPropData.propGameObj.transform.Find("Text_num");
        _bombText = text.GetComponent<Text>();
        _bombText.gameObject.SetActive(true);
        _bombGObj = _cardPropData.propGameObj.transform.Find("texiao_zhadan").gameObject;
        
        _timeGObj = _cardPropData.propGameObj.transform.Find("time_bomb").gameObject;
        _stepGObj = _cardPropData.propGameObj.transform.Find("step_bomb").gameObject;
        _stepFrontGObj = _cardPropData.propGameObj.transform.Find("Text_num").gameObject;
        BombOver = false;
    }
    
    public override void turnFrontToBack(Action InOnMedAction = null, Action InOnFinAction = null) {
        if (_cardPropData.propGameObj.activeSelf) {
            _cardPropData.propGameObj.SetActive(false);
        }

        base.turnFrontToBack(InOnMedAction, InOnFinAction);
    }

    public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null) {
        base.restoreTurnBackToFront(inMedAction,completeAction);

        if(BombOver || _normalNum)
            return;

        if (!_cardPropData.propGameObj.activeSelf) {
            _cardPropData.propGameObj.SetActive(true);
        }
    }

    public override void turnBackToFront(Action inMedAction = null, Action completeAction = null) {
        base.turnBackToFront(inMedAction, completeAction);

        if(BombOver || _normalNum)
            return;

        if (!_cardPropData.propGameObj.activeSelf) {
            _cardPropData.propGameObj.SetActive(true);
        }
    }

    protected override void doEliminateOnce() {
        base.doEliminateOnce();

        // Stays true until playBombOver clears it.
        isMoving = true;
        stopAllTweener();
        // 10 is the value of BombAnim.idle_zhan; the animation plays only while the card is still
        // a bomb, while the conversion below always runs.
        if(!_normalNum)
            playSpineAnim(10, false).Complete += playSpineAnimOver;
        
        changeToNormalCard();
    }

    /// <summary>
    /// Hides the step, time and number objects but leaves the prop root's active state unchanged.
    /// </summary>
    protected void changeToNormalCard() {
        _stepGObj.SetActive(false);
        _timeGObj.SetActive(false);
        _bombText.gameObject.SetActive(false);
        _normalNum = true;
    }

    public void playBombOver() {
        isMoving = false;
        _scene.checkHandStatus(false);
        playIdle();
    }

    protected override bool canRemove2() {
        return _normalNum;
    }

    public override bool canBeDeepEliminate() {
        return true;
    }

    /// <summary>
    /// Clamps only from above: with _maxBombValue 10, v = 12 stores and shows 10, while negative
    /// values pass through unchanged. The Tester variant stores the same value but does not update
    /// the text.
    /// </summary>
    protected virtual void changeBombValue(int v) {
        if (v > _maxBombValue) {
            v = _maxBombValue;
        }

        _bombValue = v;

        _bombText.text = _bombValue.ToString();
    }
    
    protected void changeBombValueTester(int v) {
        if (v > _maxBombValue) {
            v = _maxBombValue;
        }

        _bombValue = v;
    }

    public override void eliminateByWild() {
        _scene.eliminateDesktopCard(this, true, false, true, false);
    }

    public override void ClearCollectDesk() {
        if(!canRemove2()) return;
        base.ClearCollectDesk();
    }
    
    public override GGameLevelItemConfig getGuideConfig() {
        GGameLevelItemConfig config = GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(2, (int) nodeType));
        if (_normalNum) {
            config= GGameLevelItemConfig.getG(GGameLevelItemConfig.getIDByTypeParam(2, 1));
        }

        return config;
    }
    
    public virtual void bombMoveToSpare() {
        int id = _scene.GetFirstSpareCardId();
        // An id of 0 or less skips the move. The Canvas override with order 110 draws the prop
        // above other UI while its skeleton flies to that spare card in 1 s and spins one full
        // turn in 0.5 s.
        if (id > 0) {
            
            Canvas cas = _cardPropData.propGameObj.GetComponent<Canvas>();
            if (cas == null)
            {
                cas = _cardPropData.propGameObj.AddComponent<Canvas>();
            }

            cas.overrideSorting = true;
            cas.sortingOrder = 110;
            _cardPropData.SkeleGameObj.transform.DOMove(_scene.getCardNode(id).transform.position, 1, false);
            _cardPropData.SkeleGameObj.transform.DOLocalRotate(Vector3.forward * 360f, 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        }
    }

    public virtual void bombOver() {
        
    }
    
    public virtual void bombCardDirectOver() { }

    public override void recordRestoreInfo(bool save = true, bool isEliminate = false) {
        if (!HGameC.cardRestore.CheckIsCanRecord())
            return;

        hotfix.CardRestoreNodeData cardNodeData = HGameC.cardRestore.GetRecordNodeData(instanceID);

        // Runs only when this card has become BombOver since the stored record was written. It
        // takes up to spareBombCount ids from the head of SpareList and marks each one as
        // eliminated; with a count of 3 and two ids listed, both are removed. The base call then
        // gets save false, and the memento is saved once after all the changes.
        if (BombOver && !cardNodeData.BombOver) {
            for (int i = 0; i < GGlobal.spareBombCount; i++) {
                if (HGameC.cardRestore.GetMemento.SpareList.Count > 0) {
                    int id = HGameC.cardRestore.GetMemento.SpareList[0];
                    HGameC.cardRestore.GetMemento.SpareList.RemoveAt(0);
                    HGameC.cardRestore.GetRecordNodeData(id).IsEliminate = true;
                }
            }

            cardNodeData.AlreadyBomb = AlreadyBomb;
            cardNodeData.BombOver = BombOver;
            cardNodeData.NormalNum = IsNormalNum;
            cardNodeData.BombValue = _bombValue;
            
            base.recordRestoreInfo(false, isEliminate);
            
            HGameC.cardRestore.SaveMemento();
        } else {

            // Otherwise the state is copied the same way, and the caller's save flag is passed on
            // to the base.
            cardNodeData.AlreadyBomb = AlreadyBomb;
            cardNodeData.BombOver = BombOver;
            cardNodeData.NormalNum = IsNormalNum;
            cardNodeData.BombValue = _bombValue;
            
            base.recordRestoreInfo(save, isEliminate);
        }
    }
}

/*
 * Implements a clickable building in the LTE scene whose click behaviour depends on the type, id
 * and level set through SetTypeIdLevel. Depending on the type, a click collects a coin reward,
 * enters a room state, opens a function-building panel or guide, or claims a dress reward, and
 * analytics events are logged along the way. ShowReward spawns UI copies of reward items at the
 * building's anchor. Each copy drops out with a bounce, then flies to the level display, and on
 * arrival the gold animations play before it is destroyed.
 */
using System;
using DG.Tweening;
using GamePlus.Analysis;
using Hotfix;
using ShineEngine;
using src.game.view.tool;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LteFbItemEntity : BuildItemEntity {

    public LteFbItemEntity(int roomId, int itemId) : base(roomId, itemId) {
    }

    protected override void InitBuild() {
        base.InitBuild();
        // The anchor's world position is cached once here and used as the start point of every
        // reward drop; it is the zero vector when there is no anchor.
        _position = Anchor != null ? Anchor.position : default;
        if (transform != null)
        {
            // The optional "forsale" marker starts hidden; ShowForSale toggles it later and does
            // nothing when it was not found.
            _forSale = transform.Find("element/sprite_1/forsale");
            if (_forSale != null)
            {
                _forSale.gameObject.SetActive(false);
            }
        }

    }

    public enum Type {
        Lte,
        FunctionBuilding,
        Dress
    }
    
    public void ShowForSale(bool isShow)
    {
        if (_forSale == null)
        { 
            return;
        }
        
        _forSale.gameObject.SetActive(isShow);
    }
    
    private Type _type;
    private int _id;
    private int _level;
    private Vector3 _position;
    private Transform _forSale;
    /// <summary>
    /// Horizontal offsets for the first six dropped rewards, alternating left and right and
    /// widening, so small reward sets fan out without overlap. Later rewards use a random offset
    /// instead.
    /// </summary>
    private static readonly int[] RandomRewardPositionX = new [] { -25, 75, -125, 175, -225, 275 };
    public void SetTypeIdLevel(Type type, int id, int level) {
        _type = type;
        _id = id;
        _level = level;
    }

    public override void Click(GameObject collider) {
        GMainC.audio.playSoundByID(107);
        // The clicked collider's sibling index identifies which part of the building was hit for
        // BuildItemProxy.
        var index = collider.transform.GetSiblingIndex();
        
        Singleton<BuildItemProxy>.Instance.Click(this, collider.transform.gameObject, index, ClickActionCallback);
        EventTracker.Instance().Add("buildingID", m_itemConfig.itemIndex)
                .Add("building_LevelId", _level)
                .LogEvent("building_click");
        switch (_type) {
            case Type.Lte:
                // Collecting an available coin takes priority over entering the room.
                if (HGameC.player.personalAdventure.IsHarvestCoin(_id)) {
                    VibrationControl.play(VibrationType.tip);
                    Singleton<LteFbControl>.Instance.ReceiveGoldReward(true);
                }
                else {
                    // Each check before entering can stop the click: a locked room shows a tip, a
                    // pending delayed hotfix bundle shows a prompt, and an open dinner-party
                    // activity sends the player to that room instead.
                    if (!HGameC.player.personalAdventure.IsRoomUnLock(526, _id)) {
                        HGameUI.sceneTips.OnClickLteLockedRoom(_id);
                        return;
                    }
                    GPersonalAdventureRoomConfig config = (GPersonalAdventureRoomConfig)GPersonalAdventureRoomConfig.getG(_id);
                    if (!GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID, false)) {
                        DelayHotfixTool.showPromptText(config.bundleHotfixInfoID);
                        return;
                    }
                    if (config.dinnerPartyActId > 0 && HGameC.player.hactivity.isActivityOpen(config.dinnerPartyActId)) {
                        Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
                        return;
                    }
                    var key = $"personalAdventure_{_id}";
                    // The keep string acts as a first-visit flag; for id 3 the key is
                    // "personalAdventure_3", and once it is saved the first-entry events are not
                    // sent again.
                    if (string.IsNullOrEmpty(HGameC.player.hsystem.getKeepString(key))) {
                        HGameC.player.hsystem.saveKeepStringOffLine(key, "1");
                        EventTracker.Instance().Add("room_ID", _id).LogEvent("LTE_room_first_enter");
                        EventTracker.Instance().Add("room_id", _id).LogEventThinkData("lte_room_first_enter");
                    }
                    HGameC.player.hrole.ClearPreEnterLevelFunctionId();
                    Singleton<GameStateMachine>.Instance.ChangeState(6, null, _id);
                }
                break;
            case Type.FunctionBuilding:
                // The panels open only while the LTE resident system is closed. At level 0 or
                // below the click shows the guide if a guide config exists, otherwise a lock tip,
                // and returns without logging the event.
                if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
                {
                    if (_level <= 0)
                    {
                        if (GFunctionBuildingGuideConfig.getG(m_itemConfig.itemIndex) != null)
                        {
                            HGameUI.functionBuildingGuide.Open2(true,m_itemConfig.itemIndex, _level);
                            return;
                        }
                        else
                        { 
                            HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_lock);
                            return;
                        }
                    }
                    else
                    {
                        HGameUI.buildClass.Open2(true,m_itemConfig.itemIndex, _level);
                    }
                }

                EventTracker.Instance().Add("building_id", m_itemConfig.itemIndex)
                    .Add("building_level", _level)
                    .LogEventThinkData("building_click");
                break;
            case Type.Dress:
                // Only the one dress id named in the global config gives a reward; other dress
                // clicks do nothing here.
                if (_id == GGlobal.lte_notCoinRewardDressId) {
                    Singleton<LteFbControl>.Instance.ReceiveNotGoldReward(this);
                }
                break;
        }
    }

    public override void StartLongClick(GameObject collider) {
    }

    public override void EndLongClick(GameObject collider) {
    }

    public override void DoubleClick(GameObject collider) {
    }

    public override void Destroy() {
        // Removes the building's level-up tip before base cleanup.
        HGameUI.sceneTips.RemoveBuildingLevelUp(buildingItemConfig.itemIndex);
        base.Destroy();
    }

    public void ShowReward(SList<ItemData> items) {
        var index = 0;
        foreach (var item in items) {
            // The running index picks each reward's fixed horizontal offset, and FlyReward runs
            // once its drop animation ends.
            DropItem(index, item, null, FlyReward);
            ++index;
        }
    }

    private void DropItem(int index, ItemData item, string icon, Action<GameObject> callback) {
        var father = HGameUI.gameOuter.GetFlyCenter();
        var worldStartPos = _position;
        // Converts the cached world position to screen space with the scene camera, then into the
        // fly-center's local space with the UI camera, so the drop starts over the building.
        var screenStartPos = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, worldStartPos);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(father.transform, screenStartPos, UIControl.getUICameraComponent(),
            out var localStartPos);
        Transform trans;
        if (item != null) {
            var go = UnityEngine.Object.Instantiate(HGameUI.gameOuter.GetItemCommon2Element().gameObject, father.transform, false);
            trans = go.transform;
            trans.localPosition = localStartPos;
            var uiEle = new UIElement_itemCommon2();
            uiEle.init(go);
            uiEle.setActive(true);
            var showTool = new ItemCommonShowTool(uiEle, CommonTextPosition.UP, false, true);
            showTool.itemData(item);
        }
        else if (!string.IsNullOrEmpty(icon)) {
            var go = new GameObject();
            var imgLoader = go.AddComponent<ImageLoader>();
            imgLoader.load(icon);
            imgLoader.image.raycastTarget = false;
            trans = go.transform;
            trans.SetParent(father.transform);
            trans.localPosition = localStartPos;
        }
        else {
            // With neither an item nor an icon nothing is created; the callback gets null and no
            // animation runs.
            callback?.Invoke(null);
            return;
        }

        var startPos = (Vector3)localStartPos;
        trans.localPosition = startPos;
        // The same random delay of 0 to 0.5 s opens both the move and the scale sequences, so they
        // stay in step.
        var delayTime = MathUtils.randomRangeF(0f, 0.5f);
        var sequenceCenter = DOTween.Sequence();
        sequenceCenter.AppendInterval(delayTime);

        var randomDeltaX = MathUtils.randomRangeF(-100f, 100f);
        if (index < RandomRewardPositionX.Length) {
            randomDeltaX = RandomRewardPositionX[index];
        }
        
        // The landing offset is the index offset, or a random -100..100, plus up to ±50 of x
        // jitter, and 150 to 200 units downward.
        var randomPosition = new Vector3(randomDeltaX, MathUtils.randomRangeF(-200f, -150f)) + RandomPosition(50f, 0f);
        var finalPosition = startPos + randomPosition;
        // The control point is half the horizontal offset and 1.5 times the drop height, mirrored
        // upward. For an offset of (75, -180) it is (37.5, 270) from the start, so the item arcs
        // up before falling.
        var middlePosition = startPos + GetMidPosition(randomPosition);
        var path = CardUtility.CalculateQuadraticParameter(startPos, finalPosition, middlePosition);
        sequenceCenter.Append(trans
            .DOLocalPath(path, 0.7f, PathType.CatmullRom, PathMode.Full3D)
            .SetEase(Ease.InQuart));

        // After the 0.7 s arc come two shrinking bounces, first 75 to 125 units and then 25 to 75
        // units, each up and back to the landing point. The move takes 1.0 s after the delay, the
        // same as the scale sequence.
        middlePosition = new Vector3(finalPosition.x, finalPosition.y + MathUtils.randomRangeF(75f, 125f));
        var endPosition = new Vector3(finalPosition.x, finalPosition.y);
        sequenceCenter.Append(trans
            .DOLocalMove(middlePosition, 0.1f)
            .SetEase(Ease.OutQuart));
        sequenceCenter.Append(trans
            .DOLocalMove(endPosition, 0.1f)
            .SetEase(Ease.InQuart));

        middlePosition = new Vector3(finalPosition.x, finalPosition.y + MathUtils.randomRangeF(25f, 75f));
        sequenceCenter.Append(trans
            .DOLocalMove(middlePosition, 0.05f)
            .SetEase(Ease.OutQuart));
        sequenceCenter.Append(trans
            .DOLocalMove(endPosition, 0.05f)
            .SetEase(Ease.InQuart));
        sequenceCenter.OnComplete(() => { callback?.Invoke(trans.gameObject); });

        // The item grows from zero to full size in 0.6 s, then squashes vertically to 0.7 and
        // recovers, in 0.2 s each.
        trans.localScale = Vector3.zero;
        var sequenceLocalScale = DOTween.Sequence();
        sequenceLocalScale.AppendInterval(delayTime);
        sequenceLocalScale.Append(trans.DOScale(1f, 0.6f));
        sequenceLocalScale.Append(trans.DOScaleY(0.7f, 0.2f));
        sequenceLocalScale.Append(trans.DOScaleY(1f, 0.2f));

        var tailEffect = HGameUI.gameOuter.GetFlyItemTailEffect();
        tailEffect.SetActive(true);
        // The trail effect is parented to the item so it follows the item's motion.
        tailEffect.transform.SetParent(trans);
        tailEffect.transform.localPosition = Vector3.zero;
        tailEffect.transform.localScale = Vector3.one;
    }

    private void FlyReward(GameObject obj) {
        var startPosition = obj.transform.localPosition;
        // The flight ends at a fixed offset from the level display. Its curve bends through a
        // point level with the start and below the target, jittered by up to ±50 in x and ±100 in
        // y.
        var finalPosition = HGameUI.gameOuter.GetLevelPos() + new Vector3(-25f, 45f);
        var middlePosition = new Vector3(finalPosition.x, startPosition.y);
        // The item is reparented under the outer UI model before flying.
        obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
        obj.SetActive(true);

        var randomPosition = middlePosition + RandomPosition(50f, 100f);
        var path = CardUtility.CalculateQuadraticParameter(startPosition, finalPosition, randomPosition);
        obj.transform.DOLocalPath(path, 0.8f, PathType.CatmullRom, PathMode.Full3D)
            .SetEase(Ease.InCubic)
            .onComplete = () => {
            // On arrival the gold counter animations play, and the flying copy is then destroyed.
            HGameUI.commonColumn.AddDynamicGold(0);
            HGameUI.commonColumn.PlayGoldScaleAnim();
            HGameUI.commonColumn.PlayGoldEffect();
            
            obj.SetActive(false);
            UnityEngine.Object.Destroy(obj);
        };
    }
    
    private Vector3 RandomPosition(float deltaX, float deltaY)
    {
        // Returns a random offset within ±deltaX and ±deltaY; the Vector2 becomes a Vector3 with z
        // of 0.
        return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }

    private Vector3 GetMidPosition(Vector3 delta)
    {
        var x = delta.x / 2f;
        var y = -delta.y * 1.5f;
        return new Vector3(x, y);
    }
}

/*
 * Runs three per-level side features of a card scene: a TV chest whose suit dots are struck off by
 * matched number cards, a "tennis" panel whose level task, once complete, flies a ball that
 * removes one table card, and an activity balloon that carries three extra table cards and pays a
 * collectible when all three are cleared. init builds the chest and resets balloon state, and
 * initChestTennis builds the tennis panel. After that, each matched card comes in through
 * CheckRefreshChestPart, each undo through undo, balloon spawning through checkGenActivityBalloon,
 * and dispose releases objects and TimeDriver handles. State is kept in _levelChestData,
 * _chestTennisData and the balloon lists, whose indexes follow the BalloonColor order. initTester
 * and checkRefreshTennisTester run the same tennis task choice against a CardTestCase without
 * building any UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GamePlus.Analysis;
using hotfix;
using ShineEngine;
using Spine;
using Spine.Unity;
using TriPeaks.Card;
using TriPeaks.Card.Node;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;

/// <summary>
/// 关卡TV宝箱
/// </summary>
public class LevelChestTvPart {
    /// <summary>
    /// Created only by initChestTV and left null when no TV chest exists; the public chest entry
    /// points check it for null before touching chest state.
    /// </summary>
    private LevelChestData _levelChestData;

    /// <summary>
    /// Set only by init; the tester path leaves it null and works through _cardTestCase instead.
    /// </summary>
    private CardSceneBase _scene;
    /// <summary>
    /// Set only by initTester; checkRefreshTennisTester reads its card data and elimination calls.
    /// </summary>
    private CardTestCase _cardTestCase;

    /// <summary>
    /// Level chest configuration: chestType None builds the TV chest, any other type builds the
    /// tennis panel, and taskArrayId selects the tennis tasks.
    /// </summary>
    private ChestInfo chestInfo;
    /// <summary>
    /// Holds the tennis task history (genTaskIds, last entry = current task), the panel transform
    /// and dotIndex, the number of progress dots currently lit.
    /// </summary>
    private ChestTennisData _chestTennisData;

    /// <summary>
    /// True only from a tennis elimination until the next tennis progress check resets it; read
    /// through FireBall.
    /// </summary>
    private bool fireBall;
    
    /// <summary>
    /// Assigned only in initChestTennis, so ResetTennis treats non-null as "the tennis panel
    /// exists".
    /// </summary>
    private GameObject tennisObj;
    /// <summary>
    /// TimeDriver timeout id for hiding the gold reward; -1 means none, and dispose clears it only
    /// when it is greater than 0.
    /// </summary>
    private int chestRewardTag = -1;
    /// <summary>
    /// Allows the tutorial task-array override until the first ordinary (non-rollover) pick in
    /// genOneTennis clears it.
    /// </summary>
    private bool isTutorialTennis = true;

    public HPlayer hme {
        get {
            return HGameC.player;
        }
    }
    
    /// <summary>
    /// The scene is cached before initOneChest because initChestTV parents the chest under
    /// _scene.chestTrans; the tennis panel is not built here but by initChestTennis.
    /// </summary>
    public void init(ChestInfo InChestInfo)
    {
        _scene = HGameC.card.GetCardSceneBase();
        chestInfo = InChestInfo;
        fireBall = false;
        initOneChest();
        initActivityBalloon();
    }
    
    /// <summary>
    /// Logic-only setup: no prefab is loaded, and genOneTennis(true) records the chosen task id
    /// without recording a command or building dots.
    /// </summary>
    public void initTester(CardTestCase cardTestCase,ChestInfo InChestInfo)
    {
        _cardTestCase = cardTestCase;
        chestInfo = InChestInfo;
        fireBall = false;
        // No chest, or a chest of type None, means this level has no tennis task, so the tester
        // stays idle and _chestTennisData stays null.
        if (chestInfo == null || chestInfo.chestType == ChestType.None)
        {
            return;
        }
        if (GTaskArrayConfig.getG(chestInfo.taskArrayId) == null)
        {
            Debug.LogError("taskArray null");
            return;
        }
        _chestTennisData = new ChestTennisData();
        genOneTennis(true);
    }

    public HGameInnerUI GetGameInner()
    {
        return HGameC.card.GetGameInnerUI();
    }
    
    
    /// <summary>
    /// A null chestInfo leaves _levelChestData null, which turns every later chest call into a
    /// no-op.
    /// </summary>
    private void initOneChest()
    {
        if (chestInfo == null)
        {
            return;
        }
        if (chestInfo.chestType == ChestType.None)
        {
            initChestTV();
        }
    }

    /// <summary>
    /// Loads the chest prefab, applies the configured local transform, plays "tvchuxian" once and
    /// then switches to "Idle" when it completes.
    /// </summary>
    private void initChestTV(){
        GameObject tvChest = LoadControl.getAsset(CardResource.CHEST_PREFABS_PATH_S);
        Transform chestTransform = tvChest.GetComponent<RectTransform>();
        
        GGameUtils.setCusParent(chestTransform, _scene.chestTrans);
        chestTransform.localPosition = chestInfo.LocalPosition;
        chestTransform.localScale = chestInfo.LocalScale;
        chestTransform.localRotation = chestInfo.LocalRotation;

        _levelChestData = new LevelChestData();
        _levelChestData.chestTransform = chestTransform;
        SkeletonAnimation chestSpine = chestTransform.Find("Aim").GetComponent<SkeletonAnimation>();
        chestSpine.state.SetAnimation(0, "tvchuxian", false).Complete += delegate {
            chestSpine.state.SetAnimation(0, "Idle", false);
        };

        // Builds one dot per ChestDotCount; each dot's name is set to a suit string so
        // refreshChest can compare it through matchSuit.
        int dotCount = chestInfo.ChestDotCount;
        Transform pos = chestTransform.Find("row/Pos");
        for (int i = 0; i < dotCount; i++) {
            // Range(0, 100) on ints returns 0..99, so each suit band covers 25 values: 0-24 club,
            // 25-49 diamond, 50-74 heart, 75-99 spade.
            int random = UnityEngine.Random.Range(0, 100);
            GameObject dot = LoadControl.getAsset(CardResource.TIP_DOT_PREFABS_PATH_S);
            GGameUtils.setCusParent(dot.transform, pos);
            if (random < 25) {
                dot.name = CardSuit.CLUB.ToString();
                dot.GetComponent<ImageLoader>().load(CardResource.DOT_CLUB_PATH_S);
            } else if (random < 50) {
                dot.name = CardSuit.DIAMOND.ToString();
                dot.GetComponent<ImageLoader>().load(CardResource.DOT_DIAMOND_PATH_S);
            } else if (random < 75) {
                dot.name = CardSuit.HEART.ToString();
                dot.GetComponent<ImageLoader>().load(CardResource.DOT_HEART_PATH_S);
            } else {
                dot.name = CardSuit.SPADE.ToString();
                dot.GetComponent<ImageLoader>().load(CardResource.DOT_SPADE_PATH_S);
            }

            // The "light" marker moves onto the first dot to show which dot the next match must
            // fill; refreshChest later moves it forward.
            if (i == 0) {
                Transform light = chestTransform.Find("row/light").transform;
                light.SetParent(dot.transform, false);
                light.localPosition = Vector3.zero;
            }
        }

        // Six dots use a narrower grid with horizontal spacing, and any other count uses the wider
        // grid, so the dots fit the chest frame.
        if (dotCount == 6) {
            pos.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 120);
            pos.GetComponent<GridLayoutGroup>().spacing = new Vector2(5, 5);
        } else {
            pos.GetComponent<RectTransform>().sizeDelta = new Vector2(180, 120);
            pos.GetComponent<GridLayoutGroup>().spacing = new Vector2(0, 5);
        }
    }

    /// <summary>
    /// Rebuilds chest progress from scratch out of chestCardNumNodeList, so the same code serves
    /// both a new match and an undo that removed one.
    /// </summary>
    private void refreshChest(){
        Transform chestPos = _levelChestData.chestTransform.Find("row/Pos");
        int index = 0;
        // Dots must be filled in order. Each matched card whose suit equals the current dot hides
        // that dot and advances index; other cards are skipped. Example: dots [HEART, SPADE] and
        // matches HEART, CLUB, SPADE give index 0→1, stay 1, then 2, which equals childCount and
        // finishes the chest.
        for (int i = 0; i < _levelChestData.chestCardNumNodeList.length(); i++) {
            CardNumNode cardNumNode = _levelChestData.chestCardNumNodeList.get(i);
            Transform dot = chestPos.GetChild(index);
            if (cardNumNode.matchSuit(dot.name)) {
                dot.gameObject.SetActive(false);
                index += 1;
            }
            // finishChest sets isFinishChestReward, which stops later matches and undos from
            // changing the chest.
            if (index >= chestPos.childCount) {
                this.finishChest();
                break;
            }
        }
        // Moves the light onto the first unfilled dot and re-shows every dot from index on, which
        // restores dots that were hidden before an undo.
        if (index < chestPos.childCount) {
            for (int i = 0; i < chestPos.childCount; i++) {
                Transform light = chestPos.GetChild(i).Find("light");
                if (light != null) {
                    light.SetParent(chestPos.GetChild(index), false);
                    light.localPosition = Vector3.zero;
                    break;
                }
            }
            for (int i = index; i < chestPos.childCount; i++) {
                chestPos.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only the most recently added matched card can be taken back, identified by instanceID; once
    /// the chest reward has fired, undo no longer changes the chest.
    /// </summary>
    private void undoChest(CardBaseNode cardBaseNode)
    {
        if (_levelChestData != null && !_levelChestData.isFinishChestReward && _levelChestData.chestCardNumNodeList.Count > 0)
        {
            int index = _levelChestData.chestCardNumNodeList.length() - 1;
            if(_levelChestData.chestCardNumNodeList.get(index).instanceID == cardBaseNode.instanceID)
            {
                _levelChestData.chestCardNumNodeList.remove(index);
                refreshChest();
            }
        }
    }

    /// <summary>
    /// 完成宝箱 再最后一张卡牌配对后，再发卡牌道具
    /// </summary>
    private void finishChest() {
        // Rolls the reward items immediately, but shows only the first rolled item after the
        // "Disappear" animation completes; if nothing was rolled, no reward object appears.
        Transform chestPos = _levelChestData.chestTransform.Find("Aim");
        _levelChestData.isFinishChestReward = true;
        SkeletonAnimation spine = chestPos.GetComponent<SkeletonAnimation>();
        GMainC.audio.playSoundByID(59, true);
        RewardConfig rewardConfig = RewardConfig.get(GGlobal.gameLevelBoxRewardID);
        SList<ItemData> itemDatas = new SList<ItemData>();
        if(rewardConfig != null)
        {
            // With no reward config for gameLevelBoxRewardID the list stays empty, so the
            // Disappear callback shows nothing.
            GameC.player.bag.randomItemList(itemDatas, rewardConfig.randomListID);
        }
        
        spine.state.SetAnimation(0, "Disappear", false).Complete += delegate(TrackEntry entry) {
            if(itemDatas.length() > 0)
            {
                ItemData itemData = itemDatas.get(0);
                GameObject chestReward = LoadControl.getAsset(CardResource.CHEST_REWARD_PREFABS_PATH_S);
                chestReward.transform.SetParent(_levelChestData.chestTransform.parent);
                chestReward.transform.localPosition = _levelChestData.chestTransform.localPosition;
                chestReward.transform.localScale = Vector3.one;
                chestReward.transform.localRotation = Quaternion.identity;
                GItemConfig itemConfig = GItemConfig.getG(itemData.id);

                ImageLoader image = chestReward.transform.Find("Image").GetComponent<ImageLoader>();
                image.init();
                
                image.load(itemConfig.icon);
                spine.state.SetAnimation(0, "Idle", false);


                // An item whose first use action is 4 is shown as "x1000", adds 1000 gold and
                // hides the chest and reward after a 2000 TimeDriver timeout; any other item hides
                // the chest at once and hands the reward object to a card prop from the scene.
                if(itemConfig.useActions[0][0] == 4)
                {
                    chestReward.transform.Find("Text").GetComponent<Text>().text = "x1000";
                    GetGameInner().onAddGold(chestReward.transform.localPosition, 1000, "chestReward");
                    // The handle is kept so dispose can cancel the timeout if the level ends
                    // first.
                    chestRewardTag = TimeDriver.instance.setTimeOut(() => {
                        _levelChestData.chestTransform.gameObject.SetActive(false);
                        chestReward.SetActive(false);
                    }, 2000);
                }
                else
                {
                    _levelChestData.chestTransform.gameObject.SetActive(false);
                    chestReward.transform.Find("Text").GetComponent<Text>().text = "";
                    _scene.genCardProp(itemData.id).onChestReward(chestReward);
                }

                
            }
            
        };
    }


    /// <summary>
    /// 游戏结束检查
    /// </summary>
    public IEnumerator gameOverCheckChest(){
        // Coroutine for game end. A finished chest waits wait05, plays the boom and then waits 1.5
        // s; an unfinished chest plays sound 59 and waits wait1. With no chest it yields nothing.
        if (_levelChestData != null) {
            if (_levelChestData.isFinishChestReward) {//获取奖励 特效销毁
                yield return _scene.wait05;
                playFinishChestAnim();
                yield return new WaitForSeconds(1.5f);
            } else {
                playMissChestAnim();
                yield return _scene.wait1;
            }
        }
    }

    /// <summary>
    /// Parents a boom effect to the chest and, when its animation completes, destroys the effect
    /// and hides _scene.chestTrans, the container that also parents the balloon.
    /// </summary>
    private void playFinishChestAnim(){
        GMainC.audio.playSoundByID(43, true);

        var killBoom = LoadControl.getAsset(CardResource.RECTBOOM_PREFABS_PATH_S);
        Transform tranBoom = killBoom.transform;
        tranBoom.SetParent(_levelChestData.chestTransform);
        tranBoom.localPosition = Vector3.zero;
        tranBoom.localRotation = Quaternion.identity;
        tranBoom.localScale = Vector3.one;
        
        tranBoom.Find("Anim").GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false).Complete += trackEntry => {
            GameObject.Destroy(killBoom);
            _scene.chestTrans.gameObject.SetActive(false);
        };
    }

    private void playMissChestAnim() {
        GMainC.audio.playSoundByID(59, true);
    }

    /// <summary>
    /// 播放宝箱动画
    /// </summary>
    /// <param name="delay">Delay.</param>
    public void playChestIdleAnim(int delay) {
        // Accumulates the elapsed delay and replays the idle animation each time the sum exceeds
        // chestAinDelay. For example, if chestAinDelay were 3000 and delay 100, the 31st call (sum
        // 3100) triggers, since 3000 is not greater, and the sum starts again from 0.
        if (_levelChestData != null && !_levelChestData.isFinishChestReward && _levelChestData.chestTransform != null) {
            _levelChestData.chestAinLastTime += delay;
            if (_levelChestData.chestAinLastTime > _levelChestData.chestAinDelay) {
                _levelChestData.chestAinLastTime = 0;
                if (_levelChestData.chestTransform != null) {
                    SkeletonAnimation chestSpine = _levelChestData.chestTransform.Find("Aim").GetComponent<SkeletonAnimation>();
                    Animator chestAnimator = _levelChestData.chestTransform.Find("row").GetComponent<Animator>();
                    if (chestSpine != null && chestAnimator != null) {
                        // The row Animator and every ban Animator get state 1 while Idle plays and
                        // go back to 0 in this completion callback.
                        chestSpine.state.SetAnimation(0, "Idle", false).Complete += delegate(TrackEntry track) {
                            chestAnimator.SetInteger("state", 0);
                            if (_levelChestData.chestBanTransformList.Count > 0)
                            {
                                for (int i = 0; i < _levelChestData.chestBanTransformList.length(); i++)
                                {
                                    _levelChestData.chestBanTransformList.get(i).SetInteger("state", 0);
                                }
                             }
                        };

                        chestAnimator.SetInteger("state", 1);
                        if (_levelChestData.chestBanTransformList.Count > 0)
                        {
                            for (int i = 0; i < _levelChestData.chestBanTransformList.length(); i++)
                            {
                                _levelChestData.chestBanTransformList.get(i).SetInteger("state", 1);
                            }
                        }
                        
                    }
                }
            }
        }
    }

    public void CheckRefreshChest(CardBaseNode node)
    {
        // Only CardNumNode cards count toward the chest; other node types, null nodes and matches
        // after the chest is finished are ignored.
        if (_levelChestData != null && node != null && !_levelChestData.isFinishChestReward) {
            CardNumNode te = node as CardNumNode;
            if (te != null) {
                _levelChestData.chestCardNumNodeList.add(te);
                refreshChest();
            }
        }
    }

    #region chestTennis

    /// <summary>
    /// Lets callers see that the last tennis check launched a ball.
    /// </summary>
    public bool FireBall {
        get {
            return fireBall;
        }
    }
    
    /// <summary>
    /// 游戏初始化时 初始化宝箱网球
    /// </summary>
    public void initChestTennis() {
        // Same guards as initTester: a None chest type or a missing task array leaves
        // _chestTennisData null, so every later tennis call does nothing.
        if (chestInfo == null || chestInfo.chestType == ChestType.None)
        {
            return;
        }
        if (GTaskArrayConfig.getG(chestInfo.taskArrayId) == null)
        {
            Debug.LogError("taskArray null");
            return;
        }
        
        tennisObj = LoadControl.getAsset(CardResource.CHEST_TENNIS_PREFABS_PATH_S);
        Transform tennisTransform = tennisObj.GetComponent<RectTransform>();
        
        // The panel is parented under the game inner model's wangqiu transform at local (0, 50);
        // checkTennis uses both offsets to place the ball.
        GGameUtils.setCusParent(tennisTransform, GetGameInner().getModel().wangqiu.transform);
        tennisTransform.localPosition = new Vector3(0, 50);

        Transform spinerAnim = tennisTransform.Find("Aim");
        SkeletonGraphic aimSpine = spinerAnim.GetComponent<SkeletonGraphic>();
        PointerBehaviour pointerBehaviour = spinerAnim.GetComponent<PointerBehaviour>();
        if (pointerBehaviour == null)
        {
            pointerBehaviour = spinerAnim.gameObject.AddComponent<PointerBehaviour>();
        }
        // Tapping the panel's Aim only forwards to the scene guide with (5, 2); it does not change
        // tennis state.
        pointerBehaviour.onClick = () =>
        {
            _scene.CardSceneGuide.clickNotMatchGuide(5, 2);
        };
        aimSpine.AnimationState.SetAnimation(0, "jinqiu", false);
        
        _chestTennisData = new ChestTennisData();
        _chestTennisData.chestTransform = tennisTransform;
        // The first task is picked and its dots are built right away.
        genOneTennis(false);
    }
    
    /// <summary>
    /// 随机生成一个网球，区分一下是否属于教程系统
    /// </summary>
    private void genOneTennis(bool isTester) {
        // Picks the next tennis task id from the task array without repeats inside a round. When
        // isTester is false it also records the pick and rebuilds the dots.
        GTaskArrayConfig taskArray = GTaskArrayConfig.getG(chestInfo.taskArrayId);
        if (!isTester && isTutorialTennis)
        {
            // Tutorial override: on the first pick, with needNewHand set, on level 1059 and while
            // the tutorial says that level is active, task array 100 is used instead of the
            // configured one.
            if (BaseSetting.needNewHand && hme.hrole.getCurLevelLevel2() == 1059 &&
                HGameC.tutorial.IsNowTutorLevel(hme.hrole.getCurLevelLevel2()))
            {
                taskArray = GTaskArrayConfig.getG(100);
            }
        }
        int taskID = 0;
        // Round rollover: once every task in the array has been used, the history is cleared and
        // the new pick excludes only the last task. Example: taskIDs [11, 12, 13] and history [11,
        // 13, 12] give candidates [11, 13].
        if (_chestTennisData.genTaskIds.Count >= taskArray.taskIDs.Length) {
            int roundLastId = _chestTennisData.genTaskIds.getLast();
            _chestTennisData.genTaskIds.clear();
            List<int> arr = taskArray.taskIDs.ToList();
            //record回退处理处理概率性重复网球
            if (arr.Contains(roundLastId)) 
                arr.Remove(roundLastId);
            
            taskID = arr[MathUtils.randomInt(arr.Count)];
        } else {
            // Within a round every task already picked is excluded. Example: history [11, 13]
            // leaves [12].
            List<int> arr = taskArray.taskIDs.ToList();
            for (int i = 0; i < _chestTennisData.genTaskIds.Count; i++)
            {
                if (arr.Contains(_chestTennisData.genTaskIds[i])) 
                    arr.Remove(_chestTennisData.genTaskIds[i]);    
            }
        
            taskID = arr[MathUtils.randomInt(arr.Count)];
            isTutorialTennis = false;
        }
        
        // A task id of 0 is treated as a configuration error, and nothing is recorded or shown.
        if (taskID == 0) {
            Debug.LogError("taskID error");
            return;
        }
        //回退逻辑，网球已经生成过 生成新的网球，补全网球数据
        if (HGameC.cardRecord.CheckTennisCanPlayback())
        {
            taskID = HGameC.cardRecord.GetTennisTaskId();
        }
        
        // genTaskIds' last entry is the current task that every later progress check evaluates;
        // dotIndex restarts at 0 for the new task.
        _chestTennisData.genTaskIds.add(taskID);
        _chestTennisData.dotIndex = 0;

        if (!isTester)
        {
            // The command {1, taskID} is recorded so playback can reproduce this task.
            HGameC.cardRecord.RecordCommand(CardRecordCommandType.Tennis, new int[]{1, taskID});
            genOneTennisUI(taskID);
        }
    }

    /// <summary>
    /// Old dots, if there are any, are all rotated to 90° on Y at the same time over 0.5 s
    /// (edge-on), then removed before the new dots are shown; with no old dots the new ones are
    /// shown at once.
    /// </summary>
    private void genOneTennisUI(int taskID) {
        Transform posTrans = _chestTennisData.chestTransform.Find("row/Pos");
        if (posTrans.childCount > 0) {
            Sequence moveSequence = DOTween.Sequence();
            for (int i = 0; i < posTrans.childCount; i++) {
                moveSequence.Insert(0, posTrans.GetChild(i).DOLocalRotate(new Vector3(0, 90, 0), 0.5f));
            }
            moveSequence.OnComplete(() => {
                Framework.Tools.Utility.ClearChild(posTrans);
                showNewCards(taskID);
            });
        } else {
            showNewCards(taskID);
        }
    }

    /// <summary>
    /// task.args[0] selects how the remaining args become dots, one dot per arg after the first.
    /// The dots start at 90° on Y and turn to 0° over 0.5 s, so together with genOneTennisUI they
    /// look like a flip.
    /// </summary>
    private void showNewCards(int taskID) {
        GTaskConfig task = GTaskConfig.getG(taskID);
        int len = 0;
        Transform posTrans = _chestTennisData.chestTransform.Find("row/Pos");
        int type = task.args[0];
        // Type 133: an arg equal to 1 loads the red background, and any other value loads the
        // black one.
        if(type == 133)
        {
            len =  task.args.Length - 1;
            for (int i = 0; i < len; i++) {
                GameObject dot = LoadControl.getAsset(CardResource.TIP_DOT2_PREFABS_PATH_S);
                GGameUtils.setCusParent(dot.transform, posTrans);
                dot.transform.Find("eff").gameObject.SetActive(false);
                dot.transform.Find("card").GetComponent<ImageLoader>().load(
                    task.args[i + 1] == 1 ? ConstData.AimRedBg : ConstData.AimBlackBg);
                dot.transform.localRotation = Quaternion.Euler(0, 90, 0);
                dot.transform.DOLocalRotate(new Vector3(0,0,0),0.5f);
            }
        }
        else if(type == 134 || type == 186)
        {
            len = task.args.Length-1;
            for (int i = 0; i < len; i++) {
                GameObject dot = LoadControl.getAsset(CardResource.TIP_DOT2_PREFABS_PATH_S);
                GGameUtils.setCusParent(dot.transform, posTrans);
                dot.transform.Find("eff").gameObject.SetActive(false);
                dot.transform.Find("card").GetComponent<ImageLoader>().load("uiTexture/common/"+GCardSuitConfig.getG(task.args[i+1]).suitPath3);
                dot.transform.localRotation = Quaternion.Euler(0, 90, 0);
                dot.transform.DOLocalRotate(new Vector3(0,0,0),0.5f);
            }
        }
        // Three and four dots get a narrow 80-wide column; any other count, including 0 for task
        // types with no dots, gets the 120-wide layout.
        switch (len) {
            case 3:
                posTrans.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 240);
                posTrans.GetComponent<GridLayoutGroup>().spacing = new Vector2(0, 45);
                break;
            case 4:
                posTrans.GetComponent<RectTransform>().sizeDelta = new Vector2(80, 240);
                posTrans.GetComponent<GridLayoutGroup>().spacing = new Vector2(0, 20);
                break;
            default:
                posTrans.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 240);
                posTrans.GetComponent<GridLayoutGroup>().spacing = new Vector2(-2, 45);
                break;
        }
    }

    /// <summary>
    /// Runs when the current tennis task completes. It asks the scene for a card to remove, and if
    /// none is returned nothing happens.
    /// </summary>
    private void checkTennis() {
        CardBaseNode ranNode = this._scene.eliminateByTennis();
        if (ranNode != null) {
            _scene.getCardCardDataUtil().clearTennisOperate();
            // Both flags are set so that this card's own removal does not count as tennis
            // progress: CheckRefreshTennis skips nodes whose FireBall is true.
            fireBall = true;
            ranNode.FireBall = true;
            // A ball that hits a balloon card counts as clearing it, so the balloon state is
            // updated too.
            if(ranNode.nodeData.IsActivityBalloon)
            {
                checkActivityBalloonAllClear(ranNode);
            }
            LoadControl.loadOne(CardResource.CHEST_TENNIS_BALL_PREFABS_PATH_S, () => {
                GMainC.audio.playSoundByID(105, true);
                GameObject ballObj = LoadControl.getAsset(CardResource.CHEST_TENNIS_BALL_PREFABS_PATH_S);
                GGameUtils.setCusParent(ballObj.transform, GetGameInner().getModel().root.transform);
                // The ball's start point is the sum of the ballPos, panel and wangqiu local
                // positions, placed under the root transform.
                ballObj.transform.localPosition = _chestTennisData.chestTransform.Find("ballPos").localPosition +
                                                  _chestTennisData.chestTransform.localPosition +
                                                  GetGameInner().getModel().wangqiu.transform.localPosition;
                ballObj.transform.name = "ball_" + ranNode.instanceID.ToString();
                //加载背景 避免闪烁 后销毁
                LoadControl.loadOne(CardResource.CHEST_TENNIS_BALL_EFFECT_PATH_S);
                    ballObj.transform.DOLocalMove(ranNode.localPosition, 0.5f).OnComplete(() => {
                        GMainC.audio.playSoundByID(106, true);
                        // During playback the removal is not repeated here.
                        if(HGameC.cardRecord.CheckTennisCanPlayback()==false)
                        {
                            _scene.eliminateByTennis(ranNode, false);
                        }
                        GameObject effectObj = LoadControl.getAsset(CardResource.CHEST_TENNIS_BALL_EFFECT_PATH_S);
                        if (effectObj != null) {
                            GGameUtils.setCusParent(effectObj.transform, ranNode.GetRotateTransform());
                        }
                        // Command {3, instanceID} records which card the ball removed.
                        HGameC.cardRecord.RecordCommand(CardRecordCommandType.Tennis, new int[]{3, ranNode.instanceID});
                        // Drops the ball downward by the screen height, but never less than
                        // BASE_HEIGHT, over 0.8 s, then destroys the ball and effect and unloads
                        // both assets.
                        ballObj.transform.DOLocalMoveY(-(Screen.height < ConstData.BASE_HEIGHT ? ConstData.BASE_HEIGHT : Screen.height), 0.8f).SetEase(Ease.InCubic).OnComplete(() => {
                            GameObject.Destroy(ballObj);
                            if (effectObj != null) {
                                GameObject.Destroy(effectObj);
                            }
                            LoadControl.unloadOne(CardResource.CHEST_TENNIS_BALL_PREFABS_PATH_S);
                            LoadControl.unloadOne(CardResource.CHEST_TENNIS_BALL_EFFECT_PATH_S);
                        });
                    });
            });

            // These steps run straight away, not after the ball animation: the panel plays
            // "chuqiu", and the next task is picked while the ball is still flying.
            _chestTennisData.chestTransform.Find("Aim").GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "chuqiu", false);
            _chestTennisData.dotIndex = 0;
            this.genOneTennis(false);
        }
    }

    /// <summary>
    /// 检查网球有没有推动进度
    /// </summary>
    /// <param name="node"></param>
    /// <param name="hQuestPart"></param>
    public void checkRefreshTennisTester(CardBaseNode node, HQuestPart hQuestPart) {
        // Tester version of checkRefreshTennis: it uses _cardTestCase data and elimination, and it
        // only updates dotIndex instead of lighting dots.
        if (_chestTennisData != null) {
            if (node == null || (!node.FireBall && node is CardNumNode)) {
                fireBall = false;
                int taskID = _chestTennisData.genTaskIds.getLast();
                // args1 of the task check result is the task progress; dotIndex mirrors it, with 0
                // for none.
                GTaskData taskData = hQuestPart.checkGameLevelTask(taskID, _cardTestCase.getCardCardDataUtil().tennisOpretaDatas);
                if (taskData.isComplete()) {
                    // Operation data of type 3 with args {85, 0} is cleared before the removal, as
                    // in checkRefreshTennis.
                    _cardTestCase.getCardCardDataUtil().clearOperateData(new GameLevelOperationData() {
                        type = 3, args = new int[] {
                            85,
                            0
                        }
                    });
                    CardBaseNode ranNode = _cardTestCase.eliminateByTennis();
                    if (ranNode != null) {
                        _cardTestCase.getCardCardDataUtil().clearTennisOperate();
                        fireBall = true;
                        ranNode.FireBall = true;
                        _cardTestCase.eliminateByTennis(ranNode);
                        _chestTennisData.dotIndex = 0;
                        genOneTennis(true);
                    }
                } else {
                    int oldSchedule = taskData.args1;
                    if (oldSchedule > 0) {
                        _chestTennisData.dotIndex = oldSchedule;
                    } else {
                        _chestTennisData.dotIndex = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// undo网球
    /// </summary>
    private void undoTennis(CardBaseNode cardBaseNode) {
        // Undo affects tennis only when the undone card's last position is None or Spare; other
        // positions leave the dots unchanged.
        if (_chestTennisData != null) {
            CardNodePosition cardNodePosition = cardBaseNode.getLastCardPosition();
            if (cardNodePosition == CardNodePosition.None || cardNodePosition == CardNodePosition.Spare) {
                undoTennis();
            }
        }
    }

    /// <summary>
    /// Re-evaluates the current task after an undo and brings the lit dots back in line with the
    /// progress in args1.
    /// </summary>
    private void undoTennis() {
        Transform posTrans = _chestTennisData.chestTransform.Find("row/Pos");
        int taskID = _chestTennisData.genTaskIds.getLast();
        int schedule = hme.hquest.checkGameLevelTask(taskID, this._scene.getCardCardDataUtil().tennisOpretaDatas).args1;
        if (schedule > 0) {
            // Progress went down or stayed the same: the dot at index schedule is switched off.
            // Example: dotIndex 2 and schedule 1 turn off dot 1 and set dotIndex to 1.
            if (schedule <= _chestTennisData.dotIndex) {
                if (posTrans.childCount > schedule) {
                    posTrans.GetChild(schedule).Find("eff").gameObject.SetActive(false);
                }
                _chestTennisData.dotIndex = schedule;
            } else {
                // Progress went up: dots 0..schedule-1 replay the yellow highlight and then loop
                // its idle.
                for (int i = 0; i < schedule; i++) {
                    if (posTrans.childCount > _chestTennisData.dotIndex) {
                        var effect = posTrans.GetChild(i).Find("eff");
                        effect.gameObject.SetActive(true);
                        var skeleGraphic = effect.GetComponent<SkeletonGraphic>();
                        skeleGraphic.AnimationState.SetAnimation(0, "zhipai_huang", false);
                        skeleGraphic.AnimationState.AddAnimation(0, "zhipai_huang_idle", true, 0.7f);
                    }
                }
                _chestTennisData.dotIndex = schedule;
            }
        } else {
            // Zero progress switches every dot's highlight off.
            for (int i = 0; i < posTrans.childCount; i++) {
                posTrans.GetChild(i).Find("eff").gameObject.SetActive(false);
            }
            _chestTennisData.dotIndex = 0;
        }
    }

    /// <summary>
    /// 单张牌配对 channel call
    /// </summary>
    public void CheckRefreshTennis(CardBaseNode node) {
        // A null node, or a number card that was not removed by a ball, triggers a progress check;
        // other node types and ball-removed cards do not.
        if (_chestTennisData != null) {
            if (node == null || (!node.FireBall && node is CardNumNode)) {
                checkRefreshTennis();
            }
        }
    }

    /// <summary>
    /// 检查刷新网球动画
    /// </summary>
    private void checkRefreshTennis() {
        // fireBall is reset first, so it stays true only if this check launches a ball. A complete
        // task clears its type-3 {85, 0} operation data and goes to checkTennis; otherwise the
        // dots follow the progress.
        fireBall = false;
        int taskID = _chestTennisData.genTaskIds.getLast();
        GTaskData taskData = hme.hquest.checkGameLevelTask(taskID, _scene.getCardCardDataUtil().tennisOpretaDatas);
        if (taskData.isComplete()) {
            this._scene.getCardCardDataUtil().clearOperateData(new GameLevelOperationData() {
                type = 3, args = new int[] {
                    85,
                    0
                }
            });
            this.checkTennis();
        } else {
            int schedule = taskData.args1;
            Transform posTrans = _chestTennisData.chestTransform.Find("row/Pos");
            if (schedule > 0) {
                // Lights only the one dot at the previous dotIndex, playing "zhipai_huang" and
                // then looping "zhipai_huang_idle" from 0.7 s. Example: dotIndex 1 and schedule 2
                // light dot 1 and set dotIndex to 2.
                if (schedule > _chestTennisData.dotIndex) {
                    //托盘从无到有
                    if(posTrans.childCount > _chestTennisData.dotIndex)
                    {
                        var effect = posTrans.GetChild(_chestTennisData.dotIndex).Find("eff");
                        effect.gameObject.SetActive(true);
                        var skeleGraphic = effect.GetComponent<SkeletonGraphic>();
                        skeleGraphic.AnimationState.SetAnimation(0, "zhipai_huang", false);
                        skeleGraphic.AnimationState.AddAnimation(0, "zhipai_huang_idle", true, 0.7f);
                    }
                } else {
                    //托盘从有到无
                    for (int i = schedule; i < posTrans.childCount; i++) {
                        posTrans.GetChild(i).Find("eff").gameObject.SetActive(false);
                    }
                }
                _chestTennisData.dotIndex = schedule;
            } else {
                for (int i = 0; i < posTrans.childCount; i++) {
                    posTrans.GetChild(i).Find("eff").gameObject.SetActive(false);
                }
                _chestTennisData.dotIndex = 0;
            }
        }
    }

    /// <summary>
    /// Picks and shows a fresh tennis task when the panel exists; CardSceneMoveDeskTable calls it.
    /// </summary>
    private void ResetTennis() {
        if (tennisObj != null)
        {
            genOneTennis(false);
        }
        
    }

    #endregion
    
    #region 活动气球
    
    /// <summary>
    /// Set once a balloon is generated; it blocks another generation and enables the clear and undo
    /// handling.
    /// </summary>
    private bool hasActivityBalloon = false;

    public bool HasActivityBalloon
    {
        get
        {
            return hasActivityBalloon;
        }
    }

    /// <summary>
    /// Set when all three balloon cards are cleared; after that clear and undo handling stop and no
    /// undo is allowed.
    /// </summary>
    private bool isBalloonAllClear = false;
    /// <summary>
    /// Becomes true 1000 after the guide dialog opens; only then can onTouch close the dialog.
    /// </summary>
    private bool hasGuide = false;
    
    /// <summary>
    /// The order gives each balloon card's index in balloonCards, balloonMoves and bones, and the
    /// member names are joined into Spine animation names, as in "idle3_zihonghuang". Count (3) is
    /// the number of balloon cards.
    /// </summary>
    private enum BalloonColor
    {
        zi,
        hong,
        huang,
        Count
    }
    /// <summary>
    /// Cleared when a large enough gap is found but the pre-trigger save flag is off; after that
    /// checkGenActivityBalloon does nothing for the rest of the level.
    /// </summary>
    private bool canTriggerBalloon = true;
    private GameObject balloonObj;
    private ImageLoader balloonIcon;
    private SkeletonAnimation balloonAnim;
    /// <summary>
    /// Entries 0-2 are the bones the three cards follow, and entry 3 is the bone the reward icon
    /// follows.
    /// </summary>
    private SList<Bone> bones;
    private GLevelDropItemConfig balloonConfig;
    private int balloonGuideTag = -1;
    /// <summary>
    /// Applied after each bone's rotation so that cards placed on the balloon sit at -90° on Z
    /// relative to their bone.
    /// </summary>
    private readonly Quaternion rotate = Quaternion.Euler(new Vector3(0, 0, -90f));
    
    /// <summary>
    /// Resets balloon state for a new level; a null balloonConfig from checkBalloonOpen means no
    /// balloon can appear.
    /// </summary>
    private void initActivityBalloon()
    {
        hasActivityBalloon = false;
        isBalloonAllClear = false;
        hasGuide = false;
        canTriggerBalloon = true;
        balloonLogNum = 0;
        balloonConfig = Singleton<CardConditionUtil>.Instance.checkBalloonOpen();
    }

    /// <summary>
    /// Spawns the balloon when it may be triggered, the level has useType 1, no balloon exists yet,
    /// a config is present and checkDeskCount returns false. It then looks for the widest
    /// horizontal gap between table cards.
    /// </summary>
    public void checkGenActivityBalloon()
    {
        if(!canTriggerBalloon)
        {
            return;
        }
        //pvp不能生成气球
        if (_scene.getGMapLevelConfig().useType != 1) {   
            return;
        }
        //已经生成过
        if (hasActivityBalloon || balloonConfig == null) {
            return;
        }
        //检查空桌面牌数
        if (_scene.checkDeskCount(balloonConfig.balloonCondition))
            return;
        
        //检查桌面空闲的位置
        SList<float> distances = new SList<float>();
        //获取所有位置
        _scene.DesktopSets.forEach((insID) => {
            CardBaseNode desktopNode = _scene.getCardNode(insID);
            distances.add(desktopNode.localPosition.x);
        });
        //极值
        float minPosX;
        float maxPosX;
        // Scene types 2 and 4 use fixed bounds of -800 and 800; other types take the min and max x
        // of the scene data's desktop node list.
        if(_scene.getGMapLevelConfig().cardSceneType == 2 || _scene.getGMapLevelConfig().cardSceneType == 4)
        {
            minPosX = -800f;
            maxPosX = 800f;
        }
        else
        {
            //由ui初始化的改为数据初始化，支持回退
            minPosX = 5000f;
            maxPosX = -5000f;
            foreach (var desktopNode in _scene.GetCardSceneData().getDesktopNodeList())
            {
                float x = desktopNode.localPosition.x;
                if (minPosX > x)
                {
                    minPosX = x;
                }

                if (maxPosX < x)
                {
                    maxPosX = x;
                }
            }
        }

        //左边补充一个空位
        distances.add(minPosX-CardResource.NODE_RECT_SIZE_VECTOR2.x);
        //右边补充一个空位
        distances.add(maxPosX+CardResource.NODE_RECT_SIZE_VECTOR2.x);
        
        // The comparator never returns 0, which still gives ascending order for sorting.
        distances.sort((A, B) => {
            return (A < B) ? -1 : 1;
        });

        //检查最大的空间跨度是否满足气球的宽度
        float maxGap = 0f;
        float index = 0f;
        for (int i = 0; i < distances.Count - 1; i++) {
            float gap = distances[i + 1] - distances[i];
            if (gap > maxGap) {
                maxGap = gap;
                index = distances[i] + gap / 2;
            }
        }
        //满足两倍位置差才能生成  这样生成的气球不会挡住其他卡牌
        if (maxGap >= GGlobal.balloonSpace) {
            if (HGameC.playerSave.getBool(ConstData.ACTIVITY_BALLOON_PRE_TRIGGER)) {
                hasActivityBalloon = true;
                //清除回退操作
                _scene.clearOperate();
                genActivityBalloon(index);
            }
            else
            {
                canTriggerBalloon = false;
            }
        }
    }
    /// <summary>
    /// Variant of checkGenActivityBalloon that checks only hasActivityBalloon. It always takes
    /// bounds from scene data, reads x from nodeData, and needs a gap of balloonSpace plus one card
    /// width.
    /// </summary>
    public void checkGenActivityBalloon1()
    {
        if (hasActivityBalloon) {
            return;
        }
        //检查桌面空闲的位置
        SList<float> distances = new SList<float>();
        //获取所有位置
        _scene.DesktopSets.forEach((insID) => {
            CardBaseNode desktopNode = _scene.getCardNode(insID);
            distances.add(desktopNode.nodeData.localPosition.x);
        });
        
        //由ui初始化的改为数据初始化，支持回退
        float minPosX = 5000f;
        float maxPosX = -5000f;
        foreach (var desktopNode in _scene.GetCardSceneData().getDesktopNodeList())
        {
            float x = desktopNode.localPosition.x;
            if (minPosX > x)
            {
                minPosX = x;
            }

            if (maxPosX < x)
            {
                maxPosX = x;
            }
        }

        //左边补充一个空位
        distances.add(minPosX-CardResource.NODE_RECT_SIZE_VECTOR2.x);
        //右边补充一个空位
        distances.add(maxPosX+CardResource.NODE_RECT_SIZE_VECTOR2.x);
        
        distances.sort((A, B) => {
            return (A < B) ? -1 : 1;
        });

        //检查最大的空间跨度是否满足气球的宽度
        float maxGap = 0f;
        float index = 0f;
        for (int i = 0; i < distances.Count - 1; i++) {
            float gap = distances[i + 1] - distances[i];
            if (gap > maxGap) {
                maxGap = gap;
                index = distances[i] + gap / 2;
            }
        }
        //满足两倍位置差才能生成  这样生成的气球不会挡住其他卡牌
        if (maxGap >= GGlobal.balloonSpace + CardResource.NODE_RECT_SIZE_VECTOR2.x) {
            hasActivityBalloon = true;
            //清除回退操作
            _scene.clearOperate();
            genActivityBalloon(index);
        }
    }

    /// <summary>
    /// Runs on every fixed update once genBalloonCards registers it. It pins each balloon card that
    /// has not been cleared to its bone's world position and rotation, and keeps the icon on bone
    /// 3.
    /// </summary>
    private void adjustBalloonPos()
    {
        // The fields are filled inside asynchronous load callbacks, so the method returns until
        // all of them exist.
        if (balloonAnim == null || balloonCards == null || bones == null)
        {
            return;
        }

        for (int i = 0; i < balloonMoves.Count; i++)
        {
            if (!balloonMoves[i])
            {
                var cardNode = _scene.getCardNode(balloonCards.get(i));
                //避免动画播放期间卡牌出去了
                if (cardNode != null && cardNode.getLastCardPosition() == CardNodePosition.None)
                {
                    cardNode.transform.position = bones[i].GetWorldPosition(balloonAnim.transform);
                    cardNode.transform.rotation = bones[i].GetQuaternion() * rotate;
                }
            }
        }

        if (balloonIcon != null)
        {
            balloonIcon.transform.position = bones[3].GetWorldPosition(balloonAnim.transform);
        }
    }

    /// <summary>
    /// Returns the world position of the bone that carries the given balloon card, or Vector3.zero
    /// for any other card. balloonCards must already exist, because it is read without a null
    /// check.
    /// </summary>
    public Vector3 GetBalloonPosition(int instanceID)
    {
        for (int i = 0; i < balloonCards.Count; i++)
        {
            if (balloonCards[i] == instanceID)
            {
                return bones[i].GetWorldPosition(balloonAnim.transform);
            }
        }

        return Vector3.zero;
    }
    
    /// <summary>
    /// Allocates the index lists before the async load, so later checks see empty lists rather than
    /// null. The prefab then rises from -Screen.height to y 0 over 0.5 s, and the cards are created
    /// only when that move completes.
    /// </summary>
    private void genActivityBalloon(float balloonPosX)
    {
        int count = (int)BalloonColor.Count;
        balloonCards = new SList<int>(count);
        balloonMoves = new SList<bool>(count);
        boomBalloonIndexList = new SList<int>(count);
        bones = new SList<Bone>(count);
        LoadControl.loadOne(GGlobal.balloonPath, () => {
            //创建底板
            balloonObj = LoadControl.getAsset(GGlobal.balloonPath);
            RectTransform balloonTransform = balloonObj.GetComponent<RectTransform>();
            GGameUtils.setCusParent(balloonTransform, _scene.chestTrans);
            balloonTransform.localPosition = new Vector3(balloonPosX, -Screen.height);
            //从下往上移动
            balloonTransform.DOLocalMoveY(0, 0.5f).OnComplete(genBalloonCards);
            balloonIcon = balloonObj.transform.Find("Image_icon").GetComponent<ImageLoader>();
            GViewUtils.SetImageItem(balloonIcon, 60f, true);
            balloonIcon.load(hme.collectExchange.getItemIcon(balloonConfig.id));
            //创建spine动画
            balloonAnim = balloonObj.transform.Find("Aim").GetComponent<SkeletonAnimation>();
            _curBalloonAnim = balloonAnim.state.SetAnimation(0, "idle3_zihonghuang", true);
            //获取绑定点
            bones.add(balloonAnim.skeleton.FindBone("qpys_22"));
            bones.add(balloonAnim.skeleton.FindBone("qpys_18"));
            bones.add(balloonAnim.skeleton.FindBone("qpys_21"));
            bones.add(balloonAnim.skeleton.FindBone("qpys_0"));
            //第一次生成气球触发弹窗
            string guide_time = hme.hsystem.getKeepString(ConstData.ACTIVITY_BALLOON_GUIDE);
            int time = 0;
            // The dialog shows when the saved count is missing or unparsable (TryParse leaves time
            // at 0) or is not above balloonGuideTimes. Example: saved "2" with balloonGuideTimes 2
            // shows the dialog and saves "3"; the next balloon sees 3 and skips it.
            if (!int.TryParse(guide_time, out time) || time <= GGlobal.balloonGuideTimes)
            {
                HGameC.tutorial.func_ShowNewDialog(GGlobal.balloonDialog);
                hme.hsystem.saveKeepStringOffLine(ConstData.ACTIVITY_BALLOON_GUIDE, (time + 1).ToString());
                balloonGuideTag = TimeDriver.instance.setTimeOut(() =>
                {
                    hasGuide = true;
                }, 1000);
            }
        });
    }

    /// <summary>
    /// Closes the balloon guide dialog on a touch, but only once hasGuide has been set by the
    /// delayed timeout.
    /// </summary>
    public void onTouch()
    {
        if (hasGuide)
        {
            HGameC.tutorial.func_HideNewDialog();
            hasGuide = false;
        }
    }

    /// <summary>
    /// 生成随机三张气球牌
    /// </summary>
    private SList<int> genBalloonNums(){
        // Draws three card numbers; before the second and third draws, findNotEqualMatch is given
        // the numbers drawn so far. genBalloonCards then assigns them to bones in random order.
        SList<int> nodes = new SList<int>((int)BalloonColor.Count);
        FakeRandomUtil.findOneNotMatchArray(_scene.getAllPreOpenDesktopNodes(), true);
        
        //生成第一张牌
        nodes.add(Shuffle.GetCardNum() );
        //生成第二张牌
        Shuffle.findNotEqualMatch(nodes);
        nodes.add(Shuffle.GetCardNum());
        //生成第三张牌
        Shuffle.findNotEqualMatch(nodes);
        nodes.add(Shuffle.GetCardNum());
        
        return nodes;
    }

    private SList<int> balloonCards;
    private SList<bool> balloonMoves;
    private SList<int> boomBalloonIndexList;
    
    /// <summary>
    /// Called when the balloon finishes rising. Road and face-up counts are taken before the new
    /// cards exist, so the analytics compare the table before and after.
    /// </summary>
    private void genBalloonCards()
    {
        //生成气球牌生成3张
        SList<CardNumNode> availableNodes = _scene.getAllAvailableNumNodes();
        int roads = FakeRandomUtil.getAllRoads(availableNodes);
        int deskCount = _scene.getDeskCardCount(true);
        
        //生成数字牌的消除关系矩阵
        int len = (int)BalloonColor.Count;
        SList<int> nums = genBalloonNums();
        CardBaseNode topNode = _scene.getTopHandNode();
        //生成气球三张牌
        SList<CardNumNode> cardNodes = new SList<CardNumNode>(len);
        for (int i = 0; i < len; i++)
        {
            //构造NodeData
            int insID = _scene.createInstanceID();
            // Each balloon card clones the top hand card's data and clears its up and bottom
            // links, so it neither covers nor is covered by any card. It is set to scale 0.55 and
            // flagged IsActivityBalloon so that elimination paths recognise it.
            CardNodeData data = (topNode.nodeData.clone());
            data.bottomNodes.clear();
            data.upNodes.clear();
            data.localScale = Vector3.one * 0.55f;
            data.localRotation = Quaternion.identity;
            data.instanceID = insID;
            data.type = NodeType.Normal;
            data.buffID = -1;
            data.underCardType = NodeUnderCardType.UnderNone;
            data.IsActivityBalloon = true;
            CardBaseNode node = _scene.createNode(data);
            node.transform.position = bones[i].GetWorldPosition(balloonAnim.transform);
            node.transform.rotation = bones[i].GetQuaternion() * rotate;
            // The stored localPosition is the screen point measured from the screen centre, since
            // half the screen size is subtracted.
            node.nodeData.localPosition = Camera.main.WorldToScreenPoint(node.transform.position) - new Vector3(Screen.width, Screen.height) / 2;
            _scene.initCard(node, CardNodePosition.Destop);
            node.showCardBack(HGameC.card.CardBackPath);
            node.refreshCardFront(HGameC.card.RoleSkinFront);
            
            //随机一种牌出牌，将牌添加到桌面牌矩阵
            int randomIndex = MathUtils.randomInt(nums.Count);
            // initNum is written on the same data object passed to createNode, after creation but
            // before turnBackToFront shows the face.
            data.initNum = nums.get(randomIndex);
            node.turnBackToFront();
            node.initDeskToHandAim();

            balloonCards.add(insID);

            cardNodes.add((CardNumNode)node);
            //是否移动完成
            balloonMoves.add(false);
            nums.remove(randomIndex);
        }
        //气球跟着移动
        balloonBoneId = TimeDriver.instance.setFixedUpdate(adjustBalloonPos);
        //第一张牌生成后桌面剩余的牌
        int leftDeskCountAfterOne = _scene.getDeskCardCount(false);
        // Counts how many roads the balloon cards take away. A balloon card joins the available
        // set when its number differs by 1 or 12 from an available card (for example 5 and 6, or 1
        // and 13), and roads minus the new road count is logged as road_dif.
        int balloonRoads = 0;
        //气球会把路堵上
        if (leftDeskCountAfterOne == 0)
        {
            for (int i = 0; i < cardNodes.Count; i++)
            {
                for (int j = 0; j < availableNodes.Count; j++)
                {
                    int dif = Mathf.Abs(cardNodes[i].showNum - availableNodes[j].showNum);
                    if (dif == 1 || dif == 12)
                    {
                        availableNodes.add(cardNodes[i]);
                        break;
                    }
                }
            }

            int newRoads = FakeRandomUtil.getAllRoads(availableNodes);
            balloonRoads = roads - newRoads;
        }
            
        EventTracker.Instance().Add("appear_time", HGameC.playerSave.getStringNum(ConstData.ACTIVITY_BALLOON_TODAY_SHOW))
            .Add("achieve_time", HGameC.playerSave.getStringNum(ConstData.ACTIVITY_BALLOON_TODAY_ACHIEVE))
            .Add("continueRoadsCount_table", roads)//消除路径数
            .Add("deskFrontCard_table", deskCount)//桌面正面牌数量
            .Add("deskBackCard_table", leftDeskCountAfterOne)//桌面背面牌数量
            .Add("card_count", _scene.getSpareCardCount())//头顶牌数量
            .Add("road_dif", balloonRoads)///堵死路径数量
            .Add("play_number", HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES)).LogEvent("ballooncard_appear");
        // Counted per day in player save; checkGameOver adds the matching achieve count.
        HGameC.playerSave.addStringValue(ConstData.ACTIVITY_BALLOON_TODAY_SHOW, 1);
    }

    /// <summary>
    /// Called when a card leaves the table, with source as the card that cleared it if there is
    /// one. It does nothing for non-balloon cards, before a balloon exists, after all three are
    /// cleared, or once three clears are listed.
    /// </summary>
    public void checkActivityBalloonAllClear(CardBaseNode node, CardBaseNode source = null)
    {
        if (!hasActivityBalloon || isBalloonAllClear || boomBalloonIndexList == null || boomBalloonIndexList.Count == (int)BalloonColor.Count)
        {
            return;
        }
        
        int index = -1;
        for (int i = 0; i < balloonCards.Count; i++)
        {
            if (node.instanceID == balloonCards[i])
            {
                index = i;
                break;
            }
        }

        if (index == -1)
        {
            return;
        }
        //统一修改移动状态
        balloonMoves[index] = true;
        //添加已经进h的气球位置插入到list最后一位
        boomBalloonIndexList.add(index);
        //检查是否消除三张气球牌
        int leftCount = (int)BalloonColor.Count - boomBalloonIndexList.Count;
        //数据埋点
        balloonLogClear(index, node, source, leftCount);
        // Joins the names of the colours still left, in enum order, to build the animation names.
        // Example: clearing zi first gives "zha3_zi" and then "idle2_honghuang"; clearing hong
        // next gives "zha2_hong_huang" and "idle1_huang"; clearing huang last gives "zha1_huang"
        // and pays the reward.
        string noBoomIndex = string.Empty;
        for (int i = 0; i < balloonCards.Count; i++)
        {
            if (!boomBalloonIndexList.contains(i))
            {
                noBoomIndex += ((BalloonColor) i).ToString();
            }
        }
        string boomColor = ((BalloonColor) index).ToString();
        
        switch (leftCount)
        {
            //消除三张气球牌
            case 0:
                //获取气球奖励
                string boomAnim = "zha" + (leftCount+1).ToString() + "_" + boomColor;
                // The weighted pick is used as the reward amount, added both as collect data and
                // as an amount excluded from doubling.
                balloonLogNum = getBalloonReward();
                hme.collectExchange.addFunctionCollectData(balloonConfig.id, balloonLogNum);
                hme.collectExchange.addIgnoreDoubleNum(balloonConfig.id, balloonLogNum);
                //添加钥匙
                if (balloonConfig.id == 921)
                {
                    HGameC.player.activityBox.LevelDropKeyFromMap[4] += balloonLogNum;
                }
                
                // If starting the burst animation throws, the reward still flies, just without
                // waiting for the animation.
                try
                {
                    clearBalloonAnim();
                    _curBalloonAnim = balloonAnim.state.SetAnimation(0, boomAnim, false);
                    _curBalloonAnim.Complete += (track1) => {
                        flyBalloonReward();
                    };
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    flyBalloonReward();
                }
                //禁止回退
                _scene.clearOperate();
                isBalloonAllClear = true;
                break;
            case 1:
                boomAnim = "zha" + (leftCount + 1).ToString() + "_" + boomColor + "_" + noBoomIndex;
                string idleAnim = "idle" + leftCount.ToString() + "_" + noBoomIndex;
                clearBalloonAnim();
                _curBalloonAnim = balloonAnim.state.SetAnimation(0, boomAnim, false);
                // The idle loop is queued to start 2.83 s after the burst.
                _curBalloonAnim = balloonAnim.state.AddAnimation(0, idleAnim, true, 2.83f);
                break;
            case 2:
                boomAnim = "zha" + (leftCount + 1).ToString() + "_" + boomColor;
                idleAnim = "idle" + leftCount.ToString() + "_" + noBoomIndex;
                clearBalloonAnim();
                _curBalloonAnim = balloonAnim.state.SetAnimation(0, boomAnim, false);
                _curBalloonAnim = balloonAnim.state.AddAnimation(0, idleAnim, true, 2.83f);
                break;
        }

    }

    /// <summary>
    /// The body is empty, so calls to it have no effect.
    /// </summary>
    private void clearBalloonAnim()
    {
    }

    /// <summary>
    /// Undoes a balloon clear. Cards whose last position is Hand are skipped; otherwise the card
    /// goes back under bone pinning and its index is removed from the cleared list by value.
    /// </summary>
    private void undoActivityBalloon(CardBaseNode cardBaseNode)
    {
        if (cardBaseNode.getLastCardPosition() == CardNodePosition.Hand)
        {
            return;
        }
        
        if (!hasActivityBalloon || isBalloonAllClear || boomBalloonIndexList == null)
        {
            return;
        }
        
        //检查撤销的牌是不是气球牌
        int index = -1;
        for (int i = 0; i < balloonCards.Count; i++)
        {
            if (cardBaseNode.instanceID == balloonCards[i])
            {
                index = i;
                break;
            }
        }

        if (index == -1)
        {
            return;
        }
        //能被撤销的气球牌位置
        balloonMoves[index] = false;
        //移除已经进来的气球
        boomBalloonIndexList.removeObj(index);
        //检查是否消除了一张牌
        int leftCount = (int)BalloonColor.Count - boomBalloonIndexList.Count;
        
        string noBoomIndex = string.Empty;
        for (int i = 0; i < balloonCards.Count; i++)
        {
            if (!boomBalloonIndexList.contains(i))
            {
                noBoomIndex += ((BalloonColor) i).ToString();
            }
        }
        
        // A leftCount of 2 plays the idle for the two remaining colours, and 3 restores the full
        // three-balloon idle; other values leave the animation unchanged.
        switch (leftCount)
        {
            case 2:
                string idleAnim = "idle" + leftCount.ToString() + "_" + noBoomIndex;
                clearBalloonAnim();
                _curBalloonAnim = balloonAnim.state.SetAnimation(0, idleAnim, true);
                break;
            case 3:
                idleAnim = "idle3_zihonghuang";
                clearBalloonAnim();
                _curBalloonAnim = balloonAnim.state.SetAnimation(0, idleAnim, true);
                break;
        }
    }

    /// <summary>
    /// 回收钥匙
    /// </summary>
    private void flyBalloonReward()
    {
        //改为直接飞钥匙
        if (!GGlobal.collectScattered)
        {
            // When collectScattered is off, a separate reward item showing "x" plus the amount is
            // spawned at the icon's position and flown to the collect bag, and its asset is
            // unloaded after the flight. The balloon itself is destroyed right after the flight
            // starts.
            LoadControl.loadOne(GGlobal.balloonItemPath, () => {
                var balloonRewardObj = LoadControl.getAsset(GGlobal.balloonItemPath);
                GViewUtils.SetImageItem(balloonRewardObj.GetComponent<ImageLoader>(), 100f, true);
                balloonRewardObj.GetComponent<ImageLoader>().load(hme.collectExchange.getItemIcon(balloonConfig.id));
                balloonRewardObj.transform.SetParent(HGameC.card.GetCardSceneBase().desktopTrans, true);
                balloonRewardObj.transform.position = balloonIcon.gameObject.transform.position;
                balloonRewardObj.transform.localScale = Vector3.one;
                balloonRewardObj.transform.Find("Text").GetComponent<Text>().text = "x" + balloonLogNum.ToString();
                GetGameInner().FlyToCollectBag(balloonConfig.id, balloonRewardObj.transform, false, 0.85f, () => {
                    LoadControl.unloadOne(GGlobal.balloonItemPath);
                });
                disposeBall();
                
            });
        }
        else
        {
            // When collectScattered is on, the balloon's own icon transform is flown to the bag,
            // and the balloon is disposed right after.
            GetGameInner().FlyToCollectBag(balloonConfig.id, balloonIcon.gameObject.transform, false, 0.85f, null);
            disposeBall();
        }
    }

    private void balloonLogClear(int balloonIndex, CardBaseNode node, CardBaseNode source, int leftCount)
    {
        // Analytics only. is_continuous records whether the cleared card could still match any
        // available number card.
        SList<CardNumNode> availableNodes = _scene.getAllAvailableNumNodes();
        int roads = FakeRandomUtil.getAllRoads(availableNodes);
        //检查是否可以继续消除
        bool clear = false;
        for (int i = 0; i < availableNodes.Count; i++)
        {
            if (node.matchClear(availableNodes[i])) {
                clear = true;
                break;
            }
        }
        
        string clearcard = string.Empty;
        // remove_from stays empty without a source card. It is "wild" for a wild card, "hand" when
        // the source's last position was Spare, and "table" otherwise.
        if(source != null)
        {
            if (source.nodeType == NodeType.WildCard)
            {
                clearcard = "wild";
            }
            else
            {
                clearcard = source.getLastCardPosition() == CardNodePosition.Spare ? "hand" : "table";
            }
        }
        
        EventTracker.Instance().Add("remove_count", balloonIndex + 1)
            .Add("remove_from", clearcard)//气球牌消除来源
            .Add("is_continuous", clear)//是否可以继续消除
            .Add("continueRoadsCount_table", roads)//消除路径数
            .Add("deskFrontCard_table", _scene.getDeskCardCount(true) - leftCount)//桌面正面牌数量
            .Add("deskBackCard_table", _scene.getDeskCardCount(false))//桌面背面牌数量
            .Add("card_count", _scene.getSpareCardCount())//头顶牌数量
            .Add("play_number", HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES)).LogEvent("ballooncard_remove");
    }

    /// <summary>
    /// Weighted pick over balloonReward: each entry's key is its weight and its value is the
    /// result, which is used as the reward amount. Example: entries (30, 2) and (70, 5) sum to 100,
    /// and a roll of 45 is not below 30 but is below 100, giving 5. An empty list returns 0.
    /// </summary>
    private int getBalloonReward()
    {
        int itemID = 0;
        int propSum = 0;
        foreach (DIntData propProp in balloonConfig.balloonReward)
        {
            propSum += propProp.key;
        }
        int ran = MathUtils.randomInt(propSum);
        int openSum = 0;
        for (int i = 0; i < balloonConfig.balloonReward.Length; i++)
        {
            openSum += balloonConfig.balloonReward[i].key;
            if (ran < openSum)
            {
                itemID = balloonConfig.balloonReward[i].value;
                break;
            }
        }

        return itemID;
    }

    /// <summary>
    /// 游戏结束气球结算
    /// </summary>
    public void checkGameOver()
    {
        // Only a fully cleared balloon is logged and counted: the per-id times counter goes up by
        // 1, the per-id rate is reset to "0", and the daily achieve counter goes up by 1.
        // onBalloonOpenFail then floats away any balloon that was not cleared.
        if (isBalloonAllClear)
        {
            EventTracker.Instance().Add("achieve_time", HGameC.playerSave.getStringNum(ConstData.ACTIVITY_BALLOON_TODAY_ACHIEVE)).Add("reward_content", balloonConfig.id.ToString() + ":" + balloonLogNum.ToString())
                .Add("play_number", HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES)).LogEvent("ballooncard_reward");
            //消除三张气球牌后 该气球当天生成次数刷新
            HGameC.playerSave.addStringValue(ConstData.ACTIVITY_BALLOON_TIMES_ + balloonConfig.id.ToString(), 1);
            HGameC.playerSave.setString(ConstData.ACTIVITY_BALLOON_RATE_ + balloonConfig.id.ToString(), "0");
            //消除三张气球牌后 当天生成气球总数加1
            HGameC.playerSave.addStringValue(ConstData.ACTIVITY_BALLOON_TODAY_ACHIEVE, 1);
        }
        onBalloonOpenFail();
    }

    public void onBalloonOpenFail()
    {
        // Moves an unfinished balloon up by the screen height over 1.2 s; it stays in place in
        // memory until disposeBall or dispose destroys it.
        if (balloonObj != null && !isBalloonAllClear)
        {
            balloonObj.transform.DOLocalMoveY(Screen.height, 1.2f);
        }
    }

    public bool hasBalloon()
    {
        // True only while a balloon is on the table and not all of its cards are cleared.
        return hasActivityBalloon && !isBalloonAllClear;
    }
    
    /// <summary>
    /// 游戏结束清除气球UI
    /// </summary>
    private void disposeBall()
    {
        // Setting balloonObj to null makes repeated calls harmless; the asset is unloaded only
        // while the object exists.
        if (balloonObj != null)
        {
            LoadControl.unloadOne(GGlobal.balloonPath);
            GameObject.Destroy(balloonObj);
            balloonObj = null;
        }
    }
    #endregion
    /// <summary>
    /// 开局生成的气球数量
    /// </summary>
    /// <returns></returns>
    public int GetGenActivityBalloonCount()
    {
        // Always 3, the BalloonColor.Count value that also sizes the balloon lists.
        return (int) BalloonColor.Count;
    }
    #region 通用逻辑
    /// <summary>
    /// 回退逻辑
    /// </summary>
    /// <param name="cardBaseNode"></param>
    public void undo(CardBaseNode cardBaseNode)
    {
        // Each feature applies its own guards, so an undone card that belongs to none of them
        // changes nothing.
        this.undoActivityBalloon(cardBaseNode);
        this.undoChest(cardBaseNode);
        undoTennis(cardBaseNode);
    }

    public void CheckRefreshChestPart(CardBaseNode node)
    {
        // Each matched card is offered to both the chest and the tennis progress; each one ignores
        // cards that do not apply to it.
        CheckRefreshChest(node);
        CheckRefreshTennis(node);
    }
    
    /// <summary>
    /// 恢复桌面
    /// </summary>
    public void CardSceneMoveDeskTable()
    {
        // Rebuilding the table also picks a fresh tennis task when the panel exists.
        ResetTennis();
    }
    
    /// <summary>
    /// 释放
    /// </summary>
    public void dispose() {
        // Releases chest and tennis data, the tennis panel and the balloon, then cancels pending
        // TimeDriver handles; handles still at -1 were never set and are skipped.
        if (_levelChestData != null) {
            _levelChestData.clear();
            _levelChestData = null;
        }
        if (_chestTennisData != null)
        {
            _chestTennisData.clear();
            _chestTennisData = null;
        }
        if (tennisObj != null)
        {
            GameObject.Destroy(tennisObj);
        }
        disposeBall();
        if (chestRewardTag > 0)
        {
            TimeDriver.instance.clearTimeOut(chestRewardTag);
        }

        if (balloonBoneId > 0)
        {
            TimeDriver.instance.clearFixedUpdate(balloonBoneId);
        }

        if (balloonGuideTag > 0)
        {
            TimeDriver.instance.clearTimeOut(balloonGuideTag);
        }
    }
#endregion

    /// <summary>
    /// Fixed-update handle for adjustBalloonPos, set in genBalloonCards; -1 until a balloon's cards
    /// exist.
    /// </summary>
    private int balloonBoneId = -1;

    /// <summary>
    /// Last balloon track set or queued; in the all-clear case its Complete event starts the reward
    /// flight.
    /// </summary>
    private TrackEntry _curBalloonAnim = null;

    /// <summary>
    /// Reset by initActivityBalloon and set from getBalloonReward when all three balloon cards are
    /// cleared.
    /// </summary>
    private int balloonLogNum = 0;//本局气球获得的道具数量
}

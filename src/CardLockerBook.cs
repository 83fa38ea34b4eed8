/*
 * Runs a book-style locker that stays shut until cards matching two drawn playing cards are
 * played. Each drawn card adds one number slot and one suit slot. Once the book prefab has loaded,
 * cardLockerNode.randomLockerSuit is called, and randomLockerSuit here builds the locked values,
 * draws the dots and replays any restore save. suitList holds the values still locked, allList
 * keeps the full original slot order, and lightList holds the lit slot indices; unlockOnce and
 * undo move values between them and save lightList after each change. A fixed-update hook keeps
 * each dot on its Spine bone until the locker is hidden or disposed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using Framework.Tools;
using Spine.Unity;
using Spine;
using hotfix;

/// <summary>
/// 卡牌书容器类
/// </summary>
public class CardLockerBook : CardLockerCloud
{
    /// <summary>
    /// 原本的花色牌值
    /// </summary>
    private SList<int> originNums;
    /// <summary>
    /// 记录待点亮的卡牌号标记
    /// </summary>
    private IntIntMap indexCardMap;
    /// <summary>
    /// SpineAnim
    /// </summary>
    protected SkeletonGraphic bookAnim;
    /// <summary>
    /// 骨骼节点数
    /// </summary>
    private SList<Bone> bones;
    /// <summary>
    /// 骨骼动画
    /// </summary>
    private SList<SkeletonGraphic> bonesAnim;
    /// <summary>
    /// 点位父节点
    /// </summary>
    private Transform dotTrans;
    /// <summary>
    /// Id returned by TimeDriver.setFixedUpdate for adjustBookLockPos; -1 means no hook is
    /// registered, and clearBoneTag only clears positive ids.
    /// </summary>
    private int boneTag = -1;

    /// <summary>
    /// 翻转结束
    /// </summary>
    public override void turnBackToFrontFinish()
    {
        // The prefab loads asynchronously, so every UI reference below, and the call that builds
        // the lock data, exist only once this callback runs.
        LoadControl.loadOne(CardResource.DOOR_LOCKER_BOOK_PREFABS_PATH_S, () =>
        {
            lockerObj = LoadControl.getAsset(CardResource.DOOR_LOCKER_BOOK_PREFABS_PATH_S);
            Utility.SetCusParent(lockerObj.transform, cardLockerNode.transform);
            bookAnim = lockerObj.transform.Find("book").GetComponent<SkeletonGraphic>();
            bookAnim.AnimationState.SetAnimation(0, "chuxian", false);
            posTrans = lockerObj.transform.Find("body/Pos");
            dotTrans = lockerObj.transform.Find("body/dots");
            // All slots start hidden; initLockUI later shows only as many slots as there are
            // locked values.
            for (int i = 0; i < posTrans.childCount; i++)
            {
                posTrans.GetChild(i).gameObject.SetActive(false);
            }
            cardLockerNode.randomLockerSuit();
        });

    }

    /// <summary>
    /// 初始化花色列表
    /// </summary>
    protected override void initSuitList()
    {
        // These are capacities only, and the lists start empty. originNums keeps the raw 0..51
        // card ids and stays empty when values come from playback or restore, because only the
        // last two branches draw cards.
        suitList = new SList<int>(lockCount);
        lightList = new SList<int>(lockCount);
        originNums = new SList<int>(2);
        indexCardMap = new IntIntMap(lockCount);
        //如果有历史存档
        if (HGameC.cardRecord.CheckLockerBookCanPlayback(cardLockerNode.instanceID))
        {
            suitList = HGameC.cardRecord.GetLockerBookSuitList(cardLockerNode.instanceID).clone();
        }
        else if (HGameC.cardRestore.CheckLockerNodeCanRestore(cardLockerNode.instanceID))
        {
            //如果有正在修复的存档
            HGameC.cardRestore.RestoreLockerNode(cardLockerNode.instanceID, suitList);
        }
        else if (HGameC.tutorial.IsNowTutorLevel(509))
        {
            // Tutorial level 509 uses fixed cards. A card id encodes the number id % 13 + 1
            // (1..13) and the suit 53 + id / 13 (53..56): id 9 gives 10 and 53, and id 36 gives 11
            // and 55, so suitList becomes [10, 53, 11, 55].
            int tGenID = 9;  //第一个随机牌
            originNums.add(tGenID);
            suitList.add(tGenID % 13 + 1);
            suitList.add(53 + tGenID / 13);

            int tGenID1 = 36; //第二个随机牌
            originNums.add(tGenID1);
            suitList.add(tGenID1 % 13 + 1);
            suitList.add(53 + tGenID1 / 13);
        }
        else
        {
            //新的随机
            SList<int> tList = new SList<int>(52);
            for (int i = 0; i < 52; i++)
            {
                tList.add(i);
            }
            //第一个随机牌
            int tGenID = MathUtils.randomInt(tList.Count);
            originNums.add(tList[tGenID]);
            suitList.add(tList[tGenID] % 13 + 1);
            suitList.add(53 + tList[tGenID] / 13);
            tList.remove(tGenID);
            //第二个随机牌
            int tGenID1 = MathUtils.randomInt(tList.Count);
            originNums.add(tList[tGenID1]);
            suitList.add(tList[tGenID1] % 13 + 1);
            suitList.add(53 + tList[tGenID1] / 13);
            tList.remove(tGenID1);
        }

        // Both the playback record and the restore service get the full list before any slot is
        // lit.
        HGameC.cardRecord.RecordLockerBook(cardLockerNode.instanceID, suitList);
        HGameC.cardRestore.RecordLockerBookAllNode(cardLockerNode.instanceID, cloudType, suitList);
    }

    /// <summary>
    /// 初始化锁的UI
    /// </summary>
    private void initLockUI()
    {
        // bones and bonesAnim get one entry per shown slot, in slot order, so their indices match
        // allList and lightList indices.
        bones = new SList<Bone>(posTrans.childCount);
        bonesAnim = new SList<SkeletonGraphic>(posTrans.childCount);
        for (int i = 0; i < posTrans.childCount; i++)
        {
            if (suitList.Count > i)
            {
                SkeletonGraphic itemAnim = posTrans.GetChild(i).Find("bookdot").GetComponent<SkeletonGraphic>();
                itemAnim.AnimationState.SetAnimation(0, "chuxian", false);
                bones.add(itemAnim.Skeleton.FindBone("suo"));
                bonesAnim.add(itemAnim);
                posTrans.GetChild(i).gameObject.SetActive(true);
                // Values below 53 are card numbers, and % 13 maps number 13 to icon 0. Suit values
                // use the shared item dot path.
                if (suitList[i] < 53)
                {
                    string iconPath = $"png/aim/aim_random_{suitList[i] % 13}.png";
                    this.dotTrans.GetChild(i).GetComponent<ImageLoader>().load(iconPath);
                }
                else
                {
                    dotTrans.GetChild(i).GetComponent<ImageLoader>().load(string.Format(CardResource.LOCKER_ITEM_DOT_PATH_S, suitList[i]));
                }
            }
            else
            {
                posTrans.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Registered only after the bone lists are complete, because adjustBookLockPos indexes
        // them on every fixed update.
        boneTag = TimeDriver.instance.setFixedUpdate(adjustBookLockPos);
         
    }

    /// <summary>
    /// 调整点位置同步骨骼位置
    /// </summary>
    private void adjustBookLockPos()
    {

        // Moves each dot to its slot's "suo" bone world position (with scale argument 110) and
        // copies the bone's ScaleX to both axes, so the dots follow the opening animations.
        for (int i = 0; i < posTrans.childCount; i++)
        {
            dotTrans.GetChild(i).position = bones[i].GetWorldPosition(bonesAnim[i].transform, 110);
            dotTrans.GetChild(i).localScale = new Vector3(bones[i].ScaleX, bones[i].ScaleX);
        }
    }
    /// <summary>
    /// 是否被上锁
    /// </summary>
    public override bool isLocked()
    {
        // The locker counts as locked while any value is still unmatched; a null list, before
        // initialisation, reads as unlocked.
        if (suitList != null && suitList.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获得牌身上所有的数值
    /// </summary>
    protected SList<int> getCardAllNum(CardBaseNode baseNode)
    {
        // Big number cards give both showNum and showBigNum. CardSuitWildNode is tested before the
        // CardNumNode cast, so wild suit cards give no number. Any other card gives an empty list.
        SList<int> backList = new SList<int>();
        CardNumBigNode tBigNode = baseNode as CardNumBigNode;
        if (tBigNode != null)
        {
            backList.add(tBigNode.showNum);
            backList.add(tBigNode.showBigNum);
        }
        else
        {
            if (baseNode is CardSuitWildNode)
            {

            }
            else
            {
                CardNumNode tNode = baseNode as CardNumNode;
                if (tNode != null)
                {
                    backList.add(tNode.showNum);
                }
            }
        }
        return backList;
    }


    /// <summary>
    /// 移除一个锁生命
    /// </summary>
    public override void unlockOnce(CardBaseNode baseNode, bool needFly)
    {
        // Unlike the base class, every matching suit and then every matching number lights a slot,
        // so one card can open several. Example: against [10, 53, 11, 55], a card showing 10 with
        // suit 53 lights slot 1 and then slot 0. Number values (1..13) and suit values (53..56) do
        // not overlap, so each pass only hits its own kind of slot.
        SList<int> tList = getCardAllSuit(baseNode);
        for (int i = 0; i < tList.Count; i++)
        {
            if (suitList.contains(tList[i]))
            {
                unlockOnce(tList[i], baseNode.instanceID);
            }
        }
        tList = getCardAllNum(baseNode);
        for (int i = 0; i < tList.Count; i++)
        {
            if (suitList.contains(tList[i]))
            {
                unlockOnce(tList[i], baseNode.instanceID);
            }
        }
        // Saved once after all matches, so the restore service sees the final set of lit slots.
        HGameC.cardRestore.RecordLockerNodeLightNode(cardLockerNode.instanceID, cloudType, lightList);
    }
    //充值点亮索引
    private void unlockOnce(int num, int instanceID)
    {
        // Picks the first slot that holds num and is not lit yet, so duplicate values fill left to
        // right; tIndex stays 0 if no slot qualifies.
        int tIndex = 0;
        for (int i = 0; i < allList.Count; i++)
        {
            if (allList[i] == num && !lightList.contains(i))
            {
                tIndex = i;
                break;
            }
        }
        // Remembers which card lit the slot; isLastCardUnlock and undo look this up.
        indexCardMap.put(tIndex, instanceID);
        lightList.add(tIndex);
        suitList.removeObj(num);
        lightLock(tIndex);
        GMainC.audio.playSoundByID(103, true);
    }

    /// <summary>
    /// 判断是不是上一张点亮的卡牌
    /// </summary>
    public override bool isLastCardUnlock(int instanceID)
    {
        // Only the most recently lit slot is checked, never earlier ones.
        if (lightList == null || indexCardMap.Count == 0)
        {
            return false;
        }
        int tIndex = lightList.getLast();
        if (indexCardMap.contains(tIndex) && indexCardMap.get(tIndex) == instanceID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Plays "kaisuo" only on the slot just lit and "kaisuo2" on every slot still locked; earlier
    /// lit slots keep their current animation. When the last value is gone, the operation state is
    /// cleared, the bottom masks are lifted, and after 1000 ms the book plays "xiaoshi" and
    /// removeLocker runs when it completes.
    /// </summary>
    private void lightLock(int matchIndex)
    {
        for (int i = 0; i < posTrans.childCount; i++)
        {
            if (lightList.contains(i))
            {
                if (matchIndex == i)
                {
                    bonesAnim[i].AnimationState.SetAnimation(0, "kaisuo", false);
                }
            }
            else
            {
                bonesAnim[i].AnimationState.SetAnimation(0, "kaisuo2", false);
            }
        }
        bookAnim.AnimationState.SetAnimation(0, "kaisuo", false);
        if (suitList.Count == 0)
        {
            _scene.clearOperate();
            SetBottomBlackMaskActive(false);

            // lockerTag is kept so that dispose can cancel the pending timeout.
            lockerTag = TimeDriver.instance.setTimeOut(() =>
            {
                bookAnim.AnimationState.SetAnimation(0, "xiaoshi", false).Complete += (entry) => { removeLocker(); };
            }, 1000);
        }
    }

    /// <summary>
    /// Looks up each card id in bottomNodes on the scene and skips ids that have no node.
    /// </summary>
    private void SetBottomBlackMaskActive(bool active)
    {
        this.cardLockerNode.nodeData.bottomNodes.forEach(cardInstanceID =>
        {
            var cardNode = _scene.getCardNode(cardInstanceID);
            cardNode?.setBlackMaskActive(active);
        });
    }

    private void removeLocker()
    {
        // Returns early when the object is already hidden, so a repeated call does nothing.
        if (!lockerObj.activeSelf)
        {
            return;
        }
        lockerObj.SetActive(false);
        cardLockerNode.transform.gameObject.SetActive(false);
        _scene.GetCardLockerPart().removeLocker(cardLockerNode);
        clearBoneTag();
    }

    /// <summary>
    /// 撤销处理
    /// </summary>
    public override void undo(CardBaseNode baseNode)
    {
        if (indexCardMap == null || indexCardMap.Count == 0)
        {
            return;
        }
        bool needUndo = false;
        indexCardMap.forEach((index, instanceID) => {
            //当要撤销的牌是需要锁住的牌的时候
            if (instanceID == baseNode.instanceID)
            {
                needUndo = true;
                // tOriginIndex is the first allList slot that holds the value now at the head of
                // suitList.
                int tOriginIndex = 0;
                for (int j = 0; j < allList.Count; j++)
                {
                    if (allList[j] == suitList[0])
                    {
                        tOriginIndex = j;
                        break;
                    }
                }
                lightList.removeObj(index);
                //如果被撤销的牌本身值大于第一张未点亮的牌，则第一张需要重新被锁上
                if (index >= tOriginIndex)
                {
                    // Example: allList [10, 53, 11, 55], slot 1 lit by this card, suitList [10,
                    // 11, 55]. tOriginIndex is 0 and index 1 >= 0; one unlit slot (0) lies below
                    // index 1, so tPos is 1 and 53 is reinserted, giving [10, 53, 11, 55] in
                    // original slot order.
                    int tPos = 0;
                    for (int j = 0; j < index; j++)
                    {
                        if (!lightList.contains(j))
                        {
                            tPos++;
                        }
                    }
                    suitList.insert(tPos, allList.get(index));
                }
                else
                {
                    //将点亮的牌原路归还
                    suitList.insert(0, allList.get(index));
                }
                // The entry stays in the map with -1, so it no longer matches any card, and the
                // slot replays its "chuxian" animation. Every map entry for this card is handled,
                // so a card that lit several slots restores all of them.
                indexCardMap.put(index, -1);
                bonesAnim[index].AnimationState.SetAnimation(0, "chuxian", false);
            }
        });
        HGameC.cardRestore.RecordLockerNodeLightNode(cardLockerNode.instanceID, cloudType, lightList);
    }

    private void clearBoneTag()
    {
        if (boneTag > 0)
        {
            TimeDriver.instance.clearFixedUpdate(boneTag);
        }
    }

    //随机容器花色
    public override void randomLockerSuit()
    {
        // Order matters. allList is cloned before any slot is lit so it keeps the original
        // positions. initLockUI needs suitList and posTrans. restoreTurnBackToFront runs last
        // because it lights saved slots through allList and the dot animations. The locker part
        // receives originNums, which is empty when the values came from a save.
        initSuitList();
        allList = suitList.clone();
        initLockUI();
        _scene.GetCardLockerPart().randomLockerBookSuit(cardLockerNode.instanceID, originNums);
        restoreTurnBackToFront();

    }

    public override void dispose()
    {
        // Cancels the pending "xiaoshi" timeout, releases the prefab and stops the bone-follow
        // hook.
        if (lockerTag > 0)
        {
            TimeDriver.instance.clearTimeOut(lockerTag);
            lockerTag = -1;
        }

        if (lockerObj != null)
        {
            LoadControl.unloadOne(CardResource.DOOR_LOCKER_BOOK_PREFABS_PATH_S);
            Object.Destroy(lockerObj);
            lockerObj = null;
        }
        clearBoneTag();
    }

    /// <summary>
    /// 数据还原
    /// </summary>
    public override void restoreTurnBackToFront()
    {
        //当容器存在存档时
        if (HGameC.cardRestore.CheckLockerNodeCanRestore(cardLockerNode.instanceID))
        {
            CardRestoreNodeData tNodeData = HGameC.cardRestore.GetRecordNodeData(cardLockerNode.instanceID);
            //已点亮卡牌合集
            for (int i = 0; i < tNodeData.LockerNode.LightList.Count; i++)
            {
                // Saved slots jump straight to "xiaoshi" with no sound, and indexCardMap gets no
                // entries for them, so undo and isLastCardUnlock ignore these slots.
                int tIndex = tNodeData.LockerNode.LightList[i];
                posTrans.GetChild(tIndex).Find("bookdot").GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "xiaoshi", false);
                lightList.add(tIndex);
                suitList.removeObj(allList[tIndex]);
            }
            //如果已经完成
            if (tNodeData.LockerNode.CheckIsComplete())
            {
                // A finished locker is hidden directly here, without the book's "xiaoshi"
                // animation or the locker part's removeLocker; the activeSelf check keeps this
                // from running twice.
                SetBottomBlackMaskActive(false);
                if (!lockerObj.activeSelf)
                {
                    return;
                }
                lockerObj.SetActive(false);
                cardLockerNode.transform.gameObject.SetActive(false);
                clearBoneTag();
            }
        }
    }

    /// <summary>
    /// 恢复当前容器到手牌区
    /// </summary>
    public void restoreToHand()
    {
        // Only lifts the black masks from the cards under the locker.
        SetBottomBlackMaskActive(false);
    }
}

/*
 * Runs a cloud-covered locker that hides a box of suit slots until cards with those suits are
 * played. After the prefab loads and the cloud's appear animation starts, randomLockerSuit fills
 * suitList, copies it to allList, draws the slot dots and one scroll strip per slot, then replays
 * any restore save. Each unlock moves one slot index into lightList and removes its value from
 * suitList. When suitList empties, the scroll callback plays the cloud's disappear animation and
 * removes the locker. CardLockerBook reuses these lists, helpers and virtual steps.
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
/// 卡牌容器类
/// </summary>
public class CardLockerCloud
{
    /// <summary>
    /// 原本的花色牌值
    /// </summary>
    protected SList<int> allList;
    /// <summary>
    /// 牌值
    /// </summary>
    protected SList<int> suitList;
    /// <summary>
    /// 已点亮列表
    /// </summary>
    protected SList<int> lightList;
    /// <summary>
    /// 点位父节点
    /// </summary>
    protected Transform posTrans;
    /// <summary>
    /// 小点位父节点
    /// </summary>
    private Transform posTrans2;
    /// <summary>
    /// 容器对象
    /// </summary>
    protected GameObject lockerObj;

    /// <summary>
    /// 默认高度
    /// </summary>
    protected float normalHeight = 474;
    /// <summary>
    /// 滚动组合
    /// </summary>
    private SList<ScrollItem> itemList;

    /// <summary>
    /// 云朵SpinAnim
    /// </summary>
    private SkeletonAnimation cloud;
    /// <summary>
    /// cloud循环动画
    /// </summary>
    protected string[] spineName = new string[]
    {
        "1850_780_chixu",
        "1850_780_chuxian",
        "1850_780_xiaosuan",
        "960_780_chixu",
        "960_780_chuxian",
        "960_780_xiaosan",
        "960_900_chixu",
        "960_900_chxian",
        "960_900_xiaosan"
    };
    /// <summary>
    /// 箱子背景
    /// </summary>
    private CanvasGroup _bodyCanvasGroup;
    /// <summary>
    /// Bar image in the body; it fades in and out with the body and rises 30 units when the last
    /// slot opens.
    /// </summary>
    private Image _imageBar;
    private int spineIndex;
    /// <summary>
    /// Id of the pending removal timeout; -1 means none, and dispose only cancels positive ids.
    /// </summary>
    protected int lockerTag = -1;

    /// <summary>
    /// 筒子节点
    /// </summary>
    protected CardSceneBase _scene;
    protected CardLockerNode cardLockerNode;
    /// <summary>
    /// Number of locked values to generate; it also sets the body height.
    /// </summary>
    protected int lockCount;
    /// <summary>
    /// Selects a group of three cloud animation names: index cloudType*3 is the looping one, +1 the
    /// appear animation and +2 the disappear animation.
    /// </summary>
    public int cloudType;

    /// <summary>
    /// Stores the node and counts that turnBackToFrontFinish and initSuitList read, and keeps the
    /// node unclickable while locked.
    /// </summary>
    public void init(CardLockerNode cardLockerNode, int lockCount, int cloudType)
    {
        this.cardLockerNode = cardLockerNode;
        this.lockCount = lockCount;
        this.cloudType = cloudType;
        _scene = HGameC.card.GetCardSceneBase();
        this.cardLockerNode.CanClick = false;
    }

    /// <summary>
    /// 翻转结束
    /// </summary>
    public virtual void turnBackToFrontFinish()
    {
        // Everything below runs only after the prefab has loaded asynchronously.
        LoadControl.loadOne(CardResource.DOOR_LOCKER_PREFABS_PATH_S, () =>
        {
            lockerObj = LoadControl.getAsset(CardResource.DOOR_LOCKER_PREFABS_PATH_S);
            Utility.SetCusParent(lockerObj.transform, cardLockerNode.transform);
            _imageBar = lockerObj.transform.Find("body/Image_ba").GetComponent<Image>();
            cloud = lockerObj.transform.Find("cover").GetComponent<SkeletonAnimation>();
            _bodyCanvasGroup = lockerObj.transform.Find("body").GetComponent<CanvasGroup>();
            // Body and bar are first reset to full opacity, which holds when no cloud animation
            // exists for this cloudType.
            _bodyCanvasGroup.alpha = 1;
            Color c = _imageBar.color;
            c = new Color(c.r, c.g, c.b, 1);
            _imageBar.color = c;
            string line1 = "";
            // For example, cloudType 1 plays index 4 once and then queues index 3 as a loop with
            // delay 3.
            if (spineName.Length > (cloudType * 3 + 1))
            {
                line1 = spineName[cloudType * 3 + 1];
                cloud.AnimationState.SetAnimation(0, line1, false);
            }

            if (spineName.Length > (cloudType * 3))
            {
                line1 = spineName[cloudType * 3];
                cloud.AnimationState.AddAnimation(0, line1, true, 3);
            }
            // line1 ends as the loop name whenever one exists, so the body and bar fade in from 0
            // over half of that animation's duration.
            if (!string.IsNullOrEmpty(line1))
            {
                //这种策略是第一个动画需要从0过度到1的情况
                _bodyCanvasGroup.alpha = 0;
                c = _imageBar.color;
                c = new Color(c.r, c.g, c.b, 0);
                _imageBar.color = c;
                float duration = cloud.skeletonDataAsset.GetAnimationStateData().SkeletonData.FindAnimation(line1).Duration;
                duration *= 0.5f;
                _bodyCanvasGroup.DOFade(1, duration);
                _imageBar.DOFade(1, duration);
            }
            // Height grows by 100 per lock beyond three: 3 locks give 474, and 5 give 674.
            lockerObj.transform.Find("body").GetComponent<RectTransform>().sizeDelta = new Vector2(278, normalHeight + (lockCount - 3) * 100);
            posTrans = lockerObj.transform.Find("body/Pos");
            // Both slot rows start hidden; initLockUI shows one slot per locked value.
            for (int i = 0; i < posTrans.childCount; i++)
            {
                posTrans.GetChild(i).gameObject.SetActive(false);
            }
            posTrans2 = lockerObj.transform.Find("body/Pos2");
            for (int i = 0; i < posTrans2.childCount; i++)
            {
                posTrans2.GetChild(i).gameObject.SetActive(false);
            }
            cardLockerNode.randomLockerSuit();
        });
    }

    //给检测员使用的方法
    public virtual void afterMatchTester(TriPeaks.Card.CardTestCase cardTestCase)
    {
        // Builds the lists without any UI or scroll items, for a test case; the playback and
        // restore records are still written.
        initSuitList();
        allList = suitList.clone();
        cardTestCase.randomLockerSuit(suitList);
    }

    /// <summary>
    /// 初始化花色列表
    /// </summary>
    protected virtual void initSuitList()
    {
        // suitList is replaced by a clone in the playback branch and is filled in place otherwise.
        suitList = new SList<int>(lockCount);
        lightList = new SList<int>(lockCount);
        SList<int> tGoldSuitList = new SList<int>(lockCount);
        //如果有历史存档
        if (HGameC.cardRecord.CheckLockerCloudCanPlayback(cardLockerNode.instanceID))
        {
            suitList = HGameC.cardRecord.GetLockerCloudSuitList(cardLockerNode.instanceID).clone();
        }
        else if (HGameC.cardRestore.CheckLockerNodeCanRestore(cardLockerNode.instanceID))
        {
            //如果有正在修复的存档
            HGameC.cardRestore.RestoreLockerNode(cardLockerNode.instanceID, suitList);
        }
        else
        {
            // Level 701 uses the fixed suits 53, 56, 56.
            if (HGameC.player.hrole.getCurLevelLevel2() == 701)
            {
                suitList.clear();
                suitList.add(53);
                suitList.add(56);
                suitList.add(56);
            }
            else
            {
                // Draws suits 53..56 until lockCount values exist. A draw whose suit already
                // appears twice goes to tGoldSuitList instead, so each suit appears at most twice.
                // Example with lockCount 3: draws 54, 54, 54, 53 give [54, 54, 53].
                while (suitList.Count < lockCount)
                {
                    int ranSuit = MathUtils.randomInt(4) + 53;
                    int sameCount = 0;
                    suitList.forEach((InSuit) =>
                    {
                        if (InSuit == ranSuit)
                        {
                            sameCount++;
                        }
                    });
                    if (sameCount >= 2)
                    {
                        tGoldSuitList.add(ranSuit);
                    }
                    else
                    {
                        suitList.add(ranSuit);
                    }
                }
            }
        }
        // Both records get the full list before any slot is lit; the restore call is the same one
        // the book locker uses.
        HGameC.cardRecord.RecordLockerCloud(cardLockerNode.instanceID, suitList);
        HGameC.cardRestore.RecordLockerBookAllNode(cardLockerNode.instanceID, cloudType, suitList);
    }

    /// <summary>
    /// 初始化锁的UI
    /// </summary>
    private void initLockUI()
    {
        // Pos shows the locked dot icon for slot i; Pos2 loads the slot's item image but keeps
        // "item" hidden until refreshLock reveals it.
        for (int i = 0; i < posTrans.childCount; i++)
        {
            if (suitList.Count > i)
            {
                posTrans.GetChild(i).gameObject.SetActive(true);
                posTrans.GetChild(i).Find("dot").GetComponent<ImageLoader>().load(string.Format(CardResource.LOCKER_DOT_PATH_S, suitList[i]));
            }
            else
            {
                posTrans.GetChild(i).gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < posTrans2.childCount; i++)
        {
            if (suitList.Count > i)
            {
                posTrans2.GetChild(i).gameObject.SetActive(true);
                posTrans2.GetChild(i).Find("item/item0").GetComponent<ImageLoader>().load(string.Format(CardResource.LOCKER_ITEM_DOT_PATH_S, suitList[i]));
                posTrans2.GetChild(i).Find("item").gameObject.SetActive(false);
            }
            else
            {
                posTrans2.GetChild(i).gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 刷新上锁状态
    /// </summary>
    private void refreshLock()
    {
        // Redraws every lit slot, not only the newest. Pos loads the lit icon for the slot's
        // original value from allList, and Pos2 shows its item; the childCount checks skip indices
        // past the available slots.
        for (int i = 0; i < lightList.Count; i++)
        {
            int tIndex = lightList[i];
            if (posTrans.childCount > tIndex)
            {
                posTrans.GetChild(tIndex).Find("dot").GetComponent<ImageLoader>().load(string.Format(CardResource.LOCKER_LIGHT_DOT_PATH_S, allList[tIndex]));
            }
            if (posTrans2.childCount > tIndex)
            {
                posTrans2.GetChild(tIndex).Find("item").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 是否可以解锁
    /// </summary>
    public virtual bool canUnlock(CardBaseNode deskNode)
    {
        // Only number cards can unlock; returns true when any suit on the card is still locked.
        CardNumNode tNode = deskNode as CardNumNode;
        if (tNode == null)
        {
            return false;
        }
        SList<int> tList = tNode.getAllSuit();
        for (int i = 0; i < tList.Count; i++)
        {
            if (suitList.contains(tList[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得牌身上所有的花色
    /// </summary>
    protected SList<int> getCardAllSuit(CardBaseNode baseNode)
    {
        SList<int> tList;
        // Each card class supplies its own getAllSuit, with the big and small node checks tried
        // first. Any other card yields an empty list, so the callers' loops do nothing.
        CardNumBigNode tBigNode = baseNode as CardNumBigNode;
        if (tBigNode != null)
        {
            tList = tBigNode.getAllSuit();
        }
        else
        {
            CardNumSmallNode tSmallNode = baseNode as CardNumSmallNode;
            if (tSmallNode != null)
            {
                tList = tSmallNode.getAllSuit();
            }
            else
            {
                CardNumNode tNode = baseNode as  CardNumNode;
                if(tNode != null)
                {
                    tList = tNode.getAllSuit();
                }
                else
                {
                    tList = new SList<int>();
                }
            }
        }
        return tList;
    }

    /// <summary>
    /// 移除一个锁生命
    /// </summary>
    public virtual void unlockOnce(CardBaseNode baseNode, bool needFly)
    {
        // Only the first matching suit is used (see the break below), so here one card lights one
        // slot.
        SList<int> tList = getCardAllSuit(baseNode);
        for (int i = 0; i < tList.Count; i++)
        {
            if (suitList.contains(tList[i]))
            {
                // Takes the first unlit slot holding that value, so duplicates fill left to right:
                // with allList [53, 56, 56] and slot 1 lit, suit 56 lights slot 2.
                int tIndex = 0;
                for (int j = 0; j < allList.Count; j++)
                {
                    if (allList[j] == tList[i] && !this.lightList.contains(j))
                    {
                        tIndex = j;
                        break;
                    }
                }
                lightList.add(tIndex);
                suitList.removeObj(tList[i]);
                refreshLock();
                // Starts that slot's scroll strip, whose callback removes the locker once suitList
                // is empty.
                RushScroll(tIndex);
                GMainC.audio.playSoundByID(103, true);
                _scene.clearOperate();
                // The card's restore info and the lit list are saved right after the change,
                // before the optional fly-to-locker animation.
                baseNode.recordRestoreInfo(false, true);
                HGameC.cardRestore.RecordLockerNodeLightNode(cardLockerNode.instanceID, cloudType, lightList);
                if (needFly)
                {
                    baseNode.moveFromDeskToLocker(cardLockerNode.transform.localPosition, () => { });
                }
                break;
            }
        }
    }

    //全局检查时使用的解锁
    public virtual bool unlockOnceTester(CardBaseNode baseNode)
    {
        // Makes the same data change as unlockOnce, with no UI, sound or save; returns whether a
        // slot was lit.
        SList<int> tList = getCardAllSuit(baseNode);
        for (int i = 0; i < tList.Count; i++)
        {
            if (suitList.contains(tList[i]))
            {
                int tIndex = 0;
                for (int j = 0; j < allList.Count; j++)
                {
                    if (allList[j] == tList[i] && !this.lightList.contains(j))
                    {
                        tIndex = j;
                        break;
                    }
                }
                lightList.add(tIndex);
                suitList.removeObj(tList[i]);
                return true;
            }
        }
        return false;
    }

    private void RushScroll(int gridIndex)
    {
        // Indexes itemList by slot, so randomLockerSuit must already have built the scroll items.
        int num = gridIndex;
        itemList[num].startScroll(num, () =>
        {
            // Emptiness is checked when the scroll finishes, not when the card is played.
            if (suitList.Count == 0)
            {
                // The bar rises 30 units over 0.5 s. After 500 ms, sound 102 and the disappear
                // animation run, the body and bar fade out over that animation's length, and
                // removeLocker runs on completion, or at once if this cloudType has no such
                // animation.
                float y = _imageBar.transform.localPosition.y + 30;
                _imageBar.transform.DOLocalMoveY(y, 0.5f);
                lockerTag = TimeDriver.instance.setTimeOut(() =>
                {
                    GMainC.audio.playSoundByID(102, true);
                    if (spineName.Length > (cloudType * 3 + 2))
                    {
                        string line1 = spineName[cloudType * 3 + 2];
                        float duration = cloud.skeletonDataAsset.GetAnimationStateData().SkeletonData.FindAnimation(line1).Duration;
                        _imageBar.DOFade(0, duration);
                        _bodyCanvasGroup.DOFade(0, duration);
                        cloud.AnimationState.SetAnimation(0, line1, false).Complete += (entry) => { removeLocker(); };
                    }
                    else
                    {
                        removeLocker();
                    }
                }, 500);
            }
        });
    }

    private void removeLocker()
    {
        // Hides the prefab and the node, then removes the node from the locker part.
        lockerObj.SetActive(false);
        cardLockerNode.transform.gameObject.SetActive(false);
        _scene.GetCardLockerPart().removeLocker(cardLockerNode);
    }

    /// <summary>
    /// 撤销处理
    /// </summary>
    public virtual void undo(CardBaseNode baseNode)
    {

    }

    /// <summary>
    /// 数据还原
    /// </summary>
    public virtual void restoreTurnBackToFront()
    {
        //当容器存在存档时
        if (HGameC.cardRestore.CheckLockerNodeCanRestore(cardLockerNode.instanceID))
        {
            // Replays saved lit indices directly into lightList and suitList and redraws them
            // through refreshLock, without any scroll animation.
            CardRestoreNodeData tNodeData = HGameC.cardRestore.GetRecordNodeData(cardLockerNode.instanceID);
            //已点亮卡牌合集
            for (int i = 0; i < tNodeData.LockerNode.LightList.Count; i++)
            {
                int tIndex = tNodeData.LockerNode.LightList[i];
                lightList.add(tIndex);
                suitList.removeObj(allList[tIndex]);
            }
            refreshLock();
        }
    }

    //获得最后牌值列表
    public SList<int> getSuitList()
    {
        // Returns the live list, not a copy, so callers see later unlocks.
        return suitList;
    }

    /// <summary>
    /// 是否被上锁
    /// </summary>
    public virtual bool isLocked()
    {
        if (suitList != null && suitList.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是不是上一张点亮的卡牌
    /// </summary>
    public virtual bool isLastCardUnlock(int instanceID)
    {
        return false;
    }
    //随机容器花色
    public virtual void randomLockerSuit()
    {
        // allList is cloned before any unlock so slot indices keep their original values. itemList
        // is built after initLockUI, one ScrollItem per Pos2 child. restoreTurnBackToFront runs
        // last because it reads allList.
        initSuitList();
        allList = suitList.clone();
        initLockUI();
        _scene.GetCardLockerPart().randomLockerSuit(cardLockerNode.instanceID, suitList);
        itemList = new SList<ScrollItem>();
        for (int i = 0; i < posTrans2.childCount; i++)
        {
            itemList.add(new ScrollItem(posTrans2.GetChild(i)));
        }
        restoreTurnBackToFront();

    }

    public virtual void dispose()
    {
        // Cancels the removal timeout and stops each scroll strip's frame timer before releasing
        // the prefab.
        if (lockerTag > 0)
        {
            TimeDriver.instance.clearTimeOut(lockerTag);
            lockerTag = -1;
        }

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].dispose();
            }
        }

        if (lockerObj != null)
        {
            LoadControl.unloadOne(CardResource.DOOR_LOCKER_PREFABS_PATH_S);
            Object.Destroy(lockerObj);
            lockerObj = null;
        }
        _bodyCanvasGroup = null;
        _imageBar = null;
    }

    /// <summary>
    /// Drives a horizontal slot-machine strip made of a slot's "item" children. It shifts them left
    /// every frame and wraps the leftmost one to the right end; after three wraps it eases them
    /// into their final place and fires the callback.
    /// </summary>
    private class ScrollItem
    {
        /// <summary>
        /// Children in their current left-to-right order; the list rotates on each wrap.
        /// </summary>
        private SList<Transform> transObj;
        private Transform trans;
        /// <summary>
        /// Spacing between neighbours, and also the left threshold that triggers a wrap.
        /// </summary>
        private Vector3 off = new Vector3(84, 0, 0);
        /// <summary>
        /// Step added to every child on each Caculat call.
        /// </summary>
        private Vector3 pos = new Vector3(-3, 0, 0);
        /// <summary>
        /// Number of wraps since startScroll; the strip stops at maxCircle.
        /// </summary>
        private int circle;
        private int maxCircle = 3;
        private int _tmpIndex;
        private int scrollTimeId;
        private System.Action _callback;

        public ScrollItem(Transform trans)
        {
            transObj = new SList<Transform>();
            for (int i = 0; i < trans.Find("item").childCount; i++)
            {
                transObj.add(trans.Find("item").GetChild(i));
            }
            circle = 0;
        }

        public void startScroll(int tmpIndex, System.Action callback)
        {
            // Resets the wrap count and clears any earlier frame timer, so a restarted scroll
            // keeps a single timer.
            this._tmpIndex = tmpIndex;
            this._callback = callback;
            this.circle = 0;
            clearTag();
            scrollTimeId = TimeDriver.instance.setFrame(CalculatPos);
        }

        private void CalculatPos(int id)
        {
            // Calls Caculat once per child each frame, so with three children the strip moves 9
            // units per frame.
            for (int i = 0; i < transObj.Count; i++)
            {
                Caculat();
            }
        }

        private void SetSlow(int id)
        {
            for (int i = 0; i < transObj.Count; i++)
            {
                // Copies the sprite of the first child in the hierarchy onto transObj[2], the
                // element the tween below parks at x 0.
                if (transObj[i].GetSiblingIndex() == 0)
                {
                    transObj[2].GetComponent<Image>().sprite =
                        transObj[i].GetComponent<Image>().sprite;
                    break;
                }
            }
            Vector3 mid = new Vector3();
            // Tweens transObj[2]'s y to 0 and lines up transObj[1] and transObj[0] 84 and 168
            // units to its left. The duration grows with the slot index, 0.3 s for slot 0 and 1.3
            // s for slot 2, so later slots settle later.
            DOTween.To(() => { return transObj[2].localPosition.y; }, x =>
            {
                mid.Set(0, x, 0);
                transObj[2].transform.localPosition = mid;
                transObj[1].transform.localPosition = mid - off;
                transObj[0].transform.localPosition = mid - off * 2;
            }, 0, 0.3f + (id * 0.5f)).SetEase(Ease.OutExpo);
        }

        private void Caculat()
        {
            // After the third wrap this returns at once, which covers the remaining calls in the
            // same frame.
            if (circle >= maxCircle)
            {
                return;
            }
            for (int i = 0; i < transObj.Count; i++)
            {
                transObj[i].localPosition += pos;
                // Once the leftmost child is past -84, it moves one spacing to the right of the
                // last child and rotates to the end of the list.
                if (transObj[0].localPosition.x < -84)
                {
                    circle++;
                    trans = transObj[0];
                    trans.localPosition = transObj[transObj.Count - 1].localPosition + off;
                    transObj.remove(0);
                    transObj.add(trans);
                    // On the third wrap the strip settles, the frame timer stops and the callback
                    // fires once.
                    if (circle == maxCircle)
                    {
                        SetSlow(_tmpIndex);
                        clearTag();
                        if (_callback != null)
                            _callback();
                    }
                }
            }
        }

        private void clearTag()
        {
            // Only positive timer ids are cleared; 0 means startScroll has not run yet.
            if (scrollTimeId > 0)
            {
                TimeDriver.instance.clearFrame(scrollTimeId);
            }
        }

        public void dispose()
        {
            this.clearTag();
        }
    }
}

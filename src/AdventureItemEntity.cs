/*
 * Runs a clearable obstacle in an adventure scene, from the click through the clear request to its
 * removal and reward animations. A click either hands a highlighted item to the controller or runs
 * ShowEnergyClear, which checks prerequisites and then shows a currency hint or sends a collection
 * request and sets IsOperating. Clear logs events, queues drop, box-reward and score animations on
 * the adventure pipeline, and runs ActionClear, which fades the item out and destroys it or, for
 * type 4, fades or animates it in. Drops start at the anchor's projected screen point, bounce, and
 * are handed to a fly callback. Each queued action shares an isFlying flag with its completion
 * predicate.
 */
using System;
using System.Linq;
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using src.game.view.tool;
using src.hotfix.logUtils;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Item type from GAdventureItemConfig decides the behaviour: 0 or below is inert, 3 is a target
/// that redirects to its prerequisites, and 4 is built in place instead of destroyed.
/// </summary>
public class AdventureItemEntity : BuildItemEntity
{
    //消失动画时间
    private const float ClearFadeTime = 1f;
    /// <summary>
    /// Fixed x offsets for drop indices 0 to 5, alternating sides and 100 apart, so the first six
    /// drops fan out without overlapping. Higher indices use a random x in [-100, 100].
    /// </summary>
    private static readonly int[] RandomRewardPositionX = new int[] {-25, 75, -125, 175, -225, 275};
    /// <summary>
    /// Set when a collection request is sent and cleared when the fade or build animation finishes;
    /// while true, ShowEnergyClear ignores further requests.
    /// </summary>
    public bool IsOperating = false; //是否正在操作
    private bool _isHighLight = false;
    /// <summary>
    /// Holds the last non-null material seen on an element child when highlighting, and
    /// HideHighLight puts it back on every sprite child.
    /// </summary>
    private Material _defaultMaterial;
    /// <summary>
    /// World position of the anchor, captured once in InitBuild; DropItem and FlyScore start every
    /// drop from its projected screen point.
    /// </summary>
    private Vector3 _position;
    /// <summary>
    /// Delays in the units of TimeDriver.setTimeOut: after the matching fly time the HUD is
    /// refreshed, and WaitItemFlyTime later the action's isFlying flag is released.
    /// </summary>
    private const int WaitItemFlyTime = 500;
    private const int FlyBoxScoreTime = 2000;
    private const int FlyItemScoreTime = 1500;
    private const int FlyTaskItemTime = 1500;
    private const float Acceleration = -0.01f;

    public AdventureItemEntity(int roomId, int itemId) : base(roomId, itemId)
    {
    }

    protected override void InitBuild()
    {
        base.InitBuild();
        // Without an anchor the world origin is used, so drops then start from wherever the origin
        // projects on screen.
        _position = Anchor == null ? new Vector3() : Anchor.position;
    }

    public override void Click(GameObject collider)
    {
        // Type 4 items react to no click at all; they are only turned into buildings through
        // ClearItem.
        if (GAdventureItemConfig.getG(m_itemId).adventrueBuildItemType == 4)
        {
            return;
        }

        // A highlighted item skips every check here and goes straight to the controller's
        // ClearBuildingItem.
        if (_isHighLight)
        {
            Singleton<AdventureControl>.Instance.ClearBuildingItem(this);
            return;
        }

        ShowEnergyClear(collider);
    }

    public void ShowEnergyClear(GameObject collider = null)
    {
        // Guards run in order: click animation, pending request, then a running building task
        // action; any of them drops the request silently.
        if (isClickAnim)
        {
            return;
        }

        if (IsOperating)
            return;

        if (Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
            return;
        var config = GAdventureItemConfig.getG(m_itemId);
        if(config == null)
            return;
        // Items with a type of zero or below can't be cleared by the player.
        if (config.adventrueBuildItemType <= 0)
        {
            return;
        }
        // Each prerequisite must already be in the collected set; the first missing one shows the
        // tip and ends the method, so later prerequisites are not checked.
        var clearIds = Singleton<AdventureControl>.Instance.CurrentData.collectionItemSet;
        //是否有前置
        foreach (var preId in config.preBuildItemId)
        {
            if (!clearIds.contains(preId))
            {
                HGameUI.getTips().showText(GTextEnum.Adventure_preNotClear);
                //目标物不可点击查看前置
                if (config.adventrueBuildItemType == 3)
                {
                    ShowPreItem();
                    return;
                }
                
                //如果物品本身存在并且可点击，则需要查看前置是否是箱子
                var preBoxConfigList =
                GAdventureItemConfig.getGDic().Where(c => c.functionId == Singleton<AdventureControl>.Instance.CurrentAdventureId && c.adventrueBuildItemType == 3);
                foreach (var preBoxConfig in preBoxConfigList)
                    {
                        if (preBoxConfig.preBuildItemId.Any(boxPre => m_itemId == boxPre))
                        {
                            ShowPreItem();
                            return;
                        }
                    }
                //箱子前置需要自己查看前置状态
                return;
            }
        }

        // The bounce animation (id 2) plays only when a collider was given, so the call from
        // ShowPreItem's camera callback runs without it.
        if (collider != null)
        {
            Singleton<BuildAnimControl>.Instance.Play(collider, 2);
        }
        //需要翻本币才能通过
        if (config.costCurrency > 0)
        {
            // A positive cost hands the decision to the hint popup; IsOperating stays false here.
            HGameUI.gameOuter.ShowAdventureBuildingHint(this, config.costCurrency);
        }
        else
        {
            // When offline the request is dropped with no feedback and IsOperating stays
            // unchanged.
            if(!HGameC.player.hsystem.checkOnline())
                return;

            IsOperating = true;
            // IsOperating stays true until DestroyItem or BuildItem finishes and clears it.
            HGameC.player.adventure.collectionAdventureItem(Singleton<AdventureControl>.Instance.CurrentAdventureId, itemID);
        }
    }

    private void ShowPreItem()
    {
        // FindPreItem fills the set; the camera moves to the first prerequisite that has a loaded
        // entity and then runs that entity's ShowEnergyClear, which can chain further back. If
        // none is loaded, nothing happens.
        var preIds = new IntSet();
        Singleton<AdventureControl>.Instance.FindPreItem(m_itemId, preIds);
        if (preIds.Count > 0)
        {
            foreach (var preId in preIds)
            {
                var preEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(preId) as AdventureItemEntity;
                if (preEntity != null)
                {
                    Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(preEntity.transform.position,
                        () => { preEntity.ShowEnergyClear(); });
                    return;
                }
            }
        }
    }
    
    public void ShowTaskAim()
    {
        HGameUI.gameOuter.ShowAdventureAimHint(this);
    }

    /// <summary>
    /// 障碍物被清理
    /// </summary>
    public void Clear()
    {
        GAdventureItemConfig config = GAdventureItemConfig.getG(m_itemId);
        // A missing config ends the clear with no events, animation or removal.
        if (config == null)
        {
            return;
        }

        var adventureConfig = GAdventureMainConfig.getG(config.functionId);
        if (adventureConfig != null)
        {
            EventTracker.Instance().Add("Buildingid", m_itemId)
                .Add("enengy_left", HGameC.player.hrole.getCurrency(adventureConfig.currencyId))
                .LogEvent("adventure_clear_obstacles");
        }

        FbEventLog.Instance.Log_fb_event(28,"","");

        
        //清理的时候做其他延迟操作，在清理过程中不需要有剧情和其他东西
        HGameUI.sceneTips.HideAdventurePop(itemID);
        TimeDriver.instance.callLater(() =>
        {
            if(!Singleton<AdventureControl>.Instance.Pipeline.HasTaskAction())
                Singleton<AdventureControl>.Instance.AdventurePopItemShow();
            HGameUI.gameOuter.RefreshEnergyPackRedPoint();
            HGameUI.gameOuter.RefreshEnergyTaskRedPoint();
        });
        
        //清除行为
        ActionClear(config, () =>
        {
            
        });

        // Shared by the drop-item and clear-score actions queued below, since both closures
        // capture this one variable; ShowBoxReward keeps its own flag.
        bool isFlying = false;
        //奖励掉落
        if (config.dropItem.Length > 0)
        {
            // First delegate plays the drops; second is the completion check the pipeline polls.
            // Leaving the adventure clears the flag, so the action counts as done at once.
            Singleton<AdventureControl>.Instance.Pipeline.AddFlyItemAction(() =>
            {
                if(!Singleton<AdventureControl>.Instance.IsInAdventure)
                {
                    isFlying = false;
                    return;
                }
                
                isFlying = true;
                var index = 0;
                // One drop per unit of each entry's value, and index runs across entries. For
                // {A:2, B:1} the drops get indices 0, 1 and 2 at x offsets -25, 75 and -125.
                foreach (var dropItemData in config.dropItem)
                {
                    for (var i = 0; i < dropItemData.value; i++)
                    {
                        var item = GAdventureCollectItemConfig.getG(dropItemData.key);
                        DropItem(index, null, item.icon, (obj) => { HGameUI.gameOuter.ShowAdventureCollectItem(obj, item.id); });
                        index++;
                    }
                }

                // The task list refreshes after FlyTaskItemTime and the flag is released
                // WaitItemFlyTime later, 2000 in all.
                TimeDriver.instance.setTimeOut(() =>
                {
                    HGameUI.gameOuter.RefreshTaskList();
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        isFlying = false;
                    },WaitItemFlyTime);
                },FlyTaskItemTime);
            }, () =>
            {
                // The check also reports done early when the pipeline says the next action is a
                // clear or a fly, which lets these animations overlap the next one.
                if (Singleton<AdventureControl>.Instance.Pipeline.IsNextClearOrFlying())
                {
                    isFlying = false;
                }
                return !isFlying;
            });
        }

        //奖励
        var rewardId = config.rewardId;
        
        if (rewardId > 0)
        {
            // Each currency-1 reward item sets the coin text to the balance minus that item's
            // amount. The text is overwritten, not accumulated, so with several such items the
            // last one is what shows.
            var currency = RewardConfig.get(rewardId).getShowItems().Where(item => GItemConfig.getG(item.id).isTargetCurrency(1));
            foreach (var commonCurrency in currency)
            {
                HGameUI.commonColumn.RefreshCoinText(HGameC.player.role.getCurrency(1) - commonCurrency.num);
            }

            EventTracker.Instance().Add("reward_id",rewardId).LogEvent("adventure_giftbox_open");
            EventTracker.Instance().Add("reward_id", rewardId).Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("adventure_box_open");

            ShowBoxReward(config);
        }

        //清除分数增加
        if (config.clearScore > 0)
        {
            // Queues clearScore phase icons, each flown to the phase node and destroyed; the phase
            // refresh comes after FlyItemScoreTime.
            Singleton<AdventureControl>.Instance.Pipeline.AddFlyItemAction(() =>
            {
                if(!Singleton<AdventureControl>.Instance.IsInAdventure)
                {
                    isFlying = false;
                    return;
                }
                
                var score = config.clearScore;
                isFlying = true;
                // Indices start again at 0, so these icons reuse the same fixed offsets as the
                // drop items.
                for (var i = 0; i < score; i++)
                {
                    DropItem(i, null, Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.phasedScoreIcon, (obj) =>
                       {
                           FlyClearScore(obj, Object.Destroy);
                       });
                }

                TimeDriver.instance.setTimeOut(() =>
                {
                    HGameUI.gameOuter.RefreshAdventurePhase(config.clearScore);
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        isFlying = false;
                    }, WaitItemFlyTime);
                },FlyItemScoreTime);
            }, () =>
            {
                if (Singleton<AdventureControl>.Instance.Pipeline.IsNextClearOrFlying())
                {
                    isFlying = false;
                }
                return !isFlying;
            });
        }
    }

    private void FlyClearScore(GameObject obj, Action<GameObject> callback)
    {
        // The icon moves toward the phase node's localPosition over 0.5 s, eased only on x, and
        // shrinks to 0.8; the callback receives the object once the sequence ends.
        var endPos = HGameUI.gameOuter.GetAdventurePhaseNode().transform.localPosition;
        var s1 = DOTween.Sequence();
        s1.Insert(0f, obj.transform.DOLocalMoveX(endPos.x, 0.5f).SetEase(Ease.OutCubic));
        s1.Insert(0f, obj.transform.DOLocalMoveY(endPos.y, 0.5f));
        s1.Insert(0f, obj.transform.DOScale(0.8f, 0.5f));
        s1.OnComplete(() => { callback?.Invoke(obj); });
    }

    private void ShowBoxReward(GAdventureItemConfig itemConfig)
    {
        var isFlying = false;
        Singleton<AdventureControl>.Instance.Pipeline.AddFlyItemAction(() =>
        {
            if(!Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                isFlying = false;
                return;
            }
            isFlying = true;
            // A score-currency entry drops item.num score icons that fly via FlyBoxScore, and any
            // other entry drops one item card that flies via FlyCoin. For [score 3, gold 100],
            // indices 0 to 2 are score icons, 3 is the gold card, and 3 is added after
            // FlyBoxScoreTime.
            var rewardList = RewardConfig.get(itemConfig.rewardId).getShowItems();
            var index = 0;
            var score = 0;
            foreach (var item in rewardList)
            {
                //分数掉落显示特殊处理
                if (GItemConfig.getG(item.id)
                    .isTargetCurrency(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig
                        .adventureScoreCurrencyId))
                {
                    for (var i = 0; i < item.num; i++)
                    {
                        DropItem(index, null, Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.scoreIcon,
                            FlyBoxScore);
                        index++;
                    }

                    // Assigned, not summed, so only the last score entry in the list is refreshed.
                    score = item.num;
                }
                else
                {
                    DropItem(index, item, null, FlyCoin);
                    index++;
                }
            }

            TimeDriver.instance.setTimeOut(() =>
            {
                if (score > 0)
                {
                    HGameUI.gameOuter.RefreshAdventureScore(score);
                }

                TimeDriver.instance.setTimeOut(() =>
                {
                    isFlying = false;
                }, WaitItemFlyTime);
            },FlyBoxScoreTime);
        }, () =>
        {
            if (Singleton<AdventureControl>.Instance.Pipeline.IsNextClearOrFlying())
            {
                isFlying = false;
            }
            return !isFlying;
        });
    }

    /// <summary>
    /// 爆出物品
    /// </summary>
    /// <param name="item"></param>
    /// <param name="icon"></param>
    private void DropItem(int index, ItemData item, string icon,Action<GameObject> callback)
    {
        //这里的position是节点在全屏的位置
        var adventureBoxRoot = HGameUI.gameOuter.GetAdventureBoxRewardRoot();
        // The anchor's world point is projected through the scene camera to the screen and then
        // into the reward root's local space through the UI camera.
        var pos = _position;
        var screenPosition = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera,pos);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(adventureBoxRoot.transform, screenPosition, UIControl.getUICameraComponent(),out var localPoint);
        Transform trans;
        // Reward entries become a copied item card that shows its quantity; a bare icon becomes an
        // image object.
        if (item != null)
        {
            var obj = Object.Instantiate(HGameUI.gameOuter.GetAdventureBoxRewardItem().gameObject, adventureBoxRoot.transform, false);
            trans = obj.transform;
            trans.localPosition = localPoint;
            //这里用common2组件是为了最后提前显示数量
            var itemShow = new UIElement_itemCommon2();
            itemShow.init(obj);
            itemShow.setActive(true);
            var iconShow = new ItemCommonShowTool(itemShow,CommonTextPosition.UP);
            iconShow.itemData(item);
        }
        else if (!string.IsNullOrEmpty(icon))
        {
            var obj = new GameObject();
            var image = obj.AddComponent<ImageLoader>();
            image.load(icon);
            image.image.raycastTarget = false;
            trans = obj.transform;
            trans.SetParent(adventureBoxRoot.transform);
            trans.localPosition = localPoint;
        }
        else
        {
            // With neither an item nor an icon, nothing is spawned and the callback receives null
            // at once.
            callback?.Invoke(null);
            return;
        }

        Vector3 startPos = localPoint;
        trans.localPosition = startPos;

        //初始化延迟时间和轨迹
        var startDelay = MathUtils.randomRangeF(0, 0.5f);
        var s1 = DOTween.Sequence();
        s1.AppendInterval(startDelay);

        var randomDeltaX = MathUtils.randomRangeF(-100, 100);
        if (index < RandomRewardPositionX.Length)
        {
            randomDeltaX = RandomRewardPositionX[index];
        }
        
        var randomDeltaY = MathUtils.randomRangeF(-200, -150);
        // The end point lies 150 to 200 below the start, with ±50 x jitter. GetMidPosition puts
        // the control point at half the x and 1.5 times the drop above the start. For index 0, no
        // jitter and dy -180: end (-25,-180), control (-12.5,270), so the drop arcs up and falls.
        var endDeltaPos = new Vector3(randomDeltaX, randomDeltaY) + RandomPosition(50,0);
        var endPos = startPos + endDeltaPos;
        var pathCenterPoint = startPos + GetMidPosition(endDeltaPos);
        
        var paths = CardUtility.CalculateQuadraticParameter(startPos, endPos, pathCenterPoint);
        s1.Append(trans.DOLocalPath(paths, 0.7f).SetEase(Ease.OutBack));

        // Two settling bounces follow the arc: up 75 to 125 and back in 0.2 s, then up 25 to 75
        // and back in 0.1 s.
        pathCenterPoint = new Vector3(endPos.x, endPos.y + MathUtils.randomRangeF(75, 125));
        
        var endDeltaPos2 = new Vector3(endPos.x, endPos.y);
        s1.Append(trans.DOLocalMove(pathCenterPoint, 0.1f).SetEase(Ease.OutQuad));
        s1.Append(trans.DOLocalMove(endDeltaPos2, 0.1f).SetEase(Ease.InQuad));
        endDeltaPos = new Vector3(endPos.x, endPos.y + MathUtils.randomRangeF(25, 75));
        s1.Append(trans.DOLocalMove(endDeltaPos, 0.05f).SetEase(Ease.OutQuad));
        s1.Append(trans.DOLocalMove(endDeltaPos2, 0.05f).SetEase(Ease.InQuad));
        s1.OnComplete(() =>
        {
            callback?.Invoke(trans.gameObject);
        });
        
        // The drop starts invisible at scale zero, grows to 1 during the arc, then squashes its y
        // to 0.7 and back.
        trans.localScale = Vector3.zero;
        var s2 = DOTween.Sequence();
        s2.AppendInterval(startDelay);
        s2.Append(trans.DOScale(1, 0.6f));
        s2.Append(trans.DOScaleY(0.7f, 0.2f));
        s2.Append(trans.DOScaleY(1, 0.2f));
        
        // The tail effect is reparented onto the drop so it follows it, and its local transform is
        // reset so it sits centred at unit scale.
        var tailEffect = HGameUI.gameOuter.GetAdventureItemTailEffect();
        tailEffect.SetActive(true);
        tailEffect.transform.SetParent(trans);
        tailEffect.transform.localPosition = Vector3.zero;
        tailEffect.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 飞金币
    /// </summary>
    /// <param name="obj"></param>
    private void FlyCoin(GameObject obj)
    {
        // Coins fly over 1.2 s to the gold icon plus (25,-45). The control point sits at the
        // icon's x and the coin's starting y, jittered by ±100 x and ±150 y, which bends the path
        // sideways first.
        var startPos =obj.transform.localPosition;
        //金币处的位置是copy四本的金币位置
        var coinIconPos = HGameUI.commonColumn.GetGoldPos() + new Vector3(25f,-45f);
        var pathCenterPoint = new Vector3(coinIconPos.x,startPos.y);
        obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
        obj.SetActive(true);
        var endDeltaPos = pathCenterPoint + RandomPosition(100,150);
        var paths = CardUtility.CalculateQuadraticParameter(startPos, coinIconPos, endDeltaPos);
        obj.transform.DOLocalPath(paths, 1.2f).SetEase(Ease.InQuad).onComplete = () =>
        {
            // On arrival the gold column plays its gain feedback and the coin object is destroyed.
            HGameUI.commonColumn.AddDynamicGold(0);
            HGameUI.commonColumn.PlayGoldScaleAnim();
            HGameUI.commonColumn.PlayGoldEffect();
            obj.SetActive(false);
            Object.Destroy(obj);
        };
    }

    /// <summary>
    /// 飞奖励进度分数
    /// </summary>
    /// <param name="obj"></param>
    private void FlyBoxScore(GameObject obj)
    {
        var startPos =obj.transform.localPosition;
        // Same curve as FlyCoin, but aimed 50 right of the box score node.
        var endPos = HGameUI.gameOuter.GetAdventureBoxScoreNode().transform.localPosition + new Vector3(50,0);
        var pathCenterPoint = new Vector3(endPos.x,startPos.y);
        obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
        obj.SetActive(true);
        var endDeltaPos = pathCenterPoint + RandomPosition(100,150);
        var paths = CardUtility.CalculateQuadraticParameter(startPos, endPos, endDeltaPos);
        obj.transform.DOLocalPath(paths, 1.2f).SetEase(Ease.InQuad).onComplete = () =>
        {
            HGameUI.commonColumn.AddDynamicGold(0);
            HGameUI.commonColumn.PlayGoldScaleAnim();
            HGameUI.commonColumn.PlayGoldEffect();
            obj.SetActive(false);
            Object.Destroy(obj);
        };
    }

    /// <summary>
    /// 飞道具
    /// </summary>
    /// <param name="obj"></param>
    private void FlyProp(GameObject obj)
    {
        //道具可以飞到右侧栏
        obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
        obj.SetActive(true);
        // The end point is half the screen size plus 100 to the right and below, using integer
        // division of the screen size.
        var endPos = new Vector3((Screen.width / 2 +100),-Screen.height / 2 - 100);
        var s = DOTween.Sequence();
        // The prop first moves up and right by 100 for 0.5 s, then to the end point for 0.5 s.
        s.Append(obj.transform.DOLocalMove(obj.transform.localPosition + new Vector3(100,100),0.5f));
        s.Append(obj.transform.DOLocalMove(endPos,0.5f));
        s.OnComplete(() =>
        {
            HGameUI.commonColumn.AddDynamicGold(0);
            HGameUI.commonColumn.PlayGoldScaleAnim();
            HGameUI.commonColumn.PlayGoldEffect();
            obj.SetActive(false);
            Object.Destroy(obj);
        });
    }

    /// <summary>
    /// Returns the control-point offset: half the horizontal distance and 1.5 times the vertical
    /// distance, mirrored. A delta of (50,-200) gives (25,300).
    /// </summary>
    private Vector3 GetMidPosition(Vector3 delta)
    {
        var x = delta.x / 2;
        var y = -delta.y * 1.5f;
        return new Vector3(x, y);
    }

    /// <summary>
    /// Each axis is uniform within ±delta and z is 0, since the Vector2 converts to Vector3.
    /// </summary>
    private Vector3 RandomPosition(float deltaX, float deltaY)
    {
        return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }

    private void ActionClear(GAdventureItemConfig config, Action callback = null)
    {
        // Any configured clear action, parameter or NPC position makes the controller play that
        // sequence first, with the item removed in its callback. Otherwise the item is removed at
        // once.
        if (config.clearAction.Length > 0 || config.clearParams.Length > 0 || config.clearNpcPos.Length > 0)
        {
            Singleton<AdventureControl>.Instance.PlayClear(config, this, () => { ClearItem(config, callback); });
        }
        else
        {
            ClearItem(config, callback);
        }
    }

    /// <summary>
    /// 障碍物清除
    /// </summary>
    /// <param name="itemConfig">物品表</param>
    private void ClearItem(GAdventureItemConfig itemConfig, Action callback = null)
    {
        //地面特殊处理，navi导航去除地形后需要重置碰撞体的格子表
        if (itemConfig.adventrueBuildItemType == 4)
        {
            BuildItem(itemConfig, callback);
        }
        else
        {
            DestroyItem(itemConfig, callback);
        }
    }

    private void DestroyItem(GAdventureItemConfig itemConfig, Action callback = null)
    {
        //消除整体建筑
        FadeOut(itemConfig, () =>
        {
            callback?.Invoke();
            IsOperating = false;
            Destroy();
        });

        // Cloud clearing starts at the same time as the fade and needs exactly three values.
        if (itemConfig.clearCloud.Length == 3)
        {
            Singleton<AdventureControl>.Instance.ClearCloud(itemConfig.clearCloud[0], itemConfig.clearCloud[1],
                itemConfig.clearCloud[2]);
        }
    }

    private void BuildItem(GAdventureItemConfig itemConfig, Action callback = null)
    {
        // The item is made visible and its outline removed before it appears.
        Visible = true;
        HideHighLight();
        var buildConfig = GBuildingItemConfig.getG(itemConfig.id);
        //目前建造的动效都是写在程序，如果有些场景内没加动效的建筑就直接显示不加动效
        if (buildConfig == null || buildConfig.createAnimId <= 0)
        {
            // Items with no building config or animation id just fade in with the clear effect;
            // FadeIn plays the clear sound itself.
            FadeIn(itemConfig, () =>
            {
                callback?.Invoke();
                IsOperating = false;
            });
        }
        else
        {
            if (itemConfig.clearAudio > 0)
                GMainC.audio.playSoundByID(itemConfig.clearAudio);
            var trans = m_gameobject.transform;
            var eff = HGameUI.gameOuter.ShowAdventureBuildingClearEffect(trans.position);
            // The creation animation replaces the fade, and its callback hides the clear effect
            // and ends the operation.
            Singleton<BuildAnimControl>.Instance.Play(gameObject, buildConfig.createAnimId, true,
                () =>
                {
                    callback?.Invoke();
                    eff.setActive(false);
                    IsOperating = false;
                });
        }

        if (itemConfig.clearCloud.Length == 3)
        {
            Singleton<AdventureControl>.Instance.ClearCloud(itemConfig.clearCloud[0], itemConfig.clearCloud[1],
                itemConfig.clearCloud[2]);
        }
    }

    /// <summary>
    /// Long clicks and double clicks do nothing on adventure items.
    /// </summary>
    public override void StartLongClick(GameObject collider)
    {
    }

    public override void EndLongClick(GameObject collider)
    {
    }

    public override void DoubleClick(GameObject collider)
    {
    }

    private void FadeOut(GAdventureItemConfig itemConfig, Action callback = null)
    {
        if (m_gameobject == null || gameObject.transform == null)
        {
            callback?.Invoke();
            return;
        }

        if (itemConfig.clearAudio > 0)
            GMainC.audio.playSoundByID(itemConfig.clearAudio);
        var trans = m_gameobject.transform;
        // Only the children of the "element" node fade. Sprite children fade to zero over
        // ClearFadeTime, and other children are hidden at once.
        var build = trans.Find("element");
        int num = 0;
        var eff = HGameUI.gameOuter.ShowAdventureBuildingClearEffect(trans.position);
        for (int i = 0; i < build.childCount; ++i)
        {
            var child = build.GetChild(i);
            var spriteRenderer = child.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                var tweener = spriteRenderer.DOFade(0f, ClearFadeTime);
                if (num == 0)
                {
                    // The callback is attached to the first sprite's tween only; every sprite uses
                    // the same duration, so it fires when all are done.
                    tweener.OnComplete(() =>
                    {
                        eff.setActive(false);
                        callback?.Invoke();
                    });
                }

                num++;
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        // With no sprite children, the effect is hidden and the callback runs right away.
        if (num == 0)
        {
            eff.setActive(false);
            callback?.Invoke();
        }
    }

    private void FadeIn(GAdventureItemConfig itemConfig, Action callback = null)
    {
        if (m_gameobject == null || gameObject.transform == null)
        {
            callback?.Invoke();
            return;
        }

        if (itemConfig.clearAudio > 0)
            GMainC.audio.playSoundByID(itemConfig.clearAudio);
        var trans = m_gameobject.transform;
        var build = trans.Find("element");
        int num = 0;
        var eff = HGameUI.gameOuter.ShowAdventureBuildingClearEffect(trans.position);
        for (int i = 0; i < build.childCount; ++i)
        {
            var child = build.GetChild(i);
            var spriteRenderer = child.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null)
            {
                var orgColor = spriteRenderer.color;
                // Alpha is forced to zero before fading to one, keeping the colour, so the item
                // appears from fully transparent. Non-sprite children are left as they are.
                spriteRenderer.color = new Color(orgColor.r, orgColor.g, orgColor.b, 0f);
                var tweener = spriteRenderer.DOFade(1f, ClearFadeTime);
                if (num == 0)
                {
                    tweener.OnComplete(() =>
                    {
                        eff.setActive(false);
                        callback?.Invoke();
                    });
                }

                num++;
            }
        }

        if (num == 0)
        {
            eff.setActive(false);
            callback?.Invoke();
        }
    }

    public void ShowHighLight()
    {
        // Repeated calls do nothing while highlighted.
        if (_isHighLight)
            return;

        _isHighLight = true;
        var build = m_gameobject.transform.Find("element");
        for (int i = 0; i < build.childCount; ++i)
        {
            var child = build.GetChild(i);
            var spriteRenderer = child.GetComponent<SpriteRenderer>();
            // Without an outline material nothing changes on the children, yet the flag still
            // stays set.
            if (spriteRenderer != null && Singleton<AdventureControl>.Instance.OutlineMaterial != null)
            {
                if (spriteRenderer.material != null)
                {
                    _defaultMaterial = spriteRenderer.material;
                }

                spriteRenderer.material = Singleton<AdventureControl>.Instance.OutlineMaterial;
            }
        }
    }

    public void HideHighLight()
    {
        // The flag is cleared even when no material was recorded. Then nothing is restored, and
        // every sprite child gets the same recorded material.
        _isHighLight = false;
        var build = m_gameobject.transform.Find("element");
        for (int i = 0; i < build.childCount; ++i)
        {
            var child = build.GetChild(i);
            var spriteRenderer = child.GetComponent<SpriteRenderer>();
            if (spriteRenderer != null && _defaultMaterial != null)
            {
                spriteRenderer.material = _defaultMaterial;
            }
        }
    }

    private void FlyScore(int score)
    {
        // Caps the icon count at 10, so a score of 25 spawns 10 icons.
        if (score > 10)
        {
            score = 10;
        }

        var adventure = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;
        var root = HGameUI.gameOuter.GetAdventureBoxRewardRoot();
        var screenPos = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, _position);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(root.transform, screenPos, UIControl.getUICameraComponent(),out var localPos);
        var endPos = HGameUI.gameOuter.GetAdventurePhaseNode().transform.localPosition;
        for (int i = 0; i < score; i++)
        {
            var obj = new GameObject();
            obj.transform.SetParent(root.transform);
            var image = obj.AddComponent<ImageLoader>();
            image.load(adventure.phasedScoreIcon);
            // Each icon is animated over 2 time units from the anchor's projected point to the
            // phase node.
            PlayAnimation(image.image, 2, localPos, endPos);
        }
    }

    /// <summary>
    /// For duration 2: x drifts randomly for 1.2. Scale 0.5 to 0.8, fade-in and a 20 to 50 rise
    /// take 0.24. From 0.24 to 1.2, y falls 60 below the peak and scale reaches 1. From 1.4 to 2.0
    /// it flies to the end at 0.8 scale, and then the icon is destroyed.
    /// </summary>
    private void PlayAnimation(Image image, float duration, Vector3 startPosition, Vector3 endPosition){
        //分x,y两轴抛头 第一段为头部，第二段为尾节
        int headMinOffsetX = -100;
        int headMaxOffsetX = 100;
        float headMinOffsetY = 20;
        float headMaxOffsetY = 50;
        float tailOffsetY = 60;
        var obj = image.transform;
        obj.localPosition = startPosition;
        obj.localScale = Vector3.one * 0.5f;
        var tempColor = image.color;
        image.color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);
        var seq = DOTween.Sequence();
        var timeFirst = duration * 0.6f;
        var timeFirstRise = timeFirst * 0.2f;
        var first = startPosition.x + MathUtils.randomRangeF(headMinOffsetX, headMaxOffsetX);
        seq.Append(obj.DOLocalMoveX(first, timeFirst).SetEase(Ease.Linear));
        seq.Insert(0, obj.DOScale(Vector3.one * 0.8f, timeFirstRise));
        seq.Insert(0, image.DOFade(1, timeFirstRise));
        var second = startPosition.y + MathUtils.randomRangeF(headMinOffsetY, headMaxOffsetY);
        seq.Insert(0, obj.DOLocalMoveY(second, timeFirstRise).SetEase(Ease.OutCubic));
        var tailTime1 = timeFirst * 0.2f;
        var tailTime2 = timeFirst - tailTime1;
        seq.Insert(tailTime1, obj.DOLocalMoveY(second - tailOffsetY, tailTime2).SetEase(Ease.OutQuart));
        seq.Insert(tailTime1, obj.DOScale(Vector3.one * 1, tailTime2).SetEase(Ease.OutQuint));
        var totalTime1 = duration * 0.7f;
        var totalTime2 = duration - totalTime1;
        seq.Insert(totalTime1, obj.DOLocalMoveX(endPosition.x, totalTime2).SetEase(Ease.InQuad));
        seq.Insert(totalTime1, obj.DOLocalMoveY(endPosition.y, totalTime2));
        seq.Insert(totalTime1, obj.DOScale(Vector3.one * 0.8f, totalTime2));
        seq.Play()
            .onComplete = () =>
        {
            Object.Destroy(image.gameObject);
        };
    }
}

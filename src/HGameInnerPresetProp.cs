/*
 * Decides which start-of-level props a level begins with, shows them, animates them flying to
 * their targets and applies each one as its animation ends. Kite activity rewards are shown on a
 * separate picnic panel and applied after it. The calls must come in order. init stores the model
 * and the timer callback. onEnter sets _scene and levelData. InitPresetData builds prePropIdList
 * and prePropList. StartPlayPresetProp computes the target paths and starts playback. endIndex and
 * startPoints carry state across the per-prop callbacks until OnAllFlyEnd resets the items and
 * hands control back to the inner UI through AfterPresetPropFlyEnd.
 */
using ShineEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using GamePlus.utils;
using TriPeaks.Card;
using TriPeaks.Global;
using TriPeaks.EnumDeclare;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// /游戏内UI逻辑
/// </summary>
public class HGameInnerPresetProp
{
    public UIElement_gameInnerPresetProp _model;
    private CanvasGroup maskGroup;
    private CardSceneBase _scene;
    private GMapLevelConfig levelData;
    /// <summary>
    /// Schedules an action after a delay; every staged step of the show and fly sequence goes
    /// through it.
    /// </summary>
    private Action<Action, int> _setTimeOut;
    /// <summary>
    /// Index of the next prop in prePropList that OnOneFlyEnd applies. PresetShowAnim resets it to
    /// 0.
    /// </summary>
    private int endIndex;
    public HPlayer hme = HGameC.player;

    private bool m_needShowPreset = true;

    /// <summary>
    /// Number of slots in itemGroup (children named "0" to "3"). Props past this count get no slot.
    /// </summary>
    private readonly int preMaxCount = 4;
    private SList<CardBaseProp> prePropList;

    public SList<int> prePropIdList;

    private Transform itemGroup;
    /// <summary>
    /// Maps a prop item id to its fly path. Element 0 is overwritten with the item's own position
    /// just before it flies.
    /// </summary>
    private Dictionary<int, Vector3[]> pointsPreset;
    private Sequence sequenceFly;

    /// <summary>
    /// Where each flown item started, so OnAllFlyEnd can put the slots back for the next use.
    /// </summary>
    private List<Vector3> startPoints;
    private UIImageLoader[] kiteProps;

    public void init(UIElement_gameInnerPresetProp trans, Action<Action, int> setTimeOut)
    {
        _model = trans;
        maskGroup = _model.maskGroup.transform.GetComponent<CanvasGroup>();
        _setTimeOut = setTimeOut;
    }

    public void onEnter()
    {
        _scene = HGameC.card.GetCardSceneBase();
        levelData = _scene.getGMapLevelConfig();
    }

    private HGameInnerUI getGameInnerUI => HGameC.card.GetGameInnerUI();

    public void playPropFly()
    {
        maskGroup.alpha = 1;
        // Four cases. With presets only, they show, then after 800 the mask fades and they fly,
        // and OnAllFlyEnd runs 1500 later. With kites only, the picnic panel rises and the kite
        // props are applied. With both, the kites start 500 after the presets fly, are applied 800
        // later, and OnAllFlyEnd runs 1500 after that, 3600 in total. With neither, control
        // returns at once.
        if (prePropList.Count > 0 && !HasKiteFlyActivity())
        {
            PresetShowAnim();
            _setTimeOut(() =>
            {
                _model.maskGroup_title.setActive(false);
                DG.Tweening.Tween fadeTween = DOTween.To(() => 1.0f, x => maskGroup.alpha = x, 0, 1f);
                sequenceFly.Insert(0, fadeTween);
                PresetFlyAnim();
                _setTimeOut(OnAllFlyEnd, 1500);
            }, 800);
        }
        else if (prePropList.Count == 0 && HasKiteFlyActivity())
        {
            PresetShowAnim();
            KitePropShow();
            _setTimeOut(() =>
            {
                _model.maskGroup_title.setActive(false);
                DG.Tweening.Tween fadeTween = DOTween.To(() => 1.0f, x => maskGroup.alpha = x, 0, 1f);
                sequenceFly.Insert(0, fadeTween);
                KitePropFly1(); //风筝直接生成，不播放飞行动画
                _setTimeOut(OnAllFlyEnd, 1500);
            }, 800);
        }
        else if (prePropList.Count > 0 && HasKiteFlyActivity()) //都有
        {
            PresetShowAnim();
            _setTimeOut(() =>
            {
                _model.maskGroup_title.setActive(false);
                DG.Tweening.Tween fadeTween = DOTween.To(() => 1.0f, x => maskGroup.alpha = x, 0, 1f);
                sequenceFly.Insert(0, fadeTween);
                PresetFlyAnim();
                _setTimeOut(() =>
                {
                    KitePropShow();
                    _setTimeOut(() =>
                    {
                        KitePropFly1();
                        _setTimeOut(OnAllFlyEnd, 1500);
                    }, 800);
                }, 500);
            }, 800);
        }
        else
        {
            getGameInnerUI.AfterPresetPropFlyEnd();
        }
    }

    public void InitPresetData()
    {
        // realTimeParams is refreshed before the prop list is built.
        ConstData.realTimeParams = GamePlus.utils.GamePlusLog.Instance.GetInGameStatus(false);
        //读取道具id
        prePropIdList = HGameC.player.hrole.GetPropList(PropType.Start, true);
        // Phased awards can add to the start props through the ref parameter.
        hme.phasedAward.getAddHandProp(ref prePropIdList);
        if (HGameC.cardRecord.IsPlayBack)
        {
            // A replay uses the ids stored when the game was recorded, replacing the live list.
            prePropIdList = HGameC.cardRecord.prePropIdList;
        }
        else if (IsCompletePresetProp())
        {
            // During a restore where the preset props have not yet been applied, the saved list
            // wins. It is used only when it is not empty.
            var presetList = HGameC.cardRestore.GetMemento.PresetPropList;
            if (presetList.Count > 0)
            {
                prePropIdList.clear();
                for (var i = 0; i < presetList.Count; i++)
                {
                    prePropIdList.add(presetList[i]);
                }
            }
        }

        // The final list is written to both the replay record and the restore memento before any
        // prop is created.
        RecordPresetInfo();
        prePropList = new SList<CardBaseProp>(prePropIdList.Count);
        for (int i = 0; i < prePropIdList.Count; i++)
        {
            var id = prePropIdList[i];
            GamePlusLog.Instance.GpLogPropUse(id, true, 1);
            prePropList.add(_scene.genCardProp(id));
        }

        var rewards = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
        if (rewards != null)
        {
            foreach (var reward in rewards)
            {
                // Only rewards with a positive value are logged as used.
                if (reward.value > 0)
                {
                    GamePlusLog.Instance.GpLogPropUse(reward.key, true, 1);
                }
            }
        }

        startPoints = new List<Vector3>();
    }


    public void InitPresetPropPos()
    {
        itemGroup = _model.itemGroup.transform.Find("items2");
        pointsPreset = new Dictionary<int, Vector3[]>(preMaxCount);
        // The slot prop flies straight from its own position to the slot.
        pointsPreset.Add(ConstData.item_slot, new Vector3[] {Vector3.zero, getGameInnerUI.getSlotPosition()});
        Vector3 lastCardPosition = _scene.getLastCardPosition();
        // The kite_1 and fly_morecard props curve over the last card. With the last card at (100,
        // 200) the control point is (-230, 500) and the end point is (-30, 200).
        pointsPreset.Add(ConstData.item_kite_1,
            new Vector3[]
            {
                Vector2.zero,
                lastCardPosition - new Vector3(330, -300),
                lastCardPosition - Vector3.right * 130
            });
        pointsPreset.Add(ConstData.item_fly_morecard,
            new Vector3[]
            {
                Vector2.zero,
                lastCardPosition - new Vector3(330, -300),
                lastCardPosition - Vector3.right * 130
            });
        pointsPreset.Add(ConstData.item_free_revert,
            new Vector3[] { Vector3.zero, new Vector2(2, -271), new Vector2(354, -536) });
        // The two points after this send kite_3 to the spare pile centre and kite_2 to halfway
        // between the spare pile and the last card.
        pointsPreset.Add(ConstData.item_kite_3,
            new Vector3[]
            {
                Vector3.zero,
                CardResource.SPARE_NODE_CENTER_VECTOR3,
            });
        pointsPreset.Add(ConstData.item_kite_2,
            new Vector3[]
            {
                Vector3.zero,
                (CardResource.SPARE_NODE_CENTER_VECTOR3 + lastCardPosition) / 2f,
            });
        //黑洞和变色精灵没有飞行
        pointsPreset.Add(ConstData.item_hole,
            new Vector3[]
            {
                Vector3.zero,
                Vector3.zero
            });
        pointsPreset.Add(ConstData.item_wildColor,
            new Vector3[]
            {
                Vector3.zero,
                Vector3.zero
            });
    }

    public void SetPresetVisible(int i, Vector2 pos)
    {
        // Finds the child named "item" + i. A missing child is ignored.
        var item = itemGroup.Find("item" + i);
        if (item == null)
        {
            return;
        }

        item.localPosition = pos;
        item.gameObject.SetActive(true);
        item.DOScale(1, .2f);
    }

    bool HasKiteFlyActivity()
    {
        // Kites apply only when the activity has a current reward and the level is neither a
        // picnic nor a racing level. During a restore they also need the memento's kite step to be
        // unfinished.
        var result = KiteFlyActivityManager.Instance.GetCurrentRewardItem() != null &&
                     levelData.useType != EnumCellType.PICNIC &&
                     levelData.useType != EnumCellType.RACING;
        if (result && HGameC.cardRestore.IsRestored)
        {
            return !HGameC.cardRestore.GetMemento.IsCompleteKite;
        }

        return result;
    }

    bool IsCompletePresetProp()
    {
        // True only when a restore is running and the memento shows the preset step as not
        // finished.
        return HGameC.cardRestore.IsRestored && !HGameC.cardRestore.GetMemento.IsCompletePresetProp;
    }

    void PresetShowAnim()
    {
        bool hasKiteFlyActivity = HasKiteFlyActivity();
        // The whole panel stays hidden when there are neither presets nor kites.
        _model.setActive(prePropList.Count != 0 || hasKiteFlyActivity);
        if (prePropList.Count == 0 && !hasKiteFlyActivity)
        {
            return;
        }

        endIndex = 0;
        _model.maskGroup_mask.setActive(true);
        _model.maskGroup_title.setActive(m_needShowPreset);
        _model.maskGroup_title.setString(GTextEnum.Pre_prop_title);
        var tableLayout = itemGroup.GetComponent<TableLayoutGroup>();
        if (tableLayout == null)
        {
            // A four-column table (220 wide, 92.1 apart) centres the slots while they are on
            // display. PresetFlyAnim removes it so the tweens can move the items freely.
            tableLayout = itemGroup.gameObject.AddComponent<TableLayoutGroup>();
            tableLayout.childAlignment = TextAnchor.MiddleCenter;
            tableLayout.ColumnWidths = new float[] {220, 220, 220, 220};
            tableLayout.MinimumRowHeight = 220;
            tableLayout.ColumnSpacing = 92.1f;
        }

        itemGroup.gameObject.SetActive(true);
        Transform[] items = new Transform[prePropList.Count];
        for (int i = 0; i < preMaxCount; i++)
        {
            Transform item = itemGroup.Find(i.ToString());
            bool haveProp = i + 1 <= prePropList.Count;
            // The prop image starts transparent; SetPresetItem fades it in over 0.5.
            item.Find("prop").GetComponent<Image>().color = new Color(1, 1, 1, 0);
            item.Find("eff").gameObject.SetActive(false);
            item.Find("daoju_tuowei").gameObject.SetActive(false);
            // A slot shows only if a prop fills it, so two props show slots "0" and "1".
            item.gameObject.SetActive(haveProp && m_needShowPreset);
            if (haveProp)
            {
                items[i] = item;
                SetPresetItem(prePropList[i].itemId, item);
            }
        }
    }

    private void SetPresetItem(int itemId, Transform item)
    {
        item.gameObject.SetActive(m_needShowPreset);
        item.transform.localScale = Vector3.one;
        ImageLoader itemImage = item.Find("prop").GetComponent<ImageLoader>();
        itemImage.image.DOFade(1, .5f);
        GItemConfig config = GItemConfig.getG(itemId);
        itemImage.load(config.icon);
        item.Find("daoju_tuowei").gameObject.SetActive(m_needShowPreset);
        item.Find("prop_name").gameObject.SetActive(m_needShowPreset);
        item.Find("prop_name").GetComponent<Text>().text = config.name;
        item.Find("eff").gameObject.SetActive(m_needShowPreset);
        item.Find("daoju_tuowei").gameObject.SetActive(m_needShowPreset);
    }

    void PresetFlyAnim()
    {
        sequenceFly = DOTween.Sequence();
        // A layout group would keep resetting the child positions that the path tweens move.
        UnityEngine.Object.Destroy(itemGroup.GetComponent<TableLayoutGroup>());
        for (int i = 0; i < preMaxCount; i++)
        {
            Transform item = itemGroup.Find(i.ToString());
            // Slots past the prop count have nothing to fly.
            if (i + 1 > prePropList.Count)
            {
                continue;
            }

            SetPresetAnim(prePropList[i].itemId, i, item);
        }
    }

    void SetPresetAnim(int propId, int i, Transform item)
    {
        Sequence tempSeq = DOTween.Sequence();
        DG.Tweening.Tween scaleTween;
        // The hole, wild-color and morecard props only scale in place and record their start
        // position. Every other prop must have a pointsPreset entry, because the path lookup
        // throws KeyNotFoundException for a missing key.
        if (propId == ConstData.item_hole || propId == ConstData.item_wildColor || propId == ConstData.item_morecard_1
            || propId == ConstData.item_morecard_2 || propId == ConstData.item_morecard_3)
        {
            DG.Tweening.Tween scale = item.DOScale(1, 0.8f);
            tempSeq.Insert(0, scale);
            startPoints.Add(item.localPosition);
        }
        else
        {
            Vector3[] paths = pointsPreset[propId];
            // This writes into the shared dictionary array, so the path always starts from where
            // the item is shown.
            paths[0] = item.localPosition;
            startPoints.Add(item.localPosition);
            DG.Tweening.Tween path = item.DOLocalPath(paths, .8f, PathType.CatmullRom, PathMode.Full3D)
                .OnStart(() =>
                {
                    item.transform.Find("prop_name").gameObject.SetActive(false);
                    item.Find("eff").gameObject.SetActive(false);
                });
            tempSeq.Append(path);
        }

        // Every prop, flown or not, shrinks to half over 0.5 while fading out. The shrink's
        // completion applies the prop through OnOneFlyEnd.
        scaleTween = item.DOScale(0.5f, .5f).OnComplete(OnOneFlyEnd);
        tempSeq.Insert(0, scaleTween);

        Image img = item.transform.Find("prop").GetComponent<Image>();
        img.color = new Color(1, 1, 1, 1);
        tempSeq.Insert(0, img.DOFade(0, .5f));

        // The first prop's tween is appended to the empty sequence and the rest are inserted at
        // time 0, so all props animate together.
        if (i == 0)
        {
            sequenceFly.Append(tempSeq);
        }
        else
        {
            sequenceFly.Insert(0, tempSeq);
        }
    }

    public void StartPlayPresetProp()
    {
        InitPresetPropPos();
        // While the level guide runs there is no animation. Only the first slot prop is removed
        // from the list and applied, and then input is enabled.
        if (getGameInnerUI.LevelGuiding)
        {
            //特殊处理
            CardBaseProp prop = null;
            for (int i = 0; i < prePropList.length(); i++)
            {
                var c = prePropList.get(i);
                if (c.itemId == ConstData.item_slot)
                {
                    prop = prePropList.remove(i);
                    break;
                }
            }

            if (prop != null)
            {
                OnUsePropById(prop);
            }

            _scene.allclickEnable(true, true);
            getGameInnerUI.CompleteInnerShow();
        }
        else
        {
            playPropFly();
        }
    }

    void OnUsePropById(CardBaseProp cardPreProp)
    {
        cardPreProp.onUsePre();
    }

    void OnOneFlyEnd()
    {
        // The restore state is updated before each prop is applied.
        HGameC.cardRestore.RecordPresetPropState();
        // Props are applied in list order: each completion applies prePropList[endIndex] and hides
        // the matching itemGroup child.
        OnUsePropById(prePropList[endIndex]);
        if (itemGroup.childCount > endIndex)
        {
            itemGroup.GetChild(endIndex).gameObject.SetActive(false);
        }

        endIndex++;
    }

    void OnAllFlyEnd()
    {
        _model.maskGroup_mask.setActive(false);
        _model.setActive(false);
        itemGroup.gameObject.SetActive(false);
        // Each flown item returns to its recorded start and is re-enabled, while the group itself
        // stays hidden.
        for (int i = 0; i < startPoints.Count; i++)
        {
            itemGroup.GetChild(i).localPosition = startPoints[i];
            itemGroup.GetChild(i).gameObject.SetActive(true);
        }

        getGameInnerUI.AfterPresetPropFlyEnd();
    }

    private void KitePropShow()
    {
        // Racing levels never show the kite panel.
        if (levelData.useType == EnumCellType.RACING)
        {
            _model.picnic.setActive(false);
            return;
        }

        DIntData[] kiteProp = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
        if (kiteProp == null || kiteProp.Length == 0)
        {
            _model.picnic.setActive(false);
            return;
        }

        // The panel has three icon holders. Rewards past three are not shown, and unused holders
        // are cleared and hidden.
        kiteProps = new UIImageLoader[] {_model.picnic_item0, _model.picnic_item1, _model.picnic_item2};
        for (int i = 0; i < kiteProps.Length; i++)
        {
            if (i < kiteProp.Length)
            {
                kiteProps[i].load(GItemConfig.getG(kiteProp[i].key).icon);
                kiteProps[i].image.color = Color.white;
                kiteProps[i].setActive(true);
            }
            else
            {
                kiteProps[i].sprite = null;
                kiteProps[i].setActive(false);
            }
        }

        _model.picnic.setActive(true);
        _model.picnic_Image.image.color = Color.white;
        // The panel starts at y = -710 and eases up to 160 over 0.8.
        _model.picnic_Image.transform.anchoredPosition = new Vector2(0, -710);

        var group = _model.picnic_Image.transform.Find("fengzheng_tuowei01");
        Material effectMat = null;
        if (group != null)
        {
            var particleObj = group.Find("caihong");
            if (particleObj != null)
            {
                // The trail particle material is shared, so its _TintColor is reset to the active
                // tint on each show.
                effectMat = particleObj.GetComponent<ParticleSystemRenderer>().sharedMaterial;
            }
        }

        var activeColor = new Color(0.74f, 0.74f, 0.74f, 0.65f);
        var currentColor = activeColor;
        var endColor = new Color(0.74f, 0.74f, 0.74f, 0.0f);
        var effectMatProperty = Shader.PropertyToID("_TintColor");
        if (effectMat != null)
        {
            effectMat.SetColor(effectMatProperty, activeColor);
        }

        _model.picnic_Image.transform.DOAnchorPosY(160, 0.8f).SetEase(Ease.OutQuad);
        _setTimeOut(() =>
        {
            if (effectMat != null)
            {
                // currentColor tweens toward transparent over 0.5, and the material receives it in
                // OnComplete.
                DOTween.To(() => currentColor, (x) => currentColor = x, endColor, 0.5f).OnComplete(() =>
                {
                    effectMat.SetColor(effectMatProperty, currentColor);
                });
            }
        }, 800);
        _setTimeOut(() =>
        {
            // The panel image fades out over 0.5 starting at 1500.
            DOTween.To(() => _model.picnic_Image.image.color, (x) => _model.picnic_Image.image.color = x,
                new Color(1, 1, 1, 0), 0.5f);
        }, 1500);

        // Each icon starts 850 below its final y, so icon 1 moves from -1000 to -150.
        float[] posY = new float[] {0, -150, -300};
        float[] moveY = new float[] {-850, -1000, -1150};

        for (int i = 0; i < kiteProps.Length; i++)
        {
            kiteProps[i].transform.anchoredPosition = new Vector2(0, moveY[i]);
            kiteProps[i].transform.DOAnchorPosY(posY[i], 0.8f).SetEase(Ease.OutQuad);
        }
    }

    private void KitePropFly()
    {
        DIntData[] kiteProp = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
        if (kiteProps == null || kiteProps.Length == 0 || kiteProp == null)
        {
            return;
        }

        // A reward with no pointsPreset entry reuses the previous reward's path, or the two zero
        // points for the first one.
        Vector3[] paths = new Vector3[] { Vector3.zero, Vector3.zero };
        for (int i = 0; i < kiteProps.Length; i++)
        {
            if (i < kiteProp.Length)
            {
                kiteProps[i].load(GItemConfig.getG(kiteProp[i].key).icon);
                kiteProps[i].image.color = Color.white;
                kiteProps[i].setActive(true);
                if (pointsPreset.ContainsKey(kiteProp[i].key))
                {
                    paths = pointsPreset[kiteProp[i].key];
                }

                KitePropFly(i, kiteProp[i].key, paths);
            }
        }
    }

    private void KitePropFly1()
    {
        var kitePresent = KiteFlyActivityManager.Instance.GetCurrentRewardItem();
        if (kiteProps == null || kiteProps.Length == 0 || kitePresent == null)
        {
            return;
        }

        for (int i = 0; i < kiteProps.Length; i++)
        {
            if (i < kitePresent.Length)
            {
                kiteProps[i].load(GItemConfig.getG(kitePresent[i].key).icon);
                var kiteImg = kiteProps[i].image;
                // Kite icons only fade out over 1. After 500 the kite step is recorded in the
                // restore state, and then each reward prop is generated and applied with no
                // flight.
                DOTween.To(() => kiteImg.color, (x) => kiteImg.color = x, new Color(1, 1, 1, 0), 1f);
            }
        }

        _setTimeOut(() =>
        {
            RecordRestoreInfo();
            for (int i = 0; i < kiteProps.Length; i++)
            {
                if (i < kitePresent.Length)
                {
                    CardBaseProp cardPreProp = _scene.genCardProp(kitePresent[i].key);
                    OnUsePropById(cardPreProp);
                }
            }
        }, 500);
    }

    void KitePropFly(int i, int propId, Vector3[] paths)
    {
        CardBaseProp preProp = _scene.genCardProp(propId);
        // Starts are staggered: icon i begins at 500 + i * 100, follows its path for 1, and is
        // applied and faded when that time ends.
        _setTimeOut(() =>
        {
            kiteProps[i].transform.DOLocalPath(paths, 1, PathType.CatmullRom, PathMode.Full3D);
            _setTimeOut(() =>
            {
                OnUsePropById(preProp);
                DOTween.To(() => kiteProps[i].image.color, (x) => kiteProps[i].image.color = x, new Color(1, 1, 1, 0),
                    1f);
            }, 1000);
        }, 500 + i * 100);
    }

    public int GetPropItemCount()
    {
        // Counts props still in the list, so it excludes a slot prop that the guide has removed.
        return prePropList.Count;
    }

    public void showMask()
    {
        _model.setActive(true);
        _model.maskGroup_mask.setActive(true);
        // The title is cleared so the mask shows without the preset heading.
        _model.maskGroup_title.setString("");
        maskGroup.alpha = 1;
    }

    public void SetTicketMaskActive(bool active)
    {
        _model.setActive(active);
        _model.maskGroup_mask.setActive(active);
        // A click handler is set only when showing. Hiding just deactivates the mask.
        if (active)
        {
            _model.maskGroup_mask.click = () =>
            {
                _scene.ticketMaskClick();
                return;
            };
        }
    }

    public void dispose()
    {
        if (sequenceFly != null)
        {
            // Killed without completing, so no pending OnOneFlyEnd runs after disposal.
            sequenceFly.Kill(false);
            sequenceFly = null;
        }
    }

    public void RecordRestoreInfo()
    {
        HGameC.cardRestore.RecordKiteState();
    }

    private void RecordPresetInfo()
    {
        // The same list goes to the replay record and the restore state.
        HGameC.cardRecord.RecordPresetProp(prePropIdList);
        HGameC.cardRestore.RecordPresetProp(prePropIdList);
    }
}

/*
 * Drives the view of one cell in an excavation maze grid. It binds the cell's own UI element and a
 * separate cover overlay (barrier, lock and arrow). SetData fetches the cell's data from
 * ExcavateMazeControl by x and y and loads its config, then renders the item, box, barrier and
 * lock visuals, mostly with Spine animations. Clicks go back to the control as Excavate or
 * UserProp, depending on the maze state. Open, fly, prop, arrow and reset-open animations share
 * one _openSequence, so starting one kills the one still playing; reset and box tips have their
 * own sequences.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
    /// <summary>
    /// 挖矿项
    /// </summary>
    public class ExcavateMazeItem
    {
        /// <summary>
        /// Player reference taken from HGameC.player when the item is constructed; SetData reads
        /// the role's test type and the excavateMaze cost through it.
        /// </summary>
        public HPlayer hme = HGameC.player;

        /// <summary>
        /// Player-save key format for the cell's persisted background number; RandomIcon fills it
        /// with Index, and PlayResetEffectAnim fills it with itemData.Index.
        /// </summary>
        public const string ExcavateMazeBg = "excavateMazeItem_{0}";

        /// <summary>
        /// The cell's own UI hierarchy, built from the constructor's tran; coverElement holds the
        /// overlay layers (barrier, lock, arrow, door effect) built from coverTran.
        /// </summary>
        public UIElement_excavateMazeItem element;
        private UIElement_excavateMazeCoverItem coverElement;

        /// <summary>
        /// Bound by SetData from the control's grid and stays null until then, so every refresh or
        /// animation method that reads it requires SetData first.
        /// </summary>
        public ExcavateMazeItemData itemData;

        /// <summary>
        /// Index keys the persisted background; x and y are the grid coordinates used to fetch
        /// data, to report clicks and to work out lock direction.
        /// </summary>
        public int Index;

        public int x;

        public int y;

        /// <summary>
        /// Kept so FlyToBlackHoleEnd can call SetData again with the same function id.
        /// </summary>
        private int funcId;

        /// <summary>
        /// Shared by the open, reset-open, reset, fly, prop-skill, normal and arrow animations;
        /// each one calls ClearOpenTweener before building a new sequence, and OnKill sets the
        /// field back to null.
        /// </summary>
        private Sequence _openSequence;

        private CanvasGroup _phyCanvasGroup;

        private CanvasGroup _canvasGroup;

        private Vector2 _startPhyPosition;

        /// <summary>
        /// World position of the phy node, recorded by HidePhy before it is handed to the maze UI.
        /// </summary>
        private Vector3 phyPos;


        #region 炸弹道具系统

        /// <summary>
        /// Main maze config for the player's current test type and funcId; supplies energyCurrency,
        /// cellPath and cellCount.
        /// </summary>
        private GExcavateMazeMainConfig config;

        #endregion

        #region 挖矿项

        // 宝箱动画
        private Sequence _boxSequence;
        private const string BoxAni_idle = "idle";

        /// <summary>
        /// Only wires the UI: the click handler, both canvas groups and the phy start position. No
        /// data is bound here, so x, y and Index must be set and SetData called before anything is
        /// shown.
        /// </summary>
        public ExcavateMazeItem(Transform tran, Transform coverTran)
        {
            element = new UIElement_excavateMazeItem();
            element.init(tran.gameObject);

            element.btn.click = OnClick;

            _phyCanvasGroup = element.phy.transform.GetComponent<CanvasGroup>();

            _canvasGroup = element.nor.transform.GetComponent<CanvasGroup>();

            _startPhyPosition = element.phy.transform.anchoredPosition;

            coverElement = new UIElement_excavateMazeCoverItem();
            coverElement.init(coverTran.gameObject);
        }

        /// <summary>
        /// Call order matters: the data must be fetched before config and RefreshStateUI, because
        /// every later step reads itemData or config.
        /// </summary>
        public void SetData(int funcId)
        {
            this.funcId = funcId;

            // 设置数据
            this.itemData = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(x, y);
            // Gives the data object a back-reference to this view.
            this.itemData.SetItemView(this);

            this.config = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), funcId);

            // Resets the overlays to their default hidden state, so that rebinding after a
            // black-hole fly or a reset starts clean.
            coverElement.spineEffect.setActive(false);
            coverElement.arrow.setActive(false);
            element.bg.setActive(true);
            coverElement.doorEffect.setActive(false);

            element.btn.setActive(true);

            // The phy cost node is hidden through alpha, not by deactivating it.
            _phyCanvasGroup.alpha = 0f;

            CurrencyConfig currencyConfig = CurrencyConfig.get(this.config.energyCurrency);

            element.phyIcon.load(currencyConfig.icon);

            int num = hme.excavateMaze.GetCurrCost(funcId);

            // The cost is shown as a negative number; a cost of 3 renders as "-3".
            element.phyNum.setString(string.Format("-{0}", num));

            // Keeps nor invisible; RefreshStateUI raises it to 1 only for cells in the OFFING
            // state.
            _canvasGroup.alpha = 0f;

            element.boxTip.setActive(false);

            RefreshStateUI();

            hideEffect();
        }

        /// <summary>
        /// When the cell has a barrier and brrierType is 1, moves the cover spine parent under
        /// gameRootUpLayer. RefreshBarrierUI, RemoveChain and PlayResetEffectAnim move it back
        /// under coverLayer.
        /// </summary>
        public void AllItemFinishAfter()
        {
            if (itemData.barrierId > 0 && itemData.brrierType == 1)
            {
                coverElement.coverSpineParent.gameObject.transform.SetParent(HGameUI.excavateMaze.Model.gameRootUpLayer.transform);  
            }

        }

        public void SetSpineEffect(bool isShow)
        {
            coverElement.spineEffect.setActive(isShow);
        }

        #region 底部图片

        /// <summary>
        /// The background number persists per Index. A stored value above 0 is reused, so the cell
        /// keeps the same look across refreshes. Otherwise a number from 1 to cellCount is drawn,
        /// saved, and formatted into cellPath. PlayResetEffectAnim stores 0, which forces a fresh
        /// draw next time.
        /// </summary>
        private void RandomIcon()
        {
            int num = HGameC.playerSave.getStringNum(string.Format(ExcavateMazeBg, Index));

            if (num > 0)
            {
                element.icon.load(string.Format(this.config.cellPath, num));
                
                return;
            }
            
            num = MathUtils.randomRange2(1, this.config.cellCount);

            HGameC.playerSave.setStringNum(string.Format(ExcavateMazeBg, Index), num);

            element.icon.load(string.Format(this.config.cellPath, num));
        }
        #endregion

        /// <summary>
        /// Applies only to items of itemType 4; other types return at once. A received box hides
        /// its spine. A locked box shows only the spine. An unlocked box also shows the reward icon
        /// from arg[1] and the count from arg[2] (arg[2]=5 shows "x5"), and its tip is visible only
        /// while the cell is not covered.
        /// </summary>
        public void RefreshItem_Box()
        {
            GExcavateMazeItemConfig itemConfig = GExcavateMazeItemConfig.getG(itemData.itemId);

            if (itemConfig == null || itemConfig.itemType != 4)
            {
                return;
            }
            
            Singleton<ExcavateMazeControl>.Instance.TestLog(itemData.ToString() + " ,isBoxReceived:" + itemData.isBoxReceived, null);
            element.itemCommon3.setActive(false);
            element.itemSpine.setActive(true);

            if (itemData.isBoxReceived)
            {
                element.itemSpine.setActive(false);
                return;
            }

            element.boxTip.setActive(false);

            //第一步先判断是否有钥匙
            if (itemData.isLock)
            {
                LoadSpine(element.itemSpine, itemConfig.icon, BoxAni_idle);
            }
            else
            {
                GCurrencyConfig currencyConfig = GCurrencyConfig.getG(itemConfig.arg[1]);
                element.boxIcon.load(currencyConfig.icon);
                element.boxNum.setString(string.Format("x{0}", itemConfig.arg[2]));
                element.boxTip.setActive(!itemData.isCover);

                LoadSpine(element.itemSpine, itemConfig.icon, BoxAni_idle);
            }
        }

        /// <summary>
        /// Kills only a sequence that is still playing; Kill(false) does not jump to the end, so
        /// the sequence's OnComplete callbacks do not run, while OnKill clears the field.
        /// </summary>
        public void ClearBoxTweener()
        {
            if (_boxSequence != null && _boxSequence.IsPlaying())
            {
                _boxSequence.Kill(false);
            }
        }

        /// <summary>
        /// Pops the box spine and the tip from scale 0 to 1.2 over 0.3s, then settles each to 1
        /// over 0.2s; cb fires when the tip settles. The settle tweens are started from OnComplete
        /// and are not part of _boxSequence, so ClearBoxTweener does not stop them.
        /// </summary>
        public void ShowBoxTip(Action cb = null)
        {
            Singleton<ExcavateMazeControl>.Instance.TestLog("ShowBoxTip" + itemData.ToString(), null);
            ClearBoxTweener();
            _boxSequence = DOTween.Sequence();

            element.itemSpine.transform.localScale = Vector3.zero;
            _boxSequence.Join(element.itemSpine.transform.DOScale(1.2f, 0.3f).OnComplete(() =>
            {
                element.itemSpine.transform.DOScale(Vector3.one, 0.2f);
            }));

            element.boxTip.transform.localScale = Vector3.zero;
            element.boxTip.setActive(true);
            _boxSequence.Join(element.boxTip.transform.DOScale(1.2f, 0.3f).OnComplete(() =>
            {
                element.boxTip.transform.DOScale(Vector3.one, 0.2f).onComplete = () =>
                {
                    cb?.Invoke();
                };
            }));

            _boxSequence.OnComplete(() =>
            {

            });

            _boxSequence.OnKill(() =>
            {
                _boxSequence = null;
            });
        }
        #endregion

        /// <summary>
        /// First resets the item visuals to a neutral state (item and itemCommon3 on, spine off at
        /// scale 1, tip off), then branches on itemType. An unknown id hides both the item and the
        /// tip.
        /// </summary>
        public void InitItem(int itemId, bool itemShow = false)
        {
            GExcavateMazeItemConfig itemConfig = GExcavateMazeItemConfig.getG(itemId);
            if (itemConfig != null)
            {
                element.item.setActive(true);
                element.itemCommon3.setActive(true);
                element.itemSpine.setActive(false);
                element.itemSpine.transform.localScale = Vector3.one;
                element.boxTip.setActive(false);

                switch (itemConfig.itemType)
                {
                    // Box items get their own visuals from RefreshItem_Box.
                    case 4:
                        RefreshItem_Box();
                        break;
                    case 1:
                        element.item.setActive(false);
                        break;
                    case 3:
                        element.itemCommon3.downText.setActive(false);
                        element.itemCommon3.Image_item.load(itemConfig.icon);
                        break;
                    case 2:
                        element.itemCommon3.setActive(false);
                        element.itemSpine.setActive(true);

                        LoadSpine(element.itemSpine, itemConfig.icon, "idle");

                        break;
                    default:
                        // Reward-type items hide once received, unless itemShow forces them to
                        // show. The first show item of the reward in arg[0] supplies the icon and
                        // an "x" count, such as "x2".
                        if (!itemShow && itemData.isReceived)
                        {
                            element.item.setActive(false);
                        }

                        SList<ItemData> showItems = RewardConfig.get(itemConfig.arg[0]).getShowItems();

                        if (showItems.Count > 0)
                        {
                            ItemData data = showItems[0];
                            GItemConfig gItemConfig = GItemConfig.getG(data.id);
                            element.itemCommon3.downText.setString("x" + data.num);
                            element.itemCommon3.setActive(true);
                            element.itemCommon3.downText.setActive(true);
                            element.itemCommon3.Image_item.load(gItemConfig.icon);
                        }

                        break;
                }
            }
            else
            {
                element.item.setActive(false);
                element.boxTip.setActive(false);
            }
        }

        /// <summary>
        /// Pops the item from scale 0 to 1.2 over 0.3s, then to 1 over 0.2s; cb runs after the
        /// second tween.
        /// </summary>
        public void PlayItemScaleAnim(Action cb = null)
        {
            element.item.transform.localScale = Vector3.zero;
            element.item.transform.DOScale(1.2f, 0.3f).onComplete = () =>
            {
              element.item.transform.DOScale(1f, 0.2f).onComplete = () =>
              {
                  cb?.Invoke();
              };
            };
        }

        public void SetItemShow(bool show)
        {
            element.item.setActive(show);
        }

        /// <summary>
        /// Order matters: InitItem resets the item visuals first, then a barrierType-3 barrier on
        /// the data hides the item, and then the barrier and lock overlays are drawn on top. Only
        /// OFFING cells show the phy node, get a background and have nor made opaque.
        /// </summary>
        public void RefreshStateUI()
        {
            this.InitItem(itemData.itemId);

            if (itemData.barrierId > 0 && itemData.brrierType == 3)
            {
                SetItemShow(false);
            }

            RefreshBarrierUI(itemData.barrierId);

            InitLock();

            this.element.phy.transform.localScale = itemData.state == ExcavateMazeItemState.OFFING ? Vector3.one : Vector3.zero;

            if (itemData.state == ExcavateMazeItemState.OFFING)
            {
                RandomIcon();
                this._canvasGroup.alpha = 1;
            }
        }

        /// <summary>
        /// Records the phy world position and passes it to the maze UI's HidePhy.
        /// </summary>
        public void HidePhy(Action cb = null, float delay = 0f)
        {
            phyPos = element.phy.transform.position;
            HGameUI.excavateMaze.HidePhy(phyPos);
        }

        public void ShowPhy(Action cb = null, float delay = 0f)
        {
        }

        /// <summary>
        /// Hides all three effect nodes, then runs cb synchronously.
        /// </summary>
        public void ShowReward(Action cb = null)
        {
            hideEffect();

            cb?.Invoke();
        }

        /// <summary>
        /// Sets alpha to 1, then fades it to 0 with a duration of 0, so the drop happens on the
        /// tween's first update and callback runs after it.
        /// </summary>
        public void ShowRewardAnim(Action callback = null)
        {
            _canvasGroup.alpha = 1;
            _canvasGroup.DOFade(0f, 0f).onComplete = () =>
            {
                callback?.Invoke();
            };
        }

        private void hideEffect()
        {
            this.element.effect1.setActive(false);
            this.element.effect2.setActive(false);
            this.element.effect3.setActive(false);
        }

        /// <summary>
        /// Runs callback right away without any animation.
        /// </summary>
        public void PlayOpenAnim(float delay, Action callback = null)
        {
            callback?.Invoke();
        }

        /// <summary>
        /// Separate from _openSequence so that a reset shrink can run alongside the open animations
        /// without being killed by them.
        /// </summary>
        private Sequence _resetSequence;

        public void ClearResetTweener()
        {
            if (_resetSequence != null && _resetSequence.IsPlaying())
            {
                _resetSequence.Kill(false);
            }
        }

        /// <summary>
        /// Stores background number 0 so that RandomIcon draws a new one later, returns the cover
        /// spine parent to coverLayer, then shrinks the cell and its cover to 0 over 0.5s after
        /// delay; callback runs when both finish.
        /// </summary>
        public void PlayResetEffectAnim(float delay, Action callback = null)
        {
            HGameC.playerSave.setStringNum(string.Format(ExcavateMazeBg, itemData.Index), 0);

            coverElement.coverSpineParent.gameObject.transform.SetParent(coverElement.coverLayer.transform);
            ClearResetTweener();

            _resetSequence = DOTween.Sequence();

            _resetSequence.Insert(0f, element.transform.DOScale(Vector3.zero, 0.5f));
            _resetSequence.Insert(0f, coverElement.transform.DOScale(Vector3.zero, 0.5f));

            _resetSequence.SetDelay(delay);

            _resetSequence.OnComplete(() =>
            {
                callback?.Invoke();
            });

            _resetSequence.OnKill(() =>
            {
                _resetSequence = null;
            });
        }

        /// <summary>
        /// Starts the cell at scale 0 and grows it to 1 in 0.2s while the cover grows over 0.5s, so
        /// callback runs about delay + 0.5s later.
        /// </summary>
        public void PlayResetOpenAnim(float delay, Action callback = null)
        {
            element.transform.localScale = Vector3.zero;

            ClearOpenTweener();

            _openSequence = DOTween.Sequence();

            _openSequence.Insert(0f, element.transform.DOScale(Vector3.one, 0.2f));
            _openSequence.Insert(0f, this.coverElement.transform.DOScale(Vector3.one, 0.5f));
            _openSequence.SetDelay(delay);

            _openSequence.OnComplete(() =>
            {
                callback?.Invoke();
            });
            _openSequence.OnKill(() =>
            {
                _openSequence = null;
            });
        }

        /// <summary>
        /// Shrink 0.2s, grow to 1.1 in 0.2s, settle to 1 in 0.1s: a 0.5s bounce before callback.
        /// </summary>
        public void ResetAnim(float delay, Action callback = null)
        {
            ClearOpenTweener();

            _openSequence = DOTween.Sequence();

            _openSequence.Append(element.transform.DOScale(Vector3.zero, 0.2f));
            _openSequence.AppendCallback(() => { });
            _openSequence.Append(element.transform.DOScale(Vector3.one * 1.1f, 0.2f));
            _openSequence.Append(element.transform.DOScale(Vector3.one, 0.1f));

            _openSequence.SetDelay(delay);

            _openSequence.OnComplete(() =>
            {
                callback?.Invoke();
            });
            _openSequence.OnKill(() =>
            {
                _openSequence = null;
            });
        }

        /// <summary>
        /// Same kill rule as ClearBoxTweener: only a playing sequence is killed, and its OnComplete
        /// callbacks do not run.
        /// </summary>
        public void ClearOpenTweener()
        {
            if (_openSequence != null && _openSequence.IsPlaying())
            {
                _openSequence.Kill(false);
            }
        }

        #region 挡路备份

        /// <summary>
        /// Plays the stone's "in" animation once from the barrier config's spine, then InitStone
        /// switches to the idle that matches the current layer.
        /// </summary>
        public void AddStone(ExcavateMazeBarrierStoneData data)
        {
            GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(data.id);
            coverElement.coverLayer.setActive(true);
            coverElement.coverIcon.setActive(false);
            coverElement.coverSpine.setActive(true);
            LoadSpine(coverElement.coverSpine, config.icon, "in", false, () =>
            {
                InitStone(config);
            });
        }

        /// <summary>
        /// A layer of 0 or less plays the break animation, hides the cover and then calls cb. A
        /// layer below arg[0] plays the crack animation, then idle2, then calls cb. If layer is
        /// positive but not below arg[0], nothing plays and cb is not called.
        /// </summary>
        public void RemoveStone(ExcavateMazeBarrierStoneData data, int afterLayer, Action cb = null)
        {
            if (data.layer <= 0)
            {
                PlaySpine(coverElement.coverSpine, stoneLayer4, false, () =>
                {
                    coverElement.coverLayer.setActive(false);
                    cb?.Invoke();
                });
            }
            else
            {
                GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(data.id);

                if (data.layer < config.arg[0])
                {
                    PlaySpine(coverElement.coverSpine, stoneLayer3, false, () =>
                    {
                        PlaySpine(coverElement.coverSpine, stoneLayer2);
                        cb?.Invoke();
                    });
                }
            }
        }

        /// <summary>
        /// Resets the cover layer's scale and position before showing the black-hole idle spine; an
        /// unknown id hides the cover.
        /// </summary>
        private void InitBlackHole(int id)
        {
            GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(id);
            if (config != null)
            {
                coverElement.coverLayer.transform.localScale = Vector3.one;
                coverElement.coverLayer.transform.anchoredPosition = Vector2.zero;
                coverElement.coverLayer.setActive(true);
                coverElement.coverIcon.setActive(false);

                LoadSpine(coverElement.coverSpine, config.icon, "idle");
                coverElement.coverSpine.setActive(true);
            }
            else
            {
                coverElement.coverLayer.setActive(false);
            }
        }

        /// <summary>
        /// Lifts the cover spine into gameRootUpLayer, scales it to 2 and moves its anchored
        /// position to zero within that layer over 0.5s. cb runs when the move ends, without
        /// waiting for the spin animation.
        /// </summary>
        public void AddBlackHole(ExcavateMazeBarrierBlackHoleData data, Action cb = null)
        {
            InitBlackHole(data.id);

            coverElement.coverSpineParent.gameObject.transform.SetParent(HGameUI.excavateMaze.Model.gameRootUpLayer.transform);

            coverElement.coverSpineParent.transform.DOScale(2f, 0.5f);

            coverElement.coverSpineParent.transform.DOAnchorPos(Vector3.zero, 0.5f).onComplete = () =>
            {
                PlaySpine(coverElement.coverSpine, "idle_zhuandong", false);
                cb?.Invoke();
            };
        }

        /// <summary>
        /// Undoes AddBlackHole: reparents under coverLayer, resets scale and position, hides the
        /// cover, then calls cb synchronously.
        /// </summary>
        public void RemoveBlackHole(ExcavateMazeBarrierBlackHoleData data, Action cb = null)
        {
            coverElement.coverSpineParent.gameObject.transform.SetParent(coverElement.coverLayer.transform);
            coverElement.coverSpineParent.transform.localScale = Vector3.one;
            coverElement.coverSpineParent.transform.anchoredPosition = Vector3.zero;

            coverElement.coverLayer.setActive(false);
            cb?.Invoke();
        }

        /// <summary>
        /// Shows the chain's add animation in gameRootUpLayer; once it completes, InitChain picks
        /// the layer idle and then cb runs.
        /// </summary>
        public void AddChain(ExcavateMazeBarrierChainData data, System.Action cb = null)
        {
            GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(data.id);
            coverElement.coverLayer.transform.localScale = Vector3.one;
            coverElement.coverLayer.transform.anchoredPosition = Vector2.zero;
            coverElement.coverLayer.setActive(true);
            coverElement.coverIcon.setActive(false);
            coverElement.coverSpine.setActive(true);

            coverElement.coverSpineParent.gameObject.transform.SetParent(HGameUI.excavateMaze.Model.gameRootUpLayer.transform);

            LoadSpine(coverElement.coverSpine, config.icon, chainAddIdle, false, () =>
            {
                this.InitChain(data.id);
                cb?.Invoke();
            });
        }

        /// <summary>
        /// Works like RemoveStone. When the chain breaks fully, it also returns the spine parent to
        /// coverLayer and refreshes the box after cb, so a box under the chain shows its state
        /// again.
        /// </summary>
        public void RemoveChain(ExcavateMazeBarrierChainData data, int afterLayer, Action cb = null)
        {
            if (data.layer <= 0)
            {
                PlaySpine(coverElement.coverSpine, chainClose, false, () =>
                {
                    coverElement.coverLayer.setActive(false);

                    coverElement.coverSpineParent.transform.SetParent(coverElement.coverLayer.transform);
                    coverElement.coverSpineParent.transform.localScale = Vector3.one;
                    coverElement.coverSpineParent.transform.anchoredPosition = Vector3.zero;

                    cb?.Invoke();

                    this.RefreshItem_Box();
                });
            }
            else
            {
                GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(data.id);

                if (data.layer < config.arg[0])
                {
                    PlaySpine(coverElement.coverSpine, chainOpen, false, () =>
                    {
                        PlaySpine(coverElement.coverSpine, chainLayer2);
                        cb?.Invoke();
                    });
                }
            }
        }

        /// <summary>
        /// Animation names for the lock spine: idle, shake when a prop hits it, enter, and break.
        /// </summary>
        private string lockChainIdle = "idle";
        private string lockChainRock = "idle_huangdong";
        private string lockChainIn = "idle_in";
        private string lockChainClose = "idle_suilie";

        /// <summary>
        /// An unknown barrier id calls callback at once. Otherwise the lock appears through
        /// SetTimeOut with 300, oriented by SetLockState and playing its enter animation; callback
        /// runs when that finishes. RefreshItem_Box runs right away, before the delayed lock
        /// appears.
        /// </summary>
        public void AddChainLock(float delay, int id, Action callback = null)
        {
            GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(id);

            if (config == null)
            {
                callback?.Invoke();
                return;
            }

            // 加一个延迟
            HGameUI.excavateMaze.SetTimeOut(() =>
            {
                coverElement.lockLayer.setActive(true);
                coverElement.lockIcon.setActive(false);
                SetLockState();
                coverElement.lockSpine.setActive(true);
                PlaySpine(coverElement.lockSpine, lockChainIn, false, callback);
            },300);
          

            this.RefreshItem_Box();
        }

        /// <summary>
        /// Plays the break animation, then hides the lock layer, calls callback and refreshes the
        /// box. The box shows its reward only if itemData.isLock is already false by then.
        /// </summary>
        public void RemoveChainLock(float delay, Action callback = null)
        {
            PlaySpine(coverElement.lockSpine, lockChainClose, false, () =>
            {
                coverElement.lockLayer.setActive(false);
                callback?.Invoke();
                this.RefreshItem_Box();
            });
        }

        /// <summary>
        /// arg must be the black hole cell's ExcavateMazeItemData, because the as-cast gives null
        /// for anything else and the next line would then throw. Over 1s, the button shrinks to 0
        /// while flying to the target cell's cover spine, and then its local position is reset.
        /// </summary>
        public void FlyToBlackHole(float delay, Action callback = null, object arg = null)
        {
            ExcavateMazeItemData itemData = arg as ExcavateMazeItemData;
            hotfix.ExcavateMazeItem item =
                Singleton<ExcavateMazeControl>.Instance.GetItemByPos(itemData.x, itemData.y);
            var pos = item.coverElement.coverSpineParent.transform.position;
      
            ClearOpenTweener();

            _openSequence = DOTween.Sequence();
            //按钮缩小到消失
            _openSequence.Insert(0f, this.element.btn.transform.DOScale(Vector3.zero, 1f));
            _openSequence.Insert(0f, this.Fly(pos, 1f, null));

            _openSequence.AppendCallback(() =>
            {
                this.element.btn.transform.localPosition = Vector3.zero;
            });

            _openSequence.SetDelay(delay);

            _openSequence.OnComplete(() =>
            {
                callback?.Invoke();
            });
            _openSequence.OnKill(() =>
            {
                _openSequence = null;
            });
        }

        /// <summary>
        /// Rebinds the cell through SetData, which fetches fresh data at the same x and y, then
        /// regrows the button to 1 over 0.5s before callback.
        /// </summary>
        public void FlyToBlackHoleEnd(float delay, Action callback = null, object arg = null)
        {
            this.SetData(funcId);
            this.element.btn.transform.localPosition = Vector3.zero;
            this.element.btn.transform.DOScale(Vector3.one, 0.5f).onComplete = () =>
            {
                callback?.Invoke();
            };
        }

        /// <summary>
        /// Plays the box open animation with cb as its completion and shrinks the tip away over
        /// 0.5s in parallel.
        /// </summary>
        public void PlayBoxAnim(Action cb = null)
        {
            this.PlaySpine(element.itemSpine, "idle_open", false, cb);
            element.boxTip.transform.DOScale(0, 0.5f);
        }

        /// <summary>
        /// Always returns the cover spine parent to coverLayer first, so a lifted black hole or
        /// chain falls back into the cell. barrierType 1 draws a chain, 2 a black hole and 3 a
        /// stone; any other type leaves the cover as it was. An unknown id hides the cover.
        /// </summary>
        public void RefreshBarrierUI(int id)
        {
            GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(id);

            coverElement.coverSpineParent.gameObject.transform.SetParent(coverElement.coverLayer.transform);
            if (config != null)
            {
                switch (config.barrierType)
                {
                    case 2:
                        InitBlackHole(config.id);
                        break;
                    case 1:
                        InitChain(id);
                        break;

                    case 3:
                        InitStone(config);
                        break;
                }
            }
            else
            {
                coverElement.coverLayer.setActive(false);
            }
        }

        /// <summary>
        /// Stone idles per layer, then the crack (layer drop) and break (fully removed) animations
        /// used by RemoveStone.
        /// </summary>
        private string stoneLayer1 = "idle1";
        private string stoneLayer2 = "idle2";
        private string stoneLayer3 = "idle1_1";
        private string stoneLayer4 = "idle2_1";

        /// <summary>
        /// Chain idles per layer; the following three are its add, layer-drop and break animations.
        /// </summary>
        private string chainLayer1 = "idle_suo2";
        private string chainLayer2 = "idle_suo3";

        private string chainAddIdle = "idle_suo1";
        private string chainOpen = "idle_kaisuo";
        private string chainClose = "sui_suo";

        /// <summary>
        /// arg[0] is the barrier's layer threshold: a layer below it shows the damaged idle. With
        /// arg[0]=3, layer 3 shows idle1 and layer 2 shows idle2. Without stone data the cover is
        /// hidden.
        /// </summary>
        private void InitStone(GExcavateMazeBarrierConfig config)
        {
            if (itemData.StoneData != null)
            {
                coverElement.coverLayer.setActive(true);
                coverElement.coverIcon.setActive(false);
                int layer = itemData.StoneData.layer;
                string showAnimName = stoneLayer1;

                if (layer < config.arg[0])
                {
                    showAnimName = stoneLayer2;
                }

                LoadSpine(coverElement.coverSpine, config.icon, showAnimName);
                coverElement.coverSpine.setActive(true);
            }
            else
            {
                coverElement.coverLayer.setActive(false);
            }
        }

        /// <summary>
        /// Same layer rule as InitStone, using ChainData. It needs both the config and the chain
        /// data; if either is missing, the cover is hidden.
        /// </summary>
        private void InitChain(int id)
        {
            GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(id);

            if (config != null && itemData.ChainData != null)
            {
                coverElement.coverLayer.transform.localScale = Vector3.one;
                coverElement.coverLayer.transform.anchoredPosition = Vector2.zero;
                coverElement.coverLayer.setActive(true);
                coverElement.coverIcon.setActive(false);
                int layer = itemData.ChainData.layer;
                string showAnimName = chainLayer1;

                if (layer < config.arg[0])
                {
                    showAnimName = chainLayer2;
                }
                
                LoadSpine(coverElement.coverSpine, config.icon, showAnimName);
                coverElement.coverSpine.setActive(true);
            }
            else
            {
                coverElement.coverLayer.setActive(false);
            }
        }

        /// <summary>
        /// Shows the lock overlay and orients it with SetLockState only when the data is locked;
        /// otherwise the lock layer is hidden.
        /// </summary>
        public void InitLock()
        {
            if (itemData.isLock)
            {
                coverElement.lockLayer.setActive(true);
                coverElement.lockSpine.setActive(true);
                coverElement.lockIcon.setActive(false);

                SetLockState();
            }
            else
            {
                coverElement.lockLayer.setActive(false);
            }
        }

        #region 道具使用的特效播放

        /// <summary>
        /// At time 0 it shows the spine effect and runs callback. It then fades the nor group to 0
        /// over 0.5s, hides the effect, and runs finishCb on completion.
        /// </summary>
        public void PlayPropSkillAnim(float delay, Action callback = null, Action finishCb=null)
        {
            ClearOpenTweener();

            _openSequence = DOTween.Sequence();
            _openSequence.InsertCallback(0f, () => { SetSpineEffect(true); });
            _openSequence.InsertCallback(0f, () => { callback?.Invoke(); });

            _openSequence.Append(_canvasGroup.DOFade(0f, 0.5f));

            _openSequence.AppendCallback(() => { SetSpineEffect(false); });

            _openSequence.SetDelay(delay);

            _openSequence.OnComplete(() => { finishCb?.Invoke(); });
            _openSequence.OnKill(() => { _openSequence = null; });
        }

        /// <summary>
        /// Shows the effect for 0.3s; callback runs when the effect is hidden, and finishCb when
        /// the sequence completes.
        /// </summary>
        public void PlayPropSkillBarrierAnim(float delay, Action callback = null, Action finishCb=null)
        {
            ClearOpenTweener();

            _openSequence = DOTween.Sequence();

            _openSequence.InsertCallback(0f, () => { SetSpineEffect(true); });
            _openSequence.InsertCallback(0.3f, () =>
            {
                SetSpineEffect(false);
                callback?.Invoke();
            });

            _openSequence.SetDelay(delay);

            _openSequence.OnComplete(() =>
            {
                finishCb?.Invoke();
            });
            _openSequence.OnKill(() => { _openSequence = null; });
        }

        /// <summary>
        /// Plays the lock's shake animation once, with finishCb as its completion.
        /// </summary>
        public void PlayPropSkillLockAnim(float delay = 0, Action callback = null, Action finishCb=null)
        {
            PlaySpine(coverElement.lockSpine, lockChainRock, false,finishCb);
        }

        /// <summary>
        /// An otherwise empty sequence whose only work is to kill any running open animation and
        /// run finishCb when it completes.
        /// </summary>
        public void PlayNormal(float delay, Action callback = null, Action finishCb=null)
        {
            ClearOpenTweener();

            _openSequence = DOTween.Sequence();

            _openSequence.SetDelay(delay);

            _openSequence.OnComplete(() => { finishCb?.Invoke(); });
            _openSequence.OnKill(() => { _openSequence = null; });
        }

        #endregion

        /// <summary>
        /// Shows or hides the arrow through a callback in a sequence, so the change waits for delay
        /// and replaces any running open animation.
        /// </summary>
        public void SetArrow(float delay, bool show, Action callback = null)
        {
            ClearOpenTweener();

            _openSequence = DOTween.Sequence();
            
            _openSequence.AppendCallback(() =>
            {
                coverElement.arrow.setActive(show);
            });
            
            _openSequence.SetDelay(delay);
            
            _openSequence.OnComplete(() => { callback?.Invoke(); });
            _openSequence.OnKill(() => { _openSequence = null; });

        }

        /// <summary>
        /// Shows the arrow and hides it again through SetTimeOut with 2000; the hide is not
        /// cancelled if ShowArrow is called again.
        /// </summary>
        public void ShowArrow()
        {
            coverElement.arrow.setActive(true);
            HGameUI.excavateMaze.SetTimeOut(() =>
            {
                coverElement.arrow.setActive(false);
            },2000);
        }
        #endregion

        #region Button

        /// <summary>
        /// In UseProp state, only cells whose data accept a prop forward to UserProp, and other
        /// clicks do nothing; in every other state the click always excavates.
        /// </summary>
        public void OnClick()
        {
            //增加道具使用逻辑
            if (Singleton<ExcavateMazeControl>.Instance.MazeState== MazeState.UseProp)
            {
                if (itemData.IsUseProp())
                {

                    Singleton<ExcavateMazeControl>.Instance.UserProp(x, y);
                    return;

                }
            }else
            {
                Singleton<ExcavateMazeControl>.Instance.Excavate(x, y);
            }
        }
      
         /// <summary>
         /// Caches the last path loaded on each graphic. If the path is the same, only the
         /// animation restarts on track 0. Otherwise the asset loads asynchronously and the cache
         /// is written only after the load ends, so two calls made before it finishes both load. cb
         /// is attached to the track's Complete event, so a looping animation may call it more than
         /// once.
         /// </summary>
         public void LoadSpine(UISkeletonGraphic spine, string path, string animName, bool loop = false, Action cb = null)
        {
            if (_cacheSpineElementDic.ContainsKey(spine) && _cacheSpineElementDic[spine].Equals(path))
            {
                
                
                Singleton<ExcavateMazeControl>.Instance.TestLog( "spine重复加载 path:" + path + " " + itemData.ToString(),null);
                
                spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (TrackEntry entry) => { cb?.Invoke(); };
                return;
            }

            LoadControl.loadOne(path, () =>
            {
                spine.setActive(true);
                spine.skeleton.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
                spine.skeleton.Initialize(true);
                spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (TrackEntry entry) => { cb?.Invoke(); };
                spine.skeleton.raycastTarget = false;

                _cacheSpineElementDic[spine] = path;
            });
        }

        /// <summary>
        /// Needs a skeleton that has already been loaded; without one, cb runs at once so that
        /// callback chains do not stall.
        /// </summary>
        public void PlaySpine(UISkeletonGraphic spine, string animName, bool loop = false, Action cb = null)
        {
            if (spine.skeleton.skeletonDataAsset != null)
            {
                spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += (TrackEntry entry) => { cb?.Invoke(); };
            }
            else
            {
                cb?.Invoke();
            }
        }

        /// <summary>
        /// Builds the flight from the button's current position to endPos through a control point
        /// offset at random by up to 5 on x and y. CalculateQuadraticParameter turns these into
        /// path points for a CatmullRom DOPath with resolution 10. The tweener is returned so
        /// callers can insert it into a sequence.
        /// </summary>
        public Tweener Fly(Vector3 endPos, float dt, Action cb = null)
        {
            var paths = new Vector3[3];

            var p2 = endPos;
            var p1 = element.btn.transform.position;
            var p3 = p1 + new Vector3(MathUtils.randomRangeF(-5, 5), MathUtils.randomRangeF(-5f, 5f));

            paths = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(p1,p2,p3);
            
            var tweener = element.btn.transform.DOPath(paths, dt,PathType.CatmullRom,PathMode.Full3D,10,default);
            tweener.onComplete = () =>
            {
                cb?.Invoke();
            };
            return tweener;
        }  
        
        /// <summary>
        /// Same curve as Fly, but moves any given transform instead of this cell's button.
        /// </summary>
        public Tweener FlyKey(Vector3 endPos,Transform flyItem, float dt, Action cb = null)
        {
            var paths = new Vector3[3];

            var p2 = endPos;
            var p1 = flyItem.transform.position;
            var p3 = p1 + new Vector3(MathUtils.randomRangeF(-5, 5), MathUtils.randomRangeF(-5f, 5f));

            paths = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(p1,p2,p3);
            
            var tweener = flyItem.transform.DOPath(paths, dt,PathType.CatmullRom,PathMode.Full3D,10,default);
            tweener.onComplete = () =>
            {
                cb?.Invoke();
            };
            return tweener;
        }
        #endregion

        /// <summary>
        /// Where this locked cell sits relative to the lock's center cell; SetLockState chooses the
        /// value and RefreshLockState turns it into a rotation and a spine.
        /// </summary>
        public enum LockDirEnum
        {
            Up,
            LeftUp,
            LeftDown,
            Down,
            RightDown,
            Right,
            RightUp,
            Left
        }

        /// <summary>
        /// Plays idle, then open, then moves the item to anchored zero over 0.5s. It then asks the
        /// maze UI for the door effect at the item's world position, and finally reparents the item
        /// under itemParent before cb.
        /// </summary>
        public void OpenDoorEffect(Action cb = null)
        {
            PlaySpine(element.itemSpine, DoorAni_idle, false, () =>
            {
                PlaySpine(element.itemSpine, DoorAni_open, false, () =>
                {
                    element.item.transform.DOAnchorPos(Vector2.zero, 0.5f).onComplete = () =>
                    {
                        HGameUI.excavateMaze.PlayDoorEffect(element.item.transform.position, () =>
                        {
                            element.item.transform.SetParent(element.itemParent.transform);
                            element.item.transform.anchoredPosition = Vector2.zero;
                            cb?.Invoke();
                        });
                    };
                });
            });
        }

        private const string DoorAni_open = "open";
        private const string DoorAni_idle = "idle";
        
        /// <summary>
        /// Filled by RefreshLockState and read immediately by it; not meaningful before
        /// SetLockState runs.
        /// </summary>
        private int lockZRot;
        private string lockSpine;
        #region mazelock

        private LockDirEnum _lockDir; 

        /// <summary>
        /// f1 = y - centerY and f2 = x - centerX pick the direction. For a cell at (2,3) with
        /// center (3,3), f1=0 and f2=-1, which gives Up. For a cell at (4,2) with center (3,3),
        /// f1=-1 and f2=1, which gives LeftDown. When both are 0, the result is Down. The center
        /// cell's ChainData must exist, because its id selects the config.
        /// </summary>
        public void SetLockState()
        {
            if (itemData.isLock)
            {
                int centerX = itemData.lockCenterX;
                int centerY = itemData.lockCenterY;
                ExcavateMazeItemData data = Singleton<ExcavateMazeControl>.Instance.GetDataByPos(centerX, centerY);
                int f1 = this.y - centerY;
                int f2 = this.x - centerX;
                if (f1 == 0)
                {
                    if (f2 < 0)
                    {
                        _lockDir = LockDirEnum.Up;
                    }
                    else
                    {
                        _lockDir = LockDirEnum.Down;
                    }
                }
                else if (f1 < 0)
                {
                    if (f2 < 0)
                    {
                        _lockDir = LockDirEnum.LeftUp;
                    }
                    else if (f2 == 0)
                    {
                        _lockDir = LockDirEnum.Left;
                    }
                    else
                    {
                        _lockDir = LockDirEnum.LeftDown;
                    }
                }
                else if (f1 > 0)
                {
                    if (f2 < 0)
                    {
                        _lockDir = LockDirEnum.RightUp;
                    }
                    else if (f2 == 0)
                    {
                        _lockDir = LockDirEnum.Right;
                    }
                    else
                    {
                        _lockDir = LockDirEnum.RightDown;
                    }
                }

                GExcavateMazeBarrierConfig config = GExcavateMazeBarrierConfig.getG(data.ChainData.id);

                RefreshLockState(config);
            }
        }

        /// <summary>
        /// Straight directions use icon2 and diagonals use icon3, each rotated about z; for
        /// example, Left rotates by 90 with icon2, and RightDown by -90 with icon3.
        /// </summary>
        private void RefreshLockState(GExcavateMazeBarrierConfig config)
        {
            switch (_lockDir)
            {
                case LockDirEnum.Up:
                    lockZRot = 0;
                    lockSpine = config.icon2;
                    break;
                case LockDirEnum.Left:
                    lockZRot = 90;
                    lockSpine = config.icon2;
                    break;
                case LockDirEnum.Down:
                    lockZRot = 180;
                    lockSpine = config.icon2;
                    break;
                case LockDirEnum.Right:
                    lockZRot = -90;
                    lockSpine = config.icon2;
                    break;
                case LockDirEnum.LeftUp:
                    lockZRot = 90;
                    lockSpine = config.icon3;
                    break;
                case LockDirEnum.LeftDown:
                    lockZRot = 180;
                    lockSpine = config.icon3;
                    break;
                case LockDirEnum.RightDown:
                    lockZRot = -90;
                    lockSpine = config.icon3;
                    break;
                case LockDirEnum.RightUp:
                    lockZRot = 0;
                    lockSpine = config.icon3;
                    break;
            }

            coverElement.lockSpine.transform.localRotation = Quaternion.Euler(0, 0, lockZRot);

            LoadSpine(coverElement.lockSpine, lockSpine, lockChainIdle);
        }
        #endregion

        /// <summary>
        /// Kills the open and reset sequences if they are playing, clears the spine path cache,
        /// then destroys both the cell and cover GameObjects; the item must not be used afterward.
        /// </summary>
        public void Dispose()
        {
            ClearOpenTweener();
            ClearResetTweener();
            _cacheSpineElementDic.Clear();
            UnityEngine.GameObject.Destroy(element.gameObject);
            UnityEngine.GameObject.Destroy(coverElement.gameObject);
        }

        /// <summary>
        /// Maps each skeleton graphic to the last asset path loaded into it; LoadSpine writes it,
        /// and Dispose clears it.
        /// </summary>
        Dictionary<UISkeletonGraphic, string> _cacheSpineElementDic = new Dictionary<UISkeletonGraphic, string>();
    }
}

/*
 * Drives one preset-item slot on a level-entry screen. itemData binds an item and works out
 * whether it is locked from the player's normal level and the tutorial guide stage. It restores
 * the slot's selection from the playerSave keys ITEM_SELECT_STATE/ITEM_UNLOCK_STATE plus the item
 * id, and can run a timed tutorial unlock sequence. Overrides redraw the count, buff timer,
 * infinite marker and icon, and OnSelectClick is the shared path that draws the selection
 * highlight. The buff icon change is animated by calling SetNeedChangeAnim(true) before the icon
 * refresh, so the normal icon stays until PlayChangeAnim swaps it.
 */
using DG.Tweening;
using hotfix;
using ShineEngine;
using Tripeaks.Framework.Utility;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

namespace src.game.view.tool
{
    public class EnterLvItemShowTool : ItemShowTool
    {
        /// <summary>
        /// UI element set for this slot; every visual change in this class is a toggle, load or
        /// tween on one of its children.
        /// </summary>
        private UIElement_enterTaskBranchLevelItem _model;
        /// <summary>
        /// Updated only when a non-null item is bound, so after binding null the later callbacks
        /// still use the previous id.
        /// </summary>
        private int itemID;
        /// <summary>
        /// Result of the lock check in itemData; read by showHintAnim when deciding whether to
        /// auto-select.
        /// </summary>
        private bool isUnlock;
        private GMapLevelConfig _mapLevelConfig;
        /// <summary>
        /// Shrink-and-fade sequence built at the end of the zoom in PlayChangeAnim; null when no
        /// such sequence exists.
        /// </summary>
        private Sequence _changeAnimSequence;
        /// <summary>
        /// While true, refreshIcon keeps the normal icon and background even with an active buff,
        /// leaving the swap to PlayChangeAnim, whose zoom callback resets it.
        /// </summary>
        private bool _needChangeAnim = false;

        /// <summary>
        /// The level config is kept for its useType, which decides the per-level prop cost in
        /// itemData, showHintAnim and onRefreshBet.
        /// </summary>
        public EnterLvItemShowTool(UIElement_enterTaskBranchLevelItem model, GMapLevelConfig mapLevelConfig) : base(true, true)
        {
            _model = model;
            _mapLevelConfig = mapLevelConfig;
        }

        public override void itemData(ItemData item)
        {
            // The id is stored before base.itemData so it already holds the new id for any
            // override that call reaches.
            if (item != null)
            {
                itemID = item.id;
            }

            base.itemData(item);
            // Any running change animation is finished before the new item's state is drawn, so
            // its callbacks cannot overwrite the fresh visuals.
            ClearChangeAnim();
            if (item != null)
            {
                _model.setActive(true);
                var gameLevel = HGameC.player.hrole.getNormalLeveLevel();
                // An item whose unlock level equals the current level counts as locked until the
                // guide map records that level; e.g. limit 5 at level 5 with no guide entry gives
                // isUnlock false, while level 6 gives true.
                bool unlockByTutorial = GItemConfig.getG(item.id).limitGameLevel == gameLevel 
                                                   && !HGameC.tutorial.IsGuideMapHaveId(gameLevel);
                isUnlock = gameLevel >= itemConfig.limitGameLevel && !unlockByTutorial;
                SetRedPoint(item.id, isUnlock);
                ShowLockState(isUnlock);
                _model.Text_lv.setString("Lv" + itemConfig.limitGameLevel);
                // Free-trial case: the item unlocks on this level, the guide is at StageOne and no
                // activity is running (type <= 0); the count is hidden and the free tag shows
                // unless a timed buff already covers the item.
                if (GItemConfig.getG(item.id).limitGameLevel == gameLevel 
                    && HGameC.tutorial.GetGuideMapStage(gameLevel) ==
                    HTutorialManager.LevelComStage.StageOne
                    && HGameC.player.hrole.getCurActivityType() <= 0)
                {
                    _model.Node_num.setActive(false);
                    if (!hme.hrole.hasItemBuff(itemID))
                    {
                        _model.image_free.setActive(true);
                    }

                    _model.eff_add.setActive(false);
                    // The first time the slot is seen in this case, it is deselected and the
                    // unlock flag is written. Afterwards the saved selection is kept only when the
                    // item count is positive, the slot is unlocked and it was saved as selected.
                    if (HGameC.playerSave.getBool(ConstData.ITEM_UNLOCK_STATE + item.id))
                    {
                        bool isSelect = HGameC.playerSave.getBool(ConstData.ITEM_SELECT_STATE + item.id);
                        if (item.num > 0 && isUnlock && isSelect)
                        {
                            HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + item.id, true);
                            HGameC.playerSave.setBool(ConstData.ITEM_UNLOCK_STATE + item.id, true);
                            OnSelectClick(true);
                        }
                        else
                        {
                            HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + item.id, false);
                            OnSelectClick(false);
                        }
                    }
                    else
                    {
                        HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + item.id, false);
                        HGameC.playerSave.setBool(ConstData.ITEM_UNLOCK_STATE + item.id, true);
                        OnSelectClick(false);
                    }
                }
                else
                {
                    // Normal case: the saved selection survives only if the slot is unlocked and
                    // the bag covers this level's cost or a pre-prop was bought; e.g. cost 2, bag
                    // 1, nothing bought clears the saved flag.
                    bool isSelect =
                        HGameC.playerSave.getBool(ConstData.ITEM_SELECT_STATE + item.id);
                    int cost = hme.hrole.getPropCostNum(_mapLevelConfig.useType);
                    if ((item.num >= cost || hme.store.hasBuyPreProp(itemID)) && isUnlock)
                    {
                        OnSelectClick(isSelect);
                    }
                    else
                    {
                        HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + item.id, false);
                        OnSelectClick(false);
                    }
                    _model.image_free.setActive(false);
                }

                // Tutorial unlock: after 700 ms the guide stage is set to StageOne, the lock
                // shakes and the level label fades over 0.7 s. After 1400 ms more the lock is
                // removed, and touch is re-enabled either when the reward popup closes or at once
                // together with the add button.
                if (unlockByTutorial && HGameC.player.hrole.isLevelType(1))
                {
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        var levelGuideConfig = GTutorialLevelConfig.getG(gameLevel);
                        // Without a tutorial level config nothing is advanced or animated, so the
                        // slot stays visually locked.
                        if (levelGuideConfig == null)
                        {
                            Ctrl.debugLog("GTutorialLevelConfig id not have" + gameLevel);
                            return;
                        }

                        HGameC.player.hguide.setLevelComStage(levelGuideConfig.tutorId,
                            (int)HTutorialManager.LevelComStage.StageOne);
                        _model.Imgae_lock.image.transform.GetComponent<Animator>().Play("enterShake1");
                        _model.Text_lv.text.DOFade(0, 0.7f)
                            .onComplete = () =>
                        {
                            _model.Text_lv.gameObject.SetActive(false);
                        };
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            _model.Image_none.setActive(false);
                            _model.Imgae_lock.setActive(false);
                            // Items with an unlock reward open the reward popup; touch is then
                            // only re-enabled by its show-over callback.
                            if (GItemConfig.getG(item.id).unlockRewardNum > 0)
                            {
                                HGameUI.awesomeSkin.setShowOverCall(() =>
                                {
                                    GGameC.touch.SetBuildingAndUITouchEnable(true);
                                });
                                HGameUI.awesomeSkin.Open(true, EGetRewardInWhereType.getEnterLevelBlockReward,
                                    item.id);
                            }
                            else
                            {
                                GGameC.touch.SetBuildingAndUITouchEnable(true);
                                ShowAddBtn(true);
                                HGameUI.enterLevel.isInUnLock = false;
                            }
                        }, 1400);
                    }, 700);
                }
            }
            else
            {
                _model.setActive(false);
            }
        }

        private void ShowAddBtn(bool isActive)
        {
            _model.eff_add.setActive(isActive);
        }

        protected override void init()
        {
        }

        /// <summary>
        /// Draws a slot with no item: a deselected blank placeholder with no count, timer or add
        /// effect.
        /// </summary>
        protected override void empty()
        {
            _model.eff_add.setActive(false);
            OnSelectClick(false);
            _model.Image_time.setActive(false);
            _model.Image_item.setActive(false);
            _model.Image_none.setActive(true);
            _model.Node_num.setActive(false);
        }

        protected override void refreshNum(int num)
        {
            // 未解锁误算
            if (itemConfig.limitGameLevel == HGameC.player.hrole.getNormalLeveLevel())
            {
                if (HGameC.tutorial.GetGuideMapStage(itemConfig.limitGameLevel) ==
                    HTutorialManager.LevelComStage.Init || HGameC.tutorial.GetGuideMapStage(itemConfig.limitGameLevel) ==
                    HTutorialManager.LevelComStage.StageOne)
                {
                    num -= itemConfig.unlockRewardNum;
                }
            }

            if (num <= 0)
            {
                _model.Image_none.setActive(false);
                ShowAddBtn(true);
                _model.Image_select.setActive(false);
            }
            else
            {
                _model.eff_add.setActive(false);
                // Counts up to 999 show as digits, exactly 1000 shows "1k" and anything larger
                // shows "1k+".
                if (num <= 999)
                {
                    _model.Node_num_Text_num.setString(num + "");
                }
                else if (num == 1000)
                {
                    _model.Node_num_Text_num.setString("1k");
                }
                else
                {
                    _model.Node_num_Text_num.setString("1k+");
                }
            }

            // The count node stays visible for a timed buff or a winning-card buff even when the
            // count is zero. The branches below give the timed buff's timer priority over the
            // winning card's infinite marker, then the plain number.
            _model.Node_num.setActive(HGameC.player.hrole.hasItemBuff(itemID) || HGameC.player.winningCard.HasBuffByItemId(itemID) || num > 0);
            if (HGameC.player.hrole.hasItemBuff(itemID))
            {
                _model.Node_num_Text_num.setActive(false);
                _model.Node_num_Image_num.setActive(false);
                _model.Node_num_Image_infinite.setActive(false);
                _model.Image_time.setActive(true);
            }
            else if (HGameC.player.winningCard.HasBuffByItemId(itemID))
            {
                _model.Node_num_Text_num.setActive(false);
                _model.Node_num_Image_num.setActive(false);
                _model.Node_num_Image_infinite.setActive(true);
                _model.Image_time.setActive(false);
            }
            else
            {
                _model.Image_time.setActive(false);
                _model.Node_num_Text_num.setActive(true);
                _model.Node_num_Image_num.setActive(true);
                _model.Node_num_Image_infinite.setActive(false);
            }
        }

        protected override void refreshExplain(string name)
        {
        }

        protected override void refreshOverDate(bool isOverDate)
        {
        }

        /// <summary>
        /// Has no effect while a winning-card buff exists. When a timed buff ends, the count is
        /// rebuilt from the bag, and an empty slot with no bought pre-prop also loses its saved
        /// selection.
        /// </summary>
        protected override void refreshBuffDate(bool isBuffDate)
        {
            if(HGameC.player.winningCard.HasBuffByItemId(itemID))
                return;
            _model.Image_time.setActive(isBuffDate);
            if (!isBuffDate)
            {
                var num = hme.hbag.getBagNumByItemId(itemID);
                if (num <= 0 && !hme.store.hasBuyPreProp(itemID))
                {
                    _model.Image_none.setActive(false);
                    ShowAddBtn(true);
                    HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + itemID, false);
                    _model.Image_select.setActive(false);
                    _model.eff_Star.setActive(false);
                }
                else
                {
                    _model.eff_add.setActive(false);
                    if (num <= 999)
                    {
                        _model.Node_num_Text_num.setString(num + "");
                    }
                    else if (num == 1000)
                    {
                        _model.Node_num_Text_num.setString("1k");
                    }
                    else
                    {
                        _model.Node_num_Text_num.setString("1k+");
                    }
                }

                var gameLevel = HGameC.player.hrole.getNormalLeveLevel();
                // Same free-trial test as in itemData, so an expired buff in that case shows the
                // free tag instead of the count.
                if (GItemConfig.getG(_itemConfig.id).limitGameLevel == gameLevel &&
                    HGameC.tutorial.GetGuideMapStage(gameLevel) ==
                    HTutorialManager.LevelComStage.StageOne
                    && HGameC.player.hrole.getCurActivityType() <= 0)
                {
                    _model.Node_num.setActive(false);
                    _model.image_free.setActive(true);
                }
                else
                {
                    _model.Node_num.setActive(num > 0);
                }
                // Resets the slot to the non-buff look: number shown, timer and infinite marker
                // hidden, normal background restored.
                _model.Image_time.setActive(false);
                _model.Node_num_Text_num.setActive(true);
                _model.Node_num_Image_num.setActive(true);
                _model.Node_num_Image_infinite.setActive(false);
                _model.back_buff.setActive(false);
                _model.back.setActive(true);

                if (itemConfig != null)
                {
                    // Reloads the plain icon so any discount icon set while the buff was active is
                    // replaced.
                    _model.Image_item.load(itemConfig.icon);
                    _model.Image_none.load(itemConfig.icon);
                } 
            }
        }

        protected override void refreshBuffDateTime(long lastTime)
        {
            // Remaining buff time arrives as a long but is cast to int seconds before formatting.
            _model.Text_time.setString(TimeUtils.getTimeStringBySecond((int)lastTime, false, true));
        }

        protected override void refreshOverDateTime(long lastTime)
        {
            // Shows only the time of day (HH:mm:ss) of the expiry timestamp, without the date.
            _model.Text_time.setString(TimeUtil.ConvertLongToDateTime(lastTime).ToString("HH:mm:ss"));
        }

        /// <summary>
        /// With an active timed buff and no pending change animation, the discount config's icon
        /// and the buff background replace the given small icon. Without a discount config the
        /// given icon and normal background stay.
        /// </summary>
        protected override void refreshIcon(string smallIcon, string bigIcon)
        {
            _model.Image_none.setActive(false);
            _model.Image_item.setActive(true);
            _model.back_buff.setActive(false);
            _model.back.setActive(true);
            if (hme.hrole.hasItemBuff(itemID) && !_needChangeAnim)
            {
                GBuffDiscountConfigConfig buffDiscountConfigConfig = GBuffDiscountConfigConfig.getG(itemID);
                if (null != buffDiscountConfigConfig)
                {
                    smallIcon = buffDiscountConfigConfig.icon;
                    _model.back_buff.setActive(true);
                    _model.back.setActive(false);
                }
            }

            _model.Image_item.load(smallIcon);
        }

        /// <summary>
        /// While locked, the lock, placeholder and level label are shown and the add effect is
        /// forced off; unlocking hides the first three but does not turn the add effect back on.
        /// </summary>
        private void ShowLockState(bool isUnlock)
        {
            _model.Imgae_lock.setActive(!isUnlock);
            _model.Image_none.setActive(!isUnlock);
            _model.Text_lv.setActive(!isUnlock);
            if (!isUnlock)
            {
                _model.eff_add.setActive(false);
            }
        }

        /// <summary>
        /// Marks that the player has touched a preset prop, which stops showHintAnim from running
        /// again. In the free-trial case it registers the item as the single free prop with value
        /// 1, or clears the free props. It does not write the ITEM_SELECT_STATE key itself.
        /// </summary>
        public void onItemClick(bool isSelected)
        {
            HGameC.playerSave.setBool(ConstData.presetPropStatus, true);
            VibrationControl.play(VibrationType.light);
            var gameLevel = HGameC.player.hrole.getNormalLeveLevel();
            if (GItemConfig.getG(itemID).limitGameLevel == gameLevel 
                && HGameC.tutorial.GetGuideMapStage(gameLevel) ==
                HTutorialManager.LevelComStage.StageOne
                && HGameC.player.hrole.getCurActivityType() <= 0)
            {
                if (isSelected)
                {
                    DIntData model = new DIntData() {key = itemID, value = 1};
                    DIntData[] propData = new[] {model};
                    HGameC.player.hrole.SetFreeProp(propData);
                }
                else
                {
                    HGameC.player.hrole.clearFreeProp();
                }
            }

            OnSelectClick(isSelected);
        }

        /// <summary>
        /// Only draws the selection and never persists it. Any buff forces the highlight on once
        /// the player's level reaches the item's limit. Outside level type 1, a visible lock hides
        /// the highlight regardless.
        /// </summary>
        private void OnSelectClick(bool isSelected)
        {
            if ((HGameC.player.hrole.hasItemBuff(itemID) || HGameC.player.winningCard.HasBuffByItemId(itemID)) && HGameC.player.hrole.getNormalLeveLevel() >= itemConfig.limitGameLevel)
            {
                isSelected = true;
            }
            if (BaseSetting.needNewHand)
            {
                _model.Image_select.setActive(isSelected);
                _model.eff_Star.setActive(isSelected);
            }
            else
            {
                _model.Image_select.setActive(isSelected);
                _model.eff_Star.setActive(isSelected);
            }

            if (!HGameC.player.hrole.isLevelType(1) && _model.Imgae_lock.gameObject.activeSelf)
            {
                _model.Image_select.setActive(false);
                _model.eff_Star.setActive(false);
            }
        }

        private void SetRedPoint(int itemId, bool isUnlock)
        {
            _model.Image_red.setActive(false);
        }

        /// <summary>
        /// Does nothing once presetPropStatus is saved. If the highlight is showing, the slot
        /// animators are stopped and guide event 1090 is raised. Otherwise, when level failures
        /// reach GGlobal.curLevelFailedCount and the slot is unlocked, it auto-selects if the item
        /// can be afforded or is buffed, or else animates the add hint.
        /// </summary>
        private void showHintAnim(bool isSelected)
        {
            if (HGameC.playerSave.getBool(ConstData.presetPropStatus))
            {
                return;
            }

            if (_model.Image_select.gameObject.activeSelf)
            {
                _model.add.transform.GetComponent<Animator>().enabled = false;
                _model.transform.GetComponent<Animator>().enabled = false;
                GameC.guide.triggerEvent(1090);
            }
            else if (HGameC.playerSave.getStringNum(ConstData.LEVEL_FAIL_TIMES) >= GGlobal.curLevelFailedCount
                && isUnlock && isSelected)
            {
                if (hme.hrole.hasEnoughItem(itemID, _mapLevelConfig.useType) || HGameC.player.hrole.hasItemBuff(itemID))
                {
                    _model.transform.GetComponent<Animator>().enabled = true;
                    OnSelectClick(true);
                    HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + itemID, true);
                }
                else
                {
                    _model.add.transform.GetComponent<Animator>().enabled = true;
                    _model.transform.GetComponent<Animator>().enabled = true;
                }
            }
            else
            {
                _model.add.transform.GetComponent<Animator>().enabled = false;
                _model.transform.GetComponent<Animator>().enabled = false;
            }
        }

        /// <summary>
        /// Run when the bet changes and so the cost may change. A saved selection the bag cannot
        /// cover is cleared, but a bought pre-prop keeps it unless the bet was clicked; e.g. cost
        /// 3, bag 2, pre-prop bought: kept when isClickBet is false, cleared when true.
        /// </summary>
        public void onRefreshBet(bool isClickBet)
        {
            int cost = hme.hrole.getPropCostNum(_mapLevelConfig.useType);
            int num = hme.hbag.getBagNumByItemId(itemID);
            bool isSelect =
                HGameC.playerSave.getBool(ConstData.ITEM_SELECT_STATE + itemID);
            if (isSelect && num < cost && (isClickBet || !hme.store.hasBuyPreProp(itemID)))
            {
                HGameC.playerSave.setBool(ConstData.ITEM_SELECT_STATE + itemID, false);
                OnSelectClick(false);
            }
        }

        public UIElement_enterTaskBranchLevelItem GetModel()
        {
            return _model;
        }

        /// <summary>
        /// The highlight is set first, then OnSelectClick may still force it on for buffs or off
        /// behind a visible lock.
        /// </summary>
        public void SelectPresetProp(bool lockstate)
        {
            _model.Image_select.setActive(lockstate);
            _model.eff_Star.setActive(lockstate);
            OnSelectClick(lockstate);
        }

        /// <summary>
        /// Set to true before the icon refresh that follows gaining a buff, so refreshIcon defers
        /// the buff look to PlayChangeAnim.
        /// </summary>
        public void SetNeedChangeAnim(bool needChangeAnim)
        {
            _needChangeAnim = needChangeAnim;
        }

        /// <summary>
        /// Scales the slot up to 1.2 times its current scale over 0.5 s. It then swaps in the
        /// discount icon and fades the buff background, timer and time text in from alpha 0 while
        /// scaling back over 0.5 s. The normal background is hidden only when that sequence
        /// completes.
        /// </summary>
        public void PlayChangeAnim()
        {
            Vector3 normalScale = _model.transform.localScale;
            float zoomTime = 0.5f;
            float shrinkTime = 0.5f;
            _model.Image_time.setActive(false);
            _model.transform.DOScale(normalScale * 1.2f, zoomTime).onComplete = () =>
            {
                _needChangeAnim = false;
                GBuffDiscountConfigConfig buffDiscountConfigConfig = GBuffDiscountConfigConfig.getG(itemID);
                if (null != buffDiscountConfigConfig)
                {
                    _model.Image_item.load(buffDiscountConfigConfig.icon);
                }
                _model.back_buff.setActive(true);
                Color color = _model.back_buff.image.color;
                color.a = 0;
                _model.back_buff.image.color = color;
                _model.Image_time.setActive(true);
                _model.Image_time.setAlpha(0);
                Color textColor = _model.Text_time.text.color;
                textColor.a = 0;
                _model.Text_time.text.color = textColor;
                _changeAnimSequence = DOTween.Sequence();
                _changeAnimSequence.Append(_model.transform.DOScale(normalScale, shrinkTime));
                _changeAnimSequence.Insert(0, _model.transform.DOScale(normalScale, shrinkTime));
                _changeAnimSequence.Insert(0,_model.back_buff.image.DOFade(1, shrinkTime));
                _changeAnimSequence.Insert(0,_model.Image_time.image.DOFade(1, shrinkTime));
                _changeAnimSequence.Insert(0,_model.Text_time.text.DOFade(1, shrinkTime));
                _changeAnimSequence.onComplete = () =>
                {
                    _model.back.setActive(false);
                    _changeAnimSequence = null;
                };
               
            };
        }

        private void ClearChangeAnim()
        {
            // The transform's tweens and the sequence are completed when killed, so the icon swap,
            // the reset of _needChangeAnim and the final scale still apply when the slot is
            // refreshed mid-animation.
            _model.transform.DOKill(true);
            _changeAnimSequence?.Kill(true);
            _changeAnimSequence = null;
        }

        public override void dispose()
        {
            base.dispose();
            ClearChangeAnim();
        }
    }
}

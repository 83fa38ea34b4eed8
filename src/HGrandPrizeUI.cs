/*
 * Shows the grand prize and stage progress of the current adventure. onEnter hides the UI unless
 * an adventure with a grand reward config and current data is active, then fills the titles, the
 * coin amount of the layer reward and a progress bar, builds one list entry per phased show item
 * and scrolls toward the current stage. RefreshRewardList draws each entry from _dataList and
 * _currentLevel, and the grid clicks wired in init route to OnClickBox or OnClickItem, which
 * preview rewards from phasedRewardIDs. onEnter must set _currentLevel and _dataList before the
 * scroll redraws.
 */
using System.Linq;
using ShineEngine;
using Tripeaks.Framework.Utility;
using src.game.view.tool;
using UnityEngine;

/// <summary>
/// 探险大奖界面
/// </summary>
public class HGrandPrizeUI : HGameUIBase {
    public HPlayer hme = HGameC.player;

    private UIModel_grandPrizeUI _model;
    private int _currentLevel;
    /// <summary>
    /// Full bar width in pixels; the bar mask is sized as a fraction of it.
    /// </summary>
    private const float SliderLength = 670f;
    /// <summary>
    /// Scroll distance per stage entry, used to bring the current stage into view.
    /// </summary>
    private const float RewardWidth = 300f;
    private SList<ItemData> _dataList;

    protected override UIModel createModel() {
        return _model = new UIModel_grandPrizeUI();
    }

    protected override void init() {
        base.init();
        _model.Button_close.click = hide;
        _model.scroll_reward.setDataAction(RefreshRewardList);
        // Grid clicks pass a grid slot index, so each handler converts it to a data index before
        // looking up rewards.
        _model.scroll_reward.gridForEach(grid => {
            grid.Button_box.gridClick = (index) => {
                var dataIndex = _model.scroll_reward.getGridDataIndex(index);
                OnClickBox(dataIndex, grid.Button_box.gameObject);
            };
            grid.itemCommon2.prop.gridClick = (index) => {
                var dataIndex = _model.scroll_reward.getGridDataIndex(index);
                OnClickItem(dataIndex, grid.Button_box.gameObject);
            };
        });
    }

    protected override void dispose() {
        base.dispose();
    }

    protected override void onEnter() {
        base.onEnter();
        if (!Singleton<AdventureControl>.Instance.IsInAdventure) {
            hide();
            return;
        }

        var grandRewardConfig = GActivityGrandRewardConfig.getG(Singleton<AdventureControl>.Instance.CurrentAdventureId);
        if (grandRewardConfig == null) {
            hide();
            return;
        }

        var adventureFun = Singleton<AdventureControl>.Instance.CurrentData;
        if (adventureFun == null) {
            hide();
            return;
        }

        _model.Image_grand.load(grandRewardConfig.bgPath);
        _model.Image_slider_icon.load(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.phasedScoreIcon);
        _model.Text_title.setString(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.grandPrizeTitle);
        _model.Text_reward.setString(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.grandPrizeReward);

        // The layer reward's first item is expected to be coins and its amount is shown shortened;
        // otherwise only an error is logged and Text_gold keeps its previous text.
        var reward = hme.adventure.GetLayerReward(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig);
        if (reward > 0) {
            var rewardConfig = RewardConfig.get(reward);
            if (GItemConfig.getG(rewardConfig.items[0].key).isTargetCurrency(RoleCurrencyType.Coin)) {
                var value = NumberUtil.SimplifyNumberLength(rewardConfig.items[0].value);
                _model.Text_gold.setString(value);
            } else {
                Ctrl.errorLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + reward);
            }
        } else {
            Ctrl.errorLog("@策划，没有配置探险副本大奖, reward id " + reward);
        }

        // 显示进度
        var config = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig;
        // phasedNeedScores are cumulative thresholds; the icons and reward ids must match them one
        // to one, or the UI closes.
        var data = config.phasedNeedScores;
        if (data.Length != config.phasedIcons.Length || config.phasedIcons.Length != config.phasedRewardIDs.Length) {
            Ctrl.errorLog("阶段奖励数量不一致");
            hide();
            return;
        }

        // The current stage is one past the highest claimed reward index, or 0 when nothing is
        // claimed; claimed indices {0,1} give stage 2.
        _currentLevel = adventureFun.taskRewardIndexSet.isEmpty() ? 0 : adventureFun.taskRewardIndexSet.Max() + 1;
        if (_currentLevel >= data.Length) {
            _model.Text_slider.setString(GTextEnum.Text_finished);
            _model.Text_stage.setString(GTextEnum.Text_finished);
            _model.barMask.transform.sizeDelta = new Vector2(SliderLength, _model.barMask.transform.sizeDelta.y);
        } else {
            var leftHad = 0;
            // Score is the sum of clearScore over collected items that have positive ids and
            // configs.
            foreach (var itemId in adventureFun.collectionItemSet) {
                if (itemId > 0) {
                    var itemConfig = GAdventureItemConfig.getG(itemId);
                    if (itemConfig != null && itemConfig.clearScore > 0) {
                        leftHad += itemConfig.clearScore;
                    }
                }
            }

            // Progress is shown relative to the current stage: thresholds 100, 250, 500 at stage 1
            // with a score of 180 give 80/150 and a bar of 670*80/150 ≈ 357; the clamp keeps the
            // bar within 0 to 670, even when the score is below the previous threshold.
            var leftNeed = _currentLevel > 0 ? data[_currentLevel - 1] : 0;
            var rightNeed = data[_currentLevel];

            // 去掉左阶段的需求，滑条显示统一为一到多个的格式
            var left = leftHad - leftNeed;
            var right = rightNeed - leftNeed;
            _model.Text_slider.setString(string.Format("{0}/{1}", left, right));
            _model.Text_stage.setString(string.Format(GTextEnum.Adventure_stageNum, _currentLevel + 1, data.Length));
            _model.barMask.transform.sizeDelta = new Vector2(MathUtils.clamp(SliderLength * left / right, 0f, SliderLength), _model.barMask.transform.sizeDelta.y);
        }

        _dataList = new SList<ItemData>();
        // A non-positive show item id leaves a null entry, which is drawn as a box instead of an
        // item.
        foreach (int itemID in config.phasedShowItemIDs) {
            _dataList.add(itemID > 0 ? hme.hbag.createItem(itemID, 1) : null);
        }

        _model.scroll_reward.setDataList(_dataList);
        var maxDistance = _model.scroll_reward.scrollView.getScrollDistance();
        // Scrolls 300 per stage beyond the second, so stage 4 gives 600 and stages 0 to 2 give 0,
        // clamped to the list's scroll range.
        var distance = MathUtils.clamp((_currentLevel - 2) * RewardWidth, 0f, maxDistance);
        _model.scroll_reward.scrollView.setScrollPosion(distance);
    }

    protected override void onExit() {
        base.onExit();
    }

    // 刷新奖励列表
    private void RefreshRewardList(int itemIndex, int dataIndex) {
        // Entries before _currentLevel are masked and marked received, and the entry at it gets
        // the current effect. For an item entry with a single reward, the item's count is
        // overwritten by the reward's num and a click shows its explain text if present; several
        // rewards open a tip list instead.
        var element = _model.scroll_reward.getGrid(itemIndex);

        ItemData itemData = _dataList[dataIndex];
        element.Text_stage.setString(string.Format(GTextEnum.AdventureGrandPrizePhase, (dataIndex + 1)));
        element.Text_have.setActive(false);
        element.Effect_current.setActive(_currentLevel == dataIndex);
        element.Image_mask.setActive(_currentLevel > dataIndex);
        element.Image_receive.setActive(_currentLevel > dataIndex);
        if (itemData != null) {
            element.Text_name.setString(itemData.config.name);
            element.Text_name.setActive(false);
            element.Button_box.setActive(false);
            element.itemCommon2.setActive(true);
            var showTools = new ItemCommonShowTool(element.itemCommon2, CommonTextPosition.DOWN, true, true, false);
            var rewardId = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.phasedRewardIDs[dataIndex];
            var rewardList = RewardConfig.get(rewardId).getShowItems();
            if (rewardList.Count == 1) {
                var reward = rewardList[0];
                itemData.num = reward.num;
                showTools.itemData(itemData);
                var itemConfig = GItemConfig.getG(reward.id);
                element.itemCommon2.prop.click = () => { };
                if (itemConfig != null && !string.IsNullOrEmpty(itemConfig.explain)) {
                    element.itemCommon2.prop.click = () => { HGameC.tutorial.ShowItemInfo(itemConfig.explain); };
                }
            } else {
                showTools.itemData(itemData);
                element.itemCommon2.prop.click = () => { HGameUI.itemTips.showTips(this, rewardList, element.itemCommon2.gameObject, true); };
            }
        } else {
            // Null entries show the box button, whose click goes through OnClickBox.
            element.Text_name.setString(GTextEnum.AdventureGrandPrizeBox);
            element.Button_box.setActive(true);
            element.itemCommon2.setActive(false);
        }
    }

    // 奖励预览
    private void OnClickItem(int index, UnityEngine.GameObject obj) {
        // Mirrors the click handling of RefreshRewardList; an empty reward list does nothing.
        var rewardId = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.phasedRewardIDs[index];
        var rewardList = RewardConfig.get(rewardId).getShowItems();
        if (rewardList.Count == 1) {
            var config = GItemConfig.getG(rewardList[0].id);
            if (config != null && !string.IsNullOrEmpty(config.explain)) {
                HGameC.tutorial.ShowItemInfo(config.explain);
            }
        } else if (rewardList.Count > 1) {
            HGameUI.itemTips.showTips(this, rewardList, obj, true);
        }
    }

    // 挑战场景大奖
    private void OnClickBox(int index, UnityEngine.GameObject obj) {
        // Returns without effect on a negative index, no active adventure, an index past
        // phasedRewardIDs or a non-positive reward id.
        if (index < 0) {
            return;
        }

        if (!Singleton<AdventureControl>.Instance.IsInAdventure) {
            return;
        }

        var rewards = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.phasedRewardIDs;
        if (index >= rewards.Length) {
            return;
        }

        var reward = rewards[index];
        if (reward <= 0) {
            return;
        }

        HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(), obj, true);
    }
}

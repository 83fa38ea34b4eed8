/*
 * Runs the decoration shop panel. On entry it loads the type configs as tabs, ranks every item
 * config by how much of it the player owns and has placed, selects the first tab and fills a
 * scroll list for that tab. The sort toggle and dropdown filter only non-main tabs. Main tabs list
 * items by skinType and may put a one-key row at the front to buy or place the whole set.
 * GetItemConfigsByType rebuilds the shared tempConfigs list, which SetData, OnItemClick and
 * CheckOneKeyState then read by row index, so a refresh must come before rows bind. An optional
 * show argument names an item to scroll to and outline.
 */
using System;
using System.Linq;
using DG.Tweening;
using EngineCore;
using Shine;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Screen = UnityEngine.Screen;
using Random = UnityEngine.Random;

public class HDecorateShopUI : HGameUIBase
{
	private UIModel_decorateShopUI _model;
	public HPlayer hme = HGameC.player;
	/// <summary>
	/// Cooldown gate for the one-key buy button: OnSkinBuyClick ignores clicks until isOver() and
	/// restarts it on each accepted click.
	/// </summary>
	private TimePassData btnPassData = TimePassData.createForOver(1000);

	/// <summary>
	/// Per-item player data keyed by item id, read for totalNum and useNum by the sort keys, the
	/// row binding and the click handlers.
	/// </summary>
	private IntObjectMap<DecorateItemInfoData> itemDataMap;
	private SList<GDecorateTypeConfig> tabConfigs = new SList<GDecorateTypeConfig>();
	private bool isEnter;
	private int curTabIndex = -1;
	/// <summary>
	/// Set by GetSkinProsperity while the one-key row binds, then passed to the buy panel by
	/// OnSkinBuyClick.
	/// </summary>
	private int rewardVal;

	private SList<GDecorateItemConfig> allItemConfigs = new SList<GDecorateItemConfig>();
	/// <summary>
	/// One list instance is cleared and refilled on every refresh, so sortConfigs and the scroll
	/// list's data both point at it.
	/// </summary>
	private SList<GDecorateItemConfig> tempConfigs = new SList<GDecorateItemConfig>();
	private GDecorateTypeConfig curTypeConfig;
	private GDecorateTypeConfig curThemeTypeConfig;
	private ToggleGroup toggleGroup;

	private GameObject moreTabView;
	private int moreIndex;

	/// <summary>
	/// Holds the selected tab's id when that tab is a main type, else 0; 0 switches filtering to
	/// decorateType plus the sort controls.
	/// </summary>
	private int curMainType;
	private SList<GDecorateItemConfig> sortConfigs;
	private DecorateShopSortType _toggleType = DecorateShopSortType.None;
	private DecorateShopSortType _dropdownType;

	protected override UIModel createModel() {
		return _model = new UIModel_decorateShopUI();
	}

	protected override void registLogics() {
		base.registLogics();
	}

	protected override void init() {
		base.init();

		_model.button_close.click = Close;
		_model.sScroll.setDataActionWithIndex(SetData);
		InitSortEx();
		InitTabList();
	}

	protected override void onEnter() {
		base.onEnter();
		// Clear nulls curTypeConfig first, so the change events fired by ResetSortEx inside
		// InitItems reach RefreshSortEx and stop there.
		Clear();
		_model.tabRoot.setDataList(tabConfigs);
		_model.tabRoot.scrollView.resetToInitPos();
		isEnter = false;
		// Items must be loaded before the first tab is selected, because OnTabClick filters
		// allItemConfigs against itemDataMap.
		InitItems();
		curTabIndex = -1;
		var tabItem = _model.tabRoot.getGrid(0);
		tabItem.Toggle.isOn = true;
		OnTabClick(0, tabItem);
		isEnter = true;
		_model.sScroll.scrollView.lockScroll = HGameC.tutorial.isTutorial();
		// Runs after the default tab selection so a requested item can switch to its own tab.
		CheckShowArgs();
	}

	private void InitTabList() {
		_model.tabRoot.setDataActionWithIndex(SetTabData);

		_model.tabRoot.gridForEach((grid) => {
			grid.Toggle.gridClick = ((k) => {
				grid.Toggle.isOn = true;
			});
		});
		toggleGroup = _model.tabRoot.gameObject.GetOrAddComponent<ToggleGroup>();
		var list = GDecorateTypeConfig.getGDic().ToList();

		tabConfigs.clear();
		tabConfigs.addAll(list);

		// Walks backwards so removing an entry does not shift the indices still to be visited.
		for (var i = tabConfigs.Count - 1; i >= 0; i--) {
			if (tabConfigs[i] == null) {
				tabConfigs.remove(i);
			}
		}

		tabConfigs.sort((x, y) => x.sortId.CompareTo(y.sortId));

		// Locks tab scrolling when all tabs fit on screen, e.g. 5 tabs of width 200 give 1000,
		// under a 1080 wide screen, so it locks.
		var full = tabConfigs.Count * _model.tabRoot.scrollView.getGridWidth() < Screen.width;

		_model.tabRoot.scrollView.lockScroll = full;
	}

	private void SetTabData(UIElement_decorateTabItem element, int index) {
		var config = tabConfigs[index];
		element.ScrollView.setActive(false);
		element.Image_arrow.setActive(false);
		element.text_more.setActive(false);
		element.name = config.id.ToString();
		element.image_icon.setActive(true);
		element.image_icon.load(config.icon);
		element.Image_select.load(config.icon);

		var isSelected = curTypeConfig != null && curTypeConfig.id == config.id;
		element.selected.setActive(isSelected);
		element.Toggle.toggle.group = toggleGroup;
		// Grids are reused, so old listeners are removed first; otherwise a stale closure would
		// fire OnTabClick with a previous index.
		element.Toggle.onValueChanged.RemoveAllListeners();
		element.Toggle.onValueChanged.AddListener((v) => {
			OnTabClick(index, element, v);
		});

		var hasRed = Singleton<DecorateControl>.Instance.HasRedPoint(config.id);
		element.Image_red.setActive(hasRed);
		element.Image_red_select.setActive(hasRed);
	}

	private void OnTabClick(int index, UIElement_decorateTabItem element, bool isSelected = true) {
		element.selected.setActive(isSelected);

		// The toggle group also reports the tab being switched off; that call only hides its
		// highlight.
		if (!isSelected) {
			return;
		}

		curTabIndex = index;

		var config = tabConfigs[index];
		curTypeConfig = config;
		curMainType = config.isMainType ? config.id : 0;
		RefreshItemListByType(config.id);
		// Sort controls appear only for non-main tabs, matching GetItemConfigsByType, which
		// applies them only when curMainType is 0.
		_model.sortRoot.setActive(curMainType == 0);
	}

	private void InitItems() {
		itemDataMap = hme.decorate.getHPartData().dcItems;

		// false sorts before true, so items placed up to buyLimit go last. Next come items owned
		// to the limit with spares, then any item with spares, then by sellType, higher quality
		// and id.
		var list = GDecorateItemConfig.getGDic().getValueList()
			.OrderBy(config => SortByUsed(config))
			.ThenByDescending(config => SortByUsed1(config)).
			ThenByDescending(config => SortByUsed2(config))
			.ThenBy(m => m.sellType)
			.ThenByDescending(m => m.qualityId)
			.ThenBy(m => m.id).ToList();

		allItemConfigs.clear();
		allItemConfigs.addAll(list);
		// tempConfigs was cleared by Clear in onEnter, so this fills it from empty.
		tempConfigs.addAll(allItemConfigs);
		ResetSortEx();
	}

	private bool SortByUsed(GDecorateItemConfig config) {
		return itemDataMap.contains(config.id) && itemDataMap[config.id].useNum >= config.buyLimit;
	}

	private bool SortByUsed1(GDecorateItemConfig config) {
		if (itemDataMap.contains(config.id)) {
			var data = itemDataMap[config.id];
			return data.useNum < config.buyLimit && data.totalNum >= config.buyLimit;
		}

		return false;
	}

	private bool SortByUsed2(GDecorateItemConfig config) {
		if (itemDataMap.contains(config.id)) {
			var data = itemDataMap[config.id];
			return data.useNum < data.totalNum;
		}

		return false;
	}

	private void RefreshItemListByType(int mainType) {
		var list = GetItemConfigsByType(mainType);
		sortConfigs = list;
		SetOneKeyFakeData(list);
		_model.sScroll.resetToInitPos();
		_model.sScroll.setDataList(list);
	}

	private void SetData(UIElement_decorateItem element, int index) {
		// The scroll may bind more rows than the current list holds; extra rows are left
		// untouched.
		if (index >= tempConfigs.Count) {
			return;
		}

		var config = tempConfigs[index];

		element.Effect_outline.setActive(config.id == _moveDecId);

		// id -1 marks the one-key row inserted by SetOneKeyFakeData.
		var oneKey = config == null || config.id == -1;

		element.oneKeyBuy.setActive(oneKey);
		element.root.setActive(!oneKey);

		element.tagRoot.setActive(false);
		element.Image_red.setActive(false);

		if (oneKey) {
			var hasBuySkins = Singleton<DecorateControl>.Instance.checkInBuySkins(curMainType);
			// Also stores rewardVal, so this row must bind before its buy button can pass the
			// right value.
			var num = GetSkinProsperity();

			// With nothing left to gain, the row offers placing the set instead of buying it.
			if (num == 0) {
				hasBuySkins = true;
			}

			element.onekey_buy.setActive(!hasBuySkins);
			element.onekey_put.setActive(hasBuySkins);

			// 显示一键全取
			if (hasBuySkins) {
				element.button_main.click = (OnPutSkinClick);
				element.text_put.setString(GTextEnum.Decorate_skin_put);
				return;
			}

			element.texxt_onekey_acq_label.setString(GTextEnum.Decorate_acquire);
			element.text_onekey_acq.setString(num.ToString());
			element.text_buy.setString(GTextEnum.Decorate_skin_buy);
			element.button_main.click = (OnSkinBuyClick);
			return;
		}

		// 非一键全取
		var data = itemDataMap[config.id];

		var qualityCfg = GDecorateQualityConfig.getG(config.qualityId);

		if (qualityCfg != null) {
			element.Image_item_quality.load(qualityCfg.icon);
			element.Image_bg_quality.load(qualityCfg.bgIcon);
			element.Image_buy_quality.load(qualityCfg.btnIcon);
		} else {
			Ctrl.warnLog("diy物件未找到品质配置 id：" + config.qualityId);
		}

		element.Image_item.load(config.icon);

		// 标签
		ShowTag(element, data, config);

		element.text_cost.setString(config.cost.value.ToString());
		var c = GCurrencyConfig.getG(config.cost.key);

		if (c != null) {
			element.image_cost.load(c.icon);
		}

		// Remaining purchases, e.g. buyLimit 5 and totalNum 2 give "limit:3"; at 0 or below the
		// limit badge is hidden.
		var remain = 0;
		if (data != null) {
			remain = config.buyLimit - data.totalNum;
		} else {
			remain = config.buyLimit;
		}

		element.limitRoot.setActive(remain > 0);
		element.text_limit.setString("limit:" + remain);
		
		// 当前使用情况
		var useNum = data != null ? data.useNum : 0;
		var totalNum = data != null ? data.totalNum : 0;
		element.text_use.setString("used " + useNum + "/" + totalNum);
		// Hidden when every owned copy is placed, including 0/0 for items never bought.
		element.text_use.setActive(useNum != totalNum);

		element.text_acq_label.setString(GTextEnum.Decorate_acquire);
		element.text_acq.setString(config.prosperity.ToString());

		// 活动获取
		if (config.sellType == 1) {
			element.item_Acq.setActive(false);
			element.text_cost.setActive(false);
			element.image_cost.setActive(false);
			element.text_activity.setActive(true);
			element.text_activity.setString(GTextEnum.Wardrobe_buyShow_getByActivity);
		} else {
			element.text_activity.setActive(false);
			element.item_Acq.setActive(true);
			element.text_cost.setActive(true);
			element.image_cost.setActive(true);
		}

		// 已拥有
		if (data != null && data.totalNum > data.useNum && config.buyLimit > data.totalNum) {
			element.text_cost.setActive(false);
			element.image_cost.setActive(false);
			element.text_activity.setActive(false);
		}

		// 限购
		var hasLimit = data != null && data.totalNum >= config.buyLimit ||
		               (data != null && data.totalNum > data.useNum);

		element.text_used_label.setActive(hasLimit);
		element.buy.setActive(!hasLimit);
		element.Image_buy_quality.setActive(!hasLimit);

		// 购买限制
		if (hasLimit) {
			element.limitRoot.setActive(false);
			element.text_used.setString(data?.useNum + "/" + Mathf.Min(data != null ? data.totalNum : 0, config.buyLimit));

			// Once every allowed copy is placed, clicking only clears the red point and shows the
			// max tip.
			if (data?.useNum == config.buyLimit) {
				element.button_main.click = () => {
					Singleton<DecorateControl>.Instance.RemoveRedPoint(config.id);
					HGameUI.getTips().showText(GTextEnum.Decorate_max);
				};
			} else {
				element.button_main.click = () => { OnItemClick(index, element); };
			}
		} else {
			element.button_main.click = () => { OnItemClick(index, element); };
		}

		SetRedPoint(element, config);
	}

	private void SetRedPoint(UIElement_decorateItem element, GDecorateItemConfig config) {
		element.Image_red.setActive(Singleton<DecorateControl>.Instance.HasRedPoint(config.id, false));
	}

	SList<GDecorateItemConfig> GetItemConfigsByType(int subType) {
		tempConfigs.clear();

		// -1 selects every item with no filtering.
		if (subType == -1) {
			tempConfigs.addAll(allItemConfigs);
			return tempConfigs;
		}

		foreach (var config in allItemConfigs) {
			if (curMainType == 0) {
				if (config.decorateType == subType)
				{
					if (SelectByHas(config) && SelectByType(config)) {
						tempConfigs.add(config);
					}
				}
			} else if (config.skinType == curMainType) {
				tempConfigs.add(config);
			}
		}

		return tempConfigs;
	}

	private void OnItemClick(int index, UIElement_decorateItem element) {
		if (tempConfigs == null) {
			return;
		}

		var config = tempConfigs[index];
		Singleton<DecorateControl>.Instance.RemoveRedPoint(config.id);
		// Rebinds the tabs so their red points reflect the item red point just removed.
		_model.tabRoot.setDataList(tabConfigs);
		var data = itemDataMap[config.id];

		if (data != null && data.useNum >= config.buyLimit) {
			HGameUI.getTips().showText(GTextEnum.Decorate_max);
			return;
		}

		// 活动购买
		if (config.sellType == 1 && (data == null || config.buyLimit > data.totalNum && data.useNum >= data.totalNum)) {
			OnItemClick(config.itemId);
			return;
		}

		// A true return closes the shop. The callback blocks touch while the view moves to the new
		// item, then opens the placement panel and restores touch.
		if (Singleton<DecorateControl>.Instance.createDecerateItem(config.id, callback: m => {
			    GUIControl.setTouchEnabled(false);
			    Singleton<DecorateControl>.Instance.MoveToItem(m, () => {
				    HGameUI.decoratePut.show(true);
				    GUIControl.setTouchEnabled(true);
			    });
		    })) {
			Close();
		}
	}

	private void OnItemClick(int id) {
		var item = GItemConfig.getG(id);

		if (item != null && !string.IsNullOrEmpty(item.explain)) {
			HGameC.tutorial.ShowItemInfo(item.explain);
		}
	}

	private void ShowTag(UIElement_decorateItem element, DecorateItemInfoData data, GDecorateItemConfig config) {
		element.tagRoot.setActive(false);

		var tagType = 0;

		// Only one tag is shown, by priority: NPC, then click animation, then effect.
		if (config.npcId != 0) {
			tagType = 1;
		} else if (!string.IsNullOrEmpty(config.clickAniName)) {
			tagType = 2;
		} else if (config.hasEffect) {
			tagType = 3;
		}

		if (tagType == 0) {
			return;
		}

		var tagConfig = GDecorateTagConfig.getG(tagType);

		if (string.IsNullOrEmpty(tagConfig.icon) && string.IsNullOrEmpty(tagConfig.bgIcon)) {
			return;
		}

		element.tagRoot.setActive(true);

		if (string.IsNullOrEmpty(tagConfig.icon)) {
			element.Image_tag.setActive(false);
		} else {
			element.Image_tag.setActive(true);
			element.Image_tag.load(tagConfig.icon);
		}

		if (string.IsNullOrEmpty(tagConfig.bgIcon)) {
			element.Image_tag_bg.setActive(false);
		} else {
			element.Image_tag_bg.setActive(true);
			element.Image_tag_bg.load(tagConfig.bgIcon);
		}
	}

	private void SetOneKeyFakeData(SList<GDecorateItemConfig> configs) {
		if (!CheckOneKeyState()) {
			return;
		}

		var config = new GDecorateItemConfig() {
			id = -1
		};

		// Inserting into the shared list shifts every real item's row index by one, and later
		// lookups include this row.
		configs.insert(0, config);
	}

	private bool CheckOneKeyState() {
		// Assumes curTypeConfig is set, which OnTabClick guarantees before any refresh.
		if (!curTypeConfig.isMainType || !curTypeConfig.isOneKey) {
			return false;
		}

		// 这个分类的物件都是活动限购
		var allActivity = true;

		foreach (var config in tempConfigs) {
			if (config.sellType != 1) {
				allActivity = false;
				break;
			}
		}

		if (allActivity) {
			return false;
		}

		// The one-key row appears if any shop-sold item of this tab is still below its buyLimit.
		foreach (var config in tempConfigs) {
			if (config.sellType != 1) {
				if (!itemDataMap.contains(config.id)) {
					return true;
				}

				if (itemDataMap[config.id].totalNum < config.buyLimit) {
					return true;
				}
			}
		}

		// CheckSkinBuyState shows the not-enough-money tip when it fails, so this fallback can
		// show that tip while the list refreshes.
		if (CheckSkinBuyState()) {
			return true;
		}

		return false;
	}

	private void OnSkinBuyClick() {
		// Guards run in order: main type, online check, cooldown, then affordability of the whole
		// set.
		if (curMainType <= 0)
			return;
		if (!HGameC.player.hsystem.checkOnline(true))
			return;
		if (!btnPassData.isOver())
			return;
		btnPassData.reStart();

		if (!CheckSkinBuyState())
			return;

		HGameUI.decorateBuy.Open(false, new[] { (object)curMainType, rewardVal });
	}

	private void OnPutSkinClick() {
		Close();
		Singleton<DecorateControl>.Instance.putAllOnGrid(curMainType);
	}

	private bool CheckSkinBuyState() {
		var list = GDecorateItemConfig.getGDic().getValueList();
		var partIdMap = new IntIntMap();
		var costMap = new IntIntMap();

		// Totals cost per currency for the remaining buyCount of each shop-sold item of the
		// current skin. For example, an unowned item costing 10 with buyCount 2 adds 20 to that
		// currency.
		foreach (var config in list) {
			var data = itemDataMap.get(config.id);

			if (config.skinType != curMainType || config.sellType != 0) {
				continue;
			}

			if (data == null) {
				partIdMap.put(config.id, config.buyCount);
				var value = config.cost.value * config.buyCount;
				costMap.addValue(config.cost.key, value);
			} else {
				var buyCount = Mathf.Min(config.buyCount, config.buyCount - data.totalNum);

				if (buyCount > 0) {
					partIdMap.put(config.id, buyCount);
					var value = config.cost.value * buyCount;
					costMap.addValue(config.cost.key, value);
				}
			}
		}

		IntLongMap lackInfo = new IntLongMap();

		// Records the shortfall for every currency the player cannot cover; any entry fails the
		// check.
		costMap.forEach((k, v) => {
			if (!hme.hrole.hasCurrency(k, v)) {
				var hasmoney = hme.hrole.getCurrency(k);
				lackInfo.put(k, v - hasmoney);
			}
		});

		if (lackInfo.length() > 0) {
			HGameUI.getTips().showText(GTextEnum.Decorate_not_enough_money);
			return false;
		}

		return true;
	}

	public bool CheckItemBuyState(int itemId) {
		var config = GDecorateItemConfig.getG(itemId);
		return hme.hrole.hasCurrency(config.cost.key, config.cost.value);
	}

	private void Close() {
		Clear();
		hide();
	}

	private void Clear() {
		tempConfigs.clear();
		curTabIndex = -1;
		curTypeConfig = null;
	}

	protected override void onRefreshLanguage() {
		_model.text_title.setString(GTextEnum.Decorate_edit);
		_model.Text_has.setString(GTextEnum.Decorate_has);
		_model.Dropdown.dropdown.captionText.text = GTextEnum.Decorate_show_all;
		// Re-adds the localized dropdown options and turns the owned toggle off.
		InitSortEx();
	}

	private int GetSkinProsperity() {
		// Adds up prosperity times the remaining buyCount of shop-sold items of the current skin.
		// For example, prosperity 5, buyCount 3 and totalNum 1 add 10.
		rewardVal = 0;
		foreach (var config in allItemConfigs) {
			var data = itemDataMap.get(config.id);

			if (config.skinType != curMainType || config.sellType != 0) {
				continue;
			}

			// Configs whose buyCount exceeds buyLimit are logged and left out of the sum.
			if (config.buyCount > config.buyLimit) {
				Ctrl.errorLog("diy摆件,表配置错误 buyLimit>=buyCount", config.id);
				continue;
			}

			if (data == null) {
				rewardVal += config.prosperity * config.buyCount;
			} else {
				if (data.totalNum < config.buyCount) {
					var buyCount = Mathf.Min(config.buyCount, config.buyCount - data.totalNum);
					if (buyCount > 0) {
						rewardVal += config.prosperity * buyCount;
					}
				}
			}
		}

		return rewardVal;
	}

	private void InitSortEx() {
		// Runs from both init and onRefreshLanguage, so listeners are cleared first to avoid
		// double refreshes.
		_model.Toggle.onValueChanged.RemoveAllListeners();
		_model.Toggle.onValueChanged.AddListener(OnToggleSelect);
		_model.Toggle.isOn = false;
		var options = _model.Dropdown.options;
		options.Clear();
		// The option order must match the enum values OnDropdownSelect casts the index to.
		options.Add(new Dropdown.OptionData(GTextEnum.Decorate_show_all));
		options.Add(new Dropdown.OptionData(GTextEnum.Decorate_only_buy));
		options.Add(new Dropdown.OptionData(GTextEnum.Decorate_only_activity));
		_model.Dropdown.dropdown.onValueChanged.RemoveAllListeners();
		_model.Dropdown.dropdown.onValueChanged.AddListener(OnDropdownSelect);
	}

	private void OnToggleSelect(bool select) {
		_toggleType = select ? DecorateShopSortType.Has : DecorateShopSortType.None;
		RefreshSortEx();
	}

	private void OnDropdownSelect(int index) {
		_model.Dropdown.dropdown.itemText.text = _model.Dropdown.options[index].text;
		_dropdownType = (DecorateShopSortType)index;
		RefreshSortEx();
	}

	private void RefreshSortEx() {
		if (curTypeConfig == null) {
			return;
		}

		RefreshItemListByType(curTypeConfig.id);
	}

	private void ResetSortEx() {
		_model.Toggle.isOn = false;
		_model.Dropdown.dropdown.value = 0;
		_toggleType = DecorateShopSortType.None;
		_dropdownType = DecorateShopSortType.All;
	}

	private bool SelectByHas(GDecorateItemConfig config) {
		// With the toggle on, only items holding an unplaced copy pass.
		if (_toggleType == DecorateShopSortType.Has) {
			if (itemDataMap.contains(config.id)) {
				var data = itemDataMap[config.id];

				if (data.useNum < data.totalNum) {
					return true;
				}
			}

			return false;
		}

		return true;
	}

	private bool SelectByType(GDecorateItemConfig config) {
		var select = false;

		// Any other dropdown value selects nothing.
		switch (_dropdownType) {
			case DecorateShopSortType.All:
				select = true;
				break;
			case DecorateShopSortType.OnlyBuy:
				if (config.sellType == 0) {
					select = true;
				}

				break;
			case DecorateShopSortType.OnlyActivity:
				if (config.sellType == 1) {
					select = true;
				}

				break;
		}

		return select;
	}

	protected override void onExit() {
		base.onExit();
	}

	protected override void preHide() {
		base.preHide();
		needCloseAim = true;
	}

	protected override void dispose() {
		base.dispose();
		tabConfigs.clear();
	}

	private int _moveDecId;

	private void CheckShowArgs() {
		_moveDecId = 0;
		// The first show argument is an item id; 0 means no item is requested.
		if (_showArgs != null && _showArgs.Length > 0) {
			_moveDecId = (int)_showArgs[0];
		}

		if (_moveDecId == 0) {
			return;
		}

		//tab
		var config = GDecorateItemConfig.getG(_moveDecId);

		int tabIndex = 0;
		// Uses the tab whose id equals the item's skinType, falling back to tab 0.
		for (var i = 0; i < tabConfigs.length(); i++) {
			if (tabConfigs[i].id == config.skinType) {
				tabIndex = i;
				break;
			}
		}

		var element = _model.tabRoot.getGrid(tabIndex);
		element.Toggle.isOn = true;
		OnTabClick(tabIndex, element);

		//list
		if (sortConfigs == null || sortConfigs.length() == 0) {
			return;
		}

		var itemIndex = 0;
		// Scans sortConfigs, which may start with the one-key row, so the index matches the scroll
		// rows.
		for (var i = 0; i < sortConfigs.length(); i++) {
			var c = sortConfigs[i];
			if (c.id == _moveDecId) {
				itemIndex = i;
				break;
			}
		}

		try {
			//处理掉选中分类有其他物件摆放后 滑动位置偏移问题
			var cellNum = (_model.sScroll.gridSize - 2) / 2;
			if (itemIndex < cellNum) {
				ShowOutLine();
			} else {
				if (itemIndex + cellNum >= sortConfigs.length()) {
					itemIndex = sortConfigs.length() - cellNum;
				}

				itemIndex -= cellNum;
				_model.sScroll.MoveTo(itemIndex, 0.5f).OnComplete(ShowOutLine);
			}
		} catch (Exception e) {
			Ctrl.localLogError(e);
			ShowOutLine();
		}
	}

	private void ShowOutLine() {
		// Scans the currently bound grids and outlines the first one holding the requested item.
		for (int i = 0; i < _model.sScroll.gridSize; i++) {
			var data = (GDecorateItemConfig)_model.sScroll.getGridData(i);

			if (data.id == _moveDecId) {
				var item = _model.sScroll.getGrid(i);
				item.Effect_outline.setActive(true);
				break;
			}
		}
	}
}

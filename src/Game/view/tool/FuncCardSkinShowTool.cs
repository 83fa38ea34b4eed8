/*
 * Drives a two-tab skin list: the front tab shows skins of type 3 and the back tab skins of type
 * 4, and the player can equip owned or free skins or buy locked ones with one of two currencies.
 * Any tab selection, from a toggle event or from showTab, ends in OnTabClick. OnTabClick rebuilds
 * the owned-id list, sorts that type's configs with CardSort and hands them to the scroll view.
 * The scroll view then calls the tab's data action for each visible grid, and setScrollElementData
 * fills that grid and starts a one-second countdown for timed skins. initData must run before tabs
 * are shown so clicks and toggle events reach this class; Hide stops every countdown.
 */
using System;
using System.Collections.Generic;
using Game;
using PeltaLor.utils;
using Shine;
using ShineEngine;
using src.game.model.sprite.player;
using src.game.model.table.config;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace src.game.view.tool
{
	public class FuncCardSkinShowTool
	{
		/// <summary>
		/// Player whose role data supplies owned skins, selected skins and currency balances.
		/// </summary>
		public HPlayer hme = HGameC.player;

		private UIElement_func_cardItem _model;

		/// <summary>
		/// Ids of the skins owned for the tab last loaded. Each OnTabClick rebuilds it, and
		/// CardSort, OnEquipClick and setScrollElementData read it.
		/// </summary>
		private List<int> _ownedList;

		private bool isFront;

		private bool firstOpenTab;

		/// <summary>
		/// Sorted configs for type 3; the scroll view reaches them by data index through
		/// SetFrontDataAction.
		/// </summary>
		private SList<GRoleSkinConfig> frontDataList;

		private SList<GRoleSkinConfig> backDataList;

		private Action<bool> changeTabAction;

		private string PATH_LEVEL = "uiTexture/TempUI/skin_ui_icon_lv.png";

		private string PATH_LIKE = "uiTexture/TempUI/friends_ui_icon_charm.png";

		private string hotPath = "uiTexture/common//config/common_ui_bg_hot.png";

		private string newPath = "uiTexture/common/common_ui_bg_new.png";

		/// <summary>
		/// Scale given to the selected tab's toggle; the other toggle goes back to Vector3.one.
		/// </summary>
		private Vector3 tabBigScale = new Vector3(1.1f, 1.15f);

		/// <summary>
		/// Tab last loaded by a toggle event: 1 front, 0 back, -1 none. A repeated on-event for the
		/// same tab is ignored, and preHide and onClose reset it so the next open reloads.
		/// </summary>
		private int lastClick = -1;

		/// <summary>
		/// Maps a grid index, not a data index, to its countdown interval id, so a reused grid can
		/// stop the previous skin's timer before it shows a new one.
		/// </summary>
		private Dictionary<int, int> timeIDList = new Dictionary<int, int>();

		public FuncCardSkinShowTool(UIElement_func_cardItem model)
		{
			this._model = model;
		}

		public void setChangeTabFunc(Action<bool> func)
		{
			this.changeTabAction = func;
		}

		public void initData()
		{
			// Each grid passes its own index to OnEquipClick when its button is clicked.
			this._model.Scroll_card.gridForEach(delegate(UIElement_userItemCard1 grid)
			{
				grid.Button.gridClick = new Action<int>(this.OnEquipClick);
			}, -1, false);
			// With both toggles off at the start, the first isOn = true in showTab changes state
			// and raises onValueChanged.
			this._model.label_up.transform.GetComponent<ToggleGroup>().SetAllTogglesOff(true);
			this._model.label_up_Fronts.onValueChanged.AddListener(new UnityAction<bool>(this.OnTabFrontClick));
			this._model.label_up_Backs.onValueChanged.AddListener(new UnityAction<bool>(this.OnTabBackClick));
		}

		public void showTab(bool isFront)
		{
			this.firstOpenTab = true;
			// Setting isOn to the value it already has raises no Unity event, so an already
			// selected tab is reloaded by calling OnTabClick directly.
			if (isFront)
			{
				if (this._model.label_up_Fronts.isOn)
				{
					this.OnTabClick(true);
				}
				else
				{
					this._model.label_up_Fronts.isOn = isFront;
				}
			}
			else if (this._model.label_up_Backs.isOn)
			{
				this.OnTabClick(false);
			}
			else
			{
				this._model.label_up_Backs.isOn = !isFront;
			}
			this._model.label_up_Fronts.transform.localScale = (isFront ? this.tabBigScale : Vector3.one);
			this._model.label_up_Backs.transform.localScale = (isFront ? Vector3.one : this.tabBigScale);
		}

		public void refreshLanguage()
		{
			this._model.label_up_Fronts.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Text_front;
			this._model.label_up_Fronts.transform.Find("yellow/Text").GetComponent<Text>().text = GTextEnum.Text_front;
			this._model.label_up_Backs.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Text_back;
			this._model.label_up_Backs.transform.Find("yellow/Text").GetComponent<Text>().text = GTextEnum.Text_back;
		}

		/// <summary>
		/// Redraws the visible tab after a skin selection of its type: 3 matches the front tab and
		/// 4 the back tab. Other types, or a selection for the hidden tab, change nothing.
		/// </summary>
		public void selectRoleSkinCallback(int type)
		{
			if (this._model.label_up_Fronts.isOn && type == 3)
			{
				this.OnTabClick(true);
				return;
			}
			if (this._model.label_up_Backs.isOn && type == 4)
			{
				this.OnTabClick(false);
			}
		}

		public void preHide()
		{
			this.lastClick = -1;
		}

		public void onClose()
		{
			// Reports the back side (false) to the listener when the view closes.
			this.changeTab(false);
			this.lastClick = -1;
		}

		/// <summary>
		/// Owned skins, and skins whose unlockCondition is empty, are equipped at once. The
		/// selection is queued as offline work and applied locally, so no online check happens;
		/// every other skin needs a connection first.
		/// </summary>
		private void OnEquipClick(int gridIndex)
		{
			GRoleSkinConfig skinConfig = (GRoleSkinConfig)this._model.Scroll_card.getGridData(gridIndex);
			if ((this._ownedList != null && this._ownedList.Contains(skinConfig.id)) || skinConfig.unlockCondition.Length == 0)
			{
				SelectRoleSkinCWData selectRoleSkinCWData = new SelectRoleSkinCWData();
				selectRoleSkinCWData.type = skinConfig.type;
				selectRoleSkinCWData.id = skinConfig.id;
				GameC.offline.addOfflineWork(selectRoleSkinCWData);
				this.hme.hrole.onChangeSkin(skinConfig.type, skinConfig.id, false);
				return;
			}
			if (!this.hme.hsystem.checkOnline(true))
			{
				return;
			}
			if (skinConfig.unlockCondition.Length != 0)
			{
				// unlockCondition[0] other than 1 shows the config's explain text instead of a
				// purchase. A value of 1 means a purchase, with the currency type at index 1 and
				// the price at index 2. For example, {1, 1, 500} costs 500 gold and logs
				// "gold_buy_skin"; any currency type other than 1 is treated as likes.
				if (skinConfig.unlockCondition[0] != 1)
				{
					HGameUI.alertCover.ShowAlert6(skinConfig.explain, GTextEnum.Text_unlock, skinConfig, true);
					return;
				}
				int currencyType = skinConfig.unlockCondition[1];
				int price = skinConfig.unlockCondition[2];
				string eventName;
				string icon;
				if (currencyType == 1)
				{
					eventName = "gold_buy_skin";
					icon = ConstData.PATH_GOLD;
				}
				else
				{
					eventName = "like_buy_skin";
					icon = this.PATH_LIKE;
				}
				this.ShowBuyEquip(skinConfig, price, icon, currencyType, eventName);
			}
		}

		/// <summary>
		/// Shows the purchase card. Its confirm delegate checks the balance again at click time,
		/// and with enough currency it logs the spend, then unlocks and equips the skin.
		/// </summary>
		private void ShowBuyEquip(GRoleSkinConfig roleSkinConfig, int num, string goldIcon, int currencyType, string eventName)
		{
			HGameUI.alertCover.ShowAlertCard("", GTextEnum.Text_unlock, roleSkinConfig, num, goldIcon, delegate
			{
				if (this.hme.role.getCurrency(currencyType) >= num)
				{
					HGameUI.alertCover.hide();
					PeltaLorLog.Instance.GpLogGoldSpend(eventName, num, roleSkinConfig.name, "game_skin");
					this.hme.hrole.UnlockSkinAndChange(roleSkinConfig.type, roleSkinConfig.id);
					return;
				}
				// Short on gold while online: the shop opens, and after it hides the purchase card
				// is shown again through callLater. If the awesomeItem view is showing at that
				// point, reopening also waits for it to hide. Short on gold while offline does
				// nothing further; short on likes shows a tip.
				if (currencyType == 1)
				{
					if (this.hme.hsystem.checkOnline(true))
					{
						HGameUI.alertCover.hide();
						HGameUI.shop.setHideOverCall(delegate
						{
							TimeDriver.instance.callLater(delegate
							{
								if (!HGameUI.awesomeItem.isShow)
								{
									this.ShowBuyEquip(roleSkinConfig, num, goldIcon, currencyType, eventName);
									return;
								}
								HGameUI.awesomeItem.setHideOverCall(delegate
								{
									TimeDriver.instance.callLater(delegate
									{
										this.ShowBuyEquip(roleSkinConfig, num, goldIcon, currencyType, eventName);
									});
								});
							});
						});
						HGameUI.shop.Open(false, new object[0]);
						return;
					}
				}
				else
				{
					HGameUI.getTips().showText(GTextEnum.Like_not_enough_content, default(Vector3), 1200);
				}
			}, null, false, true);
		}

		/// <summary>
		/// Stores the side and notifies the listener set through setChangeTabFunc; no listener is
		/// allowed.
		/// </summary>
		private void changeTab(bool InIsFront)
		{
			this.isFront = InIsFront;
			if (this.changeTabAction != null)
			{
				this.changeTabAction(this.isFront);
			}
		}

		private void OnTabFrontClick(bool isOpen)
		{
			// The back handler never calls changeTab, so the side is reported only through this
			// toggle's events, with an off event reporting false.
			this.changeTab(isOpen);
			if (!isOpen)
			{
				return;
			}
			if (this.lastClick == 1)
			{
				return;
			}
			this.lastClick = 1;
			this.OnTabClick(true);
		}

		private void OnTabBackClick(bool isOpen)
		{
			if (!isOpen)
			{
				return;
			}
			if (this.lastClick == 0)
			{
				return;
			}
			this.lastClick = 0;
			this.OnTabClick(false);
		}

		private void TabSound()
		{
			if (this.firstOpenTab)
			{
				this.firstOpenTab = false;
			}
		}

		private void OnTabClick(bool InIsFront)
		{
			this.TabSound();
			this._model.label_up_Fronts.transform.localScale = (InIsFront ? this.tabBigScale : Vector3.one);
			this._model.label_up_Backs.transform.localScale = (InIsFront ? Vector3.one : this.tabBigScale);
			int type = InIsFront ? 3 : 4;
			// The owned list must be filled before sorting because CardSort reads it. When the
			// player has no skins of this type it stays empty, and every card sorts as unowned.
			this._ownedList = new List<int>(1);
			IntObjectMap<RoleSkinData> intObjectMap = this.hme.hrole.getHPartData().roleSkinListMap[type];
			if (intObjectMap != null)
			{
				RoleSkinData[] valueArr = intObjectMap.getValueArr();
				for (int i = 0; i < valueArr.Length; i++)
				{
					this._ownedList.Add(valueArr[i].id);
				}
			}
			// Countdowns from the previous list are stopped before the scroll view renders grids
			// again.
			this.ClearAllTime();
			if (InIsFront)
			{
				// The data action is set before setDataList so that rendering reads the matching
				// tab's list.
				this._model.Scroll_card.setDataAction(new Action<int, int>(this.SetFrontDataAction));
				this.frontDataList = this.hme.hrole.GetRoleSkinList(3);
				this.frontDataList.sort(new Comparison<GRoleSkinConfig>(this.CardSort));
				this._model.Scroll_card.setDataList(this.frontDataList);
				return;
			}
			this._model.Scroll_card.setDataAction(new Action<int, int>(this.SetBackDataAction));
			this.backDataList = this.hme.hrole.GetRoleSkinList(4);
			this.backDataList.sort(new Comparison<GRoleSkinConfig>(this.CardSort));
			this._model.Scroll_card.setDataList(this.backDataList);
		}

		/// <summary>
		/// index is the grid slot and dataIndex the position in frontDataList; a dataIndex past the
		/// end is ignored.
		/// </summary>
		private void SetFrontDataAction(int index, int dataIndex)
		{
			if (this.frontDataList != null && this.frontDataList.Count > dataIndex)
			{
				this.setScrollElementData(true, dataIndex, index);
			}
		}

		private void SetBackDataAction(int index, int dataIndex)
		{
			if (this.backDataList != null && this.backDataList.Count > dataIndex)
			{
				this.setScrollElementData(false, dataIndex, index);
			}
		}

		/// <summary>
		/// Orders owned skins first, then skins with skinTagType 2, then by ascending sortOrder.
		/// Example: both unowned, A with tag 2 and B with tag 3 gives -1, so A comes first. Both
		/// owned with tag 1 and sortOrder 5 and 3 gives 2, so B comes first.
		/// </summary>
		private int CardSort(GRoleSkinConfig dataA, GRoleSkinConfig dataB)
		{
			if (this._ownedList != null)
			{
				if (this._ownedList.Contains(dataA.id) && !this._ownedList.Contains(dataB.id))
				{
					return -1;
				}
				if (!this._ownedList.Contains(dataA.id) && this._ownedList.Contains(dataB.id))
				{
					return 1;
				}
			}
			if (dataA.skinTagType == 2 && dataB.skinTagType != 2)
			{
				return -1;
			}
			if (dataA.skinTagType != 2 && dataB.skinTagType == 2)
			{
				return 1;
			}
			return dataA.sortOrder - dataB.sortOrder;
		}

		private void setScrollElementData(bool inIsFront, int dataIndex, int index)
		{
			GRoleSkinConfig skinConfig = null;
			if (inIsFront)
			{
				skinConfig = this.frontDataList[dataIndex];
			}
			else
			{
				skinConfig = this.backDataList[dataIndex];
			}
			// Each grid is reset before the state-specific changes because the scroll view reuses
			// grids for different data.
			UIElement_userItemCard1 grid = this._model.Scroll_card.getGrid(index);
			grid.Image_card.load(skinConfig.iconPath);
			grid.root_img_Image_black.load(skinConfig.iconPath);
			grid.use.setActive(false);
			grid.use_day.setActive(false);
			grid.use_day_Text.setString(string.Format(GTextEnum.Need_day, 99));
			grid.transform.localScale = Vector3.one;
			grid.name_txt.setString(skinConfig.langName);
			grid.name_bg_img.setActive(false);
			grid.experienceRoot.setActive(false);
			if ((this._ownedList != null && this._ownedList.Contains(skinConfig.id)) || skinConfig.unlockCondition.Length == 0)
			{
				// The "in use" mark compares against the selected skin of the tab whose toggle is
				// on: 3 for front, 4 for back.
				int selectType = this._model.label_up_Fronts.isOn ? 3 : 4;
				if (skinConfig.id == this.hme.hrole.getHPartData().selectRoleSkinMap[selectType])
				{
					grid.use.setActive(true);
				}
				grid.root_img.setActive(false);
				// A skin still in the role's new-skin cache shows the new badge once. It is then
				// removed from the cache and red point 43 is refreshed, so the next render shows
				// no badge.
				if (this.hme.hrole.CacheSkinContains(skinConfig.type, skinConfig.id))
				{
					LoadControl.loadOne(this.newPath, delegate()
					{
						grid.Image_new.image.sprite = LoadControl.getSprite(this.newPath);
					}, -1);
					grid.Image_new.setActive(true);
					this.hme.hrole.RemoveCacheSkin(skinConfig.type, skinConfig.id);
					GameC.redPoint.refreshOne(43, -1);
				}
				else
				{
					grid.Image_new.setActive(false);
				}
			}
			else
			{
				grid.root_img.setActive(true);
				// For locked skins, skinTagType picks the badge: 1 none, 2 new, 3 hot. The sprite
				// is set once its asset finishes loading.
				int skinTagType = skinConfig.skinTagType;
				if (skinTagType != 1)
				{
					if (skinTagType != 2)
					{
						if (skinTagType == 3)
						{
							LoadControl.loadOne(this.hotPath, delegate()
							{
								grid.Image_new.image.sprite = LoadControl.getSprite(this.hotPath);
							}, -1);
							grid.Image_new.setActive(true);
						}
					}
					else
					{
						LoadControl.loadOne(this.newPath, delegate()
						{
							grid.Image_new.image.sprite = LoadControl.getSprite(this.newPath);
						}, -1);
						grid.Image_new.setActive(true);
					}
				}
				else
				{
					grid.Image_new.setActive(false);
				}
				if (skinConfig.unlockCondition.Length != 0)
				{
					int unlockType = skinConfig.unlockCondition[0];
					if (unlockType != 1)
					{
						if (unlockType == 2 || unlockType == 5)
						{
							this.SetImgSize(false, grid);
						}
					}
					else
					{
						this.SetImgSize(true, grid);
					}
				}
			}
			// Timed skins are those with role data of this tab's type and a useEndTime, in
			// milliseconds, that is still ahead.
			RoleSkinData skinData = this.hme.hrole.GetSkinData(inIsFront ? 3 : 4, skinConfig.id);
			long timeMillis = DateControl.getTimeMillis();
			// A reused grid may still be running the interval of the skin it showed before, so
			// that interval is stopped first.
			if (this.timeIDList.ContainsKey(index))
			{
				TimeDriver.instance.clearInterval(this.timeIDList[index]);
				this.timeIDList.Remove(index);
			}
			// The remaining time is shown at once and then every 1000 ms, so 90,000 ms ahead shows
			// 90 seconds, then 89, and so on. Once the end time has passed, the tab's list is
			// handed to the scroll view again so it redraws.
			if (skinData != null && skinData.useEndTime > 0L && timeMillis < skinData.useEndTime)
			{
				grid.node_time.setActive(true);
				this.RushTime(grid.node_time, skinData.useEndTime - DateControl.getTimeMillis());
				int intervalId = TimeDriver.instance.setInterval(delegate(int count)
				{
					this.RushTime(grid.node_time, skinData.useEndTime - DateControl.getTimeMillis());
					if (DateControl.getTimeMillis() >= skinData.useEndTime)
					{
						this._model.Scroll_card.setDataList(inIsFront ? this.frontDataList : this.backDataList);
					}
				}, 1000);
				this.timeIDList.Add(index, intervalId);
				return;
			}
			grid.node_time.setActive(false);
		}

		/// <summary>
		/// Formats the remaining milliseconds with TimeUtils and writes the result to the grid's
		/// time label.
		/// </summary>
		private void RushTime(UIElement_node_time ui, long time)
		{
			string dayOrTimeStringByMillis = TimeUtils.getDayOrTimeStringByMillis2(time, false, true);
			ui.Text_time.setString(dayOrTimeStringByMillis);
		}

		private void SetImgSize(bool isCurrency, UIElement_userItemCard1 element)
		{
		}

		/// <summary>
		/// Passes the scroll view's progress changes to the caller's callback.
		/// </summary>
		public void SetScrollViewAction(Action<float, float> callback)
		{
			this._model.Scroll_card.scrollView.setProgressChangeAction(callback);
		}

		public void Hide()
		{
			this.ClearAllTime();
		}

		/// <summary>
		/// Stops every countdown and empties the map; runs on each tab reload and on Hide.
		/// </summary>
		private void ClearAllTime()
		{
			foreach (KeyValuePair<int, int> keyValuePair in this.timeIDList)
			{
				TimeDriver.instance.clearInterval(keyValuePair.Value);
			}
			this.timeIDList.Clear();
		}

		/// <summary>
		/// Call Hide before this: Hide stops running intervals, and after this call the timer map
		/// is null.
		/// </summary>
		public void Dispose()
		{
			this.timeIDList = null;
			this._model = null;
		}
	}
}

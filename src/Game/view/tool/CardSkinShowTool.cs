/*
 * Drives a card-skin picker with two toggles: one shows front skins (type 3) and the other back
 * skins (type 4), both in one shared scroll grid. Each tab switch rebuilds the owned-ID list from
 * the player's skin map, sorts that tab's config list and hands it to the grid, whose per-tab data
 * callback binds each cell's in-use, new/hot, locked, experience and countdown state. A cell click
 * either equips the skin or opens an unlock prompt. One-second countdown timers are kept per grid
 * index and cleared on each rebuild and on Hide. initData wires the grid clicks and toggle
 * listeners, so it has to run before showTab.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using TriPeaks.Global;
using PeltaLor.utils;

namespace src.game.view.tool
{
    /// <summary>
    /// 皮肤切换工具
    /// </summary>
    public class CardSkinShowTool
    {
        /// <summary>
        /// Grid view holding the scroll, toggles and labels this class drives; Dispose sets it to
        /// null, after which every method that touches the view throws.
        /// </summary>
        UIElement_cardItem _model;
        /// <summary>
        /// IDs of the skins the player owns for the visible tab. OnTabClick rebuilds it, and it
        /// stays null until the first tab is shown. CardSort, OnEquipClick and setScrollElementData
        /// all read it.
        /// </summary>
        List<int> _ownedList;
        public HPlayer hme = HGameC.player;
        /// <summary>
        /// Last value passed to changeTab, which only the front toggle and onClose set.
        /// </summary>
        private bool isFront;
        private string PATH_LEVEL = "uiTexture/TempUI/skin_ui_icon_lv.png";
        private string PATH_LIKE = "uiTexture/TempUI/friends_ui_icon_charm.png";
        private string hotPath = "uiTexture/common/common_ui_bg_hot.png";
        private string newPath = "uiTexture/common/common_ui_bg_new.png";
        /// <summary>
        /// Set by showTab so that the tab refresh it causes skips the vibration once.
        /// </summary>
        private bool firstOpenTab = false;
        /// <summary>
        /// 1 means the front tab is built and 0 the back tab; -1 means neither. It stops a repeated
        /// toggle-on from rebuilding the same tab, and preHide and onClose reset it so reopening
        /// rebuilds.
        /// </summary>
        private int lastClick = -1;
        private SList<GRoleSkinConfig> frontDataList;
        private SList<GRoleSkinConfig> backDataList;
        private System.Action<bool> changeTabAction;
        /// <summary>
        /// Maps a grid cell index to the interval ID of the countdown running on that cell.
        /// </summary>
        Dictionary<int, int> timeIDList = new Dictionary<int, int>();
        /// <summary>
        /// Skins usable without owning them, filled only in the challenge scene; null elsewhere.
        /// </summary>
        private List<int> _experienceSkinIds;
        public CardSkinShowTool(UIElement_cardItem model)
        {
            _model = model;
        }

        public void setChangeTabFunc(System.Action<bool> func)
        {
            changeTabAction = func;
        }

        public void initData()
        {
            // Every grid cell's button reports its grid index to OnEquipClick.
            _model.Scroll_card.gridForEach((grid) =>
            {
                grid.Button.gridClick = OnEquipClick;
            });
            // Clears both toggles before the listeners are attached, so whichever toggle showTab
            // turns on then fires onValueChanged.
            _model.label_up.transform.GetComponent<ToggleGroup>().SetAllTogglesOff(true);
            _model.label_up_Fronts.onValueChanged.AddListener(OnTabFrontClick);
            _model.label_up_Backs.onValueChanged.AddListener(OnTabBackClick);
            // Computed here so the experience IDs exist before the first CardSort.
            InitChallengeLevel();
        }

        /// <summary>
        /// When the requested toggle is already on, setting isOn would not fire onValueChanged, so
        /// the list is rebuilt directly; otherwise setting isOn fires the listener that rebuilds
        /// it. The direct path leaves lastClick unchanged.
        /// </summary>
        public void showTab(bool isFront)
        {
            // Marks this as a programmatic open, so TabSound skips the vibration for it.
            firstOpenTab = true;
            if(isFront)
            {
                if(_model.label_up_Fronts.isOn)
                {
                    OnTabClick(true);
                    return;
                }
                _model.label_up_Fronts.isOn = isFront;
            }
            else
            {
                if (_model.label_up_Backs.isOn)
                {
                    OnTabClick(false);
                    return;
                }
                _model.label_up_Backs.isOn = !isFront;
            }
        }

        /// <summary>
        /// 刷新语言
        /// </summary>
        public void refreshLanguage()
        {
            _model.label_up_Fronts.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Text_front;
            _model.label_up_Fronts.transform.Find("yellow/Text").GetComponent<Text>().text = GTextEnum.Text_front;
            _model.label_up_Backs.transform.Find("blue/Text").GetComponent<Text>().text = GTextEnum.Text_back;
            _model.label_up_Backs.transform.Find("yellow/Text").GetComponent<Text>().text = GTextEnum.Text_back;
        }
        /// <summary>
        /// 皮肤选择回调
        /// </summary>
        public void selectRoleSkinCallback(int type)
        {
            if (_model.label_up_Fronts.isOn && type == 3)
            {
                OnTabClick(true);
            }
            else if (_model.label_up_Backs.isOn && type == 4)
            {
                OnTabClick(false);
            }
        }

        public void preHide()
        {
            // Forgets the built tab so the next toggle-on rebuilds the list.
            lastClick = -1;
        }

        public void onClose()
        {
            // Tells the listener the front tab is no longer active.
            changeTab(false);
            lastClick = -1;
        }

        /// <summary>
        /// 装备卡牌
        /// </summary>
        private void OnEquipClick(int gridIndex)
        {
            // Cells hold GRoleSkinConfig entries from whichever list the grid was last given.
            GRoleSkinConfig dataBase=(GRoleSkinConfig)_model.Scroll_card.getGridData(gridIndex);
            // A skin can be equipped when it is an experience skin, is owned, or has no unlock
            // condition; everything else falls through to the unlock flow.
            if (this.ContainsExperienceSkinId(dataBase.id) || (_ownedList != null && _ownedList.Contains(dataBase.id)) || dataBase.unlockCondition.Length == 0 )
            {
                // True only for an experience skin that is not owned. For example, an ID in
                // _experienceSkinIds but not in _ownedList gives true: no offline work is queued
                // and onChangeSkin is told it is an experience change. An owned skin gives false
                // and its selection is queued as offline work.
                var isExeExperience = ContainsExperienceSkinId(dataBase.id) && (_ownedList == null || !_ownedList.Contains(dataBase.id));
                if (!isExeExperience)
                {
                    SelectRoleSkinCWData offlineWorkData = new SelectRoleSkinCWData();
                    offlineWorkData.type = dataBase.type;
                    offlineWorkData.id = dataBase.id;
                    GameC.offline.addOfflineWork(offlineWorkData);
                }
               
                this.hme.hrole.onChangeSkin(dataBase.type, dataBase.id, isExeExperience);
                return;
            }

            // Buying or unlocking needs a connection; if checkOnline returns false the click does
            // nothing.
            if (!hme.hsystem.checkOnline(true))
                return;


            if (dataBase.unlockCondition.Length != 0)
            {
                // For unlock kind 1, element 1 is the currency type and element 2 is the price.
                // Currency 1 uses the gold icon and the gold event name; any other currency uses
                // the charm icon and the like event name.
                if (dataBase.unlockCondition[0] == 1)
                {
                    int currencyType = dataBase.unlockCondition[1];
                    int unlockValue = dataBase.unlockCondition[2];
                    string icon;
                    string eventName;
                    if (currencyType == 1)
                    {
                        eventName = "gold_buy_skin";
                        icon = ConstData.PATH_GOLD;
                    }
                    else
                    {
                        eventName = "like_buy_skin";
                        icon = PATH_LIKE;
                    }
                    // The balance is checked in the confirm callback, so it is the balance at
                    // confirm time, not at the time the alert opened.
                    HGameUI.alertCover.ShowAlertCard("", GTextEnum.Text_unlock, dataBase, unlockValue, icon, () =>
                    {
                        if (hme.role.getCurrency(currencyType) >= unlockValue)
                        {
                            HGameUI.alertCover.hide();
                            PeltaLorLog.Instance.GpLogGoldSpend(eventName, unlockValue, dataBase.name, "game_skin");
                            hme.hrole.UnlockSkinAndChange(dataBase.type, dataBase.id);
                        }
                        else
                        {
                            // On a shortfall, currency 1 opens the shop (only when online) and any
                            // other currency shows a not-enough tip; the alert stays open in both
                            // cases.
                            if (currencyType == 1)
                            {
                                if (hme.hsystem.checkOnline(true))
                                    HGameUI.shop.show();
                            }
                            else
                            {
                                HGameUI.getTips().showText(GTextEnum.Like_not_enough_content);
                            }

                        }

                    }, null);
                }
                else
                {
                    // Any other unlock kind shows the skin's explain text in a different alert,
                    // without a purchase path.
                    HGameUI.alertCover.ShowAlert6(dataBase.explain, GTextEnum.Text_unlock, dataBase);
                }
            }
        }
        /// <summary>
        /// Stores the tab side and forwards it to the callback from setChangeTabFunc, if one is
        /// set.
        /// </summary>
        private void changeTab(bool InIsFront)
        {
            this.isFront = InIsFront;
            if (null != changeTabAction)
                changeTabAction(isFront);
        }

        /// <summary>
        /// changeTab runs for both on and off here, while the back handler never calls it, so
        /// isFront follows the front toggle alone: switching to back reports false through the
        /// front toggle turning off.
        /// </summary>
        private void OnTabFrontClick(bool isOpen)
        {
            changeTab(isOpen);
            if (!isOpen)
            {
                return;
            }
            //显示正面牌库
            if (lastClick == 1)
            {
                return;
            }
            lastClick = 1;
            OnTabClick(true);
        }

        /// <summary>
        /// Same guard as the front handler, with 0 marking the back list as built.
        /// </summary>
        private void OnTabBackClick(bool isOpen)
        {
            if (!isOpen)
            {
                return;
            }
            //显示反面牌库
            if (lastClick == 0)
            {
                return;
            }
            lastClick = 0;
            OnTabClick(false);
        }
        /// <summary>
        /// Plays a light haptic pulse on a tab change, except the one right after showTab.
        /// </summary>
        private void TabSound()
        {
            if (firstOpenTab)
            {
                firstOpenTab = false;
                return;
            }
            VibrationControl.play(VibrationType.lightImpact);
        }

        private void OnTabClick(bool InIsFront)
        {
            TabSound();

            // 3 and 4 key roleSkinListMap, GetRoleSkinList, selectRoleSkinMap and GetSkinData
            // throughout this class.
            int type = InIsFront ? 3 : 4;

            // A new list each time, so owned IDs from the other tab never carry over.
            _ownedList = new List<int>(1);

            // A null entry for this type leaves the owned list empty, which makes only free and
            // experience skins equippable.
            var dicMap = this.hme.hrole.getHPartData().roleSkinListMap[type];
            if (dicMap != null)
            {
                RoleSkinData[] temArr = dicMap.getValueArr();
                for (int i = 0; i < temArr.Length; i++)
                {
                    _ownedList.Add(temArr[i].id);
                }
            }
            
            // Timers are keyed by grid index; after the new list is set those indices show other
            // skins, so every old timer is stopped first.
            ClearAllTime();

            if (InIsFront)
            {
                // The data action is swapped before setDataList so the cells bind against the
                // matching list and callback.
                _model.Scroll_card.setDataAction(SetFrontDataAction);
                frontDataList = this.hme.hrole.GetRoleSkinList(3);
                // The sort reads the _ownedList built just above.
                frontDataList.sort(CardSort);
                _model.Scroll_card.setDataList(frontDataList);
            }
            else
            {
                _model.Scroll_card.setDataAction(SetBackDataAction);
                backDataList = this.hme.hrole.GetRoleSkinList(4);
                backDataList.sort(CardSort);
                _model.Scroll_card.setDataList(backDataList);
            }
        }

        /// <summary>
        /// Grid callback: index is the cell and dataIndex is the list position. Positions past the
        /// end of the list are ignored.
        /// </summary>
        private void SetFrontDataAction(int index, int dataIndex)
        {
            if (null != frontDataList && frontDataList.Count > dataIndex)
            {
                setScrollElementData(true, dataIndex, index);
            }
        }

        private void SetBackDataAction(int index, int dataIndex)
        {
            if (null != backDataList && backDataList.Count > dataIndex)
            {
                setScrollElementData(false, dataIndex, index);
            }
        }
        
        /// <summary>
        /// Order: experience skins first, then owned skins, then skins with skinTagType 2, then
        /// ascending sortOrder. For example, A owned with sortOrder 5 and B unowned with sortOrder
        /// 1 gives -1, so A comes first. Two owned, untagged skins with sortOrder 3 and 7 give
        /// 3-7=-4.
        /// </summary>
        private int CardSort(GRoleSkinConfig dataA, GRoleSkinConfig dataB)
        {
            if (null != _experienceSkinIds && _experienceSkinIds.Count > 0)
            {
                if (_experienceSkinIds.Contains(dataA.id) && !_experienceSkinIds.Contains(dataB.id))
                    return -1;
                else if (!_experienceSkinIds.Contains(dataA.id) && _experienceSkinIds.Contains(dataB.id))
                    return 1;
            }
            if (null != _ownedList)
            {
                if (_ownedList.Contains(dataA.id) && !_ownedList.Contains(dataB.id))
                    return -1;
                else if (!_ownedList.Contains(dataA.id) && _ownedList.Contains(dataB.id))
                    return 1;
            }
            if (dataA.skinTagType == 2 && dataB.skinTagType != 2)
                return -1;
            else if (dataA.skinTagType != 2 && dataB.skinTagType == 2)
                return 1;

            return dataA.sortOrder - dataB.sortOrder;
        }

        /// <summary>
        /// Cells are reused for different skins, so the in-use, day, name and experience parts are
        /// reset before the state is worked out.
        /// </summary>
        private void setScrollElementData(bool inIsFront, int dataIndex, int index)
        {
            GRoleSkinConfig dataBase = null;
            if (inIsFront)
            {
                dataBase = frontDataList[dataIndex];
            }
            else
            {
                dataBase = backDataList[dataIndex];
            }
            UIElement_userItemCard element = _model.Scroll_card.getGrid(index);
            element.Image_card.load(dataBase.iconPath);
            element.root_img_Image_black.load(dataBase.iconPath);
            element.use.setActive(false);
            element.use_day.setActive(false);
            element.use_day_Text.setString(string.Format(GTextEnum.Need_day, 99));
            element.transform.localScale = Vector3.one;
            element.name_txt.setActive(false);
            element.experienceRoot.setActive(false);
            // Experience skin the role currently has for this skin type, used when no skin is
            // selected.
            var experienceSkinId = hme.hrole.GetExperienceRoleSkinId(dataBase.type);
            var isExperienceSkin = ContainsExperienceSkinId(dataBase.id);
            // Selected skin for the visible tab's type, read from the toggle rather than from
            // inIsFront.
            var selectId = hme.hrole.getHPartData().selectRoleSkinMap[_model.label_up_Fronts.isOn ? 3 : 4];
            if (isExperienceSkin || (_ownedList != null && _ownedList.Contains(dataBase.id)) || dataBase.unlockCondition.Length == 0)
            {
                if (isExperienceSkin && hme.hrole.GetExperienceRoleSkinId(dataBase.type) == dataBase.id)
                {
                    //使用中
                    element.use.setActive(true);
                }
                else
                {
                    // When selectId is 0, the type's experience skin is marked in use instead.
                    if (selectId == 0 && dataBase.id == experienceSkinId)
                    {
                        element.use.setActive(true);
                    } else if (dataBase.id == selectId)
                    {
                        element.use.setActive(true);
                    }
                }

                element.root_img.setActive(false);
                //设置缓存状态
                if (hme.hrole.CacheSkinContains(dataBase.type, dataBase.id))
                {
                    // The badge is turned on at once, but its sprite is set only when the load
                    // callback runs.
                    LoadControl.loadOne(newPath, () =>
                    {
                        element.Image_new.image.sprite = LoadControl.getSprite(newPath);
                    }, -1);
                    element.Image_new.setActive(true);
                    hme.hrole.RemoveCacheSkin(dataBase.type, dataBase.id);
                    GameC.redPoint.refreshOne(11);
                } else
                {
                    element.Image_new.setActive(false);
                }
                
                // Same test as OnEquipClick: only an unowned experience skin gets the experience
                // label.
                if (ContainsExperienceSkinId(dataBase.id) && (_ownedList == null || !_ownedList.Contains(dataBase.id)))
                {
                    element.experienceRoot.setActive(true);
                    element.Text_experience.setString(GTextEnum.Text_experience);
                }
            }
            else
            {
                // Locked skins show the overlay. Tag 1 hides the badge, tag 3 shows the hot badge
                // and tag 2 the new badge.
                element.root_img.setActive(true);
                switch (dataBase.skinTagType)
                {
                    case 1:
                        element.Image_new.setActive(false);
                        break;
                    case 3:
                        LoadControl.loadOne(hotPath, () =>
                        {
                            element.Image_new.image.sprite = LoadControl.getSprite(hotPath);
                        }, -1);
                        element.Image_new.setActive(true);
                        break;
                    case 2:
                        LoadControl.loadOne(newPath, () =>
                        {
                            element.Image_new.image.sprite = LoadControl.getSprite(newPath);
                        },  -1);
                        element.Image_new.setActive(true);
                        break;
                }

                if (dataBase.unlockCondition.Length != 0)
                {
                    var type = dataBase.unlockCondition[0];
                    switch (type)
                    {
                        case 1:
                            SetImgSize(true, element);
                            break;
                        case 2:
                            SetImgSize(false, element);
                            break;
                        case 5:
                            SetImgSize(false, element);
                            break;
                    }
                }
            }
            //限时装扮
            var data = this.hme.hrole.GetSkinData(inIsFront ? 3 : 4, dataBase.id);
            long now = DateControl.getTimeMillis();
            // This cell may have had a countdown for the skin it showed before, so that timer is
            // stopped first.
            if (timeIDList.ContainsKey(index))
            {
                TimeDriver.instance.clearInterval(timeIDList[index]);
                timeIDList.Remove(index);
            }
            // A countdown shows only when the end time is still ahead. For example, useEndTime
            // equal to now plus 90000 ms shows about a minute and a half, refreshed every 1000 ms.
            if (data != null && data.useEndTime > 0 && now < data.useEndTime)
            {
                element.node_time.setActive(true);
                RushTime(element.node_time, data.useEndTime - DateControl.getTimeMillis());
                var id = TimeDriver.instance.setInterval((_count) => {
                    RushTime(element.node_time, data.useEndTime - DateControl.getTimeMillis());
                    // Once the time is up, the whole current list is set again; the rebind fails
                    // the check above and hides the countdown.
                    if (DateControl.getTimeMillis() >= data.useEndTime)
                        _model.Scroll_card.setDataList(inIsFront?frontDataList: backDataList);
                }, 1000);
                timeIDList.Add(index, id);
            }else
            {
                element.node_time.setActive(false);
            }
        }

        private void SetImgSize(bool isCurrency, UIElement_userItemCard element)
        {
           
        }
        /// <summary>
        /// 初始化星座挑战的体验皮肤
        /// </summary>
        public void InitChallengeLevel()
        {
            // Reset on every call, so leaving the challenge scene also drops the experience skins.
            _experienceSkinIds = null;
            if (!HGameC.scene.isSceneID(3))
            {
                return;
            }

            int level = hme.hrole.getCurRealLevelLevel2();
            var mapVo = GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), level);
            // Needs both the global flag and a level config with useType 14.
            if (GGlobal.constellChallengeExperienceSkin && mapVo.useType == 14)
            {
                _experienceSkinIds = new List<int>();
                // Holds at most one skin, from the constellation config for the level; a null
                // config leaves the list empty, which CardSort treats like null.
                var consteVo = GConstellChallengeConfig.getG(HGameC.player.constellChallenge.constellIdFromLv(mapVo.level));
                if (consteVo != null)
                    _experienceSkinIds.Add(consteVo.skinId);
            }
        }
        /// <summary>
        /// Returns false when no experience list exists.
        /// </summary>
        private bool ContainsExperienceSkinId(int skinId)
        {
            if (null != _experienceSkinIds && _experienceSkinIds.Contains(skinId))
                return true;
            return false;
        }
        /// <summary>
        /// Formats the remaining milliseconds into the countdown label.
        /// </summary>
        private void RushTime(UIElement_node_time ui, long time)
        {
            string timeStr = TimeUtils.getDayOrTimeStringByMillis2(time, false, true);
            ui.Text_time.setString(timeStr);
        }

        public void Hide()
        {
            ClearAllTime();
        }

        /// <summary>
        /// Stops every running countdown and empties the map.
        /// </summary>
        private void ClearAllTime()
        {
            foreach (var kv in timeIDList)
            {
                TimeDriver.instance.clearInterval(kv.Value);
            }
            timeIDList.Clear();
        }

        /// <summary>
        /// Nulls the view and the timer map, so ClearAllTime, Hide and cell binding throw
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            timeIDList = null;
            _model = null;
        }
    }
}

/*
 * Shows a panel that slides up from the bottom and lists the skin variants of one building item
 * group. It previews the chosen variant in the scene and applies it when the player confirms.
 * onEnter reads the show arguments, fills _itemConfigList from the group config and calls
 * refreshView. refreshView clones one cell per entry, resizes the panel and picks a default
 * selection through onItemClick. onItemClick starts a scene preview and updates the buttons
 * (selectGridItem) and the tip bubble (refreshTips). Confirming goes through onClickOK, or through
 * the ad chain onClickOKVideo → AfterFurnitureAd → changeSkinAfterAd. onExit ends the preview and
 * destroys the cells.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using DG.Tweening;
using UnityEngine.Events;
using System;
using Game.src.tips;
using GamePlus;
using GamePlus.manager;
using Game.src.game.logUtils;
using InGame.scripts.manager;
using GamePlus.utils;
using TMPro;
using GamePlus.Analysis;
using TriPeaks.Global;


public class HDlcBuySkinUI:HGameUIBase
{
	private UIModel_dlcBuySkinUI _model;
	/// <summary>
	/// Cells in the grid, kept index-parallel with _itemConfigList: cell i shows config i, and
	/// _selectIndex indexes both lists.
	/// </summary>
	private readonly SList<UIElement_itemUnlockSkin> _gridModelList = new SList<UIElement_itemUnlockSkin>();
	private readonly SList<GBuildingItemConfig> _itemConfigList = new SList<GBuildingItemConfig>();
	/// <summary>
	/// Baselines captured once in init; refreshView always offsets from these, so repeated opens
	/// with different item counts do not add up.
	/// </summary>
	private float _initOKX;
	private float _initCancelX;
	private float _initBGWidth;
	/// <summary>
	/// -1 means nothing is selected; onItemClick skips an index equal to this value, so it must be
	/// reset before the first selection of each opening.
	/// </summary>
	private int _selectIndex = - 1;
	private int _buildingID;
	private int _itemGroupId;
	/// <summary>
	/// -1 means the panel is not in timed-task mode; any other value is a GBuildingDlcTaskConfig id
	/// from the show arguments.
	/// </summary>
	private int _taskID = - 1;
	/// <summary>
	/// Item id to preselect, taken from the optional fourth show argument, or -1 when none was
	/// passed.
	/// </summary>
	private int _isSelectSpecial;
	private bool _isSkin = true;
	/// <summary>
	/// Throttles onClickOK: a click is ignored until isOver reports the interval has passed, and
	/// each accepted click restarts the timer.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(1000);
	/// <summary>
	/// Run once by the close tween in onCloseClick and then cleared; onClickOKVideo also clears it.
	/// </summary>
	private Action closeBack;
	/// <summary>
	/// Optional fifth show argument; onExit reopens functionGroup when it equals 0.
	/// </summary>
	private int openSource = -1;
	/// <summary>
	/// True only for the first refreshTips call after onEnter, which positions the tip bubble with
	/// delayed timers.
	/// </summary>
	private bool isFirst;
  public HPlayer hme = HGameC.player;
	public HDlcBuySkinUI()
	{
		
	}
	
	protected override UIModel createModel()
	{
		return _model = new UIModel_dlcBuySkinUI();
	}
	
	/// <summary>
	/// Wires the three buttons, hides the template cell and records the starting layout values that
	/// refreshView offsets from.
	/// </summary>
	protected override void init()
	{
		base.init();
		_model.bottom_Button_close.click=onCloseClick;
		_model.bottom_Button_check.click=onClickOK;
		_model.bottom_Button_checkVideo.click=onClickOKVideo;
		// The template stays hidden; createGrid activates each clone it makes.
		_model.bottom_item_itemUnlockSkin0.setActive(false);
		_initOKX = _model.bottom_Button_check.button.transform.GetComponent<RectTransform>().localPosition.x;
		_initCancelX = _model.bottom_Button_close.button.transform.GetComponent<RectTransform>().localPosition.x;
		_initBGWidth = _model.bottom_Image_bg.transform.sizeDelta.x;
		// Reruns onRefreshLanguage whenever player event 78 is dispatched.
		registPlayerEventListener(78,onRefreshLanguage);
	}
	
	/// <summary>
	/// Show arguments are read by position: 0 task id, 1 building id, 2 item group id, and
	/// optionally 3 preselect item id and 4 open source. The first three casts throw if an argument
	/// is missing or is not a boxed int.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		// Resetting here lets refreshView's call to onItemClick go through even when it picks the
		// same index as the previous opening.
		_selectIndex = - 1;
		this.isFirst = true;
		_taskID = (int)_showArgs[0];
		_buildingID = (int)_showArgs[1];
		_itemGroupId = (int)_showArgs[2];
		if(_showArgs.Length > 3)
			_isSelectSpecial = (int)_showArgs[3];
		else _isSelectSpecial = -1;
		
		if(_showArgs.Length > 4)
			openSource = (int)_showArgs[4];
		else openSource = -1;
		
		
		_model.bottom_Button_close.gameObject.SetActive(true);
		// Destroys the cells of a previous opening before the list is rebuilt.
		this.clear();
		// Starts the panel 400 units below its resting place and tweens it to 0 over 0.5 seconds;
		// the closing paths run the reverse tween.
		_model.bottom.transform.anchoredPosition=new Vector3(0,  - 400,0);
		_model.bottom.transform.DOAnchorPosY(0,0.5f,false).SetEase(Ease.InOutQuart);
		
		if(_isSkin)
		{
			// The incoming id may be a related group; from here on _itemGroupId holds the main
			// group id, and every later lookup uses that id.
			_itemGroupId = GBuildingItemGroupConfig.getMainIDByRelationID(_buildingID,_itemGroupId);
			_itemConfigList.clear();
			GBuildingItemGroupConfig config=GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId);
			bool isFind = false;
			bool isFindSpecial = false;
			GBuildingItemConfig buildingItemConfig;
			foreach(int id in config.buildingItemIDs)
			{
				buildingItemConfig = GBuildingItemConfig.getG(id);
				// Operator precedence makes this "skinType is 0, or (skinType is nonzero and the
				// item is unlocked in the current dlc), or the item is a video item". Locked
				// non-video skins are left out.
				if(buildingItemConfig.skinType == 0 || (buildingItemConfig.skinType != 0  && hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(buildingItemConfig.id) || hme.building.isVideo(buildingItemConfig)))
				{
					_itemConfigList.add(GBuildingItemConfig.getG(id));
					if(id == this._isSelectSpecial) {
						isFindSpecial = true;
					}
				}
				// Set whenever the preselect id belongs to the group at all, even if the filter
				// above dropped it.
				if (buildingItemConfig.id == _isSelectSpecial)
				{
					isFind = true;
				}
				
			}

			// A preselected item that was filtered out is appended at the end so it can still be
			// shown and selected. For example, group [5,6,7] with 6 locked and preselect 6 gives
			// the list [5,7,6].
			if (isFind && !isFindSpecial)
			{
				_itemConfigList.add(GBuildingItemConfig.getG(_isSelectSpecial));
			}
		}
		
		_model.bottom_tips_skin.setActive(_isSkin);
		_model.bottom_tips_build.setActive(!_isSkin);
		
		refreshView();

		onRefreshLanguage();

     // For building 3 this logs "room_3" with the value "1003".
     string eventName = $"room_{_buildingID}";
     long materialText = 1000 + _buildingID;
     FbEventLog.Instance.Log_fb_event(19, eventName, materialText.ToString());
    }

 /// <summary>
 /// Clones the template for entry index, names the clone after the index and appends it to
 /// _gridModelList, so cells line up with config entries only when they are created in order 0, 1,
 /// 2….
 /// </summary>
 private void createGrid(int index)
	{
		UIElement_itemUnlockSkin model = new UIElement_itemUnlockSkin();
		if (_model.bottom_item_itemUnlockSkin0.gameObject == null)
		{
			return;
		}

		model.init(GameObject.Instantiate(_model.bottom_item_itemUnlockSkin0.gameObject));
		model.gameObject.name = index.ToString();
		_gridModelList.add(model);


		model.prosperity.setActive(false);
		model.clock.setActive(false);
		GBuildingItemConfig config=_itemConfigList[index];
		// The lambda captures this call's index parameter, so each cell reports its own position.
		model.gameObject.AddComponent<Button>().onClick.AddListener(()=>{this.onItemClick(index);});
		model.mask.setActive(false);

		if (_isSkin)
		{
			model.Image_item.load(config.icon);
			// Precedence reads "skinType is 0, or (video item and unlocked)". Those cells get the
			// plain background; all others get the special background and, when the skin config
			// has a suit path, its suit icon.
			if (config.skinType == 0 || hme.building.isVideo(config) && IsUnLockBuilding(config.id))
			{
				model.Image_bg.gameObject.SetActive(true);
				model.Image_bgS.gameObject.SetActive(false);
				model.Image_spec.gameObject.SetActive(false);
			}
			else
			{
				model.Image_bg.gameObject.SetActive(false);
				model.Image_bgS.gameObject.SetActive(true);
				string path = GBuildingItemSkinConfig.getG(config.skinType).suitPath;
				if (string.IsNullOrEmpty(path))
				{
					model.Image_spec.gameObject.SetActive(false);
				}
				else
				{
					model.Image_spec.gameObject.SetActive(true);
					model.Image_spec.load(path);
				}
			}
			//未拥有的皮肤才有繁荣度
			if (!hme.building.hasBuildItem(config.id) && !hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(config.id) && config.prosperity > 0)
			{
				// Shows the bonus as text like "+15", using the global prosperity icon.
				model.prosperity.setActive(true);
				model.Image_prosperity.load(GGlobal.prosperityIcon);
				model.Text_prosperity.setString("+" + config.prosperity);
			}
		}

		model.setActive(true);
		// SetParent keeps the world transform, so scale and position are reset after the anchors
		// and pivot are moved to the top-left, and the GridLayoutGroup then lays the cell out.
		model.transform.SetParent(_model.bottom_item.transform);
		model.transform.anchorMax=Vector2.up;
		model.transform.anchorMin=Vector2.up;
		model.transform.pivot=Vector2.up;

		model.transform.localScale=new Vector3(1,1,1);
		model.transform.anchoredPosition3D=Vector3.zero;
	}
	
	/// <summary>
	/// Creates one cell per entry, chooses the starting index, stretches the panel to fit and
	/// selects that index. In task mode the group's defaultSelectItemIndex is used when it is in
	/// range. Otherwise the preselect item or the item currently placed for the group is looked up.
	/// Every search that finds nothing leaves index at 0.
	/// </summary>
	private void refreshView()
	{
		int len=0;
		
		if(_isSkin)
		{
			len=_itemConfigList.length();
		}
		
		for(int i=0; i<len; i++)
		{
			createGrid(i);
		}
		
		int index=0;
		if(_isSkin)
		{
			if(_taskID!=- 1)
			{
				GBuildingItemGroupConfig groupConfig=GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId);
				if(groupConfig.defaultSelectItemIndex < _itemConfigList.length())
				{
					index=groupConfig.defaultSelectItemIndex;
				}
			}
			else
			{
				//默认选中已经使用的
				BuildingData buildingData=hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).buildingDO;
				
				if(buildingData!=null)
				{
					if(buildingData.buildingGroupMap.contains(_itemGroupId))
					{
						if(_isSelectSpecial != - 1)
						{
							bool isFind = false;
							for(int i=0; i<_itemConfigList.length(); i++)
							{
								if(_isSelectSpecial==_itemConfigList[i].id)
								{
									index=i;
									isFind = true;
									break;
								}
							}

							if (! isFind)
							{
								// The preselect id may belong to a related group. Its position
								// there is mapped to the main group's item at the same position.
								// For example, related [21,22,23] with preselect 22 gives i = 1,
								// main [11,12,13] gives 12, and index becomes 12's position in the
								// list.
								GBuildingItemGroupConfig groupConfig=GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId);
								for (int j = 0; j < groupConfig.relationIDs.Length; j++)
								{
									int relationId = groupConfig.relationIDs[j];
									GBuildingItemGroupConfig relationConfig=GBuildingItemGroupConfig.getG(_buildingID,relationId);
									for (int i = 0; i < relationConfig.buildingItemIDs.Length; i++)
									{
										if (relationConfig.buildingItemIDs[i] == _isSelectSpecial)
										{
											// i is the position inside the related group; the main group's
											// item at that position is looked up in _itemConfigList.
											if (i < groupConfig.buildingItemIDs.Length)
											{
												for (int k = 0; k < _itemConfigList.length(); k++)
												{
													if (_itemConfigList[k].id == groupConfig.buildingItemIDs[i])
													{
														index = k;
														break;
													}
												}
											}
											// Ends the scan of this related group at the first
											// match; the outer loop still goes on to the remaining
											// related groups.
											break;
										}
									}
								}
							}
						}
						else
						{
							int id=buildingData.buildingGroupMap.get(_itemGroupId);
							for(int i=0; i<_itemConfigList.length(); i++)
							{
								if(id==_itemConfigList[i].id)
								{
									index=i;
									break;
								}
							}
						}
					}
					else
					{
						if(this._isSelectSpecial == - 1)
						{
							index=0;
						}
						else
						{
							GBuildingItemGroupConfig groupConfig=GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId);
							// Bounded by both lengths because appended or filtered entries make
							// the list differ in size from the group config.
							for(int i=0; i<groupConfig.buildingItemIDs.Length && i<_itemConfigList.length(); i++)
							{
								if(_isSelectSpecial==_itemConfigList[i].id)
								{
									index=i;
									break;
								}
							}
						}
					}
				}
			}
		}
		// Each extra cell moves close left and confirm right by half a cell pitch and widens the
		// background by one pitch. With cellSize 150 and spacing 10 the pitch is 160, so 3 cells
		// move each button 160 outward and add 320 to the width.
		GridLayoutGroup group=_model.bottom_item.gameObject.GetComponent<GridLayoutGroup>();
		float wid=group.cellSize.x + group.spacing.x;
		RectTransform close = _model.bottom_Button_close.button.transform as RectTransform;
		Vector2 pos=close.localPosition;
		pos.x=(float)(_initCancelX -(len - 1) * wid * 0.5f);
		close.localPosition=pos;
		
		RectTransform confirm = _model.bottom_Button_check.button.transform as RectTransform;
		pos=confirm.localPosition;
		pos.x=(float)(_initOKX +(len - 1) * wid * 0.5f);
		confirm.localPosition=pos;
		// The video button shares the confirm position; selectGridItem activates at most one of
		// the two.
		_model.bottom_Button_checkVideo.transform.localPosition = pos;
		RectTransform bg = _model.bottom_Image_bg.transform;
		pos=bg.sizeDelta;
		pos.x=(float)(_initBGWidth +(len - 1) * wid);
		bg.sizeDelta=pos;
		
		this.onItemClick(index);

	}
	
	/// <summary>
	/// Clicking the already selected cell only fires the guide event. Otherwise the old cell is
	/// deselected before the new one is selected, so the new item's button state wins. The preview
	/// then starts and the tips are refreshed.
	/// </summary>
	private void onItemClick(int index, bool isMask = false)
	{
		GameC.guide.triggerEvent(1028, "onClickOther");
		if(_selectIndex == index)
		{
			return;
		}
		if(_selectIndex != - 1)
		{
			selectGridItem(_selectIndex,false);
		}
		_selectIndex=index;
		selectGridItem(_selectIndex);
		
		if(_isSkin)
		{
			GBuildingItemGroupConfig groupConfig=GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId);
			int itemID=_itemConfigList.get(_selectIndex).id;
			
			// Uses groupConfig.id rather than _itemGroupId for the preview call.
			BuildNewControl.Instance.OnStartChangeBuildItem(_buildingID,groupConfig.id,itemID);
		}

		refreshTips();
	}
	
	private void refreshTips(bool isMask = false)
	{

		// During new-hand guide main step 2 the tip bubble is hidden and nothing else is updated.
		if(BaseSetting.needNewHand && GameC.player.guide.getMainStep() == 2)
		{
			_model.bottom_tips.setActive(false);
			return;
		}
		else
		{
			_model.bottom_tips.setActive(true);
		}
		
		GridLayoutGroup group=_model.bottom_item.gameObject.GetComponent<GridLayoutGroup>();
		// Cells have a top-left pivot, so adding half the cell width centres the bubble over the
		// selected cell.
		float gridWith = group.cellSize.x / 2f;
		// On the first call the cells were just created and the layout group has not placed them
		// yet, so the bubble is placed again after two delays. Each timer checks inited and isShow
		// in case the panel closed first, and reads _selectIndex when it fires.
		if (isFirst)
		{
			isFirst = false;

			TimeDriver.instance.setTimeOut(() =>
			{
				if (!inited)
					return;
				
				if (!isShow)
					return;
				_model.bottom_tips.transform.localPosition = new Vector3(_gridModelList.get(this._selectIndex).transform.localPosition.x+gridWith,_model.bottom_tips.transform.localPosition.y,_model.bottom_tips.transform.localPosition.z);
			},100);
			TimeDriver.instance.setTimeOut(() =>
			{
				if (!inited)
					return;
				
				if (!isShow)
					return;
				_model.bottom_tips.transform.localPosition = new Vector3(_gridModelList.get(this._selectIndex).transform.localPosition.x+gridWith,_model.bottom_tips.transform.localPosition.y,_model.bottom_tips.transform.localPosition.z);
			},500);
		}
		else
		{
			_model.bottom_tips.transform.localPosition = new Vector3(_gridModelList.get(this._selectIndex).transform.localPosition.x+gridWith,_model.bottom_tips.transform.localPosition.y,_model.bottom_tips.transform.localPosition.z);
		}
		
		GBuildingItemConfig config=_itemConfigList.get(_selectIndex);

		// Only currency types 1 and 10 change the icon; -1 or any other type leaves the previous
		// icon in place.
		int currencyType = hme.building.GetCostCurrencyType(config);

		if (currencyType != - 1)
		{
			switch (currencyType)
			{
				case 1:
					_model.bottom_tips_skin2_event3_Image_gold.load(CurrencyConfig.get(1).icon);
					break;
				
				case 10:
					_model.bottom_tips_skin2_event3_Image_gold.load(CurrencyConfig.get(10).icon);
					break;
			}
		}
		

		//视频家具 ,点击显示 ： 这个家具看广告算你的，直接点击看广告换皮肤吧！
		if (_isSkin)
		{
			// Video items always show the plain name tip and skip every cost display below.
			if (hme.building.isVideo(config))
			{
				_model.bottom_tips_skin.setActive(true);
				_model.bottom_tips_skin2.setActive(false);
				_model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
				return;
			}

			//1.限时任务明暗点击只显示“解锁”
			if (_taskID != -1)
			{
				//非默认
				if (isMask)
				{
					_model.bottom_tips_skin.setActive(true);
					_model.bottom_tips_skin2.setActive(false);
					_model.bottom_tips_skin_Image_bg.setActive(true);
					_model.bottom_tips_skin_Image_name.setString(GTextEnum.BuildItemUnlock);
				}
				else
				{
					//计算是否要显示花费星星
					int cost=hme.building.getTaskCost(_buildingID,GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId),config.id);
					//默认第一个是0特殊处理
					if(cost > 0 && !hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(config.id))
					{
						_model.bottom_tips_skin.setActive(false);
						_model.bottom_tips_skin2.setActive(true);
						_model.bottom_tips_skin2_event1.setActive(false);
						_model.bottom_tips_skin2_event3.setActive(true);
						_model.bottom_tips_skin2_event3_Text_num.setString(cost + "");
						_model.bottom_tips_skin2_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
						
						Vector2 size=_model.bottom_tips_skin2_Image_bg.transform.sizeDelta;
						
						float txtWidth = _model.bottom_tips_skin2_Image_name.text.preferredWidth;
						float event1Width = _model.bottom_tips_skin2_event1.transform.sizeDelta.x;
						float event3Width = _model.bottom_tips_skin2_event3.transform.sizeDelta.x;

						// The bubble is as wide as its widest part plus 100 padding. For example,
						// a name of 180, event1 of 120 and event3 of 150 give 280.
						float bgWidth= Math.Max(Math.Max(txtWidth, event1Width), event3Width) + 100;
						_model.bottom_tips_skin2_Image_bg.transform.sizeDelta=new Vector2(bgWidth,size.y);
					}
					else
					{
						//默认第一个是0特殊处理
						_model.bottom_tips_skin.setActive(true);
						_model.bottom_tips_skin2.setActive(false);
						_model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
					}
				}
				// In task mode this overrides the icon chosen by the switch above with currency 1.
				_model.bottom_tips_skin2_event3_Image_gold.load(CurrencyConfig.get(1).icon);
			}
			else
			{
				//dlc装饰物
				if(hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).buildingDO.buildingGroupMap.get(_itemGroupId) == config.id)
				{
					_model.bottom_tips_skin.setActive(false);
					_model.bottom_tips_skin2.setActive(true);
					_model.bottom_tips_skin2_event1.setActive(true);
					_model.bottom_tips_skin2_event3.setActive(false);
					_model.bottom_tips_skin2_event1.text.text=ShineEngine.StringUtils.getColorStr(GTextEnum.Already_use,"#40BE08");
					_model.bottom_tips_skin2_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
					
					Vector2 size=_model.bottom_tips_skin2_Image_bg.transform.sizeDelta;
					
					float txtWidth = _model.bottom_tips_skin2_Image_name.text.preferredWidth;
					float event1Width = _model.bottom_tips_skin2_event1.transform.sizeDelta.x;
					float event3Width = _model.bottom_tips_skin2_event3.transform.sizeDelta.x;

					float bgWidth= Math.Max(Math.Max(txtWidth, event1Width), event3Width) + 100;

					_model.bottom_tips_skin2_Image_bg.transform.sizeDelta=new Vector2(bgWidth,size.y);

					
				}
				else
				{
					if (config.skinType == 2)
					{
						//集卡皮肤，未获得显示的时候需要做特殊优化
						if (hme.building.hasBuildItem(config.id))
						{
							_model.bottom_tips_skin.setActive(true);
							_model.bottom_tips_skin2.setActive(false);
							_model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
						}
						else
						{
							_model.bottom_tips_skin.setActive(false);
							_model.bottom_tips_skin2.setActive(true);
							_model.bottom_tips_skin2_event1.setActive(false);
							_model.bottom_tips_skin2_event3.setActive(true);
							_model.bottom_tips_skin2_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
							
							Vector2 size=_model.bottom_tips_skin2_Image_bg.transform.sizeDelta;
							
							float txtWidth = _model.bottom_tips_skin2_Image_name.text.preferredWidth;
							float event1Width = _model.bottom_tips_skin2_event1.transform.sizeDelta.x;
							float event3Width = _model.bottom_tips_skin2_event3.transform.sizeDelta.x;

							float bgWidth= Math.Max(Math.Max(txtWidth, event1Width), event3Width) + 100;
							_model.bottom_tips_skin2_Image_bg.transform.sizeDelta=new Vector2(bgWidth,size.y);

							// For an unowned type-2 skin the cost is the score at the item's
							// position in the skin config's buildingItems, shown with that
							// config's key icon.
							GBuildingGroupSkinConfig skinConfig = hme.buildingGroupSkin.getConfigByBuildId(config.id);
							if (skinConfig != null)
							{
								int index = Array.IndexOf(skinConfig.buildingItems, config.id);
								_model.bottom_tips_skin2_event3_Text_num.setString(skinConfig.costScores[index].ToString());
								_model.bottom_tips_skin2_event3_Image_gold.load(hme.buildingGroupSkin.getKeyIcon(skinConfig.keyGoodId));
							}
							return;
						}
					}
					
					//2.非限时任务皮肤装饰物点击显示:
					//a.如果需要星星购买, 显示“x00 解锁家具名称”
					//b.已经解锁了的，直接替换“已使用”
					int[] cost=countSkinCost(config.id);
					//默认第一个是0特殊处理

					if(cost!=null && cost.Length > 0 && cost[0] == 1)
					{
						// A skin that needs buying but is already unlocked in the current dlc
						// shows just its name.
						if (hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(config.id))
						{
							_model.bottom_tips_skin.setActive(true);
							_model.bottom_tips_skin2.setActive(false);
							_model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
							return;
						}

						_model.bottom_tips_skin.setActive(false);
						_model.bottom_tips_skin2.setActive(true);
						_model.bottom_tips_skin2_event1.setActive(false);
						_model.bottom_tips_skin2_event3.setActive(true);
						// cost[2] is the amount; see countSkinCost for the array layout.
						_model.bottom_tips_skin2_event3_Text_num.setString(cost[2] + "");
						_model.bottom_tips_skin2_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
						
						Vector2 size=_model.bottom_tips_skin2_Image_bg.transform.sizeDelta;
						
						float txtWidth = _model.bottom_tips_skin2_Image_name.text.preferredWidth;
						float event1Width = _model.bottom_tips_skin2_event1.transform.sizeDelta.x;
						float event3Width = _model.bottom_tips_skin2_event3.transform.sizeDelta.x;

						float bgWidth= Math.Max(Math.Max(txtWidth, event1Width), event3Width) + 100;
						_model.bottom_tips_skin2_Image_bg.transform.sizeDelta=new Vector2(bgWidth,size.y);
					}
					else
					{
						//默认第一个是0特殊处理
						_model.bottom_tips_skin.setActive(true);
						_model.bottom_tips_skin2.setActive(false);
						_model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(20,config.getName()));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the highlight (full scale when selected, 0.9 otherwise) and sets which confirm
	/// button shows for the item at index. Indexes past the cell list are ignored. Because it also
	/// runs on deselect, callers must select last for the buttons to match the selection.
	/// </summary>
	private void selectGridItem(int index, bool select = true)
	{
		if(index >= _gridModelList.length())
			return;

		UIElement_itemUnlockSkin grid = _gridModelList.get(index);
		grid.Image_selected.setActive(select);
		grid.scaleRoot.transform.localScale= select ? Vector3.one : 0.9f * Vector3.one;
		GBuildingItemConfig config=_itemConfigList[index];
		//只有是第一个背景外形背景样式家具的时候需要用到
		if (config.skinType != 0 && ! (hme.building.isVideo(config)) && ! (hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(config.id)))
		{
			// Type-2 skins get confirm only when the group's total score reaches the cost at the
			// item's position; the video button stays hidden.
			if (config.skinType == 2)
			{
				_model.bottom_Button_check.gameObject.SetActive(false);
				_model.bottom_Button_checkVideo.gameObject.SetActive(false);
				GBuildingGroupSkinConfig skinConfig = hme.buildingGroupSkin.getConfigByBuildId(config.id);
				if (skinConfig != null)
				{
					BuildingGroupSkinData buildingGroupSkinData = hme.buildingGroupSkin.getBuildingGroupSkinData(skinConfig.functionID);
					int costIndex = Array.IndexOf(skinConfig.buildingItems, config.id);

					if (buildingGroupSkinData.totalScore >= skinConfig.costScores[costIndex])
					{
						_model.bottom_Button_check.gameObject.SetActive(true);
					}
				}

				return;
			}
			
			// Other locked paid skins hide both buttons.
			_model.bottom_Button_check.gameObject.SetActive(false);
			_model.bottom_Button_checkVideo.gameObject.SetActive(false);
			
		}
		else
		{
			//videoID
			if (hme.building.isVideo(config) && !hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(config.id))
			{
				_model.bottom_Button_check.gameObject.SetActive(false);
				_model.bottom_Button_checkVideo.gameObject.SetActive(true);
				SdkMnager.AdsSup.LogEntrance(6);
			}
			else
			{
				_model.bottom_Button_check.gameObject.SetActive(true);
				_model.bottom_Button_checkVideo.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Applies the selected item. In task mode it checks currency 1 for the item cost and currency
	/// 10 for the step's star cost, records progress and completes the task step. Otherwise it
	/// charges through countSkinCost when needed and swaps the placed item. A shortfall slides the
	/// panel away and opens the shop or star view. Successful paths close the panel.
	/// </summary>
	private void onClickOK()
	{
		if(! _passData.isOver())
		{
			return;
		}
		_passData.reStart();
		
		if(_isSkin)
		{
			//先修改，再判断消耗
			GBuildingItemConfig buildingItemConfig=_itemConfigList.get(_selectIndex);
			if(_taskID!=- 1)
			{
				//限时任务
				// 如果皮肤套装，条件没有解锁，也没有星星解锁的话，结束引导.
				if(!Singleton<BuildingTaskActionController>.Instance.isInTask)
				{
					HGameUI.gameOuter.WaitUIAppear(4000);
				}

				// An item already unlocked in the current dlc costs nothing here.
				int cost=hme.building.getTaskCost(_buildingID,GBuildingItemGroupConfig.getG(_buildingID,_itemGroupId),buildingItemConfig.id);
				if(hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(buildingItemConfig.id))
				{
					cost=0;
				}
				if(cost>0 && ! me.role.hasCurrency(1,cost))
				{
					HGameUI.shop.Open(false);

					return;
				}

				GBuildingDlcTaskConfig taskConfig=GBuildingDlcTaskConfig.getG(_taskID);
				// Current step of the accepted task; it selects which costStar entry must be paid.
				int taskCurStep=hme.dlc.getHPartData().dlcs.get(DlcControl.Instance.currentDlcBuildConfig.id).acceptTasks.get(taskConfig.id);
				//验证星星
				if(! me.role.hasCurrency(10,taskConfig.costStar[taskCurStep]))
				{
					// The auto-buy entry is queued and the star view opened only after the panel
					// has slid away.
					_model.bottom.transform.DOAnchorPosY(- 400,0.5f,false).SetEase(Ease.InOutQuart).onComplete=() =>
						{
						  hme.store.addAutoBuy(3,new int[]{_buildingID,_itemGroupId,buildingItemConfig.id, _buildingID, 1, _taskID});
						  HGameUI.starDetail.Open(false);
						};
					
					return;
				}
				
				//要先判断限时任务是在哪一步，再判断能不能上传
				if(GBuildingDlcTaskConfig.getG(_taskID).costStar.Length == 1)
				{
					//最后一步不需要记录情景对话
					HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,_taskID.ToString());
				}
				else if(GBuildingDlcTaskConfig.getG(_taskID).costStar.Length != hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).acceptTasks.get(_taskID) + 1)
				{
					HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,"");
					//记录更多限时任务
					HGameC.playerSave.setString(ConstData.TASK_MoreTask_dlc,hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).acceptTasks.get(_taskID) + "");
				}
				else
				{
					HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,_taskID.ToString());
					HGameC.playerSave.setString(ConstData.TASK_MoreTask_dlc,( - 1) + "");
				}
				// The first-purchase event is logged once; the saved flag blocks later logs.
				if (!MainC.save.getBool(ConstData.FirstBuyBuildSkin))
				{
					MainC.save.setBool(ConstData.FirstBuyBuildSkin, true);
					EventTracker.Instance().Add("ItemId", buildingItemConfig.id + "").LogEvent(
						"first_buy_build_skin");
				}
				string materialName = "buy_build_skin" + "_" + _buildingID + "_" + this._itemGroupId;
				Singleton<BuildItemChangeProxy>.Instance.HideCurrentBuildItem();
				hme.dlc.executeCompleteBuildTask(this._taskID,buildingItemConfig.id,true);
				
         GamePlusLog.Instance.GpLogGoldSpend("CompleteBuildingTask", cost, materialName, "skinBuy");
			}
			else
			{
				//普通家装，修改皮肤
				if(! hme.hsystem.checkOnline(true))
				{
					return;
				}

				int currentID = hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).buildingDO.buildingGroupMap.get(this._itemGroupId);

				// Choosing the item already placed skips both payment and change, and the panel
				// just closes.
				if (buildingItemConfig.id != currentID)
				{
					//这里判断金币是否够
					if (!hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(buildingItemConfig.id) && buildingItemConfig.skinType != 2)
					{
						// Unlocked items and type-2 skins are not charged here.
						int[] cost=countSkinCost(buildingItemConfig.id);
						int costValue = 0;
						//金币 或者 星星
						if(cost!=null && cost.Length >0 && cost[0] == 1)
						{
							if(! me.role.hasCurrency(cost[1],cost[2]))
							{
								// Currency 10 queues an auto-buy entry ending in 0, 0 and opens
								// the star view; any other currency opens the shop.
								_model.bottom.transform.DOAnchorPosY(- 400,0.5f,false).onComplete=() =>
								{
									if (cost[1] == 10)
									{
										hme.store.addAutoBuy(3, new int[] { _buildingID,_itemGroupId,buildingItemConfig.id, _buildingID, 0, 0});
										HGameUI.starDetail.Open(false);
									}
									else
									{
										HGameUI.shop.Open(false);
									}
								};
								return;
							}
							
							// costValue stays 0 when countSkinCost reports no purchase, and the
							// spend is still logged with 0.
							costValue = cost[2];
						}

						string materialName = "change_build_skin" + "_" + _buildingID + "_" + this._itemGroupId;
						GamePlusLog.Instance.GpLogGoldSpend("ChangeBuildingItemSkin", costValue, materialName, "skinChange");

					}

					if (buildingItemConfig.id != currentID)
					{
						Singleton<BuildItemChangeProxy>.Instance.HideCurrentBuildItem();
						hme.dlc.changeBuildingItemSkinForOffLine(DlcControl.Instance.currentDlcId,_itemGroupId,buildingItemConfig.id);	
					}
				}
				
			}

			GameC.guide.triggerEvent(1028, "onClickCheck");
		}
		// The dialog is hidden at once; the panel hides after its slide-out, and the scene task
		// tips end then unless a building task is in progress.
		HGameUI.buySkinDialog.hide();
		_model.bottom.transform.DOAnchorPosY(- 400,0.5f,false).SetEase(Ease.InOutQuart).onComplete=() =>
			{
			  hide();
			  //windows因为统统移动到场景当中，所以刷新没有凉.每需要触发onUICountChange
			  	if (! Singleton<BuildingTaskActionController>.Instance.isInTask)
				{
					HGameUI.sceneTips.EndTask();
				}
			};
	}

	/// <summary>
	/// Plays ad slot 6 after online and availability checks. Only a successful result continues,
	/// through the vip club callback to AfterFurnitureAd. A failed result leaves the panel open.
	/// </summary>
	private void onClickOKVideo()
	{
		this.closeBack = null;
		if(! hme.hsystem.checkOnline(true))
		{
			return;
		}

		if (!HGameC.playerUtil.AdAvalible(6, false))
		{
			HGameUI.getTips().showText(GTextEnum.Ad_play_fail, Vector3.zero, 1200);
			return;
		}

		SdkMnager.AdsSup.ShowAd(6, result =>
		{
			Debug.Log("家具广告播放结果 " + result);
			if (result)
			{
				HGameC.playerUtil.OpenVipClub(true, AfterFurnitureAd);
			}
		}, null);
	}


	private void AfterFurnitureAd()
	{
		// Reads _selectIndex when the callback runs, so it applies whichever cell is selected at
		// that moment.
		GBuildingItemConfig buildingItemConfig = _itemConfigList.get(_selectIndex);
		changeSkinAfterAd(buildingItemConfig);


		HGameUI.buySkinDialog.hide();
		_model.bottom.transform.DOAnchorPosY(-400, 0.5f, false).SetEase(Ease.InOutQuart).onComplete = () =>
		{
			hide();
			//windows因为统统移动到场景当中，所以刷新没有凉.每需要触发onUICountChange
			if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
			{
				HGameUI.sceneTips.EndTask();
			}
		};
	}

	/// <summary>
	/// Applies the item after an ad. Task mode records step progress with the same save-key rules
	/// as onClickOK and completes the step. Otherwise it swaps the placed item when it differs from
	/// the current one. A reward is logged only when something was applied.
	/// </summary>
	private void changeSkinAfterAd(GBuildingItemConfig buildingItemConfig)
	{
		if(_taskID!=- 1)
		{
			//限时任务
			// 如果皮肤套装，条件没有解锁，也没有星星解锁的话，结束引导.
			if(!Singleton<BuildingTaskActionController>.Instance.isInTask)
			{
				HGameUI.gameOuter.WaitUIAppear(4000);
			}
			//要先判断限时任务是在哪一步，再判断能不能上传
			if(GBuildingDlcTaskConfig.getG(_taskID).costStar.Length == 1)
			{
				//最后一步不需要记录情景对话
				HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,_taskID.ToString());
			}
			else if(GBuildingDlcTaskConfig.getG(_taskID).costStar.Length != hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).acceptTasks.get(_taskID) + 1)
			{
				HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,"");
				//记录更多限时任务
				HGameC.playerSave.setString(ConstData.TASK_MoreTask_dlc,hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).acceptTasks.get(_taskID) + "");
			}
			else
			{
				HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,_taskID.ToString());
				HGameC.playerSave.setString(ConstData.TASK_MoreTask_dlc,( - 1) + "");
			}
			if (!MainC.save.getBool(ConstData.FirstBuyBuildSkin))
			{
				MainC.save.setBool(ConstData.FirstBuyBuildSkin, true);
				EventTracker.Instance().Add("ItemId", buildingItemConfig.id + "")
					.LogEvent("first_buy_build_skin");
			}
			hme.dlc.executeCompleteBuildTask(this._taskID,buildingItemConfig.id,true);
			
			//广告激励统计
			SdkMnager.AdsSup.LogReward(buildingItemConfig.id, 1, GAdsSupUtils.AdRewardType.Furniture);
		}
		else
		{
			//普通家装，修改皮肤
			int currentID = hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).buildingDO.buildingGroupMap.get(this._itemGroupId);

			if (buildingItemConfig.id != currentID)
			{
				hme.dlc.changeBuildingItemSkinForOffLine(DlcControl.Instance.currentDlcId,_itemGroupId,buildingItemConfig.id);
				
				//广告激励统计
				SdkMnager.AdsSup.LogReward(buildingItemConfig.id, 1, GAdsSupUtils.AdRewardType.Furniture);
			}
		}
	}
	
	/// <summary>
	/// The dlc returns an int array read as [flag, currency type, amount]; a flag of 1 means the
	/// item must be bought, and null or empty means free.
	/// </summary>
	private int[] countSkinCost(int itemID)
	{
		return hme.dlc.countSkinCost(_buildingID,_itemGroupId,itemID);
	}
	
	/// <summary>
	/// Public close that does nothing when the panel is not shown, so onCloseClick never runs twice
	/// for one hidden panel.
	/// </summary>
	public void closeUI()
	{
		if (!isShow)
			return;
		onCloseClick();
	}
	
	/// <summary>
	/// Clears the saved task keys, cancels any building task and slides the panel out. hide and the
	/// one-shot closeBack run when the tween completes, while EndTask runs right away.
	/// </summary>
	private void onCloseClick()
	{
		HGameC.playerSave.setString(ConstData.TASK_FINISHED_DLC,"");
		HGameC.playerSave.setString(ConstData.TASK_COUNT_DLC,"");
		HGameUI.gameOuter.CheckUICount();
		HGameUI.buySkinDialog.hide();
		
		Singleton<BuildingTaskActionController>.Instance.CancelTask();
		_model.bottom.transform.DOAnchorPosY(- 400,0.5f,false).SetEase(Ease.InOutQuart).onComplete=() =>
			{
			  hide();
				  if (closeBack != null)
				  {
					  closeBack();
					  closeBack = null;
				  }
			};
		
		HGameUI.sceneTips.EndTask();
	}
	
	/// <summary>
	/// 当前皮肤是否已经解锁
	/// </summary>
	private bool IsUnLockBuilding(int id)
	{
		return hme.dlc.getDlcData(DlcControl.Instance.currentDlcId).unlockItemSets.contains(id);
	}
	/// <summary>
	/// Resets the dlc camera and ends the preview, passing -1 as the item. It deselects the current
	/// cell, destroys all cells and reopens functionGroup when openSource is 0. _selectIndex is
	/// reset by onEnter, not here.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();

    Singleton<DlcControl>.Instance.ResetDlcCameraSize();
		if(_isSkin)
		{
			BuildNewControl.Instance.OnEndChangeBuildItem(_buildingID,_itemGroupId,-1,true,null);
		}
		if(_selectIndex != - 1)
		{
			selectGridItem(_selectIndex,false);
		}

		clear();
		
		if (openSource == 0)
		{
			HGameUI.functionGroup.Open2(false,0,0);
		}
	}

	/// <summary>
	/// DestroyImmediate removes the cells at once, so onEnter can rebuild in the same frame without
	/// old children left in the layout container.
	/// </summary>
	private void clear()
	{
		foreach(UIElement_itemUnlockSkin grid in _gridModelList)
		{
			
			UnityEngine.Object.DestroyImmediate(grid.gameObject);
			
		}
		
		_gridModelList.clear();
	}
	
	protected override void dispose()
	{
		base.dispose();
	}

	/// <summary>
	/// Returns true whenever at least two show arguments exist, regardless of _taskID. As a side
	/// effect it sets _buildingID from argument 1.
	/// </summary>
	public bool isTaskMode()
	{
		if(_showArgs == null)
		{
			return false;
		}
		if(_showArgs.Length < 2)
		{
			return false;
		}
		_buildingID = (int)_showArgs[1];
		return true;
	}
}

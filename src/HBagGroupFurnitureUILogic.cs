/*
 * Shows the building skins the player can see, fills a recycled scroll grid with them and counts
 * down limited-time skins. On entry, GetBuildingSkinData rebuilds skinList from three player
 * sources and sorts it. The grid then draws each cell through RushSkinItem. A one-second interval
 * started in onEnter updates the clock on the cells in view, changing the limitEndTime values in
 * skinList. ScrollChange and SliderChange keep the scroll view and the slider in step, each
 * converting the other's value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using TriPeaks;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// 装饰界面logic
/// </summary>
public class HBagGroupFurnitureUILogic:HGameUILogicBase
{
	public HPlayer hme=HGameC.player;

	private HBagGroupUILogic _parentUI;

	private UIModel_bagGroupFurnitureUILogic _model;
	private int num = 5;
	private List<int> showNewItem = new List<int>();
	public static HBagGroupFurnitureUILogic create()
	{
		HBagGroupFurnitureUILogic logic=new HBagGroupFurnitureUILogic();
		
		logic.construct(37);
		
		return logic;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_bagGroupFurnitureUILogic();
	}
	
	protected override void init()
	{
		base.init();

		_model.tips_Button_end.click = CloseTips;
		_model.sScrollS.scrollView.setScrollPosChangeAction(ScrollChange);
		_model.Slider.onValueChanged.AddListener(SliderChange);
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		
		// 1000ms刷新界面
		setInterval(onRefreshLimitTime,1000);
		
		_model.tips.gameObject.SetActive(false);
		GetBuildingSkinData();

		_model.sScrollS.scrollView.setScrollProgress(0);
		_model.sScrollS.setDataAction(RushSkinItem);
		_model.sScrollS.setDataList(skinList);
		// The slider appears only when there are more items than two rows or columns hold; with
		// getRowOrColumn 4, nine or more items are needed.
		bool isActive = skinList.length() > _model.sScrollS.scrollView.getRowOrColumn() * 2;
		_model.Slider.gameObject.SetActive(isActive);
		_model.empty_txt.setString(GTextEnum.Back_empty);
		_model.empty.setActive(skinList.length() <= 0);
		OnFunTabClick();
		// When the parent flags a group entry, the list is hidden, placed at y -800, then shown
		// 300 ms later and slid up to 0 over 0.3 s. The flag is cleared, so other entries skip
		// this animation.
		if (_parentUI.isEnterGroup)
		{
			_modelObject.SetActive(false);
			_model.sScrollS.transform.localPosition=new Vector3(0,-800);
			setTimeOut(() => {
				_modelObject.SetActive(true);
				_model.sScrollS.transform.DOLocalMoveY(0, 0.3f);
			}, 300);
			_parentUI.isEnterGroup = false;
		}
	}
	void OnFunTabClick()
	{
		HGameC.playerSave.setBool(ConstData.BAG_FURNITURE_STATE,false);
		GameC.redPoint.refreshOne(60);
	}
	/** 初始化ui显示对象 */
	protected override void initModelObject()
	{
		// The parent must be a HBagGroupUILogic, because the view is placed under its Furniture
		// node before base setup runs.
		_parentUI = (HBagGroupUILogic)getParent();
		_modelObject.transform.SetParent(_parentUI.GetModel().Furniture.transform,false);
		_modelObject.GetComponent<RectTransform>().anchoredPosition=Vector2.zero;
		base.initModelObject();
	}
	
	protected override void onExit()
	{
		base.onExit();
		showNewItem.Clear();
	}
	
	private void ShowTips(string tips)
	{
		_model.tips.gameObject.SetActive(true);
		_model.tips_Text_title.setString(tips);
		_model.tips_Button_end.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = GTextEnum.Anounce_btn_text;
	}

	private void CloseTips()
	{
		_model.tips.gameObject.SetActive(false);
	}
	public enum BuildingItemType
	{
		Chip = 0,
		Complete =  1
	}
	public class SkinItem
	{
		public BuildingItemType type;
		public int id;
		public bool isUnClock;
		public bool isNew;

		public int limitEndTime = 0;
	}

	public SList<SkinItem> skinList;

	void skinListAddOne(int itemId, List<int> unlock)
	{
		GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(itemId);
		// Items with no config, with skinType 0, or that isVideo reports are left out.
		if(itemConfig!=null&&itemConfig.skinType!=0&& !hme.building.isVideo(itemConfig))
		{
			SkinItem item = new SkinItem();
			item.type = BuildingItemType.Complete;
			item.id = itemConfig.id;
			item.isUnClock = unlock.Contains(itemConfig.id);
			item.isNew = showNewItem.Contains(itemConfig.id);

			// limitEndTime is set only for limited items that already have a recorded time, so a
			// limited skin not yet owned keeps 0.
			if (hme.building.isLimitBuildingItem(itemConfig.id))
			{
				if (hme.building.hasBuildingItemLimitTime(itemConfig.id))
				{
					item.limitEndTime = hme.building.getBuildingItemLimitTime(itemConfig.id);
				}
			}
			else
			{
				item.limitEndTime = 0;
			}

			skinList.add(item);
		}
	}
	
	/** 获取界面数据 */
	public void GetBuildingSkinData() //所有建筑组拥有的皮肤item
	{
		if(skinList==null)
		{
			skinList = new SList<SkinItem>();
		}
		skinList.clear();

		List<int> unlock =new List<int>();
		GBuildingItemGroupConfig groupConfig = null;
		// Each completed task pairs unlockItemGroupID[i] with buildingID2s[i]. The unlock list
		// collects that group's item ids and those of its related groups, and duplicates are
		// harmless because only Contains is used on it.
		HGameC.player.building.getGPartData().completeSets.forEach(id =>
		{
			var task = GBuildingTaskConfig.getG(id);
			if (task != null)
			{
				for (int i = 0; i < task.unlockItemGroupID.Length; i++)
				{
					groupConfig = GBuildingItemGroupConfig.getG(task.buildingID2s[i], task.unlockItemGroupID[i]);
					unlock.AddRange(groupConfig.buildingItemIDs);
					for (int j = 0; j < groupConfig.relationIDs.Length; j++)
					{
						var gc = GBuildingItemGroupConfig.getG(task.buildingID2s[i], groupConfig.relationIDs[j]);
						unlock.AddRange(gc.buildingItemIDs);
					}
				}
			}
		});
		
		hme.building.getHPartData().unlockItemSets.forEach(id =>
		{
			GBuildingItemConfig itemConfig = GBuildingItemConfig.getG(id);
			
			// Items whose roomId and itemIndex match a key and value pair in
			// adventureBuildingItemGroup are not listed.
			var showItem = GGlobal.adventureBuildingItemGroup.Any(group =>
			{
				return itemConfig.roomId == group.key && itemConfig.itemIndex == group.value;
			});
			
			if (showItem) return;
			
			skinListAddOne(id, unlock);
		});
		
		// Limited-time items not already in unlockItemSets are added here, so an item in both sets
		// is added once.
		hme.building.getHPartData().itemLimitTimeDic.forEach((k, v) =>
        {
			if (!hme.building.getHPartData().unlockItemSets.contains(k))
			{
				skinListAddOne(k, unlock);
			}
        });

		// Items are ordered by room, then by id: room 2 id 9 comes before room 3 id 1.
		skinList.sort((a, b) =>
		{
			var aC = GBuildingItemConfig.getG(a.id);
			var bC = GBuildingItemConfig.getG(b.id);
			
			if (aC.roomId < bC.roomId) return -1;
			if (aC.roomId > bC.roomId) return 1;
			
			if (a.id < b.id) return -1;
			if (a.id > b.id) return 1;
			return 0;
		});
	}

	private float curPosition;

	private void ScrollChange(float pos)
	{
		// The raw position is divided by the full scroll distance and negated for the slider, so
		// -300 over 600 gives 0.5. SliderChange does the reverse, turning 0.5 into -300.
		curPosition = pos;

		var maxPos = _model.sScrollS.scrollView.getScrollDistance();
		curPosition /= maxPos;
		
		var isActive = skinList.length() > _model.sScrollS.scrollView.getRowOrColumn() * 2;
		if (isActive)
		{
			_model.Slider.value = -curPosition;
		}
	}

	private void SliderChange(float value)
	{
		var maxPos = _model.sScrollS.scrollView.getScrollDistance();
		var pos = -maxPos * _model.Slider.value;
		_model.sScrollS.scrollView.setScrollPosion(pos);
		// After the jump, RushSkinItem is assigned again as the cell fill action.
		_model.sScrollS.scrollView.setDataAction(RushSkinItem);
	}
	
	/// <summary>
	/// index is the grid cell and dataIndex the position in skinList.
	/// </summary>
	private void RushSkinItem(int index, int dataIndex)
	{
		var element = _model.sScrollS.getGrid(index);
		SkinItem data = skinList[dataIndex];

		element.Image_black.setActive(!data.isUnClock);
		element.Image_lock.setActive(!data.isUnClock);
		element.Image_new.setActive(data.isNew);

		// With no time left, limited items keep the black overlay even when unlocked, and other
		// items have it cleared, overriding the unlocked state set above.
		if (data.limitEndTime > 0)
		{
			element.clock.setActive(true);
			string timeStr = TimeUtils.getDayOrTimeStringByMillis2(data.limitEndTime);
			element.clock_Text.setString(timeStr);
		}
		else
		{
			if (hme.building.isLimitBuildingItem(data.id))
			{
				element.Image_black.setActive(true);
			}
			else
			{
				element.Image_black.setActive(false);
			}
			
			element.clock.setActive(false);
		}
		
		// The click reads the cell's data again through getGridData when pressed, not the data
		// bound now.
		element.Button_bg.click = () => { OnClickSkinItem(index); };

		if (data.type == BuildingItemType.Complete)
		{
			var c = GBuildingItemConfig.getG(data.id);
			element.Image_item.load(c.icon);
			element.Text_name.gameObject.SetActive(true);

			element.Text_name.setString(BaseC.logic.replaceText(20, c.getName()));
			element.img.gameObject.SetActive(false);
			element.Button.gameObject.SetActive(false);
			
			var color = GBuildingItemSkinConfig.getG(c.skinType).suitPath;
			// The suit marker is shown only when suitPath is longer than one character.
			element.Image_spec.gameObject.SetActive(color.Length>1);
			element.Image_spec.load(color);
		}
		else if (data.type == BuildingItemType.Chip)
		{
			element.Image_spec.gameObject.SetActive(false);
			// For chips, data.id is read as an exchange config id, and only the first cost entry
			// is used.
			var gExchangeC = GExchangeConfig.getG(data.id);
			var costC= CostConfig.get(gExchangeC.costID);
			GItemConfig itemC = GItemConfig.getG(costC.items[0].key);
			int cost = costC.items[0].value;
			int ownNum=hme.hbag.getItemNum(itemC.id);
			element.Image_item.load(itemC.icon);
			element.Text_name.setString("");
			if (ownNum < cost)
			{
				element.Button.gameObject.SetActive(false);
				element.img.gameObject.SetActive(true);
				element.img_Text_name.setString(itemC.name);
				// The 0.1 factors cancel, so this is ownNum/cost: 3 owned of 10 gives 0.3 and the
				// text "3/10".
				float lerpVal= ownNum * 0.1f / (cost * 0.1f); 
				element.slider.value = lerpVal;
				element.img_Text.setString($"{ownNum}/{cost}");
			}
			else
			{
				element.Button.gameObject.SetActive(true);
				element.img.gameObject.SetActive(false);
				element.Button.click = () =>
				{
					if (!hme.hsystem.checkOnline(true))
					{
						return;
					}
					
					// The exchange runs only after the online check passes, and exchanges one
					// unit.
					me.bag.exchange(data.id, 1);
				};
			}
		}
	}

	private void OnClickSkinItem(int gridId)
	{
		SkinItem data = (SkinItem)_model.sScrollS.getGridData(gridId);
		if (data.type == BuildingItemType.Chip) return;
		GBuildingItemConfig c = GBuildingItemConfig.getG(data.id);
		int roomID = c.roomId;
		int itemGroupId = c.itemIndex;
		// The item's group index is mapped to its main group before the built entity is looked up.
		itemGroupId = GBuildingItemGroupConfig.getMainIDByRelationID(roomID, itemGroupId);
		var build = BuildNewControl.Instance.GetBuildEntityByGroupAndRoomId(roomID, itemGroupId);
		// When nothing is built there, or it is empty, or the skin is locked, the task unlock
		// check is run with its true flag instead of opening the purchase view.
		if (build == null || build.buildingItemConfig == null || build.buildingItemConfig.resType == ResType.Empty)
		{
			BuildNewControl.Instance.CheckBuildingTaskIsUnlockByRoomAndItemGroup(roomID, itemGroupId, true);
		}
		else
		{
			if (data.isUnClock)
			{
				PlayerUtil.skinSource = 4;

				// The purchase view opens only in the callback, after the map has switched to the
				// item's room.
				SubMapControl.Instance.ChangeStateByRoom(c.roomId, flag =>
				{
					HGameUI.buySkin.Open(false, -1, c.roomId, itemGroupId, data.id);
				});
			}
			else
			{
				BuildNewControl.Instance.CheckBuildingTaskIsUnlockByRoomAndItemGroup(roomID, itemGroupId, true);
			}
		}
	}

	private void onRefreshLimitTime(int delay)
	{
		if (skinList == null || skinList.Count == 0) return;
		
		var gList = _model.sScrollS.scrollView.gridList.Length;
		// Only the cells in view are updated; cells with no data or no clock text are skipped.
		for (var i = 0; i < gList; i++)
		{
			var itemData = _model.sScrollS.getGridData(i);
			if (itemData == null) continue;

			var data = (SkinItem)itemData;
			var element = _model.sScrollS.getGrid(i);

			if (element.clock_Text == null || element.clock_Text.transform == null)
			{
				continue;
			}
			
			//非限时皮肤
			if (!hme.building.isLimitBuildingItem(data.id))
			{
				element.clock.setActive(false);
				element.Image_black.setActive(false);
				continue;
			}
			
			//限时皮肤没有获得
			if (data.limitEndTime <= 0)
			{
				element.clock.setActive(false);
				element.Image_black.setActive(true);
			}
			else //限时皮肤已获得
			{
				element.clock.setActive(true);
				// The SkinItem in skinList is changed in place, so 2500 becomes 1500, then 500,
				// then -500, which shows "--". When the cell is redrawn, RushSkinItem then hides
				// the clock and shows the black overlay.
				data.limitEndTime -= 1000;

				if (data.limitEndTime > 0)
				{
					string timeStr = TimeUtils.getDayOrTimeStringByMillis2(data.limitEndTime);
					element.clock_Text.setString(timeStr);
				}
				else
				{
					element.clock_Text.setString("--");
				}
			}
		}
	}
}

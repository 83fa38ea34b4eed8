/*
 * Bottom-bar picker for building item skins that previews the selected skin in the scene and
 * applies an owned one when confirmed. onEnter has two modes: a group skin id selects the group's
 * items and a wide layout, while -1 takes one item id and a building id from the show arguments
 * and uses a narrow layout. initBuildingPart turns item ids into configs for the scroll list.
 * onItemClick ends the previous item's preview and starts the new one through BuildNewControl.
 * onExit ends whichever preview is still running. The BuildingSkin2 event marks newly unlocked
 * items so their rows play an unlock animation.
 */
using System.Linq;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using TriPeaks.UI;

public class HHolidayBuySkinUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_holidayBuySkinUI _model;
	/// <summary>
	/// Grid index of the selected cell; -1 means none.
	/// </summary>
	private int _selectIndex=-1;
	private GBuildingItemConfig lastItemConfig;
	private BuildingData _buildingData;
	private readonly SList<GBuildingItemConfig> _itemConfigList=new SList<GBuildingItemConfig>();
	private int[] buildingItems;
	private int buildingID;
	private BuildingGroupSkinData buildingGroupSkinData;
	/// <summary>
	/// Item ids that buildingItemAction draws with the unlock animation; it is filled and cleared
	/// inside a single refresh.
	/// </summary>
	private IntList changeList=new IntList();
	/// <summary>
	/// Set when onEnter gets a negative select id: every item in the group is applied together at
	/// entry, and confirming does not apply a single skin.
	/// </summary>
	private bool buyAll=false;
	private bool fromHoliday=false;

	protected override UIModel createModel()
	{
		return _model=new UIModel_holidayBuySkinUI();
	}

	protected override void init()
	{
		base.init();
		_model.bottom_Button_close.click=onCloseClick;
		_model.bottom_Button_check.click=onClickOK;
		_model.bottom_Scroll_skins.setGridTouchUpAction(onItemClick);
		registPlayerEventListener(EventType.LangeuageChange,onRefreshLanguage);
		registPlayerEventListener(EventType.BuildingSkin2,refreshBuildingSkinCurrUnlock);
	}

	protected override void onEnter()
	{
		base.onEnter();
		HGameUI.sceneTips.StartTask();
		if(_showArgs.Length < 1)
		{
			return;
		}
		buyAll=false;
		fromHoliday=false;
		// Show arguments: [0] group skin id or -1; in group mode [1] is the select index and any
		// [2] marks a holiday source; in single mode [1] is the item id and [2] the building id.
		int groupSkinId=(int)_showArgs[0];
		int selectId=0;
		GBuildingGroupSkinConfig config=null;
		if(groupSkinId!=-1)
		{
			if(_showArgs.Length>1)
			{
				selectId=(int)_showArgs[1];
			}
			if(_showArgs.Length>2)
			{
				fromHoliday=true;
			}
			if(selectId<0)
			{
				buyAll=true;
				selectId=0;
			}
			_selectIndex=-1;
			buildingGroupSkinData=hme.buildingGroupSkin.getBuildingGroupSkinData(groupSkinId);
			config=GBuildingGroupSkinConfig.getG(buildingGroupSkinData.id);
			buildingItems=config.buildingItems;
			buildingID=config.buildingID;
			_model.bottom_Holiday_bg.transform.sizeDelta=new Vector2(866,_model.bottom_Holiday_bg.transform.sizeDelta.y); 
			_model.bottom_Scroll_skins.transform.sizeDelta=new Vector2(737,_model.bottom_Scroll_skins.transform.sizeDelta.y);
			_model.bottom_Button_close.transform.localPosition=new Vector2(-500,_model.bottom_Button_close.transform.localPosition.y);
			_model.bottom_Button_check.transform.localPosition=new Vector2(500,_model.bottom_Button_check.transform.localPosition.y);
		}
		else
		{
			if(_showArgs.Length>1)
			{
				buildingItems=new int[]{(int)_showArgs[1]};
			}
			if(_showArgs.Length>2)
			{
				buildingID=(int)_showArgs[2];
			}
			_model.bottom_Holiday_bg.transform.sizeDelta=new Vector2(270,_model.bottom_Holiday_bg.transform.sizeDelta.y); 
			_model.bottom_Scroll_skins.transform.sizeDelta=new Vector2(146,_model.bottom_Scroll_skins.transform.sizeDelta.y);
			_model.bottom_Button_close.transform.localPosition=new Vector2(-200,_model.bottom_Button_close.transform.localPosition.y);
			_model.bottom_Button_check.transform.localPosition=new Vector2(200,_model.bottom_Button_check.transform.localPosition.y);
			_model.bottom_tips.transform.localPosition=new Vector2(0,_model.bottom_tips.transform.localPosition.y);
		}
		initBuildingPart();
		_model.bottom_Button_close.gameObject.SetActive(true);
		_model.bottom.gameObject.transform.localPosition=new Vector3(0,-400f,0);
		// Slides the bottom bar up from y -400 to 0 over 0.5 seconds; closing plays the reverse
		// before hide.
		DG.Tweening.ShortcutExtensions.DOLocalMoveY(_model.bottom.gameObject.transform,0,0.5f,false).SetEase(DG.Tweening.Ease.InOutQuart);
		_model.bottom_tips_skin.setActive(true);
		if(buildingItems.Length>1)
		{
			// Scrolls in proportion to the select index: with 5 items and selectId 2 the progress
			// is 2/4 = 0.5. With one item the progress is selectId itself.
			_model.bottom_Scroll_skins.setScrollProgress((float)(selectId)*1.0f/(buildingItems.Length-1),false);
		}
		else
		{
			_model.bottom_Scroll_skins.setScrollProgress((float)(selectId) ,false);
		}
		int gridIndex=0;
		// Finds the visible grid cell that holds data index selectId; the last match wins, and
		// cell 0 is the default.
		for(int i=0;i<_model.bottom_Scroll_skins.transform.childCount;i++)
		{
			if(_model.bottom_Scroll_skins.getGridDataIndex(i)==selectId)
			{
				gridIndex=i;
			}
		}

		onItemClick(gridIndex);
		GBuildingItemConfig singleConfig=(GBuildingItemConfig)_model.bottom_Scroll_skins.scrollView.getGridData(_selectIndex);
		if(buyAll && singleConfig!=null)
		{
			// Builds (itemIndex, id) pairs for every listed item and applies them all offline to
			// the selected item's room.
			IntList skinList=new IntList();
			foreach(GBuildingItemConfig v in _itemConfigList)
			{
				skinList.add(v.itemIndex);
				skinList.add(v.id);
			}
			hme.building.changeMultiBuildingItemSkinForOffLine(singleConfig.roomId,skinList);
			
		}
		onRefreshLanguage();
		if(config==null)
		{
			return;
		}
		// If there is a cost for the current unlock step and the group's total score reaches it,
		// the next step is unlocked offline.
		if(config.costScores.Length>buildingGroupSkinData.currUnlockIndex)
		{
			int a=config.costScores[buildingGroupSkinData.currUnlockIndex];
			if(buildingGroupSkinData.totalScore>=a)
			{
				hme.buildingGroupSkin.unlockBuildingGroupSkinOffline(groupSkinId);
			}
		}
	}

	/// <summary>
	/// Replaces changeList with the given ids.
	/// </summary>
	public void UnlockingBuildingSkin(IntList unlockingIdList)
	{
		changeList.clear();
		foreach(int id in unlockingIdList)
		{
			changeList.add(id);
		}
		
	}

	/// <summary>
	/// Handles BuildingSkin2 with an int count of newly unlocked steps. With currUnlockIndex 3 and
	/// count 2, items 1 and 2 are logged and marked. When currUnlockIndex equals the item count,
	/// only the last item is marked.
	/// </summary>
	private void refreshBuildingSkinCurrUnlock(object args)
	{
		int roleId=(int)args;
		int tempYidx=0;
		if(buildingGroupSkinData!=null)
		{
			tempYidx=buildingGroupSkinData.currUnlockIndex;
		}
		int minY=tempYidx-roleId;
		bool isGetLast=tempYidx==buildingItems.Length;

		changeList.clear();
		
		if(isGetLast)
		{
			hme.buildingGroupSkin.logGetOne(ConfigType.BuildingGroupSkin,ConfigType.Role,"1",buildingItems[buildingItems.Length-1]);
			GBuildingItemConfig singleConfig=GBuildingItemConfig.getG(buildingItems[buildingItems.Length-1]);
			changeList.add(singleConfig.id);
		}
		else
		{
			for(int i=minY;i<tempYidx;i++)
			{
				if(buildingItems.Length>i)
				{
					hme.buildingGroupSkin.logGetOne(ConfigType.BuildingGroupSkin,ConfigType.Role,"1",buildingItems[i]);
					GBuildingItemConfig singleConfig=GBuildingItemConfig.getG(buildingItems[i]);
					changeList.add(singleConfig.id);
				}
			}
		}
		if(changeList.Count>0)
		{
			// Resetting the list redraws the rows while changeList is filled, so
			// buildingItemAction can mark these ids; the list is cleared straight after.
			_model.bottom_Scroll_skins.setDataList(_itemConfigList);
			_model.bottom_Button_check.setActive(true);
		}

		
		changeList.clear();

	}

	private void initBuildingPart()
	{
		// _buildingData is null when the building map has no entry for buildingID; the click, OK
		// and exit code then fall back to buildingID.
		_buildingData=hme.building.getHPartData().buildingMap.get(buildingID);
		_itemConfigList.clear();
		for(int i=0;i<buildingItems.Length;i++)
		{
			int skinID=buildingItems[i];
			GBuildingItemConfig config=GBuildingItemConfig.getG(skinID);
			if(config!=null)
			{
				_itemConfigList.add(GBuildingItemConfig.getG(skinID));
			}
		}
		if(fromHoliday)
		{
			// Holiday order puts unowned items first and owned ones last, each group sorted by
			// ascending id.
			_itemConfigList.sort((x1,x2)=>
			{
				bool isOwn=hme.building.hasBuildItem(x1.id);
				bool isOwn2=hme.building.hasBuildItem(x2.id);
				if(isOwn && !isOwn2) return 1;
				if(!isOwn && isOwn2) return -1;
				return x1.id-x2.id;

			});
		}
		_model.bottom_Scroll_skins.setDataAction(buildingItemAction);
		_model.bottom_Scroll_skins.setDataList(_itemConfigList);

	}

	/// <summary>
	/// Draws one cell in one of three states: just unlocked (the cover plays the "xiaoshi"
	/// animation and hides when it ends), owned or unlocked by level-up (no cover), or locked (lock
	/// icon). The prosperity bonus shows in the locked state and in the just-unlocked state when
	/// the item is not owned and its prosperity is above 0.
	/// </summary>
	private void buildingItemAction(int index, int dataIndex)
	{
		var item = _model.bottom_Scroll_skins.getGrid(index);
		GBuildingItemConfig singleConfig = _itemConfigList[dataIndex];
		item.Image_item.load(singleConfig.icon);
		item.Image_bg.setActive(true);
		item.Image_bgS.setActive(false);
		item.Image_selected.setActive(lastItemConfig!=null && lastItemConfig.id==singleConfig.id);
		item.prosperity.setActive(false);
		string suitType = GBuildingItemSkinConfig.getG(singleConfig.skinType).suitPath;
		if(string.IsNullOrEmpty(suitType))
		{
			item.Image_spec.gameObject.SetActive(false);
		}
		else
		{
			item.Image_spec.gameObject.SetActive(true);
			item.Image_spec.load(suitType);
		}
		//是否升级解锁状态
		if(changeList.Contains(singleConfig.id))
		{
			item.Image_cover.setActive(true);
			item.Image_cover_Image_lock.setActive(false);
			item.Image_cover_eff_lock.setActive(true);
			item.Image_cover_eff_lock.skeleton.AnimationState.SetAnimation(0,"xiaoshi",false).Complete += delegate {
				item.Image_cover.setActive(false);
			};
			if(!hme.building.hasBuildItem(singleConfig.id) && singleConfig.prosperity>0)
			{
				item.prosperity.setActive(true);
				item.Image_prosperity.load(GGlobal.prosperityIcon);
				item.Text_prosperity.setString(string.Format("+{0}",singleConfig.prosperity));
			}
		}
		else
		{
			if(hme.building.hasBuildItem(singleConfig.id) || HGameC.player.functionBuildingLevelUP.IsBuildItemUnLock(singleConfig.id))
			{
				item.Image_cover.setActive(false);
			}
			else
			{
				item.Image_cover.setActive(true);
				item.Image_cover_Image_lock.setActive(true);
				item.Image_cover_eff_lock.setActive(false);
				if(singleConfig.prosperity>0)
				{
					item.prosperity.setActive(true);
					item.Image_prosperity.load(GGlobal.prosperityIcon);
					item.Text_prosperity.setString(string.Format("+{0}",singleConfig.prosperity));
				}
			}
		}
	}

	private void onItemClick(int gridIndex)
	{
		GBuildingItemConfig lastConfig=lastItemConfig;
		GBuildingItemConfig currentConfig=(GBuildingItemConfig)_model.bottom_Scroll_skins.getGridData(gridIndex);
		if(currentConfig==null)
		{
			Debug.LogError(string.Format("选中的家具配置为空 gridIndex:{0}",gridIndex));
			return;
		}
		// Clicks on an item with no unlocked build entity are ignored, except for roomId 300.
		if(Singleton<BuildNewControl>.Instance.GetUnLockBuildEntityByGroupAndRoomId(currentConfig.roomId,currentConfig.itemIndex)==null&&currentConfig.roomId!=300)
		{
			return;
		}
		// Clicking the cell and item that are already selected does nothing.
		if(_selectIndex==gridIndex && lastConfig!=null && lastConfig.id==currentConfig.id)
		{
			return;
		}
		GameC.guide.triggerEvent(GuideTriggerType.InTask,"onClickOther");
		if(lastConfig!=null)
		{
			_model.bottom_Scroll_skins.getGrid(_selectIndex).Image_selected.setActive(false);
			// Ends the previous item's preview, with -1, before the new preview starts.
			Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(_buildingData!=null?_buildingData.buildID:buildingID,lastConfig.itemIndex,-1);
		}
		_selectIndex=gridIndex;
		if(_buildingData!=null)
		{
			GBuildingItemGroupConfig itemGroupConfig=GBuildingItemGroupConfig.getG(_buildingData.buildID,currentConfig.itemIndex);
			Singleton<BuildNewControl>.Instance.OnStartChangeBuildItem(_buildingData.buildID,itemGroupConfig.id,currentConfig.id);
		}
		else
		{
			GBuildingItemGroupConfig itemGroupConfig=GBuildingItemGroupConfig.getG(buildingID,currentConfig.itemIndex);
			Singleton<BuildNewControl>.Instance.OnStartChangeBuildItem(buildingID,itemGroupConfig.id,currentConfig.id);
		}
		var item=_model.bottom_Scroll_skins.getGrid(_selectIndex);
		item.Image_selected.setActive(true);
		// Moves the tip bubble to the selected cell, offset 73 to the right.
		_model.bottom_tips.transform.localPosition=new Vector3(item.transform.localPosition.x+73,_model.bottom_tips.transform.localPosition.y);
		_model.bottom_tips_skin_Image_name.setString(BaseC.logic.replaceText(GTextEnum.Holiday_skin,currentConfig.getName()));
		// Confirm is offered only for items the player owns.
		if(hme.building.hasBuildItem(currentConfig.id))
		{
			_model.bottom_Button_check.setActive(true);
		}
		else
		{
			_model.bottom_Button_check.setActive(false);
		}
		lastItemConfig=currentConfig;
	}

	private void onClickOK()
	{
		// Uses lastItemConfig and falls back to the grid data at _selectIndex. Nothing is applied
		// when offline, when no config is found, or when the item is not owned.
		GMainC.audio.playSoundByID(19,true);
		GBuildingItemConfig currentItemConfig=null;
		if(lastItemConfig!=null)
		{
			currentItemConfig=lastItemConfig;
		}
		else
		{
			currentItemConfig=(GBuildingItemConfig)_model.bottom_Scroll_skins.scrollView.getGridData(_selectIndex);
		}
		if(!hme.hsystem.checkOnline(true))
		{
			return;
		}

		if(currentItemConfig==null || !hme.building.hasBuildItem(currentItemConfig.id))
		{
			return;
		}
		int groupId=_buildingData!=null?_buildingData.buildingGroupMap.get(currentItemConfig.itemIndex):0;
		if(!buyAll)
		{
			hme.building.changeBuildingItemSkinForOffLine(currentItemConfig.roomId,currentItemConfig.itemIndex,currentItemConfig.id,true);
		}
		GameC.guide.triggerEvent(GuideTriggerType.InTask,"onClickCheck");
		// Slides the bar back down and hides when the tween completes.
		DG.Tweening.ShortcutExtensions.DOLocalMoveY(_model.bottom.gameObject.transform,-400f,0.5f,false).SetEase(DG.Tweening.Ease.InOutQuart).onComplete=hide;
		
	}

	private void onCloseClick()
	{
		HGameUI.gameOuter.CheckUICount();
		// Closing cancels the current building task before sliding out.
		Singleton<BuildingTaskActionController>.Instance.CancelTask();
		DG.Tweening.ShortcutExtensions.DOLocalMoveY(_model.bottom.gameObject.transform,-400f,0.5f,false).SetEase(DG.Tweening.Ease.InOutQuart).onComplete=hide;
	}

	protected override void onExit()
	{
		base.onExit();
		HGameUI.sceneTips.EndTask();
		// Ends the preview for the selected config, or else for lastItemConfig, passing true as
		// the last argument; buildID is used when building data exists, otherwise buildingID.
		GBuildingItemConfig selectedItemConfig=(GBuildingItemConfig)_model.bottom_Scroll_skins.getGridData(_selectIndex);
		if(_buildingData!=null)
		{
			if(selectedItemConfig!=null)
			{
				Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(_buildingData.buildID,selectedItemConfig.itemIndex,-1,true);
			}
			else if(lastItemConfig!=null)
			{
				Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(_buildingData.buildID,lastItemConfig.itemIndex,-1,true);
			}
		}
		else if(selectedItemConfig!=null)
		{
			Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(buildingID,selectedItemConfig.itemIndex,-1,true);
		}
		else if(lastItemConfig!=null)
		{
			Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(buildingID,lastItemConfig.itemIndex,-1,true);
		}
		if(selectedItemConfig!=null && buyAll)
		{
			BuildItemEntity buildItemEntity=Singleton<BuildNewControl>.Instance.GetBuildEntityById(selectedItemConfig.id);
			if(buildItemEntity!=null)
			{
				Singleton<BuildItemProxy>.Instance.ChangeSpriteState(buildItemEntity,false);
			}
		}
		PlayerUtil.fromLimitedBuy = false;
		// Clears the selection so the next onEnter does not treat an old config as the previous
		// one.
		_selectIndex=-1;
		lastItemConfig=null;
	}

	protected override void dispose()
	{
		base.dispose();
	}
}

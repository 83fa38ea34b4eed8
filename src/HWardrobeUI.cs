/*
 * Runs the wardrobe screen, where the player previews outfits on a hero model, queues purchases
 * and puts on owned items. onEnter rebuilds or reuses a session cache of per-hero selections
 * (_selectWardrobeItem, _equipWardrobeItem, _buyShopId, _selectedWardrobeId), loads the skin model
 * and hero, and opens the current kind tab. Tab clicks rebuild wardRobeScrollData for both scroll
 * views and move the camera. Item clicks update those lists, then reload the skin through
 * hme.wardrobe. Leaving goes through ShowEndView, the cart for items that can be bought, or
 * through OnQuitHandler, which puts on owned selections and drops the cache. Interval timers drive
 * item countdowns and the slot and surprise-box activity buttons.
 */
using System;
using System.Linq;
using DG.Tweening;
using System.Collections.Generic;
using ShineEngine;
using hotfix;

public class HWardrobeUI : HGameUIBase
{
	/// <summary>
	/// Read once when the UI object is built; every wardrobe, role and activity query in this class
	/// goes through this player.
	/// </summary>
	public HPlayer hme = HGameC.player;

	private UIModel_wardrobeUI _model;

	/// <summary>
	/// Backing field for currentHeroId; the code uses both names for the same value. Hero ids are
	/// compared to NpcRoleType values and to 1 and 2 in the sex toggle.
	/// </summary>
	private int m_currentHeroId = 1;

	private int currentHeroId
	{
		get { return m_currentHeroId; }
		set { m_currentHeroId = value; }
	}

	/// <summary>
	/// Kind id of the selected tab. It keys _wardrobeKindViews, _listWardRobeTypeItemViews and
	/// _batchBuyDatas, so it must always be one of the kinds registered in init.
	/// </summary>
	private int m_currentKindId = 1;

	/// <summary>
	/// Maps each tab's kind id to its UI element; filled in init and used for the batch-buy count
	/// badge and for hiding the tab row.
	/// </summary>
	private IntObjectMap<UIElement_wardrobeTypeItem> _listWardRobeTypeItemViews = new IntObjectMap<UIElement_wardrobeTypeItem>();
	private IntObjectMap<WardrobeKindItemView> _wardrobeKindViews = new IntObjectMap<WardrobeKindItemView>();
	/// <summary>
	/// Kind 2 plus its sub-kinds, rebuilt on every onEnter. These kinds are treated as one group:
	/// selecting in any of them replaces the selection in all of them, and they stay "worn" under a
	/// suit in IsWardrobeItemWear.
	/// </summary>
	private HashSet<int> _costTypes = new HashSet<int>();

	/// <summary>
	/// Image handed to the share call in OnShareClick; OnShareOk drops it.
	/// </summary>
	private UnityEngine.Texture2D texture2D;
	private bool isVibration;

	private int _lastSelectId;

	/// <summary>
	/// Items each hero wore at the moment the screen opened; passed to _endView and returned by
	/// GetEnterSkin.
	/// </summary>
	private IntList _enterGirlEquipWardrobeIds;
	private IntList _enterBoyEquipWardrobeIds;

	#region 衣橱试穿主题

	private WardrobeThemeView _themeView;

	private GWardrobeThemeConfig _wardrobeThemeConfig;
	#endregion

	private WardrobeBuyShowView _buyShowView;
	private WardrobeEndView _endView;
	private FashionSurpriseBoxView _fashionSurpriseBoxView;
	/// <summary>
	/// Session cache. Null means no session: onEnter then calls InitViewCache, and ClearViewCache
	/// sets it back to null so the next entry starts fresh. It also records which sub-view was open
	/// so onEnter can reopen it.
	/// </summary>
	private WardrobeUICache _wardrobeUICache;

	private UnityEngine.Vector2 _leftStartPos;
	private UnityEngine.Vector2 _rightStartPos;
	private Sequence _openAniSequence;

	private bool isStart;

	private bool isFullMoney;

	private bool _batchBuyState;

	/// <summary>
	/// Cells of the current tab, shared by both scroll views, the click handlers and Tick. A grid's
	/// data index is an index into this list.
	/// </summary>
	private SList<WardRobeCellData> wardRobeScrollData = new SList<WardRobeCellData>();
	/// <summary>
	/// Owned wardrobe item ids to put on when the screen is left through OnQuitHandler.
	/// </summary>
	private IntList _selectedWardrobeId = new IntList();

	/// <summary>
	/// Shop ids of unowned items the player picked; they drive the buy-show strip, the cart and the
	/// batch-buy popup.
	/// </summary>
	private IntList _buyShopId = new IntList();

	/// <summary>
	/// Per hero, kind id to the item id shown ticked in the list. InitViewCache creates entries for
	/// Gril, Boy and NewGril, and code below calls get(hero) without a null check.
	/// </summary>
	private IntObjectMap<IntIntMap> _selectWardrobeItem = new IntObjectMap<IntIntMap>();
	/// <summary>
	/// Per hero, kind id to the item id currently previewed on the model; seeded from what is
	/// really worn and replayed by LoadHero.
	/// </summary>
	private IntObjectMap<IntIntMap> _equipWardrobeItem = new IntObjectMap<IntIntMap>();

	/// <summary>
	/// Item id to countdown data for limited-time cells; cleared whenever the list is rebuilt and
	/// refilled as cells are displayed.
	/// </summary>
	private Dictionary<int, WardRobeTickData> tickDatas = new Dictionary<int, WardRobeTickData>();

	/// <summary>
	/// Keys whose countdown ended during a Tick pass; removed after the loop because removing from
	/// tickDatas while it is enumerated would throw.
	/// </summary>
	private SList<int> removeTickArray = new SList<int>();

	/// <summary>
	/// Kind id to item ids ticked in batch mode. A kind whose list becomes empty is removed, so
	/// Count is the number of kinds with picks.
	/// </summary>
	private Dictionary<int, List<int>> _batchBuyDatas = new Dictionary<int, List<int>>();
	/// <summary>
	/// Rows for the batch-buy confirm popup, rebuilt in RefreshBatchBuyUI.
	/// </summary>
	private SList<WardrobeItemBuyData> batchBuyIds = new SList<WardrobeItemBuyData>();
	/// <summary>
	/// Kind ids allowed in the current list: the tab's kind plus its sub-kinds.
	/// </summary>
	private HashSet<int> _typeHashSet = new HashSet<int>();

	private UnityEngine.Vector2 _womanImagePos;
	private UnityEngine.Vector2 _manImagePos;
	private Sequence _sexSequence;

	private UnityEngine.Vector2 _wardrobeItemScrollStartSize;

	/// <summary>
	/// Interval handle for the slot countdown; -1 when none runs.
	/// </summary>
	private int _slotTimeIndex = -1;

	/// <summary>
	/// Interval handle for the surprise-box countdown; -1 when none runs.
	/// </summary>
	private int _surpriseBoxTimeIndex = -1;
	private long _slotCurrentTime;
	private long _surpriseBoxCurrentTime;


	#region 摄像机动画 相关数据
	private bool initCompleted;//初始化是否完成

	private UnityEngine.GameObject heroRoot;//英雄root
	private UnityEngine.GameObject _skinModelRoot;//模型挂载root，受摄像机影响

	private DragBehaviour dragBehaviour;//英雄拖动

	private float moveDuration = 1f;//摄像机移动动画持续时间
	private Sequence _cameraSequence;

	/// <summary>
	/// Kinds that zoom the camera in; InitCameraData adds HEAD and FACE, ClearCameraData empties
	/// it.
	/// </summary>
	SSet<int> moveCameraInKeys = new SSet<int>();//记录是镜头拉近的状态

	/// <summary>
	/// Set to -1 by InitCameraData so that the first ChangeCameraState always moves the model.
	/// </summary>
	private int cameraState; //镜头状态 0 镜中，1 镜外

	/// <summary>
	/// When false, MoveCamera uses a zero duration so the model snaps into place.
	/// </summary>
	private bool isDuration = true;//换装时候镜头切换不带动画

	private UnityEngine.Vector3 _skinModelRootInScale = new UnityEngine.Vector3(800f, 800f, 800f);//模型缩放大小，放大状态
	private UnityEngine.Vector3 _skinModelRootInPos = new UnityEngine.Vector3(0, -460f, 400f); //模型展示位置，放大状态
	private UnityEngine.Vector3 _skinModelRootOutScale = new UnityEngine.Vector3(350f, 350f, 350f); //模型缩放大小，缩小状态
	private UnityEngine.Vector3 _skinModelRootOutPos = new UnityEngine.Vector3(0, 53f, 400f);//模型展示位置，缩小状态
	private float _ipadRate = 1.78f; //ipad状态需要放大到16:9
	#endregion
	protected override UIModel createModel()
	{
		// Keeps the typed model in _model as well as returning it to the base class.
		return _model = new UIModel_wardrobeUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	/// <summary>
	/// Runs once per UI instance: wires player events and buttons, builds the tab views and
	/// sub-views, and records layout start values that later animations return to.
	/// </summary>
	protected override void init()
	{
		base.init();
		registPlayerEventListener(PlayerEventKey.WARDROBE_NEW_SELF_ITEM_ADD, OnWardrobeAdd);
		registPlayerEventListener(PlayerEventKey.FUNCTION_OPEN, onActivityOpen);
		registPlayerEventListener(PlayerEventKey.FUNCTION_CLOSE, onActivityClose);
		registPlayerEventListener(PlayerEventKey.OPERATION_ACTIVITY_UPDATE, OnRefreshOperationActivity);
		registPlayerEventListener(PlayerEventKey.UI_HIDE, OnUIHide);
		#region UI事件
		var drag = _model.rawImage_hero.getDrag();
		drag.onDrag = OnDragHero;
		drag.onDragEnd = OnDragHeroEnd;

		_model.Button_slot.click = OnBtnSlotClick;
		_model.btn_back.click = OnBackClick;
		_model.btn_collection.click = OnCollectionClick;

		_model.Button_cancelTips.click = OnBatchBuyTipsCancelClick;
		_model.Button_confirmTips.click = OnBatchBuyTipsConfirmClick;
		_model.btn_batchBuyCancel.click = OnBatchBuyCancelClick;
		_model.btn_batchBuyConfirm.click = OnBatchBuyConfirmClick;

		_model.Button_theme.click = OnBtnThemeClick;
		_model.Button_sex.click = OnBtnSexClick;

		_model.btn_box.click = OnBtnSurpriseBoxClick;

		//注册各类等相关GameUI
		_model.batchBugScrollView.setDataAction(RendererBatchBugItem);
		// Tab elements are keyed by kind id; these keys are the only kinds OnWardrobeTypeItemClick
		// and ClickBatchBuySkinItem can index.
		_listWardRobeTypeItemViews.put(GWardrobeKindConfig.HEAD, _model.typeItem1);
		_listWardRobeTypeItemViews.put(GWardrobeKindConfig.FACE, _model.typeItem2);
		_listWardRobeTypeItemViews.put(GWardrobeKindConfig.HAIR, _model.typeItem3);
		_listWardRobeTypeItemViews.put(GWardrobeKindConfig.CLOTHES, _model.typeItem4);
		_listWardRobeTypeItemViews.put(GWardrobeKindConfig.SHOELACE, _model.typeItem5);
		_listWardRobeTypeItemViews.put(11, _model.typeItem6);
		// Each tab element gets a WardrobeKindItemView that calls OnWardrobeTypeItemClick with its
		// kind config when clicked.
		_listWardRobeTypeItemViews.forEach((wardrobeType, element) =>
		{
			_wardrobeKindViews.put(wardrobeType, new WardrobeKindItemView(_listWardRobeTypeItemViews.get(wardrobeType), wardrobeType, OnWardrobeTypeItemClick));
		});

		_themeView = new WardrobeThemeView(_model.themeView);
		_buyShowView = new WardrobeBuyShowView(_model.buyShowView, this);
		_endView = new WardrobeEndView(_model.endView, this);
		_fashionSurpriseBoxView = new FashionSurpriseBoxView(_model.fashionSurpriseBoxView);

		// Original size of the normal item list.
		_wardrobeItemScrollStartSize = _model.scro_skinItem.transform.sizeDelta;
		// Both scroll views render through OnWardrobeItemDisplay against the same
		// wardRobeScrollData.
		_model.scro_skinItem_theme.setDataAction(OnWardrobeItemDisplayTheme);
		_model.scro_skinItem.setDataAction(OnWardrobeItemDisplayNormal);
		#endregion
		// Start positions must be read before OpenAni or the sex animation move these elements.
		InitUISex();
		InitAni();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Offline check comes first, so nothing below is set up when the screen closes straight
		// away.
		if (!hme.hsystem.checkOnline())
		{
			hide();
			return;
		}
		// The first show argument is the hero id; InitViewCache reads it again and falls back to
		// Gril.
		if (_showArgs != null && _showArgs.Length > 0)
		{
			currentHeroId = (int)_showArgs[0];
		}
		SetTextLanguage();
		// Rebuilt on each entry from kind config 2 and its subKinds.
		_costTypes.Clear();
		_costTypes.Add(2);
		GWardrobeKindConfig kindConfig = GWardrobeKindConfig.getG(2);
		for (int i = 0; i < kindConfig.subKinds.Length; i++)
		{
			_costTypes.Add(kindConfig.subKinds[i]);
		}

		// Snapshots of what is worn before any preview; taken before LoadSkinModel applies preview
		// items.
		_enterGirlEquipWardrobeIds = InitEnterEquipWardrobeIds(NpcRoleType.Gril);
		_enterBoyEquipWardrobeIds = InitEnterEquipWardrobeIds(NpcRoleType.Boy);
		_endView.SaveEnterEquipWardrobe(_enterGirlEquipWardrobeIds, _enterBoyEquipWardrobeIds);

		_themeView.SetActive(false);
		_model.moveBtnRoot.setActive(false);

		// A new session creates the cache, starts the one-second Tick and lets the theme view open
		// on its own; a returning session keeps its selections and only refreshes the theme
		// button.
		if (_wardrobeUICache == null)
		{
			InitViewCache();
			setInterval(Tick, 1000);
			RefreshThemeInfo();
		}
		else
		{
			RefreshThemeInfo(false);
		}

		// Starts with the mirror background; the camera state chosen later picks the final one.
		SetBgUI(true); 

		// If the skin model is not loaded yet, touch is blocked (30000 given as 3e4) and loading
		// waits 200 ms; the same callback turns touch back on.
		if (hme.wardrobe.skinModelObj == null)
		{
			GUIControl.setTouchEnabled(false, (int)3e4);

			setTimeOut(() =>
			{
				LoadSkinModel();
				GUIControl.setTouchEnabled(true, (int)3e4);
			}, 200);
		}
		else
		{
			LoadSkinModel();
		}

		SetRawImageHeroPosition();
		// Clears all tab highlights, then onEnterSkinItemViewInfo clicks the current kind, which
		// fills the list and moves the camera.
		SkinTypeInit();
		onEnterSkinItemViewInfo();


		RefreshSlotActivity();
		RefreshSurpriseBoxActivity();
		SetBtnCollectionState();

		AutoOpenRecommend();

		_endView.SetActive(false);
		_endView.RegisterHandler(OnQuitHandler);

		_model.fashionSurpriseBoxView.setActive(false);
		// Reopens the cart or the surprise box if the cache says it was open when the screen was
		// last hidden.
		if (_wardrobeUICache.IsEndViewOpen)
		{
			ShowEndView(_wardrobeUICache.IsFromSave, false);
		}
		else if (_wardrobeUICache.IsSurpriseBoxViewOpen)
		{
			OpenSurpriseBoxView();
		}

		SetUISexState(false);
		RefreshSaveButtonActive();
		// Slides the panels in and blocks touch until the slide ends.
		OpenAni();
		FbEventLog.Instance.Log_fb_event(FbEventLog.CHARACTER_OPE, "", "");
	}

	/// <summary>
	/// Releases the tab maps, the loaded skin and the sub-views when the UI object is destroyed.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();
		_listWardRobeTypeItemViews.clear();
	 	_wardrobeKindViews.clear();
		hme.wardrobe.DestorySkin();
		_themeView.Dispose();
		_endView.Dispose();
		_fashionSurpriseBoxView.Dispose();
	}

	/// <summary>
	/// Reverts the model to the hero's real skin and turns touch back on, since a killed open or
	/// sex tween never reaches its OnComplete.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();

		if (_batchBuyState)
		{
			_model.batchBuyTips.setActive(false);
		}
		hme.wardrobe.ResetHeroSkin(currentHeroId);
		GGameC.touch.SetBuildingAndUITouchEnable(true);

		ClearOpenAniTweener();
		ClearCameraData();

		_endView.Exit();

		if (_fashionSurpriseBoxView != null && _fashionSurpriseBoxView.IsShow)
		{
			_fashionSurpriseBoxView.Close();
		}
	}

	//初始化打开动画
	private void InitAni()
	{
		_leftStartPos = _model.left.transform.anchoredPosition;
		_rightStartPos = _model.right.transform.anchoredPosition;
	}

	private void ClearOpenAniTweener()
	{
		// Only a playing sequence is killed; its OnKill sets _openAniSequence to null.
		if (null != _openAniSequence && _openAniSequence.IsPlaying())
		{
			_openAniSequence.Kill();
		}
	}

	//打开动画
	private void OpenAni()
	{
		// The left panel starts 700 units to the right of its home and the right panel 225 units
		// to the left; both return home over 0.3 s, after which touch is enabled again.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		ClearOpenAniTweener();
		float duration = 0.3f;
		_model.left.transform.anchoredPosition = new UnityEngine.Vector2(_leftStartPos.x + 700f, _leftStartPos.y);
		_model.right.transform.anchoredPosition = new UnityEngine.Vector2(_rightStartPos.x - 225f, _rightStartPos.y);
		_openAniSequence = DOTween.Sequence();
		_openAniSequence.Join(_model.left.transform.DOAnchorPos(_leftStartPos, duration));
		_openAniSequence.Join(_model.right.transform.DOAnchorPos(_rightStartPos, duration));
		_openAniSequence.OnComplete(() =>
		{
			GGameC.touch.SetBuildingAndUITouchEnable(true);
		}).OnKill(() =>
		{
			_openAniSequence = null;
		});
	}

	/// <summary>
	/// The payload must be a boxed int function id; anything else is ignored. Only the theme, 426
	/// and surprise-box ids trigger a refresh.
	/// </summary>
	private void onActivityOpen(object obj)
	{
		if (obj is int)
		{
			int functionID = (int)obj;
			if (functionID == GActivityConfig.THEME_ACTIVITYID)
			{
				RefreshThemeInfo(false);
			}
		    else if (functionID == 426)//插槽龙
			{
				RefreshSlotActivity();
			}
			else if (functionID == GActivityConfig.SURPRISE_BOX_ACTIVITYID)//盲盒活动
			{
				RefreshSurpriseBoxActivity();
			}
		}
	}

	/// <summary>
	/// Same dispatch as onActivityOpen, so a closed activity hides its button through the same
	/// refresh methods.
	/// </summary>
	private void onActivityClose(object obj)
	{
		if (obj is int)
		{
			int functionID = (int)obj;
			if (functionID == GActivityConfig.THEME_ACTIVITYID)
			{
				RefreshThemeInfo(false);
			}
			else if (functionID == 426)//插槽龙
			{
				RefreshSlotActivity();
			}
			else if (functionID == GActivityConfig.SURPRISE_BOX_ACTIVITYID)//盲盒活动
			{
				RefreshSurpriseBoxActivity();
			}
		}
	}

	/// <summary>
	/// Unboxes without a type check and compares the payload to the theme activity config's
	/// functionID; on a match the theme view closes and the button refreshes.
	/// </summary>
	private void OnRefreshOperationActivity(object obj)
	{
		int activityConfigId = (int)obj;
		GActivityConfig activityConfig = GActivityConfig.getG(GActivityConfig.THEME_ACTIVITYID);
		if (activityConfigId == activityConfig.functionID)
		{
			_themeView.Close(false);
			RefreshThemeInfo(false);
		}
	}

	/// <summary>
	/// 服装购买界面弹出关闭的时候，刷新当前主题活动信息
	/// </summary>
	/// <param name="InId"></param>
	private void OnUIHide(object InId)
	{
		int id = (int)InId;
		if (id == HGameUI.awesomeItem.id)
		{
			RefreshThemeInfo(false);
			_themeView.BuyState = false;
		}
	}
	/// <summary>
	/// 收藏UI显示刷新
	/// </summary>
	private void SetBtnCollectionState()
	{
		// The collection button shows only while the wardrobe reports a recommended item.
		bool tmpState = hme.wardrobe.HasRecommendItem();
		_model.btn_collection.setActive(tmpState);
	}

	/// <summary>
	/// 自动显示推荐界面
	/// </summary>
	private void AutoOpenRecommend()
	{
		// Does nothing when the collection button is hidden or the player's saved flag is set.
		if (!_model.btn_collection.gameObject.activeSelf) return;
		if (HGameC.playerSave.getBool(TriPeaks.Global.ConstData.WARDROBE_TODAY_REMIN)) return;
		//判断是否有推荐item没有获取到
		bool hasNoGetRecommend = false;
		// Scans every shop config; one recommended item the player lacks is enough to open the
		// recommend UI, unless that UI is already active.
		GWardrobeShopConfig.getGDic().forEach((id, item) =>
		{
			if (item.recommend && !hme.wardrobe.HasGet(item.wardrobeItemId))
			{
				hasNoGetRecommend = true;
			}
		});
		if (hasNoGetRecommend && !HWardrobeRecommendUI.isActive)
		{
			HGameUI.wardrobeRecommend.Open2();
		}
	}

	/// <summary>
	/// 初始化一级菜单分类 进入时正在穿戴的装扮id
	/// </summary>
	/// <returns></returns>
	private IntList InitEnterEquipWardrobeIds(int heroId)
	{
		var equipWardrobeIds = new IntList();
		for (int i = 0; i < GWardrobeKindConfig.getGDic().Length; i++)
		{
			var config = GWardrobeKindConfig.getGDic()[i];
			if (config == null)
				continue;
			var kindId = config.id;
			if (kindId == 5 || kindId == 8)
				continue;
			int id = hme.wardrobe.GetCurrentSkinId(heroId, kindId);
			if (id != -1)
			{
				equipWardrobeIds.add(id);
			}
		}
		TestLog($"heroId {heroId} 正在穿戴, ", equipWardrobeIds);
		return equipWardrobeIds;
	}

	/// <summary>
	/// 初始化一级菜单分类  缓存
	/// </summary>
	/// <returns></returns>
	private IntIntMap InitCurEquipWardrobeIds(int heroId)
	{
		var curWardrobeMap = new IntIntMap();
		for (int i = 0; i < GWardrobeKindConfig.getGDic().Length; i++)
		{
			var config = GWardrobeKindConfig.getGDic()[i];
			if (config == null)
				continue;
			var kindId = config.id;
			if (kindId == 5 || kindId == 8)
				continue;
			int id = hme.wardrobe.GetCurrentSkinId(heroId, kindId);
			if (id != -1)
			{
				curWardrobeMap.put(kindId, id);
			}
		}

		return curWardrobeMap;
	}

	/// <summary>
	/// 加载骨骼模型
	/// </summary>
	private void LoadSkinModel()
	{
		// The hero image stays hidden while loading. The callback parents the model under the hero
		// image, then loads the hero and sets up the camera; InitCameraData needs skinModelObj, so
		// it runs only here.
		SetRawHeroActive(false);
		hme.wardrobe.LoadSkinModel(()=> {
			hme.wardrobe.skinModelObj.transform.SetParent(_model.rawImage_hero.transform);
			hme.wardrobe.skinModelObj.transform.localPosition = UnityEngine.Vector3.zero;
			LoadHero(); //加载英雄骨骼 
			SetUISexState(false);
			InitCameraData();
		});
	}

	/// <summary>
	/// Hides the image until the load callback. On success it replays this hero's previewed items
	/// from _equipWardrobeItem, so switching heroes keeps each hero's unsaved preview.
	/// </summary>
	private void LoadHero()
	{
		SetRawHeroActive(false);
		hme.wardrobe.LoadHero(currentHeroId, (result) =>
		{
			SetRawHeroActive(true);
			if (result)
			{
				var curItemIds = GetCurEquipWardrobes(m_currentHeroId);
				if (curItemIds != null)
				{
					changeTmpSkin(curItemIds, m_currentHeroId);
				}
			}

		});
	}

	/// <summary>
	/// Returns null when the hero has no entry. A suit entry replaces everything collected so far,
	/// and later entries are skipped, so any map holding a suit yields just the suit. Example:
	/// {head:101, suit:500} gives [500].
	/// </summary>
	private IntList GetCurEquipWardrobes(int heroId)
	{
		var wardrobeMap = _equipWardrobeItem.get(heroId);
		if (wardrobeMap == null)
		{
			Ctrl.errorLog("没有该角色衣橱， heroId is ", heroId);
			return null;
		}
		var equipWardrobes = new IntList();
		bool hasSuit = false;
		wardrobeMap.forEach((type, item) =>
		{
			if (type == GWardrobeKindConfig.NPC_SUIT)
			{
				hasSuit = true;
				equipWardrobes.clear();//保险起见
				equipWardrobes.add(item);
			}
			else
			{
				if (!hasSuit)
				{
					equipWardrobes.add(item);
				}
			}
		});
		return equipWardrobes;
	}

	public IntList GetEnterSkin(int npcId)
	{
		// Any id other than Gril gets the boy list.
		if (npcId == NpcRoleType.Gril)
		{
			return _enterGirlEquipWardrobeIds;
		}
		return _enterBoyEquipWardrobeIds;
	}

	private void changeTmpSkin(IntList npcSkin, int npcId)
	{
		// Ignored when the hero changed before the load finished, so one hero's items are never
		// applied to the other. Each id is marked worn, then the skin reloads once.
		if (npcSkin != null && npcSkin.Count > 0 && m_currentHeroId == npcId)
		{
			npcSkin.forEach((wardrobeId) =>
			{
				hme.wardrobe.SetWardrobeId(wardrobeId, true);
			});
			hme.wardrobe.LoadSkin();
		}
	}

	/// <summary>
	/// 衣橱界面文本多语言
	/// </summary>
	void SetTextLanguage()
	{
		_model.btn_save_text.setString(GTextEnum.WardrobeBtnSave);
		_model.btn_batchBuy_text.setString(GTextEnum.WardrobeBtnBulkbuy);
		_model.btn_batchBuyCancel_text.setString(GTextEnum.WardrobeBtnCancel);
		_model.btn_batchBuyConfirm_text.setString(GTextEnum.WardrobeBtnConfirm);
		_model.Text_tips_subtitle.setString(GTextEnum.WardrobeTipsTitle);
		_model.Text_tips_expends.setString(GTextEnum.WardrobeTipsExpends);
		_model.Text_tips_acquire.setString(GTextEnum.WardrobeTipsAcquire);
		_model.Text_cancelTips.setString(GTextEnum.Cancel);
		_model.Text_confirmTips.setString(GTextEnum.Ok);
	}
	//调整 model 中的旋转
	private void OnDragHero(UnityEngine.Vector2 delta, UnityEngine.Vector2 position)
	{
		// Horizontal moves of 10 units or less are ignored, so small jitter does not rotate the
		// model.
		if (UnityEngine.Mathf.Abs(delta.x) > 10f)
		{
			hme.wardrobe.RotateHero(delta.x);
		}
	}

	private void OnDragHeroEnd(UnityEngine.Vector2 pos)
	{
	}

	private void LongPressUp(UnityEngine.Vector2 pos)
	{
		LongPressUp();
	}

	private void LongPressUp()
	{
		// Stops rotation, clears isStart and hides both rotate indicators.
		hme.wardrobe.StopRotateLerp();
		isStart = false;
		_model.btn_activeLeft.setActive(false);
		_model.btn_activeRight.setActive(false);

	}

	private void SetRawImageHeroPosition()
	{
		UnityEngine.Vector3 pos;
		float modelScale;
		// Girl is placed at y 0 with scale 1; every other hero is placed 20 units lower with scale
		// 0.97.
		if (currentHeroId == NpcRoleType.Gril)
		{
			pos = new UnityEngine.Vector3(-270.6f, 0, 0);
			modelScale = 1f;
		}
		else
		{
			pos = new UnityEngine.Vector3(-270.6f, -20f, 0);
			modelScale = 0.97f;
		}
		_model.rawImage_hero.transform.anchoredPosition = pos;
		_model.rawImage_hero.transform.localScale = UnityEngine.Vector3.one * modelScale;
	}

	private void ChangeRoleInitData()
	{
	}
	/// <summary>
	/// 设置背景
	/// </summary>
	/// <param name="isMoveIn">UI是否处于 镜头拉近的状态</param>
	private void SetBgUI(bool isMoveIn = false)
	{
		GNPCCharaterConfig charaterConfig = GNPCCharaterConfig.getG(m_currentHeroId);
		var bgRes = GGlobal.wardrobe_background_boy;
		//根据男女选择不同的背景
		if (charaterConfig.sex == 2)
		{
			if (isMoveIn)
			{
				bgRes = GGlobal.wardrobe_background_mirror_girl;
			}
			else
			{
				bgRes = GGlobal.wardrobe_background_girl;
			}
		}
		else
		{
			if (isMoveIn)
			{
				bgRes = GGlobal.wardrobe_background_mirror_boy;
			}
			else
			{
				bgRes = GGlobal.wardrobe_background_boy;
			}
		}
		_model.background.load(bgRes);
	}

	private void OnSelfState()
	{
		SetKindPanelState(true);
	}

	private void SkinTypeInit()
	{
		// Clears every tab highlight; the following tab click sets the current one.
		_wardrobeKindViews.forEach((kindId, itemView) =>
		{
			itemView.SetSelectState(false);
		});
	}
	/// <summary>
	/// 打开衣橱界面的时候，切换形象，刷新一级类型按钮的数据
	/// </summary>
	private void onEnterSkinItemViewInfo()
	{
		// Calls the tab handler directly rather than through the view. isVibration starts false,
		// so the first entry does not vibrate.
		var config = GWardrobeKindConfig.getG(m_currentKindId);
		var charaterConfig = GNPCCharaterConfig.getG(m_currentHeroId);

		_wardrobeKindViews.forEach((configId, itemView) =>
		{
			itemView.SetSex(charaterConfig.sex);
			itemView.RefreshRedPoint(charaterConfig.id);
		});
		OnWardrobeTypeItemClick(config);
	}

	/// <summary>
	/// 切换男女的时候，一份数据是 不用触发new OnSkinChooseClick(config.id); 这个函数
	/// </summary>
	private void SetSkinItemViewInfo()
	{
		var charaterConfig = GNPCCharaterConfig.getG(m_currentHeroId);
		_wardrobeKindViews.forEach((configId, itemView) =>
		{
			itemView.SetSex(charaterConfig.sex);
			itemView.RefreshRedPoint(charaterConfig.id);
		});
		isVibration = false;
		// Clicks the first tab the map enumerates, with vibration turned off for this click only.
		_wardrobeKindViews.First().OnBtnClick();
		isVibration = true;
	}

	private void SetKindPanelState(bool isShow)
	{
		_listWardRobeTypeItemViews.forEach((type, element) =>
		{
			element.setActive(isShow);
		});
	}
	private void OnWardrobeItemDisplayTheme(int itemIndex, int dataIndex)
	{
		// Both scroll views share wardRobeScrollData, so dataIndex means the same cell in either
		// view.
		var wardrobeItem = _model.scro_skinItem_theme.getGrid(itemIndex);
		var cellData = wardRobeScrollData.get(dataIndex);
		OnWardrobeItemDisplay(wardrobeItem, cellData);
	}

	private void OnWardrobeItemDisplayNormal(int itemIndex, int dataIndex)
	{
		var wardrobeItem = _model.scro_skinItem.getGrid(itemIndex);
		var cellData = wardRobeScrollData.get(dataIndex);
		OnWardrobeItemDisplay(wardrobeItem, cellData);
	}

	private void OnWardrobeItemDisplay(UIElement_wardrobeItem wardrobeItem, WardRobeCellData cellData)
	{
		// Grid elements are recycled, so every visual part is reset before the cell is drawn. The
		// click handler is rebound each time to capture this cell.
		wardrobeItem.normal.setActive(true);
		wardrobeItem.choose.setActive(false);
		wardrobeItem.Image_lock.setActive(false);
		wardrobeItem.unlock.setActive(false);
		wardrobeItem.Text_sellTips.setActive(false);
		wardrobeItem.Image_reset.setActive(false);

		wardrobeItem.button.click = () =>
		{
			OnWardrobeItemBtnClick(wardrobeItem, cellData);
		};
		//空格子
		if (cellData.isNull)
		{
			wardrobeItem.Image_lock.setActive(true );
			return;
		}
		wardrobeItem.unlock.setActive(true);

		wardrobeItem.icon.load(cellData.itemConfig.show);
		// The tick shows when the cell's item is the hero's selection for its kind; an accessory
		// that is selected also shows the reset mark.
		var itemId = _selectWardrobeItem.get(currentHeroId).get(cellData.itemConfig.type);
		bool isSelect = cellData.itemConfig.id == itemId;
		SetWardrobeItemSelectState(wardrobeItem, isSelect); //设置是否显示勾选特效
		if (isSelect)
		{
			_selectWardrobeItem.get(m_currentHeroId).put(cellData.itemConfig.type, cellData.itemConfig.id);
		}
		if (isSelect && cellData.IsReset)
		{
			wardrobeItem.Image_reset.setActive(true);
		}
		//配饰展示 繁荣度的地方重置
		wardrobeItem.prosperityRoot.setActive(false);

		// 获取衣橱
		if (cellData.hasGet)
		{
			wardrobeItem.time.setActive(false);
			wardrobeItem.priceRoot.setActive(false);
			wardrobeItem.redPoint.setActive(hme.wardrobe.HasSelfItemNews(cellData.itemConfig.id));
			wardrobeItem.use.setActive(cellData.IsUse);
			wardrobeItem.toggle_select.setActive(false); //关闭 toggle
		}
		else
		{
			wardrobeItem.toggle_select.isOn = false;
			wardrobeItem.priceRoot.setActive(true);
			wardrobeItem.redPoint.setActive(false);
			wardrobeItem.time.setActive(cellData.endTime > 0);
			wardrobeItem.price.setActive(true);
			wardrobeItem.coin.setActive(true);
			wardrobeItem.use.setActive(false);
			// A countdown is registered under the item id and replaces any older entry, so Tick
			// updates the element that now shows the item.
			if (cellData.endTime > 0)
			{
				var data = new WardRobeTickData(cellData.endTime, null, wardrobeItem);
				var kv = cellData.itemConfig.id;
				if (tickDatas.ContainsKey(kv))
				{
					tickDatas[kv] = data;
				}
				else
				{
					tickDatas.Add(kv, data);
				}
			}

			GWardrobeShopConfig shop = cellData.shopConfig;
			int productId = shop.productId;
			var price = shop.costCoin;
			int resType = price.key;
			int cost = price.value;
			// A set limitTimeEndTime switches to the limited product id. A positive product id
			// shows the Android price with the dollar icon; otherwise the currency cost shows,
			// with siyec in place of the coin icon for Prosperity.
			if (!string.IsNullOrEmpty(shop.limitTimeEndTime))
			{
				productId = shop.limitTimeProductId;
			}
			if (productId > 0)
			{
				float tmpPrice = 0;
				tmpPrice = GRmbShopConfig.getG(productId).androidPrice;
				wardrobeItem.price.setString(tmpPrice.ToString());
				wardrobeItem.coin.load(GGlobal.dollar_Icon);
			}
			else
			{
				wardrobeItem.price.setString(cost.ToString());//进入服装界面不筛选激活 和 直接开卖的
				bool isProsperity = resType == CurrencyType.Prosperity;
				wardrobeItem.coin.setActive(!isProsperity);
				wardrobeItem.siyec.setActive(isProsperity);
				if (!isProsperity)
				{
					wardrobeItem.coin.load(CurrencyConfig.get(resType).icon);
				}
			}

			// The batch toggle shows only in batch mode, ticked when the item is in the current
			// kind's batch list.
			wardrobeItem.toggle_select.setActive(_batchBuyState);
			if (_batchBuyState)
			{
				var isOn = false;
				List<int> batchBuyIds;
				if (_batchBuyDatas.TryGetValue(m_currentKindId, out batchBuyIds))
				{
					isOn = batchBuyIds.Contains(cellData.itemConfig.id);
				}
				wardrobeItem.toggle_select.isOn = isOn;
			}

			// Activity and blind-box items cannot be bought here, so the buy popup is hidden and a
			// hint text replaces it.
			if (shop.sellType == WardrobeItemSellType.Activity)
			{
				wardrobeItem.popItem.setActive(false);
				wardrobeItem.Text_sellTips.setActive(true);
				wardrobeItem.Text_sellTips.setString(GTextEnum.Wardrobe_buyShow_getByActivity);
			}
			else if (shop.sellType == WardrobeItemSellType.BlinkeBox)
			{
				wardrobeItem.popItem.setActive(false);
				wardrobeItem.Text_sellTips.setActive(true);
				wardrobeItem.Text_sellTips.setString(GTextEnum.Wardrobe_buyShow_getByBlindBox);
			}
			else
			{
				wardrobeItem.popItem.setActive(true);
			}
		}
	}

	private void OnWardrobeItemBtnClick(UIElement_wardrobeItem wardrobeItem, WardRobeCellData cellData)
	{
		if (cellData.isNull)
		{
			return;
		}
		// Batch mode only toggles purchase picks; normal mode changes the preview.
		if (_batchBuyState)
		{
			ClickBatchBuySkinItem(wardrobeItem, cellData);
		}
		else
		{
			ClickNormalWardrobeItem(wardrobeItem, cellData);
		}
	}

	/// <summary>
	/// 穿上取下 需要购买
	/// </summary>
	/// <param name="wardrobeItem"></param>
	/// <param name="cellData"></param>
	private void ClickNormalWardrobeItem(UIElement_wardrobeItem wardrobeItem, WardRobeCellData cellData)
	{
		// Finds the prior selection in the same kind, or in any _costTypes kind when the clicked
		// kind is in that group, unticks it and removes it from both lists, then applies the
		// click. For the group, the last kind with a selection wins.
		bool isPutOn = true;
		int mainSelectCellIndex = -1;
		UIElement_wardrobeItem mainSelectUIElement = null;

		int kindId = cellData.itemConfig.type;
		GWardrobeKindConfig kindConfig = GWardrobeKindConfig.getG(kindId);
		if (_costTypes.Contains(kindId))
		{
			foreach (int type in _costTypes)
			{
				if (_selectWardrobeItem.get(m_currentHeroId).contains(type))
				{
					int itemId = _selectWardrobeItem.get(m_currentHeroId).get(type);
					mainSelectUIElement = GetCurrentMainSelectUIElement(itemId); //找到当前已选择的UIelemnt
					mainSelectCellIndex = GetCurrentMainSelectIndex(itemId);
				}
			}
		}
		else
		{
			if (_selectWardrobeItem.get(m_currentHeroId).contains(kindId))
			{
				var itemId = _selectWardrobeItem.get(m_currentHeroId).get(kindId);
				// Clicking a selected accessory takes it off: isPutOn becomes false and its
				// selection is removed. Clicking a selected non-accessory does nothing.
				if (kindConfig.isAccessory)
				{
					//可以取消选中状态
					if (itemId == cellData.itemConfig.id)
					{
						isPutOn = false;
						_selectWardrobeItem.get(currentHeroId).remove(kindId);
					}
				}
				else
				{
					if (itemId == cellData.itemConfig.id)
					{
						return;
					}
				}
				mainSelectUIElement = GetCurrentMainSelectUIElement(itemId);//找到当前已选择的UIelemnt
				mainSelectCellIndex = GetCurrentMainSelectIndex(itemId);
			}
		}

		// Null when the old selection is scrolled out of view; the next display pass draws it
		// unticked.
		if (mainSelectUIElement != null)
		{
			SetWardrobeItemSelectState(mainSelectUIElement, false);
		}

		// mainSelectCellIndex is -1 when the old choice is not in the current list. The list
		// cleanup below then does not run.
		if (mainSelectCellIndex >= 0)
		{
			var preMainCellData = wardRobeScrollData[mainSelectCellIndex];
			if (!preMainCellData.hasGet && _buyShopId.contains(preMainCellData.shopConfig.id))
			{
				int index = _buyShopId.indexOf(preMainCellData.shopConfig.id);
				_buyShopId.remove(index);
			}
			if (_selectedWardrobeId.contains(preMainCellData.itemConfig.id))
			{
				int index = _selectedWardrobeId.indexOf(preMainCellData.itemConfig.id);
				_selectedWardrobeId.remove(index);
			}
		}
		var cellWardrobeId = cellData.itemConfig.id;
		if (isPutOn)
		{
			// An unowned item queues its shop id for purchase. An owned item not yet worn queues
			// for put-on.
			if (!cellData.hasGet && !_buyShopId.Contains(cellData.shopConfig.id))
			{
				_buyShopId.add(cellData.shopConfig.id);
			}
			if (cellData.hasGet && !cellData.IsUse && !_selectedWardrobeId.Contains(cellData.itemConfig.id))
			{
				_selectedWardrobeId.add(cellData.itemConfig.id);
			}

			// Re-picking a worn accessory swaps a queued default for that kind back to this item.
			if (kindConfig.isAccessory && cellData.hasGet && cellData.IsUse && !_selectedWardrobeId.Contains(cellData.itemConfig.id))
			{
				var defaultWardrobeId = hme.wardrobe.getDefaultWardrobeId(m_currentHeroId, kindId);
				if (_selectedWardrobeId.contains(defaultWardrobeId))
				{
					int index = _selectedWardrobeId.indexOf(defaultWardrobeId);
					_selectedWardrobeId.remove(index);
				}
				_selectedWardrobeId.add(cellData.itemConfig.id);
			}

			// A suit clears every kind selection for the hero and filters the lists to suit
			// entries. Any other item drops the suit selection and filters out the hero's suit
			// entries.
			if (cellData.itemConfig.type == GWardrobeKindConfig.NPC_SUIT)
			{
				_selectWardrobeItem.get(m_currentHeroId).clear();
				RefreshViewBuyAndPutOnData(GWardrobeKindConfig.NPC_SUIT);
			}
			else
			{
				if (_selectWardrobeItem.get(m_currentHeroId).contains(GWardrobeKindConfig.NPC_SUIT))
				{
					_selectWardrobeItem.get(m_currentHeroId).remove(GWardrobeKindConfig.NPC_SUIT);
				}
				RefreshViewBuyAndPutOnData(cellData.itemConfig.type);
			}
			// Recorded after the filtering so the suit branch's clear does not erase it.
			_selectWardrobeItem.get(currentHeroId).put(kindId, cellWardrobeId);
			SetWardrobeItemSelectState(wardrobeItem, true);
		}
		else
		{
			// Taking off a worn accessory queues the kind's default item and records it as the
			// selection. For an unworn one, the removal above is enough.
			if (cellData.IsUse)
			{
				//回归默认，脱下
				int defaultWardrobeId = hme.wardrobe.getDefaultWardrobeId(m_currentHeroId, kindId);
				if (defaultWardrobeId > 0 && !_selectedWardrobeId.contains(defaultWardrobeId))
				{
					_selectedWardrobeId.add(defaultWardrobeId);
				}
				_selectWardrobeItem.get(currentHeroId).put(kindId, defaultWardrobeId);
			}
		}
		//需要穿戴的
		RefreshSaveButtonActive();
		TestLog("需购买衣橱ShopId: ", _buyShopId);
		TestLog("需要穿戴衣橱Id: ", _selectedWardrobeId);
		SetMainItemData(cellData, isPutOn);
		hme.wardrobe.RemoveSelfItemNews(cellWardrobeId);//红点与
		wardrobeItem.redPoint.setActive(false);//红点与

		// The reset mark follows the tick for accessories and is never shown for other kinds.
		if (kindConfig.isAccessory)
		{
			wardrobeItem.Image_reset.setActive(isPutOn);
		}
		else
		{
			wardrobeItem.Image_reset.setActive(false);
		}
		// Refreshes only the current tab's red point; the item's news flag was cleared above.
		_wardrobeKindViews[m_currentKindId].RefreshRedPoint(m_currentHeroId);
	}

	/// <summary>
	/// Rebuilds both lists. Entries for other heroes stay; for the current hero only suit entries
	/// stay when type is a suit, otherwise only non-suit entries. Example: [hero1 head, hero1 suit,
	/// hero2 head] filtered for a hero1 head keeps [hero1 head, hero2 head].
	/// </summary>
	private void RefreshViewBuyAndPutOnData(int type)
	{
		var isSuit = type == GWardrobeKindConfig.NPC_SUIT;
		IntList tempBuyShopId = new IntList();
		_buyShopId.forEach((shopItemId) =>
		{
			GWardrobeItemConfig config = GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(shopItemId).wardrobeItemId);
			//非英雄的item
			if (config.npcCharaterID != m_currentHeroId)
			{
				tempBuyShopId.add(shopItemId);
			}
			//英雄的item
			if (config.npcCharaterID == m_currentHeroId)
			{
				if (isSuit)
				{
					if (config.type == GWardrobeKindConfig.NPC_SUIT)
					{
						tempBuyShopId.add(shopItemId);
					}
				}
				else
				{
					if (config.type != GWardrobeKindConfig.NPC_SUIT)
					{
						tempBuyShopId.add(shopItemId);
					}
				}
			}
		});
		_buyShopId = tempBuyShopId;

		IntList tempSelectedWardrobeId = new IntList();
		_selectedWardrobeId.forEach((tempWardrobeId) =>
		{
			GWardrobeItemConfig config = GWardrobeItemConfig.getG(tempWardrobeId);
			//非英雄的item
			if (config.npcCharaterID != m_currentHeroId)
			{
				tempSelectedWardrobeId.add(tempWardrobeId);
			}
			//英雄的item
			if (config.npcCharaterID == m_currentHeroId)
			{
				if (isSuit)
				{
					if (config.type == GWardrobeKindConfig.NPC_SUIT)
					{
						tempSelectedWardrobeId.add(tempWardrobeId);
					}
				}
				else
				{
					if (config.type != GWardrobeKindConfig.NPC_SUIT)
					{
						tempSelectedWardrobeId.add(tempWardrobeId);
					}
				}
			}
		});
		_selectedWardrobeId = tempSelectedWardrobeId;
	}

	/// <summary>
	/// Owned items are ignored. The kind's list is created on first use. A second click unticks the
	/// item and drops its shop id; an emptied list is removed, which hides the badge and can gray
	/// the confirm button.
	/// </summary>
	private void ClickBatchBuySkinItem(UIElement_wardrobeItem wardrobeItem, WardRobeCellData cellData)
	{
		//批量购买
		if (cellData.hasGet)
		{
			return;
		}
		List<int> batchBuyIds;
		if (_batchBuyDatas.ContainsKey(m_currentKindId))
		{
			batchBuyIds = _batchBuyDatas[m_currentKindId];
		}
		else
		{
			batchBuyIds = new List<int>();
			_batchBuyDatas.Add(m_currentKindId, batchBuyIds);
		}

		int wardrobeItemId = cellData.itemConfig.id;
		if (batchBuyIds.Contains(wardrobeItemId))
		{
			//批量购买中选中的第二次取消
			batchBuyIds.Remove(wardrobeItemId);
			int indexShop = _buyShopId.indexOf(cellData.shopConfig.id);
			_buyShopId.remove(indexShop);
			TestLog("需购买衣橱Id", _buyShopId);
			wardrobeItem.toggle_select.isOn = false;
			if (batchBuyIds.Count <= 0)
			{
				_batchBuyDatas.Remove(m_currentKindId);
			}
		}
		else
		{
			//批量购买选中当前所有item
			batchBuyIds.Add(wardrobeItemId);
			_buyShopId.add(cellData.shopConfig.id);
			TestLog("需购买衣橱Id", _buyShopId);
			wardrobeItem.toggle_select.isOn = true;
		}

		var cnt = batchBuyIds.Count;
		var typeItem = _listWardRobeTypeItemViews[m_currentKindId];
		if (cnt <= 0)
		{
			typeItem.Text_number.setActive(false);
		}
		else
		{
			typeItem.Text_number.setActive(true);
			typeItem.Text_number.setString(cnt.ToString());
		}
		ChangeBatchBuyConfirmState();
	}

	private void SetBtnSaveActive(bool active)
	{
		_model.btn_save.setActive(active);
	}

	/// <summary>
	/// 当前是否穿戴该服饰
	/// </summary>
	/// <param name="wardrobeId"></param>
	/// <returns></returns>
	private bool IsWardrobeItemWear(int wardrobeId)
	{
		var config = GWardrobeItemConfig.getG(wardrobeId);
		var isSuit = hme.wardrobe.GetCurrentSkinId(currentHeroId, GWardrobeKindConfig.NPC_SUIT);
		if (!_costTypes.Contains(config.type) && isSuit > 0)
		{
			return false;
		}

		if (isSuit  > 0 )
		{
			return isSuit == wardrobeId;
		}

		var curId = hme.wardrobe.GetCurrentSkinId(currentHeroId, config.type);
		return wardrobeId == curId;
	}

	private int GetCurrentMainSelectIndex(int itemId)
	{
		// Linear scan of the full list, including rows not on screen; -1 when the item is absent,
		// and the last match wins.
		var itemIndex = -1;
		for (int dataIndex = 0; dataIndex < wardRobeScrollData.Count; dataIndex++)
		{
			var itemData = wardRobeScrollData.get(dataIndex);
			if (!itemData.isNull && itemData.itemConfig.id == itemId)
			{
				itemIndex = dataIndex;
			}
		}
		return itemIndex;
	}

	private UIElement_wardrobeItem GetCurrentMainSelectUIElement(int itemId)
	{
		UIElement_wardrobeItem uiElement = null;
		// Searches only the visible view's live grid elements, so an item scrolled out of view
		// gives null.
		UISScrollView<UIElement_wardrobeItem> scroll = _model.scro_skinItem;
		if (_model.scro_skinItem_theme.transform.gameObject.activeSelf)
		{
			scroll = _model.scro_skinItem_theme;
		}
		scroll.gridForEach((element) =>
		{
			var dataIndex = scroll.getGridDataIndexByGrid(element);
			if (dataIndex < 0)
			{
				return;
			}
			var itemData = wardRobeScrollData.get(dataIndex);
			if (!itemData.isNull && itemData.itemConfig.id == itemId)
			{
				uiElement = element;
			}
		});
		return uiElement;
	}

	private void SetWardrobeItemSelectState(UIElement_wardrobeItem wardrobeItem, bool isChoose)
	{
		wardrobeItem.choose.setActive(isChoose);
		wardrobeItem.normal.setActive(!isChoose);
	}

	/// <summary>
	/// 设置  主界面（全身、微缩） mainUIWardrobeElement UI 数据
	/// </summary>
	/// <param name="cellData"></param>
	private void SetMainItemData(WardRobeCellData cellData, bool isPutOn)
	{
		// Type 5 items apply their includeItems as skin ids and reload, without touching
		// _equipWardrobeItem. Others record the item, or the kind default when taken off, then
		// mark the change and reload.
		GWardrobeItemConfig config = cellData.itemConfig;
		int modelId = config.id;
		if (config.type == 5)
		{
			for (int i = 0; i < config.includeItems.Length; i++)
			{
				hme.wardrobe.SetSkinId(config.includeItems[i]);
			}
			hme.wardrobe.LoadSkin();
			return;
		}
		if (config.type == GWardrobeKindConfig.NPC_SUIT)
		{
			HGameUI.getTips().showText(GTextEnum.Wardrobe_suit);
		}
		//其他 部位 胸口，饰品
		if (isPutOn)
		{
			_equipWardrobeItem.get(m_currentHeroId).put(cellData.itemConfig.type, modelId);
		}
		else
		{
			//脱下恢复默认
			var defaultSkinId = hme.wardrobe.getDefaultWardrobeId(m_currentHeroId, config.type);
			_equipWardrobeItem.get(m_currentHeroId).put(cellData.itemConfig.type, defaultSkinId);
		}

		TestLog($"角色{m_currentHeroId} 穿戴衣物", _equipWardrobeItem.get(m_currentHeroId));
		hme.wardrobe.SetWardrobeId(modelId, isPutOn);
		hme.wardrobe.LoadSkin();
	}

	/// <summary>
	/// Runs every second from the interval set in onEnter. Each entry's element is resolved to a
	/// data index in whichever view holds it. Entries whose element is no longer bound, or now
	/// shows another item id, are skipped.
	/// </summary>
	private void Tick(int time)
	{

		foreach (KeyValuePair<int, WardRobeTickData> keyValue in tickDatas)
		{
			var cell = keyValue.Value;
			var itemIndex = _model.scro_skinItem.getGridDataIndexByGrid(cell.element);
			if (itemIndex < 0)
			{
				itemIndex = _model.scro_skinItem_theme.getGridDataIndexByGrid(cell.element);
			}
			if (itemIndex < 0 || itemIndex >= wardRobeScrollData.Count)
			{
				continue;
			}
			var itemData = wardRobeScrollData.get(itemIndex);
			//匹配格子，以防数据错乱
			if (itemData.itemConfig.id == keyValue.Key)
			{
				// Remaining milliseconds; for example endTime 10,000 ms after now shows a 10 s
				// string. At zero or below the text shows 0, the entry is queued for removal and
				// its optional callback runs.
				var date = cell.endTime - DateControl.getCurrentTimeMillis();
				if (date <= 0)
				{
					cell.element.time.setString(TimeUtils.getDayOrTimeStringByMillis2(0, false, true));
					removeTickArray.add(keyValue.Key);
					keyValue.Value.callback?.Invoke();
				}
				else
				{
					cell.element.time.setString(TimeUtils.getDayOrTimeStringByMillis2(date));
				}
			}
		}

		foreach (var key in removeTickArray)
		{
			tickDatas.Remove(key);
		}
		removeTickArray.clear();
	}

	private void RefreshBatchBuyUI()
	{
		// Sums price and prosperity over every queued shop id. type ends up as the currency key of
		// the last entry, and that key drives the balance check and the icon. A short balance
		// shows the total in red and grays the confirm button.
		_model.batchBuyTips.setActive(true);
		batchBuyIds.clear();
		float sumGold = 0;
		float sumProsperity = 0;
		int type = 0;
		_buyShopId.forEach((shopItemId) =>
		{
			var shopItemConfig = GWardrobeShopConfig.getG(shopItemId);
			var wardrobeItemConfig = GWardrobeItemConfig.getG(shopItemConfig.wardrobeItemId);
			type = shopItemConfig.costCoin.key;
			var price = shopItemConfig.costCoin.value;
			batchBuyIds.add(new WardrobeItemBuyData(shopItemId, type, price));
			sumGold += price;
			sumProsperity += wardrobeItemConfig.prosperity;
		});

		isFullMoney = sumGold <= hme.role.getCurrency(type);
		string goldColor = isFullMoney ? "FFFFFF" : "FF0000";
		var goldText = $"<color=#{goldColor}>{sumGold}</color>";
		_model.number_goldTips.setString(goldText);
		_model.number_prosperityTips.setString(sumProsperity.ToString());
		_model.goldImgTips.load(CurrencyConfig.get(type).icon);
		_model.prosperityImgTips.load(GGlobal.prosperityIcon);
		_model.batchBugScrollView.setDataList(batchBuyIds);
		// A list of more than five rows resets the grid data.
		if (batchBuyIds.Count > 5)
		{
			_model.batchBugScrollView.scrollView.resetGridData();
		}
		GGameUtils.setGrayButton(_model.Button_confirmTips, !isFullMoney, isFullMoney);
	}

	private void RendererBatchBugItem(int itemIndex, int dataIndex)
	{
		var item = _model.batchBugScrollView.getGrid(itemIndex);
		var data = batchBuyIds.get(dataIndex);
		var wardrobeItem = GWardrobeItemConfig.getG(GWardrobeShopConfig.getG(data.wardrobeShopId).wardrobeItemId);
		item.Image_item.load(wardrobeItem.show);
		item.Image_gold.load(CurrencyConfig.get(data.consumeType).icon);
		item.Image_prosperity.load(GGlobal.prosperityIcon);
		item.Text_gold.setString(data.price.ToString());
		item.Text_prosperity.setString($"+{wardrobeItem.prosperity}");
	}

	private void OnWardrobeTypeItemClick(GWardrobeKindConfig config)
	{
		// Unhighlights the old tab, rebuilds the list and camera for the new kind, then sets
		// isDuration back to true so later moves animate after a sex toggle turned it off.
		if (m_currentKindId > 0)
		{
			_wardrobeKindViews[m_currentKindId].SetSelectState(false);
		}
		_wardrobeKindViews[config.id].SetSelectState(true);
		m_currentKindId = config.id;

		SetMainScrollData(currentHeroId, m_currentKindId);
		RefreshWardrobeItemScroll();
		ChangeCameraState(m_currentKindId);
		isDuration = true;
		if (isVibration)
		{
			VibrationControl.play(VibrationType.light);
		}
	}

	private void SetMainScrollData(int heroId, int kindId)
	{
		// Also clears countdowns, because cells re-register them when displayed.
		wardRobeScrollData.clear();
		tickDatas.Clear();

		_typeHashSet.Clear();
		_typeHashSet.Add(kindId);
		GWardrobeKindConfig kindConfig = GWardrobeKindConfig.getG(kindId);
		for (int i = 0; i < kindConfig.subKinds.Length; i++)
		{
			_typeHashSet.Add(kindConfig.subKinds[i]);
		}

		WardrobePartData partData = hme.wardrobe.getHPartData();
		// First pass takes owned items of this hero in the allowed kinds, skipping accessories
		// that are the hero's default for their kind. End time is addTime plus
		// validSecondTime×1000; for example 1,000,000 ms and 3600 s give 4,600,000 ms.
		partData.ownIDsMap.forEachValue((data) =>
		{
			GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(data.id, HGameC.player.hrole.IsUseNewRole());
			if (config == null)
			{
				return;
			}
			GWardrobeKindConfig wardrobeKindConfig = GWardrobeKindConfig.getG(config.type);
			//英雄配饰不展示 已拥有
			var configIsShow = wardrobeKindConfig.isAccessory && hme.wardrobe.getDefaultWardrobeId(m_currentHeroId, config.type) == config.id;
			if (config.isShow && _typeHashSet.Contains(config.type) && config.npcCharaterID == heroId && !configIsShow)//只拥有对应的Id
			{
				WardRobeCellData cellData = new WardRobeCellData();
				cellData.itemConfig = config;
				if (cellData.itemConfig.validSecondTime > 0)
				{
					cellData.endTime = data.addTime + cellData.itemConfig.validSecondTime * 1000;
				}
				else
				{
					cellData.endTime = 0;
				}
				cellData.buyTime = data.addTime;
				cellData.hasGet = true;
				cellData.isNull = false;
				cellData.IsUse = IsWardrobeItemWear(data.id); //是否正在穿戴
				// Accessory cells get IsReset, which the sort puts first; a worn accessory also
				// becomes the tick selection.
				if (wardrobeKindConfig.isAccessory)
				{
					//这里配饰的红点，穿戴过就不显示了
					cellData.IsReset = true;
					if (cellData.IsUse)
					{
						_selectWardrobeItem.get(currentHeroId).put(config.type, config.id);
					}
				}
				wardRobeScrollData.add(cellData);
			}
		});

		// Second pass takes shop items that are not recommended, whose sellType is not 3 and that
		// are not owned; their end time comes from the shop's limited-time schedule.
		GWardrobeShopConfig.getGDic().forEachValue((shop) =>
		{
			if (!shop.recommend && shop.sellType != 3)
			{
				GWardrobeItemConfig config = GWardrobeItemConfig.getG(shop.wardrobeItemId);
				if (config.isShow && _typeHashSet.Contains(config.type) && config.npcCharaterID == heroId && !partData.ownIDsMap.contains(config.id))
				{
					WardRobeCellData cellData = new WardRobeCellData();
					GWardrobeKindConfig wardrobeKindConfig = GWardrobeKindConfig.getG(config.type);
					cellData.shopConfig = shop;
					cellData.itemConfig = config;
					cellData.endTime = shop.limitTimeEndTimeT.getNextTime();
					cellData.buyTime = 0;
					cellData.hasGet = hme.wardrobe.HasGet(config.id);
					cellData.isNull = false;
					cellData.IsUse = IsWardrobeItemWear(config.id);
					if (wardrobeKindConfig.isAccessory)
					{
						//这里配饰的红点，穿戴过就不显示了
						cellData.IsReset = true;
						if (cellData.IsUse)
						{
							_selectWardrobeItem.get(currentHeroId).put(config.type, config.id);
						}
					}
					wardRobeScrollData.add(cellData);
				}
			}
		});
		// Sorted by OnWardrobeItemSort, so cell order depends on it.
		wardRobeScrollData.sort(OnWardrobeItemSort);
		wardRobeScrollData.sort(OnWardrobeItemSort);
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		for (int i = 0; i < wardRobeScrollData.Count; i++)
		{
			builder.Append(wardRobeScrollData.get(i).itemConfig.id.ToString() + ", ");
		}
		TestLog("当前展示的 " + builder);
	}

	/// <summary>
	/// Order: accessories first, then worn, then owned, then unowned by sell type Limit, BlinkeBox,
	/// Activity. Next comes higher price first when both cells have a shop config; owned cells have
	/// none, so they skip this step. Ties end with lower item id first.
	/// </summary>
	private int OnWardrobeItemSort(WardRobeCellData a, WardRobeCellData b)
	{
		//先配饰spr
		if (a.IsReset && !b.IsReset)
			return -1;
		if (!a.IsReset && b.IsReset)
			return 1;

		//排序规则  穿戴 > 拥有 > 未拥有（限时 > 盲盒 > 活动）
		if (a.IsUse && !b.IsUse)
			return -1;
		else if (!a.IsUse && b.IsUse)
			return 1;

		if (a.hasGet && !b.hasGet)
			return -1;
		else if (!a.hasGet && b.hasGet)
			return 1;


		if (!a.hasGet && !b.hasGet)
		{
			if (a.shopConfig.sellType == WardrobeItemSellType.Limit && b.shopConfig.sellType != WardrobeItemSellType.Limit)
				return -1;
			else if (a.shopConfig.sellType != WardrobeItemSellType.Limit && b.shopConfig.sellType == WardrobeItemSellType.Limit)
				return 1;
			else
			{
				if (a.shopConfig.sellType == WardrobeItemSellType.BlinkeBox && b.shopConfig.sellType != WardrobeItemSellType.BlinkeBox)
					return -1;
				else if (a.shopConfig.sellType != WardrobeItemSellType.BlinkeBox && b.shopConfig.sellType == WardrobeItemSellType.BlinkeBox)
					return 1;
				else
				{
					if (a.shopConfig.sellType == WardrobeItemSellType.Activity && b.shopConfig.sellType != WardrobeItemSellType.Activity)
						return -1;
					else if (a.shopConfig.sellType != WardrobeItemSellType.Activity && b.shopConfig.sellType == WardrobeItemSellType.Activity)
						return 1;
				}
			}
		}


		if (a.shopConfig != null && b.shopConfig != null)
		{
			if (a.shopConfig.costCoin.value != b.shopConfig.costCoin.value)
			{
				if (a.shopConfig.costCoin.value <= b.shopConfig.costCoin.value)
					return 1;
				else
					return -1;
			}
		}


		if (a.itemConfig.id >= b.itemConfig.id)
			return 1;
		else
			return -1;
	}

	/// <summary>
	/// 视角返回的时候需要重新刷新找到滑动的界面
	/// </summary>
	private void RefreshWardrobeItemScroll()
	{
		// Both views get the same list, so the hidden one is current when the theme button toggles
		// them.
		if (_model == null)
		{
			return;
		}
		RefreshWardrobeItemScrollByScroll(_model.scro_skinItem);
		RefreshWardrobeItemScrollByScroll(_model.scro_skinItem_theme);
	}

	private void RefreshWardrobeItemScrollByScroll(UISScrollView<UIElement_wardrobeItem> scrollView)
	{
		// Scrolls back to the top; with four cells or fewer scrolling is locked.
		scrollView.setDataList(wardRobeScrollData);
		scrollView.scrollView.setScrollPosion(0);
		if (wardRobeScrollData.Count > 4)
		{
			scrollView.scrollView.lockScroll = false;
		}
		else
		{
			scrollView.scrollView.lockScroll = true;
		}
	}

	private void OnWardrobeAdd(object arg)
	{
		// The payload is the list of newly added wardrobe ids. While the cart is buying they are
		// queued for put-on so leaving puts them on.
		var data = (IntList)arg;
		//续购了服装之后把ID 加入衣橱
		if (_endView.isBuyState)
		{
		   data.forEach((wardrobeId)=> {
				if (!_selectedWardrobeId.contains(wardrobeId))
				{
					_selectedWardrobeId.add(wardrobeId);
				}
			});
		}
		// The reward popup is skipped while the surprise box or the theme purchase is showing.
		// Each id becomes a display-only copy of item config 260072 whose one use action carries
		// the wardrobe id.
		if (!_fashionSurpriseBoxView.IsShow && !_themeView.BuyState)  //插槽购买和试穿主题界面
		{
			var items = new SList<ItemData>();
			data.forEach((wardrobeId) =>
			{
				//解锁服装展示
				var itemData = new ItemData();
				var services = GItemConfig.getG(260072);
				var itemConfig = new GItemConfig();
				itemConfig.id = services.id;
				itemConfig.secondType = services.secondType;
				itemConfig.useActions = new int[1][] { new int[2] { 128, wardrobeId } };
				itemData.id = 260072;
				itemData.num = 1;
				itemData.config = itemConfig;
				items.add(itemData);
			});
			HGameUI.awesomeItem.show(items, new int[1] { 268 });
			HGameUI.awesomeItem.setHideOverCall(OnAwesomeItemHide);
		}

		// Purchased shop ids leave the buy list and their news flags clear; the list and red
		// points are then rebuilt from the new ownership.
		hme.wardrobe.CacheBuyShopIds.forEach((shopId) =>
		{
			if (_buyShopId.contains(shopId))
			{
				int index = _buyShopId.indexOf(shopId);
				_buyShopId.remove(index);
			}
			GWardrobeShopConfig shopConfig = GWardrobeShopConfig.getG(shopId);
			hme.wardrobe.RemoveSelfItemNews(shopConfig.wardrobeItemId);
		});

		RefreshSaveButtonActive();
		SetMainScrollData(currentHeroId, m_currentKindId);
		RefreshWardrobeItemScroll();
		RefreshThemeInfo(false);
		//设置红点
		_wardrobeKindViews.forEach((type, wardrobeKindItemView) =>
		{
			wardrobeKindItemView.RefreshRedPoint(m_currentHeroId);
		});
	}

	private void OnAwesomeItemHide()
	{
		// Once the popup closes, the cart continues its end-of-purchase tween if it is still
		// buying.
		if (_endView.isBuyState)
		{
			_endView.BuyEndTween();
		}
	}

	/// <summary>
	/// 刷新批量购买是否满足
	/// </summary>
	private void ChangeBatchBuyConfirmState()
	{
		// Gray and disabled while no kind has batch picks.
		GGameUtils.setGrayButton(_model.btn_batchBuyConfirm, _batchBuyDatas.Count <= 0, _batchBuyDatas.Count > 0);
	}

	#region 分享按钮
	private void OnShareOk()
	{
		ShowTopItems();
		OnShareShowBtns();
		texture2D = null;
		OnSelfState();
	}

	private void OnShareClick()
	{
		// Share type 5 with the captured image; only a successful share restores the UI.
		HGameC.playerUtil.Share(5, texture2D, (b) =>
		{
			if (b)
			{
				OnShareOk();
			}
		});
		GamePlus.Analysis.EventTracker.Instance().LogEvent("chararcter_share");
	}
	#endregion

	private void OnBackClick()
	{
		// Offline leaves at once, drops the session and puts nothing on.
		if (!HGameC.player.hsystem.checkOnline())
		{
			ClearViewCache();
			hide();
			return;
		}

		// The cart takes over when something can be bought; otherwise it quits directly.
		if (ShowEndView())
		{
			return;
		}
		OnQuitHandler();
	}

	/// <summary>
	///显示换装购物车界面
	/// </summary>
	/// <param name="isFromSave">
	/// 是否直接从保存按钮点击退出，点击退出是也需要尽心换装购物判断
	/// </param>
	/// <param name="isShowNotByTips">
	/// 是否显示有活动装扮不在购物车界面提示
	/// </param>
	/// <returns></returns>
	public bool ShowEndView(bool isFromSave = false, bool isShowNotByTips = true)
	{
		//不购买直接走
		if (_buyShopId.Count > 0)
		{
			bool hasNotBy = false;
			IntList tempNeedByShopIds = new IntList();
			_buyShopId.forEach((shopId) =>
			{
				GWardrobeShopConfig shop = GWardrobeShopConfig.getG(shopId);
				if (shop.sellType == WardrobeItemSellType.Activity || shop.sellType == WardrobeItemSellType.BlinkeBox)
				{
					hasNotBy = true;
				}
				else
				{
					tempNeedByShopIds.add(shopId);
				}
			});
			//活动装扮的提示
			if (hasNotBy && isShowNotByTips)
			{
				HGameUI.getTips().showText(GTextEnum.Wardrobe_end_notBuyTips);
			}
			//全部为活动装扮时那这个只能跳过
			if (tempNeedByShopIds.Count > 0)
			{
				_wardrobeUICache.IsFromSave = isFromSave;
				_wardrobeUICache.IsEndViewOpen = true;
				HideHero();
				_endView.Open(tempNeedByShopIds, _selectedWardrobeId, isFromSave);
				return true;
			}
		}
		return false;
	}

	private void OnQuitHandler()
	{
		//脱无法购买点的比如选中盲盒限时皮肤， 买了之后已经存储到_selectedWardrobeId，购物车里面为显示金额皮肤多，退出这里要排除
		//否则会触发换装退出危险提示，因选中未满足还是false
		if (_selectedWardrobeId.Count > 0)
		{
			var wardrobeIds = new IntList();
			_selectedWardrobeId.forEach(wardrobeId =>
			{
				if (hme.wardrobe.HasGet(wardrobeId))
				{
					wardrobeIds.add(wardrobeId);
				}
			});
			if (wardrobeIds.Count > 0)
			{
				hme.wardrobe.putOn(wardrobeIds);
			}
		}
		ClearViewCache();
		hide();
	}
	#region 缓存
	private void InitViewCache()
	{
		// Starts from a clean state, then picks the hero from the show arguments or Gril and
		// resets the tab to HEAD. Creates selection maps for three heroes and seeds each preview
		// map from what that hero wears.
		ClearViewCache();
		_wardrobeUICache = new WardrobeUICache();
		_wardrobeUICache.IsEndViewOpen = false;
		_wardrobeUICache.IsFromSave = false;
		if (_showArgs != null && _showArgs.Length > 0)
		{
			currentHeroId = (int)_showArgs[0];
		}
		else
		{
			currentHeroId = NpcRoleType.Gril;
		}

		m_currentKindId = GWardrobeKindConfig.HEAD; //初始值为头部 （所有英雄展示的第一个都是 头部）， 在进入界面的时候最会自动刷新
		_buyShopId.clear();
		_selectedWardrobeId.clear();
		_selectWardrobeItem.put(NpcRoleType.Gril, new IntIntMap());
		_selectWardrobeItem.put(NpcRoleType.Boy, new IntIntMap());
		_selectWardrobeItem.put(NpcRoleType.NewGril, new IntIntMap());
		_equipWardrobeItem.put(NpcRoleType.Gril, InitCurEquipWardrobeIds(NpcRoleType.Gril));
		_equipWardrobeItem.put(NpcRoleType.Boy, InitCurEquipWardrobeIds(NpcRoleType.Boy));
		_equipWardrobeItem.put(NpcRoleType.NewGril, InitCurEquipWardrobeIds(NpcRoleType.NewGril));
	}

	private void ClearViewCache()
	{
		// A null cache makes the next onEnter build a new session.
		_wardrobeUICache = null;
		_equipWardrobeItem.clear();
		_selectWardrobeItem.clear();
		_buyShopId.clear();
		_selectedWardrobeId.clear();
	}
	#endregion

	private void OnCollectionClick()
	{
		HGameUI.wardrobeRecommend.Open2();
	}

	#region 批量购买界面
	private void OnBatchBuyTipsCancelClick()
	{
		_model.batchBuyTips.setActive(false);
	}

	private void OnBatchBuyTipsConfirmClick()
	{
		if (!HGameC.player.hsystem.checkOnline())
		{
			return;
		}
		// Buys only when the popup found the balance sufficient; otherwise a tip shows and the
		// popup stays open. An empty buy list goes straight to restoring the top bar.
		if (_buyShopId.Count > 0)
		{
			if (isFullMoney)
			{
				hme.wardrobe.buyItems(_buyShopId, _batchBuyState);
			}
			else
			{
				HGameUI.getTips().showText(GTextEnum.Skin_buy_lackResources);
				return;
			}
		}
		CloseItemsChoos();
	}

	private void OnBatchBuyCancelClick()
	{
		// Leaves batch mode and clears every pick, including shop ids queued outside batch mode.
		// Rebinding the data redraws cells without toggles.
		_batchBuyState = false;
		_batchBuyDatas.Clear();
		_buyShopId.clear();
		_model.btn_save.setActive(false);
		_model.btn_batchBuy.setActive(true);
		_model.btn_batchBuyCancel.setActive(false);
		_model.btn_batchBuyConfirm.setActive(false);
		_model.scro_skinItem.setDataList(wardRobeScrollData);
		_model.scro_skinItem_theme.setDataList(wardRobeScrollData);
	}

	private void OnBatchBuyConfirmClick()
	{
		RefreshBatchBuyUI();
	}
	#endregion


	#region 主题界面

	private void OnBtnThemeClick()
	{
		_themeView.Open(false);
	}


	#endregion

	private void CloseItemsChoos()
	{
		ShowTopItems();
	}

	private void ShowTopItems()
	{
		HGameUI.gameOuter.changeMoveState(UIOuterMoveStateKey.SHOW);
		HGameUI.gameOuter.changeMoveState(UIOuterMoveStateKey.BOTTOM_HIDE);
	}

	private void OnShareShowBtns()
	{
		_model.btn_rotateLeft.setActive(true);
		_model.btn_rotateRight.setActive(true);
		_model.btn_back.setActive(true);
	}

	#region 切换性别
	private void InitUISex()
	{
		_womanImagePos = _model.Image_woman.transform.anchoredPosition;
		_manImagePos = _model.Image_man.transform.anchoredPosition;
	}

	private void OnBtnSexClick()
	{
		// Toggles between heroes 1 and 2; any other id becomes 1. The camera snaps instead of
		// tweening during the tab click that ChangeSex triggers.
		m_currentHeroId = m_currentHeroId == 1 ? 2 : 1;
		isDuration = false; //切换男女动画镜头移动无缓动
		ChangeSex();
		SetUISexState(true);
	}

	private void ChangeSex()
	{
		
		GamePlus.Analysis.EventTracker.Instance().Add("character",m_currentHeroId).LogEvent("character_status");
		SetBgUI();
		LoadHero();
		SetSkinItemViewInfo();
		SetRawImageHeroPosition();
	}

	/// <summary>
	/// 设置 UI 男女状态
	/// </summary>
	/// <param name="isAni">是否播放动画</param>
	private void SetUISexState(bool isAni, Action callback = null)
	{
		// Hero 1 puts the woman icon in front; any other hero puts the man icon in front.
		if (!isAni)
		{
			if (m_currentHeroId == 1)
			{
				SetSexNormal(_model.Image_woman, _model.Image_man);
			}
			else
			{
				SetSexNormal(_model.Image_man, _model.Image_woman);
			}
		}
		else
		{
			if (m_currentHeroId == 1)
			{
				PlaySexAni(_model.Image_woman, _model.Image_man, callback);
			}
			else
			{
				PlaySexAni(_model.Image_man, _model.Image_woman, callback);
			}
		}
	}

	private void ClearSexTweener()
	{
		if (null != _sexSequence && _sexSequence.IsPlaying())
		{
			_sexSequence.Kill();
		}
	}

	private void PlaySexAni(UIImage zoomUp, UIImage zoomDown, Action callback = null)
	{
		// Snaps to the opposite layout, then tweens over 0.3 s. zoomUp goes to the front position
		// with scale 1 and alpha 1; zoomDown goes to the back position with scale 0.7 and alpha
		// 0.8. Touch stays blocked until it finishes.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		SetSexNormal(zoomDown, zoomUp);
		float duration = 0.3f;
		zoomUp.transform.SetAsLastSibling();
		ClearSexTweener();
		_sexSequence = DOTween.Sequence();
		_sexSequence.Join(zoomUp.transform.DOAnchorPos(_womanImagePos, duration));
		_sexSequence.Join(zoomUp.transform.DOScale(UnityEngine.Vector3.one, duration));
		_sexSequence.Join(zoomUp.image.DOFade(1, duration));

		_sexSequence.Join(zoomDown.transform.DOAnchorPos(_manImagePos, duration));
		_sexSequence.Join(zoomDown.transform.DOScale(UnityEngine.Vector3.one * 0.7f, duration));
		_sexSequence.Join(zoomDown.image.DOFade(0.8f, duration));
		_sexSequence.OnComplete(() =>
		{
			GGameC.touch.SetBuildingAndUITouchEnable(true);
		}).OnKill(() =>
		{
			_sexSequence = null;
		});
	}

	private void SetSexNormal(UIImage zoomUp, UIImage zoomDown)
	{
		// Instant version of the same end layout; also the start point for PlaySexAni with the
		// roles swapped.
		zoomUp.transform.anchoredPosition = _womanImagePos;
		zoomDown.transform.anchoredPosition = _manImagePos;
		zoomUp.transform.SetAsLastSibling();
		zoomUp.transform.localScale = UnityEngine.Vector3.one;
		zoomUp.image.color = UnityEngine.Color.white;
		zoomDown.transform.localScale = UnityEngine.Vector3.one * 0.7f;
		zoomDown.image.color = new UnityEngine.Color(1f, 1f, 1f, 0.8f);
	}
	#endregion

	#region 主题活动
	private void RefreshThemeInfo(bool isAutoOpen = true)
	{
		// The theme button shows only if the activity can be joined, a theme config exists for its
		// function id and some theme item is still unowned. Auto-open happens only when asked.
		if (!hme.hactivity.checkCanJoinActivityForG(GActivityConfig.THEME_ACTIVITYID))
		{
			SetThemeEnterActive(false);
			return;
		}
		GActivityConfig activityConfig = GActivityConfig.getG(GActivityConfig.THEME_ACTIVITYID);
		_wardrobeThemeConfig = GWardrobeThemeConfig.getG(activityConfig.functionID);
		if (_wardrobeThemeConfig == null)
		{
			SetThemeEnterActive(false);
			return;
		}
		if (!CheckCanBuyTheme())
		{
			SetThemeEnterActive(false);
			return;
		}
		SetThemeEnterActive(true);
		_model.Image_theme.load(_wardrobeThemeConfig.enterTexture);
		if (isAutoOpen)
		{
			_themeView.AutoOpen();
		}
	}


	private void SetThemeEnterActive(bool active)
	{
		_model.Button_theme.setActive(active);
		//成为主题衣橱的时候，将右侧滑动列表替换
		_model.scro_skinItem_theme.setActive(active);
		_model.scro_skinItem.setActive(!active);
	}

	/// <summary>
	/// 主题衣橱中是否存在未获得
	/// </summary>
	/// <returns></returns>
	private bool CheckCanBuyTheme()
	{
		// Theme items with no config are logged and skipped; true when any remaining item is not
		// owned.
		IntList tempNotGetIds = new IntList();
		for (int i = 0; i < _wardrobeThemeConfig.wardrobeIds.Length; i++)
		{
			int wardrobeItemId = _wardrobeThemeConfig.wardrobeIds[i];
			if (GWardrobeItemConfig.getG(wardrobeItemId) == null)
			{
				Ctrl.errorLog("主题服装不存在,wardrobeItemId is " + wardrobeItemId);
				continue;
			}
			if (!hme.wardrobe.hasWardrobeItem(wardrobeItemId))
			{
				tempNotGetIds.add(wardrobeItemId);
			}
		}
		return tempNotGetIds.Count > 0;
	}
	#endregion

	#region 点击插槽龙跳转
	private void OnBtnSlotClick()
	{
		// Closes the wardrobe and drops the session when activity 426 has a config; nothing else
		// happens here.
		if (GActivityConfig.getG(426) == null)
		{
			return;
		}
		ClearViewCache();
		hide();
	}

	private void RefreshSlotActivity()
	{
		// The button shows only when the activity can be joined and has a config; then its icon
		// loads and the countdown restarts.
		bool canJoin = hme.hactivity.checkCanJoinActivityForG(426);
		_model.Button_slot.setActive(canJoin);
		if (!canJoin)
		{
			return;
		}
		GActivityConfig activityConfig = GActivityConfig.getG(426);
		if (activityConfig == null)
		{
			_model.Button_slot.setActive(false);
			return;
		}
		GFunctionConfig functionConfig = GFunctionConfig.getG(activityConfig.functionID);
		_model.Image_slot.load(functionConfig.drawIcon);
		InitSlotTime();
	}

	private void InitSlotTime()
	{
		ClearSlotTime();
		GActivityConfig activityConfig = GActivityConfig.getG(426);
		long curTime = DateControl.getTimeMillis();
		long endTime = activityConfig.endTimeT.getNextTime();
		// Remaining time is read once and then reduced by 1000 each second rather than re-read.
		// Example: 5,500 ms shows 5,500, then 4,500, and so on; at -500 the button hides.
		_slotCurrentTime = endTime - curTime;
		RefreshSlotTime(_slotCurrentTime);
		_slotTimeIndex = setInterval((time) =>
		{
			_slotCurrentTime -= 1000;
			RefreshSlotTime(_slotCurrentTime);
		}, 1000);
	}

	private void RefreshSlotTime(long time)
	{
		// On expiry the timer stops and the activity is checked again, which may show the button
		// anew.
		if (time <= 0)
		{
			ClearSlotTime();
			_model.Button_slot.setActive(false);
			RefreshSlotActivity();
			return;
		}
		_model.Text_slot.text.text = TimeUtils.getDayOrTimeStringByMillis2(time);
	}

	private void ClearSlotTime()
	{
		// Stops the interval when a handle is held and always resets it to -1.
		if (_slotTimeIndex > 0)
		{
			clearInterval(_slotTimeIndex);
		}
		_slotTimeIndex = -1;
	}
	#endregion

	#region 点击打开盲盒界面
	private void OnBtnSurpriseBoxClick()
	{
		OpenSurpriseBoxView();
	}

	private void OpenSurpriseBoxView()
	{
		// Needs the surprise-box activity config; hides the model and marks the view as open in
		// the cache before opening.
		if (GActivityConfig.getG(GActivityConfig.SURPRISE_BOX_ACTIVITYID) == null)
		{
			return;
		}
		HideHero();
		_wardrobeUICache.IsSurpriseBoxViewOpen = true;
		_fashionSurpriseBoxView.Open(0);
	}

	private void RefreshSurpriseBoxActivity()
	{
		bool canJoin = hme.hactivity.checkCanJoinActivityForG(GActivityConfig.SURPRISE_BOX_ACTIVITYID);
		_model.btn_box.setActive(canJoin);
		if (!canJoin)
		{
			return;
		}
		if (GActivityConfig.getG(GActivityConfig.SURPRISE_BOX_ACTIVITYID) == null)
		{
			_model.btn_box.setActive(false);
			return;
		}
		InitSurpriseBoxTime();
	}

	private void InitSurpriseBoxTime()
	{
		ClearSurpriseBoxTime();
		GActivityConfig activityConfig = GActivityConfig.getG(GActivityConfig.SURPRISE_BOX_ACTIVITYID);
		long curTime = DateControl.getTimeMillis();
		long endTime = activityConfig.endTimeT.getNextTime();
		_surpriseBoxCurrentTime = endTime - curTime;
		// Counts down like the slot timer but shows no text; at zero it hides the button and
		// checks the activity again.
		_surpriseBoxTimeIndex = setInterval((time) =>
		{
			_surpriseBoxCurrentTime -= 1000;
			if (_surpriseBoxCurrentTime <= 0)
			{
				_surpriseBoxCurrentTime = 0;
				ClearSurpriseBoxTime();
				_model.btn_box.setActive(false);
				RefreshSurpriseBoxActivity();
			}
		}, 1000);
	}

	private void ClearSurpriseBoxTime()
	{
		// Stops the interval when a handle is held and always resets it to -1.
		if (_surpriseBoxTimeIndex > 0)
		{
			clearInterval(_surpriseBoxTimeIndex);
		}
		_surpriseBoxTimeIndex = -1;
	}
	#endregion


	/// <summary>
	/// 初始化镜头相关数据
	/// </summary>
	private void InitCameraData()
	{
		// Called from the model-load callback. cameraState -1 forces the first move, and
		// isDuration false makes that move instant, so the model starts in place for the current
		// tab.
		heroRoot = hme.wardrobe.GetHeroRoot();
		dragBehaviour = _model.rawImage_hero.getDrag();
		_skinModelRoot = hme.wardrobe.skinModelObj;
		cameraState = -1;

		moveDuration = 1;
		moveCameraInKeys.add(GWardrobeKindConfig.HEAD);
		moveCameraInKeys.add(GWardrobeKindConfig.FACE);
		//衣橱的时候确保初始化 摄像机位置
		initCompleted = true;

		isDuration = false;
		ChangeCameraState(m_currentKindId);
		isDuration = true;
		var curMainNpc = hme.wardrobe.GetCurNpc();
		if (curMainNpc != null && curMainNpc.gameobject != null && curMainNpc.skinEntity != null)
		{
			curMainNpc.skinEntity.SetVisible(true, null);
		}
	}

	/// <summary>
	/// 隐藏手绘基础的衣橱骨架
	/// </summary>
	/// <param name="active"></param>
	private void SetRawHeroActive(bool active)
	{
		_model.rawImage_hero.setActive(active);
	}

	private void ClearCameraTweener()
	{
		if (null != _cameraSequence && _cameraSequence.IsPlaying())
		{
			_cameraSequence.Kill();
		}
	}

	private void MoveCamera(UnityEngine.Vector3 pos, UnityEngine.Vector3 scale)
	{
		// Tweens the model root's local position and scale with InQuad over 1 s, or instantly when
		// isDuration is false. Hero rotation returns to zero only when a current NPC exists.
		ClearCameraTweener();
		_cameraSequence = DOTween.Sequence();
		moveDuration = isDuration ? 1 : 0;
		_cameraSequence.Join(_skinModelRoot.transform.DOLocalMove(pos, moveDuration).SetEase(Ease.InQuad));
		_cameraSequence.Join(_skinModelRoot.transform.DOScale(scale, moveDuration).SetEase(Ease.InQuad));
		var curMainNpc = hme.wardrobe.GetCurNpc();
		if (curMainNpc != null && curMainNpc.gameobject != null)
		{
			_cameraSequence.Join(heroRoot.transform.DOLocalRotate(UnityEngine.Vector3.zero, moveDuration));
		}
		_cameraSequence.OnComplete(() =>
		{
		}).OnKill(() =>
		{
			_cameraSequence = null;
		});
	}

	/// <summary>
	/// 镜头拉近调整
	/// </summary>
	private void OnCameraMoveIn()
	{
		var typeConfig = GNPCCharaterConfig.getG(m_currentHeroId);
		// Skips the tween when already zoomed in and animating; a snap always applies. Dragging is
		// off and the rotate buttons hide while zoomed in.
		if (!isDuration || cameraState != 0)
		{
			MoveCamera(_skinModelRootInPos, _skinModelRootInScale);
		}
		SetBgUI(true);
		dragBehaviour.enabled = false;
		_model.moveBtnRoot.setActive(false);
		cameraState = 0;
	}

	//获取Ipad状态下需要缩放的比例
	private float GetScaleRate()
	{
		// Returns the widening factor for screens narrower than 16:9. Example: 4:3 gives
		// 1.778/1.333 ≈ 1.333, so the 350 out-scale becomes about 467. Wider screens give 1.
		float nowScreenRate = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height;
		float standardRate = 16f / 9f;
		if (nowScreenRate < standardRate)
		{
			return standardRate/nowScreenRate;
		}
		return 1;
	}

	/// <summary>
	/// 镜头拉远调整
	/// </summary>
	private void OnCameraMoveOut()
	{
		// Mirrors OnCameraMoveIn with the screen-rate scale; enables dragging and the rotate
		// buttons.
		if (!isDuration || cameraState != 1)
		{
			float extRate = GetScaleRate();
			var outSrcale = _skinModelRootOutScale * extRate;
			MoveCamera(_skinModelRootOutPos, outSrcale);
		}
		SetBgUI();
		dragBehaviour.enabled = true;
		_model.moveBtnRoot.setActive(true);
		cameraState = 1;
	}

	private void ChangeCameraState(int index)
	{
		// Ignored until InitCameraData has run for the loaded model.
		if (!initCompleted)
		{
			return;
		}
		if (moveCameraInKeys.contains(index))
		{
			OnCameraMoveIn();
		}
		else
		{
			OnCameraMoveOut();
		}
	}

	private void ClearCameraData()
	{
		// initCompleted false makes camera changes no-ops until the model loads again.
		ClearCameraTweener();
		moveCameraInKeys.clear();
		moveDuration = 0;
		initCompleted = false;
	}

	/// <summary>
	/// 附赠展示面板的 隐藏与显示
	/// </summary>
	public void HideHero()
	{
		// Used when a sub-view opens over the model; also hides the buy strip.
		SetRawHeroActive(false);
		_buyShowView.SetActive(false);
	}

	public void ShowHero()
	{
		// Called when a sub-view closes: clears the cache's open flags, shows the model and
		// redraws the buy strip.
		ClearSubViewOpenCache();
		SetRawHeroActive(true);
		RefreshSaveButtonActive();
	}

	public void ChangeMoveState()
	{
		// Applies the move state from this UI's own config to the outer game UI.
		HUIConfig config = (HUIConfig)_config;
		HGameUI.gameOuter.changeMoveState(config.moveState);
	}

	/// <summary>
	/// 清理二级界面的打开情况
	/// </summary>
	private void ClearSubViewOpenCache()
	{
		// Needs the session cache; calling it after ClearViewCache would hit a null cache.
		_wardrobeUICache.IsEndViewOpen = false;
		_wardrobeUICache.IsSurpriseBoxViewOpen = false;
	}

	private void RefreshSaveButtonActive()
	{
		// Despite its name, it toggles the buy-show strip: visible with the queued shop ids,
		// hidden when none.
		if (_buyShopId.Count > 0)
		{
			_buyShowView.SetActive(true);
			_buyShowView.RefreshOneShowItem(_buyShopId);
		}
		else
		{
			_buyShowView.SetActive(false);
		}
	}

	/// <summary>
	/// 购物车界面倒计时
	/// </summary>
	/// <param name="act"></param>
	/// <returns></returns>
	public int StartEndViewCoolDown(Action<int> act)
	{
		// Returns the interval id; the cart must pass it to ClearEndViewCoolDown to stop it.
		return setInterval(act, 1000);
	}

	/// <summary>
	/// 清理购物车界面倒计时
	/// </summary>
	/// <param name="id"></param>
	public void ClearEndViewCoolDown(int id)
	{
		clearInterval(id);
	}

	public void TestLog(string message)
	{
	}

	public void TestLog(string message, IntList list)
	{
	}

	public void TestLog(string message, IntIntMap list)
	{
	}
}

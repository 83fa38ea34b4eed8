/*
 * Shows a reward popup for a list of received items and, once the player taps, flies each reward's
 * icon to its counter before closing. onEnter reads the positional show arguments, resets the
 * per-opening state and picks an intro: a spine box, a chest gift that flies in, a building-skin
 * panel, or the item grid straight away. ShowItem lays the items out in one or two rows, and
 * refreshItemTool records what each one must fly to (coins, stars, props, a building piece,
 * board-game cards) by clearing the matching *FlyEnd flag. OnReceive is refused until the reveal
 * timers set isCanClose and isSlotsCanClose. It then starts one fly routine per cleared flag. Each
 * routine sets its flag back and calls checkAllFlyEnd, which runs OnClose once every flag is true
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using EngineCore;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Framework.Utility;
using src.game.card;
using src.game.view.tool;
using TriPeaks.Card;
using UnityEngine;
using hotfix;
using AnimationState = Spine.AnimationState;
using TrackEntry = Spine.TrackEntry;
using Image = UnityEngine.UI.Image;
using Random = UnityEngine.Random;

public class HAwesomeItemUI:HGameUIBase
{
	/// <summary>
	/// Set once when the object is built, so it holds whatever HGameC.player was at that moment.
	/// </summary>
	public HPlayer hme = HGameC.player;
	private UIModel_awesomeItemUI _model;
	private GameObject _effect;
	private bool showYanhua = false;
	private Transform flayObj;
	int buildingId=0;

	System.Action closeAction;

	private int showOffset = 0;
	/// <summary>
	/// Milliseconds before OnReceive is called on its own; zero or less means no auto close. It
	/// comes from _showArgs[3] only when the popup is neither slots nor board game.
	/// </summary>
	private int autoClose = -1;
	/// <summary>
	/// Unlike _callWay, onEnter does not reset this field. When fewer than three show arguments are
	/// given, the later checks against 25 and 234 see the value left from the previous opening.
	/// </summary>
	private int callWay = -1;
	/// <summary>
	/// Handle from setTimeOut. onExit clears it when it is positive so a pending auto close does
	/// not fire after exit.
	/// </summary>
	int autoCloseTag = -1;
	/// <summary>
	/// Starting delay in ms for the item reveal. Each refreshItemTool call adds 150 to showOffset,
	/// so the third item appears at 500 + 3 × 150 = 950 ms.
	/// </summary>
	const int ItemShowTimeOffset = 500;

	bool isSlots = false;
	bool isWardrobeShop = false;
	bool isTigerWardrobeSlot = false;
	bool isCanClose;
	bool clickStart = false;
	bool clickStart10 = false;
	bool isSlotsCanClose = true;		//吃子时 text反应慢 不处理必须先点一次才展示
	/// <summary>
	/// Parallel to propConfigs: entry i of each list describes the same prop, and flyProp reads
	/// both by that index.
	/// </summary>
	SList<UnityEngine.Transform> propTrans = new SList<UnityEngine.Transform>();

    SList<GItemConfig> propConfigs = new SList<GItemConfig>();
    /// <summary>
    /// Taken from _showArgs[0]. When no arguments are passed, the list from the previous opening
    /// stays.
    /// </summary>
    SList<ItemData> showItems;
	/// <summary>
	/// Per-item slot results, indexed by the same index that ShowItem passes to refreshItemTool.
	/// </summary>
	SList<DIntData> resultList;
	
	private bool showTransform = false;
	Transform coinObj;
	int coinNum;
	
	Transform starObj;
	int starNum;

	/// <summary>
	/// currencyTrans/currencyIcon and wardrobeTrans/wardrobeIcon are parallel pairs that
	/// flyCurrency and flyWardrobe read by index.
	/// </summary>
	SList<UnityEngine.Transform> currencyTrans = new SList<UnityEngine.Transform>();
	SList<string> currencyIcon = new SList<string>();

	SList<UnityEngine.Transform> wardrobeTrans = new SList<UnityEngine.Transform>();
	SList<string> wardrobeIcon = new SList<string>();

	/// <summary>
	/// A flag is true when nothing of that kind is waiting to fly. refreshItemTool sets it false
	/// when it finds such a reward, and the matching fly routine sets it true on completion.
	/// checkAllFlyEnd closes only when all six are true.
	/// </summary>
	bool propFlyEnd;
	bool goldFlyEnd;
	bool starFlyEnd;
	bool currencyFlyEnd;
	bool wardrobeFlyEnd;
	bool comResourcesFlyEnd;

	/// <summary>
	/// Item ids whose first use action is 125. refreshItemTool checks this list so those items fly
	/// as building pieces, not as props.
	/// </summary>
	List<int> funcBuildings = new List<int>();

	GameObject buildingObj;
	int _callWay = 0;
	CanvasGroup _canvasGroup;

	bool isBoardGame = false;
	int _boardGameFunctionId = 0;
	int _boardGameItemId = 0;
	Transform comResObj;
	bool isBoardGameRmbShop = false;

	EscapeGoldView _escapeGoldView;
	bool isEscape = false;
	int escapeGoldNum = 0;
	int _activityBPFunction = 0;

	// 通用资源道具
	string _commonResourceIcon = null;
	int _commonResourceNum = 0;
	int _commonResourceFinallyNum = 0;

	/// <summary>
	/// Optional per-item data passed in _showArgs[1]. onEnter resets it to null, which is why
	/// ShowItem reads it through ?. checks.
	/// </summary>
	SList<ShineEngine.DIntData> transformationList = new SList<ShineEngine.DIntData>();
	
	/// <summary>
	/// Built in init from item0's children and then item1's, so the low indices belong to the first
	/// row. ShowItem treats index 5 and above as the second row.
	/// </summary>
	SList<ItemAwesomeShowTool> _itemTools = new SList<ItemAwesomeShowTool>();
	
	protected override ShineEngine.UIModel createModel()
	{
		return _model = new UIModel_awesomeItemUI();
	}

	protected override void registLogics()
	{
		
	}

	protected override void init()
	{
		base.init();
		
		// Both spin buttons also go through OnReceive, so they obey the same close gates. OnClose
		// later tells them apart by clickStart and clickStart10.
		_model.Button_receive.click = OnReceive;
		_model.slots_Button_one.click = onSpinOneClick;
		_model.slots_Button_ten.click = onSpinTenClick;
		
		_canvasGroup = _model.animator.gameObject.GetComponent<CanvasGroup>();

		// Player event 78 re-applies the localized texts, and event 7 runs the coin-counter
		// correction in onRefreshCurrency.
		registPlayerEventListener(78, onRefreshLanguage);
		registPlayerEventListener(7, onRefreshCurrency);

		_itemTools.clear();
		for (int i = 0; i < _model.item_item0.transform.childCount; i++)
		{
			// Children are looked up by the names "item0", "item1", and so on, up to the child
			// count. A missing name makes Find return null, and reading .gameObject on it then
			// throws.
			_itemTools.add(makeAwesomeTool(_model.item_item0.transform.Find("item" + i.ToString()).gameObject));
		}
		for (int i = 0; i < _model.item_item1.transform.childCount; i++)
		{
			_itemTools.add(makeAwesomeTool(_model.item_item1.transform.Find("item" + i.ToString()).gameObject));
		}
		
		setHideOverType(HideOverType.HIDE_OVER_WAIT);

		_escapeGoldView = new EscapeGoldView(_model.escapeGoldView, true);
	}

	private ItemAwesomeShowTool makeAwesomeTool(GameObject go)
	{
		var element = new UIElement_awesomeitem();
		element.init(go);
		return new ItemAwesomeShowTool(element);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// The UI instance is reused, so every per-opening field is reset here. The fly flags start
		// true so that kinds with no reward never hold back checkAllFlyEnd.
		coinNum=0;
		starNum = 0;
		_callWay = 0;
		showOffset = ItemShowTimeOffset;
		flayObj = null;
		isCanClose = false;
		clickStart = false;
		clickStart10 = false;
		showTransform = false;
		propFlyEnd = true;
		goldFlyEnd = true;
		starFlyEnd = true;
		currencyFlyEnd = true;
		wardrobeFlyEnd = true;
		comResourcesFlyEnd = true;
		propTrans.clear();
		propConfigs.clear();
		currencyTrans.clear();
		currencyIcon.clear();
		wardrobeTrans.clear();
		wardrobeIcon.clear();
		funcBuildings.Clear();
		isEscape = false;
		escapeGoldNum = 0;
		closeAction = null;
		transformationList = null;
		
		//title
		SetTitle(0);
		
		//item
		for (int i = 0; i < _model.item_item0.transform.childCount; i++)
		{
			var child = _model.item_item0.transform.GetChild(i);
			if (child != null) child.localScale = Vector3.zero;
			child = _model.item_item1.transform.GetChild(i);
			if (child != null) child.localScale = Vector3.zero;
		}
		
		GMainC.audio.playSoundByID(4, true);
		
		showYanhua = false;
		if (_showArgs.Length > 0)
		{
			showItems = (SList<ItemData>) _showArgs[0];
		}

		isSlots = false;
		isWardrobeShop = false;
		isBoardGame = false;
		isBoardGameRmbShop = false;

		int b = -1;
		
		_model.prospreity.setActive(false);
		_model.battlePass.setActive(false);
		_model.excavate.setActive(false);
		_model.escape.setActive(false);
		SetComResourcesItemActive(false);
		// The type of the second show argument decides its meaning. A System.Action becomes the
		// close callback. A bool shows the prosperity levels. An int picks the title type. An
		// int[] is a command whose first element picks the mode. A DIntData list becomes the
		// transformation data.
		if (_showArgs.Length > 1)
		{
			object obj = _showArgs[1];
			if (obj is System.Action)
			{
				closeAction = (System.Action) obj;
			}
			else if (obj is bool)
			{
				bool showSum = (bool)obj;
				// The prosperity panel needs both _showArgs[2] and [3] as ints. The same two
				// values are read again below as callWay and autoClose.
				if (showSum && _showArgs.Length >= 4)
				{
					int level1;
					var o = _showArgs[2];
					if (o is int)
					{
						level1 = (int) o;
						o = _showArgs[3];
						if (o is int)
						{
							int level2 = (int) o;
							_model.prospreity.setActive(true);
							_model.prosperity_level1.setString(string.Format("{0}", level1));
							_model.prosperity_level2.setString(string.Format("{0}", level2));
						}	
					}
				}
			}
			else if (obj is int)
			{
				SetTitle((int)obj);
			}
			else if (obj is Array)
			{
				// Any array that is not int[] throws InvalidCastException here. For example, {199,
				// id} stores a function id in b, which later shows the building-skin panel instead
				// of the item grid.
				int[] args = (int[]) obj;
				if (args[0] == 199)
				{
					b = args[1];
				}
				else if (args[0] == 210)
				{
					showTransform = args[1] == 1;
				}else if (args[0] == 183)
				{
					RefreshBattlePass();
				}else if (args[0] == 322)
				{
					_activityBPFunction = args[1];
					RefreshActivityBattlePass();
				}
				else if (args[0] == 268)
				{
					isWardrobeShop = true;
				}
				else if (args[0] == 303)
				{
					isWardrobeShop = true;
				}
				else if (args[0] == 330)
				{
					RefreshExcavate();
				}
				else if (args[0] == 320)
				{
					isEscape = true;
					escapeGoldNum = args[1];
					RefreshEscapeGold();
				}
			}else if (obj is SList<ShineEngine.DIntData>)
			{
				transformationList = (SList<ShineEngine.DIntData>) obj;
			}
		}

		// _showArgs[2] must be a boxed int. Value 111 selects the "yanhua" child over "caidai",
		// 210 switches to slots mode and 280 looks for a board-game reward.
		if (_showArgs.Length > 2)
		{
			callWay = (int)_showArgs[2];
			_callWay = callWay;
			showYanhua = callWay == 111;

			if (callWay == 210)
			{
				isSlots = true;
			}else if (callWay == 280)
			{
				// Takes the first config, in the config array's order, whose itemId appears among
				// the shown items. The break keeps later matches from overwriting it.
				GBoardGameConfig[] boardGameConfigs = GBoardGameConfig.getGDic().getValueArr();
				for (int i = 0; i < boardGameConfigs.Length; i++)
				{
					bool contains = false;
					showItems.forEach(data =>
					{
						if (data.id == boardGameConfigs[i].itemId)
						{
							contains = true;
						}
					});
					if (contains)
					{
						isBoardGame = true;
						_boardGameFunctionId = boardGameConfigs[i].id;
						_boardGameItemId = boardGameConfigs[i].itemId;
						break;
					}
				}
			}
			else if (callWay == 25)
			{
				_model.Text_got.setActive(true);
				_model.Text_got.setString(GTextEnum.Activation_reward_tips);
			}
		}
		// The meaning of _showArgs[3] depends on the mode chosen above. For board games a value of
		// 1 marks the RMB shop; for slots it is the result list; otherwise it is the autoClose
		// delay.
		if (_showArgs.Length > 3)
		{
			if (isBoardGame)
			{
				int flag = (int)_showArgs[3];
				isBoardGameRmbShop = flag == 1;
				autoClose = -1; 
			}
			else
			{
				if (!isSlots)
				{
					autoClose = (int)_showArgs[3];
				}
				else
				{	
					resultList = (SList<DIntData>)_showArgs[3];
					autoClose = -1;
				}
			}
		}
		else
		{
			autoClose = -1;
		}

		// _showArgs[4] chooses the intro: 0 to 100 plays the spine box, and above 100 plays the
		// chest gift. A negative or missing value shows the content at once.
		int injectAnimType = -1;
		if (_showArgs.Length > 4)
		{
			injectAnimType = (int)_showArgs[4];
		}

		isTigerWardrobeSlot = false;
		if (_showArgs.Length > 5)
		{
			isTigerWardrobeSlot = (bool)_showArgs[5];
		}

		_model.slots.setActive(false);
		_model.buildingSkin.setActive(false);
		
		// Timeline of the box intro: it scales in over 0.4 s, switches to "effect_box2" at 1000 ms
		// and reveals the items at 1667 ms.
		if (injectAnimType >= 0 && injectAnimType <= 100)
		{
			_model.spine.transform.localScale = Vector3.zero;
			_model.spine.setActive(true);
			_model.item.setActive(false);
			_model.spinegift.gameObject.SetActive(false);
			RewardVisible(false);
			// When the skeleton has no AnimationState yet, the animation is set as the starting
			// animation so it plays once the skeleton initializes.
			if (_model.spine.skeleton.AnimationState != null)
			{
				_model.spine.skeleton.AnimationState.SetAnimation(0, "effect_box", true);
			}
			else
			{
				_model.spine.skeleton.startingAnimation = "effect_box";
			}
			_model.spine.transform.DOScale(Vector3.one, 0.4f);
			setTimeOut(() =>
			{
				_model.spine.skeleton.AnimationState.SetAnimation(0, "effect_box2", false);
			}, 1000);
			setTimeOut(() =>
			{
				_model.spine.setActive(false);
				_model.item.setActive(true);
				RewardVisible(true);
				ShowItem();
			}, 1667);
		}
		else if (injectAnimType >= 100)
		{
			// In this mode _showArgs[1] must be the Vector3 start position of the chest. A Vector3
			// matches none of the type checks above, so it was ignored there.
			Vector3 vector3 = (Vector3) _showArgs[1];
			_model.spinegift.transform.localScale = Vector3.one * 0.3f;
			_model.spine.setActive(false);
			_model.item.setActive(false);
			_model.spinegift.transform.position = vector3;
			_model.spinegift.transform.DOLocalMove(Vector3.down * 200, 0.9f);
			
			_model.spinegift.gameObject.SetActive(true);
			SkeletonAnimation anom =_model.spinegift.transform.GetComponent<SkeletonAnimation>();
			if (anom != null)
			{
				anom.Initialize(false);
			}

			// When no usable skeleton is found, the intro is skipped and the items appear at once.
			if (anom == null || anom.state == null)
			{
				Ctrl.errorLog("anom is null");
				_model.spinegift.setActive(false);
				_model.item.setActive(true);
				RewardVisible(true);
				ShowItem();
				return;
			}
			
			// Time scale 0 holds the chest on its first frame while it scales up. At 1000 ms it
			// plays at normal speed, and the items appear at 2667 ms.
			anom.state.SetAnimation(0, "chest_02", false);
			anom.state.TimeScale = 0;
			RewardVisible(false);
			_model.spinegift.transform.DOScale(Vector3.one * 0.9f, 0.6f);
			setTimeOut(() =>
			{
				anom.state.TimeScale = 1f;
				anom.state.SetAnimation(0, "chest_02", false);
			}, 1000);
			setTimeOut(() =>
			{
				_model.spinegift.setActive(false);
				_model.item.setActive(true);
				RewardVisible(true);
				ShowItem();
			}, 2667);
		}
		else
		{
			SetInjectAnimActive(false);
			if (isSlots)
			{	
				onEnterSlots();
			}
			else
			{
				// Building-skin mode from the 199 command. No item reveal runs, so closing is
				// allowed at once. The holiday prefab loads asynchronously into the panel and is
				// destroyed in onExit.
				if (b != -1)
				{
					isCanClose = true;
					_model.buildingSkin.setActive(true);
					
					_model.buildingSkin_Text.setString(GTextEnum.Holiday_congratulation);

					GFunctionConfig gFunctionConfig = GFunctionConfig.getG(b);

					if (gFunctionConfig != null)
					{
						_model.buildingSkin_Image_building.load(gFunctionConfig.startIcon);
					}
					
					
					string path = GGlobal.awesomeItemHoliday;
					LoadControl.loadOne(path, ()=>
					{
						buildingObj = LoadControl.getAsset(path);
						if (buildingObj != null)
						{
							GGameUtils.setCusParent(buildingObj.transform, _model.buildingSkin.transform);
						}
					});
				}
				else
				{
					ShowItem();
					
					_model.spine.setActive(false);
					_model.spinegift.gameObject.SetActive(false);
					_model.item.setActive(true);
					_model.Text_tap.setActive(true);
					_model.Text_tap.setString(GTextEnum.Click_to_close);
					if (callWay != 25)
					{
						_model.Text_got.setActive(false);
					}
				}
			}
		}
		
		// The timer only calls OnReceive, which keeps its gates. If the reveal has not finished by
		// then, the call just logs and returns, with no retry.
		if (autoClose > 0)
		{
			autoCloseTag = setTimeOut(OnReceive, autoClose);
		}

		//如果是从商店买的，关闭商店
		HGameUI.shop.hide();

		_canvasGroup.alpha = 1;

		// Both children are looked up by name under inject_anim, and exactly one of them is
		// active.
		_model.inject_anim.transform.Find("yanhua").gameObject.SetActive(showYanhua);
		_model.inject_anim.transform.Find("caidai").gameObject.SetActive(!showYanhua);

		GUIControl.setTouchEnabled(true);
		
		if (callWay == 234)
		{
			_model.Text_info.setActive(true);
			_model.Text_info.setString(GTextEnum.Treasure_reward);
			_model.Text_tap.setActive(false);
		}
		else
		{
			_model.Text_info.setActive(false);
			_model.Text_tap.setActive(true);
			_model.Text_tap.setString(GTextEnum.Click_to_close);
		}
		//自动点击
		if (BaseSetting.useAutoMainTask)
		{
			setTimeOut(hide, 1000);
		}

		hme.dispatch(564);
	}

	private void onEnterSlots()
	{
		// OnReceive stays blocked until the slots panel has been shown for a second, or at once
		// for the tiger wardrobe slot.
		isSlotsCanClose = false;
		_model.spine.setActive(false);
		_model.spinegift.gameObject.SetActive(false);
		_model.item.setActive(true);
		_model.Text_tap.setActive(false);

		GFruitSlotsInfoConfig config = hme.fruitSlots.getGFruitSlotsInfoConfig();

		_model.slots_Button_one_Text_num.setString("x" + config.oneCost);
		_model.slots_Button_one_Image_gold.load(config.slotIcon);
		_model.slots_Button_one_Text.setString(GTextEnum.Fruit_spin_one);
		
		// The ten-spin price is the single price times the multiple, e.g. 100 × 10 shows "x1000".
		// The button is only shown when the config allows multiple spins.
		_model.slots_Button_ten_Text_num.setString("x" + config.oneCost * config.multipleTimes);
		_model.slots_Button_ten_Image_gold.load(config.slotIcon);
		_model.slots_Button_ten_Text.setString(string.Format(GTextEnum.Fruit_spin_n, config.multipleTimes));
		_model.slots_Button_ten.setActive(config.openMultiple);
		
		_model.slots.setActive(false);
		_model.slots_transformation.setActive(false);
		_model.slots_Image_item.setActive(false);
		ShowItem();

		if (!isTigerWardrobeSlot)
		{
			// showOffset is read after ShowItem has added 150 per item, so with three items the
			// slots panel appears at 950 ms and closing is allowed at 1950 ms.
			setTimeOut(() =>
			{
				_model.slots.setActive(true);
				setTimeOut(() =>
				{
					_model.Text_tap.setString(GTextEnum.Click_to_close);
					_model.Text_tap.setActive(true);
					isSlotsCanClose = true;
				}, 1000);
			}, showOffset);
		}
		else
		{
			_model.Text_tap.setString(GTextEnum.Click_to_close);
			_model.Text_tap.setActive(true);
			isSlotsCanClose = true;
		}
	}

	/*
	 * 0 new user
	 * 1 returnUser
	 */
	private void SetTitle(int type)
	{
		// Type 0 plays "chuxian" and, when it completes, loops "idle". Type 1 plays the fanrewards
		// intro once. Any other type shows the static image, which only gets a new texture for the
		// two VIP ids.
		if (type == 0)
		{
			_model.Image_title.setActive(false);
			_model.title.setActive(true);
			_model.title_fanrewards.setActive(false);
		
			_model.title.skeleton.AnimationState.SetAnimation(0, "chuxian", false).Complete += 
				delegate(TrackEntry entry)
				{ _model.title.skeleton.AnimationState.SetAnimation(0, "idle", true); };
		}else if (type == 1)
		{
			_model.Image_title.setActive(false);
			_model.title.setActive(false);
			_model.title_fanrewards.setActive(true);
			
			_model.title_fanrewards.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
		}
		else
		{
			_model.Image_title.setActive(true);
			_model.title.setActive(false);
			if (type == GGlobal.adsVipId)
			{
				_model.Image_title.load("uiTexture/title/vip_ui_title_01.png");
			}
			if (type == GGlobal.silverVipId)
			{
				_model.Image_title.load("uiTexture/SilvervipUI/Silvervip_ui_tito.png");
			}
		}
	}

	private void ShowItem()
	{
		_model.item.setActive(true);
		// Closing unlocks after 140 ms per item (140 ms at least), e.g. four items allow closing
		// at 560 ms.
		int length = showItems.Count;
		int time = length <= 0 ? 70 * 2 : length * 70 * 2;
		setTimeOut(() => { isCanClose = true; }, time);

		// Icon scale by count: one item 1.575, two or three 0.84, four or five 0.735, six or more
		// 0.84.
		float scale = 0.84f;
		float effectScale = 1f;
		if (length <= 5)
		{
			if (length == 1)
			{
				 scale = 1.575f;
			}else if (length > 3)
			{
				scale = 0.735f;
			}
			_model.Text_got.transform.localPosition = new Vector3(0, 160, 0);
			_model.item_item0.setActive(true);
			_model.item_item1.setActive(false);

			// Single row: tool i shows item i. Tools beyond the item count are cleared with null
			// data.
			for (int i = 0; i < _itemTools.length(); i++)
			{
				if (i < length)
				{
					refreshItemTool(_itemTools[i], showItems[i], i, transformationList?.Count > i ? transformationList[i]: null);
				}
				else
				{
					_itemTools[i].itemData(null);
				}

				_itemTools[i].getModel().eff.gameObject.transform.localScale = Vector3.one * effectScale;
				_itemTools[i].getModel().eff_box.gameObject.transform.localScale = Vector3.one * effectScale;
				_itemTools[i].getModel().itemCommon2.transform.localScale = Vector3.one * scale;
			}
			
		}
		else
		{
			_model.Text_got.transform.localPosition = new Vector3(0, 179, 0);
			_model.item_item0.setActive(true);
			_model.item_item1.setActive(true);

			int itemIndex = 0;
			// Two rows: the first (length+1)/2 tools take the first items, and tools from index 5
			// take the rest. With seven items, tools 0–3 show items 0–3, tool 4 is cleared and
			// tools 5–7 show items 4–6.
			for (int i = 0; i < _itemTools.length(); i++)
			{
				if (i < (length + 1) / 2)
				{
					refreshItemTool(_itemTools[i], showItems[itemIndex], i, transformationList?.Count > itemIndex ? transformationList[itemIndex]: null);
					itemIndex++;
				}else if (i >= 5 && itemIndex < length)
				{
					refreshItemTool(_itemTools[i], showItems[itemIndex], itemIndex, transformationList?.Count > itemIndex ? transformationList[itemIndex]: null);
					itemIndex++;
				}
				else
				{
					_itemTools[i].itemData(null);
				}
				
				_itemTools[i].getModel().eff.gameObject.transform.localScale = Vector3.one * effectScale;
				_itemTools[i].getModel().eff_box.gameObject.transform.localScale = Vector3.one * effectScale;
				_itemTools[i].getModel().itemCommon2.transform.localScale = Vector3.one * scale;
			}
		}

		// By now showOffset includes 150 ms per refreshed item, so the celebration effect turns on
		// after the last item has popped in.
		setTimeOut(() => { SetInjectAnimActive(true); }, showOffset);
		
	}

	private void refreshItemTool(ItemAwesomeShowTool tool, ItemData itemData, int index, DIntData transformationData = null)
	{
		tool.getModel().eff.setActive(true);
		tool.getModel().eff_box.setActive(false);
		// Copies this popup's mode flags into the tool before ItemData, so the tool renders with
		// the right mode.
		tool.isSlots = this.isSlots;
		tool.IsWardrobeShopBuy = this.isWardrobeShop;
		tool.isTigerWardrobeSlot = isTigerWardrobeSlot || showTransform;
		tool.setCallWay(_callWay);
		//用于slots展示获取的结果
		if (isSlots)
		{
			// Box effect instead of the normal one when the item's first use action is 128 and a
			// slot reward config with function 600 and the wardrobe-surprise label gives this
			// item.
			tool.slotsResult = resultList[index];
			if (itemData?.config?.useActions != null && itemData.config.useActions.Length > 0 && itemData.config.useActions[0].Length >= 2 && 
			    itemData.config.useActions[0][0] == 128 &&  GFruitSlotsRewardConfig.getGDic().FirstOrDefault(c => c.functionID == 600 && c.label == GGlobal.wardrobeSurpriseBox_specialLabel && c.reward.key == itemData.id) != null)
			{
				tool.getModel().eff.setActive(false);
				tool.getModel().eff_box.setActive(true);
			}
		}

		if (isWardrobeShop)
		{
			if (itemData?.config?.useActions != null && itemData.config.useActions.Length > 0 && itemData.config.useActions[0].Length > 1)
			{
				tool.WardrobeId = itemData.config.useActions[0][1];
			}
		}
		tool.ItemData(itemData, transformationData);
		if (tool.isTargetCurrency(1))
		{
			// Keeps the coin source and amount for flyGold. The counter drops by the reward so the
			// fly can add it back, e.g. a balance of 1500 with 300 won shows 1200. This is skipped
			// under fruit slots and call way 272.
			coinObj = tool.getModel().gameObject.transform;
			coinNum = tool.getItemNum();
			
			goldFlyEnd = false;
			if (HGameUI.gameOuter.isShow && !HGameUI.fruitSlots.isShow && _callWay != 272)
			{
				HGameUI.commonColumn.RefreshCoinText(hme.role.getCurrency(1) - coinNum); 
			}
		}

		if (tool.isTargetCurrency(10))
		{
			// Same pattern for currency 10 and the star counter, skipped for call ways 178 and
			// 272.
			starObj = tool.getModel().gameObject.transform;
			starNum = tool.getItemNum();
			starFlyEnd = false;
			if (HGameUI.gameOuter.isShow && _callWay != 178 && _callWay != 272)
			{
				HGameUI.commonColumn.RefreshStarText(hme.role.getCurrency(10) - starNum); 
			}
		}
		
		if (tool.isActionType(125))
		{
			// Building-piece reward: its id joins funcBuildings, and the piece id from
			// useActions[0][1] plus the icon transform become flyBuildingItem's source.
			funcBuildings.Add(itemData.id);
			buildingId = itemData.config.useActions[0][1];
			flayObj = tool.getModel().itemCommon2.prop.gameObject.transform;
		}

		if ((tool.isTargetProp() || tool.isActionType(147) || tool.isActionType(149)))
		{
			// Items already recorded as building pieces above are not queued again as props.
			if (!funcBuildings.Contains(itemData.id))
			{
				propTrans.add(tool.getModel().itemCommon2.gameObject.transform);
				propConfigs.add(GItemConfig.getG(itemData.id));
				propFlyEnd = false;
			}
		}

		if (tool.isSpecial())
		{
			// A special item unlocks closing at once instead of waiting for the ShowItem timer.
			isCanClose = true;
			showYanhua = true;
		}
		
		// Each tool appears 150 ms after the previous one, which also pushes back the later
		// showOffset readers.
		showOffset += 150;
		tool.showDelay(showOffset);

		if (isBoardGame && itemData != null && itemData.id == _boardGameItemId)
		{
			comResObj =  tool.getModel().gameObject.transform;
			comResourcesFlyEnd = false;
			int cardNum = hme.boardGame.GetHandCardNum(_boardGameFunctionId);
			GItemConfig gItemConfig = GItemConfig.getG(_boardGameItemId);
			// Card counter animation. With 8 cards in hand and 3 won: a normal reward counts 5 →
			// 8, and the RMB shop case counts 8 → 11.
			int finalCardNum = isBoardGameRmbShop ? cardNum : cardNum - itemData.num;
			int chgCardNum = isBoardGameRmbShop ? cardNum + itemData.num : cardNum;
			RefreshComResourcesItemActive(gItemConfig.icon, finalCardNum, chgCardNum);
		}
		if (tool.isActionType(147))
		{
			tool.getModel().itemCommon2.downText.setString(GGameUtils.FormatExcavateUSD(itemData.num));
		}
	}

	private void RewardVisible(bool flag)
	{
		// Hides or shows every non-item element together, so the intro animations play on a bare
		// screen.
		_model.Image_title.setActive(flag);
		_model.Text_got.setActive(flag);
		_model.Text_tap.setActive(flag);
		_model.Button_receive.setActive(flag);
		SetInjectAnimActive(flag);
	}

	private void SetInjectAnimActive(bool active)
	{
		_model.inject_anim.setActive(active);
	}
	
	void onRefreshLanguage()
	{
		_model.Text_got.setString(GTextEnum.You_Got);
		_model.Text_tap.setString(GTextEnum.Click_to_continue);
	}
	
	private void onSpinTenClick()
	{
		clickStart10 = true;
		OnReceive();
	}

	private void onSpinOneClick()
	{
		clickStart = true;
		OnReceive();
	}
	
	private void OnReceive()
	{
		//演出结束了
		if (!isCanClose || !isSlotsCanClose)
		{
			Ctrl.localLog("wait time");
			return;
		}
		// Runs before the fly routines because it may clear flayObj and so cancel the building
		// fly.
		CheckHave();
		if (flayObj != null)
		{
			flyBuildingItem();
		}
		// On the outer game screen the panel fades to alpha 0 while icons fly, except in escape
		// mode, where the escape gold view must stay visible. If nothing is pending,
		// checkAllFlyEnd closes at once.
		if (HGameUI.gameOuter.isShow)
		{
			if (!isEscape)
			{
				_model.title.setActive(false);
				_canvasGroup.alpha = 0;
			}

			if (!goldFlyEnd)
			{
				if (isEscape)
				{
					EscapeGoldAnim();
				}
				else
				{
					flyGold();
				}
			}

			if (!propFlyEnd)
			{
				flyProp();
			}

			if (!currencyFlyEnd)
			{
				flyCurrency();
			}

			if (!starFlyEnd)
			{
				flyStar();
			}

			if (!wardrobeFlyEnd)
			{
				flyWardrobe();
			}

			if (!comResourcesFlyEnd)
			{
				flyComResourcesItem();
			}
			checkAllFlyEnd();
		}
		else if (HGameUI.endGame.isShow)
		{
			propFlyEnd = true;
			goldFlyEnd = true;
			currencyFlyEnd = true;
			wardrobeFlyEnd = true;
			if (!starFlyEnd)
			{
				flyStar();
			}
			checkAllFlyEnd();
		}
		else
		{
			OnClose();
		}
	}
	
	/// <summary>
	/// Every fly completion calls this, so the close happens on whichever completion turns the last
	/// flag true.
	/// </summary>
	void checkAllFlyEnd()
	{
		if (propFlyEnd && goldFlyEnd && starFlyEnd && currencyFlyEnd && wardrobeFlyEnd && comResourcesFlyEnd)
		{
			HGameC.player.hrole.delayRefreshStar.setOver();
			OnClose();
		}
	}

	void flyStar()
	{
		// Touch stays off from here until OnClose turns it back on.
		GUIControl.setTouchEnabled(false);
		Vector3 starBegin = starObj.transform.localPosition;
		Vector3 starEnd = Vector3.zero;

		if (HGameUI.commonColumn.isShow)
		{
			starEnd = HGameUI.commonColumn.GetStarPos();
		}
		
		// The control point uses the target's x and the start's y, which bends the path sideways
		// before it drops onto the counter. When the column is hidden the star flies to the local
		// origin.
		Vector3 star_mid2 = starEnd;
		Vector3 star_mid1 = new Vector3(star_mid2.x, starBegin.y);

		Vector3[] movePath = CardUtility.CalculateQuadraticParameter(starBegin, star_mid2, star_mid1);
		LoadControl.loadOne(GGlobal.star_effectPath, () =>
		{
			// This local shadows the starObj field; the effect instance is destroyed 400 ms after
			// it arrives.
			GameObject starObj = LoadControl.getAsset(GGlobal.star_effectPath);
			starObj.SetActive(false);
			starObj.transform.SetParent(_model.transform);
			starObj.transform.localPosition = starBegin;
			starObj.SetActive(true);
			starObj.transform.DOLocalPath(movePath, 1, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = () =>
			{
				VibrationControl.play(VibrationType.Impact_Heavy);

				if (HGameUI.commonColumn.isShow)
				{
					HGameUI.commonColumn.RefreshStarText(hme.role.getCurrency(10));
				}
				setTimeOut(() =>
				{
					UnityEngine.Object.Destroy(starObj);
					starFlyEnd = true;
					checkAllFlyEnd();
				}, 400);
			};
		});
	}

	void flyProp()
	{
		GUIControl.setTouchEnabled(false);
		int propCount = 0;
		// Stays unused; each prop's destination comes from endPos below.
		Vector2 target = new Vector3(Screen.width/2 + 100, -Screen.height/2 - 100);
		for (int i = 0; i < propTrans.Count; i++)
		{
			GameObject propItem = new GameObject();
			propItem.AddComponent<Image>();
			propItem.AddComponent<ImageLoader>().load(propConfigs[i].icon);
			propItem.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			propItem.transform.position = propTrans[i].position;
			propItem.transform.localScale = Vector3.one * 1.2f;
			// A separate canvas with sorting order 300 draws the flying icon above the outer UI it
			// is parented to.
			Canvas canvas = propItem.AddComponent<Canvas>();
			canvas.overrideSorting = true;
			canvas.sortingOrder = 300;
			// Destination priority: the level button by default, the decorate button for showType
			// 5, and for actions 147 and 149 the excavate views when they are shown.
			Vector3 endPos = HGameUI.gameOuter.GetLevelWorldPos();
			if (propConfigs[i].showType == 5)
			{
				endPos = HGameUI.gameOuter.GetDecorateWorldPos();
			}

			if (propConfigs[i].isActionType(147) && HGameUI.excavateReward.isShow)
			{
				endPos = HGameUI.excavateReward.GetDollarPos();
			}
			if (propConfigs[i].isActionType(149) && HGameUI.excavateMaze.isShow)
			{
				endPos = HGameUI.excavateMaze.GetPropPos(propConfigs[i].id);
			}

			Sequence seq = DOTween.Sequence();
			// Each icon first drifts by (100, 200) while growing to 1.5, then moves to its target
			// in 0.6 s.
			seq.Append(propItem.transform.DOLocalMove(propItem.transform.localPosition + new Vector3(100,200), 0.6f));
			seq.Insert(0f, propItem.transform.DOScale(1.5f, 0.6f));
			seq.Append(propItem.transform.DOMove(endPos, 0.6f));
			seq.OnComplete(() =>
			{
				VibrationControl.play(VibrationType.Impact_Heavy);
				propCount++;
				UnityEngine.Object.Destroy(propItem);
				// propFlyEnd waits for the last icon, counted by completions, not by loop order.
				if (propCount == propTrans.Count)
				{
					propFlyEnd = true;
					checkAllFlyEnd();
				}
			});
		}
	}
	
	void flyCurrency()
	{
		GUIControl.setTouchEnabled(false);
		int count = 0;
		
		// Integer screen offsets in the outer model's local space, e.g. 1080×1920 gives (60, 660).
		Vector2 target = new Vector3(-Screen.width/2 + 600, Screen.height/2 - 300);
		for (int i = 0; i < currencyTrans.Count; i++)
		{
			GameObject currencyItem = new GameObject();
			currencyItem.AddComponent<Image>();
			currencyItem.AddComponent<ImageLoader>().load(currencyIcon[i]);
			currencyItem.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			currencyItem.transform.position = currencyTrans[i].position;
			currencyItem.transform.localScale = Vector3.one * 1.2f;
			Canvas canvas = currencyItem.AddComponent<Canvas>();
			canvas.overrideSorting = true;
			canvas.sortingOrder = 300;

			Sequence seq = DOTween.Sequence();
			seq.Append(currencyItem.transform.DOLocalMove(currencyItem.transform.localPosition + new Vector3(-100, -200), 0.6f));
			seq.Insert(0f, currencyItem.transform.DOScale(1.5f, 0.6f));
			seq.Append(currencyItem.transform.DOLocalMove(target, 0.6f));
			seq.OnComplete(() =>
			{
				VibrationControl.play(VibrationType.Impact_Heavy);
				count++;
				UnityEngine.Object.Destroy(currencyItem);
				if (count == currencyTrans.Count)
				{
					currencyFlyEnd = true;
					checkAllFlyEnd();
				}
			});
		}
	}

	private void flyBuildingItem()
	{
		List<int> unclock = new List<int>();
		GBuildingItemGroupConfig groupConfig = null;
		// Collects every building item unlocked by completed tasks, including their related
		// groups. A piece already in that set does not fly.
		hme.building.getGPartData().completeSets.forEach((int id) =>
		{
			GBuildingTaskConfig task = null;
			task = GBuildingTaskConfig.getG(id);
			if (task != null)
			{
				for (int i = 0; i < task.unlockItemGroupID.Length; i++)
				{
					
					groupConfig = GBuildingItemGroupConfig.getG(task.buildingID2s[i], task.unlockItemGroupID[i]);
					unclock.AddRange(groupConfig.buildingItemIDs);
					for (int c = 0; c < groupConfig.relationIDs.Length; c++)
					{
						GBuildingItemGroupConfig config = GBuildingItemGroupConfig.getG(task.buildingID2s[i], groupConfig.relationIDs[c]);
						unclock.AddRange(config.buildingItemIDs);
					}
				}
			}
		});
		if (!unclock.Contains(buildingId))
		{
			if (HGameUI.gameOuter.isShow && buildingId > 0)
			{
				// The clone is first placed under the source's parent to copy its local position,
				// then reparented keeping its world position so it starts exactly over the item.
				GameObject obj = UnityEngine.Object.Instantiate(flayObj.gameObject);
				obj.transform.SetParent(flayObj.parent);
				obj.transform.localPosition = flayObj.transform.localPosition;
				obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform, true);
				obj.transform.localScale = Vector3.one;

				obj.transform.Find("Image_item").GetComponent<ImageLoader>().load(GBuildingItemConfig.getG(buildingId).icon);

				Vector3 end = ((UIModel_gameOuterUI)HGameUI.gameOuter.getSModel()).Node_drawers.transform.localPosition + ((UIModel_gameOuterUI)HGameUI.gameOuter.getSModel()).Button_open.transform.localPosition - new Vector3(0, 300);
				// The midpoint sits halfway between start and drawer button, 300 units lower,
				// which makes the path dip before rising.
				Vector3 mid = (obj.transform.localPosition + end)*0.5f + new Vector3(0, -300);

				// Building and UI touch are off for the one-second flight and turn back on in its
				// completion.
				GGameC.touch.SetBuildingAndUITouchEnable(false);
				obj.transform.DOLocalPath(new[] {
					obj.transform.localPosition,
					mid,
					end,
				}, 1, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InQuad).onComplete = () =>
				{
					UnityEngine.Object.Destroy(obj);
					GGameC.touch.SetBuildingAndUITouchEnable(true);
				};
			}
		}
	}
	
	void flyGold()
	{
		GUIControl.setTouchEnabled(false);
		Vector3 goldPos = coinObj.transform.localPosition;
		Vector3 targetPos = HGameUI.commonColumn.GetGoldLocalPos();
		Vector3 gold_mid2 = new Vector3(targetPos.x, goldPos.y);
		int num = 10;
		Vector3 soreff=new Vector3(0.35f, 0.35f, 1);
		var seqAdd = DOTween.Sequence();
		bool isAddDynamicGold = false;
		// Ten coins leave 0.08 s apart, each on a curve with a random control-point offset. The
		// sequence ends after 10 × 0.08 + 1.8 = 2.6 s, which covers the last coin's 1 s flight.
		for (int i = 0; i < num; i++)
		{
			GameObject item = UnityEngine.Object.Instantiate(_model.animator_Image_gold.gameObject);
			item.SetActive(false);
			item.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			item.transform.localPosition = goldPos;

			item.transform.localScale = soreff;
			item.SetActive(true);

			Vector3 gold_mid1 = gold_mid2 + new Vector3(Random.Range(-100, 100), Random.Range(-150, 150), 0);
			Vector3[] movePath = CardUtility.CalculateQuadraticParameter(goldPos, targetPos, gold_mid1);
			seqAdd.AppendInterval(0.08f);
			seqAdd.AppendCallback(delegate
			{
				item.transform.DOLocalPath(movePath, 1, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = () =>
				{
					// Only the first coin to arrive calls AddDynamicGold; every arrival pulses the
					// counter.
					if (!isAddDynamicGold)
					{
						HGameUI.commonColumn.AddDynamicGold(0);
						isAddDynamicGold = true;
					}
					VibrationControl.play(VibrationType.Impact_Heavy);
					HGameUI.commonColumn.PlayGoldScaleAnim();
					item.gameObject.SetActive(false);
					UnityEngine.Object.Destroy(item);
				};
			});
		}

		seqAdd.AppendInterval(1.8f);
		seqAdd.OnComplete(() =>
		{
			goldFlyEnd = true;
			checkAllFlyEnd();
			HGameUI.commonColumn.PlayGoldEffect();
		});
	}
	
	void flyWardrobe()
	{
		GUIControl.setTouchEnabled(false);
		int wardrobeCount = 0;
		// Same integer offset scheme as flyCurrency, e.g. 1080×1920 gives (-40, -1060).
		Vector2 target = new Vector3(-Screen.width/2 + 500, -Screen.height/2 - 100);
		for (int i = 0; i < wardrobeTrans.Count; i++)
		{
			GameObject currencyItem = new GameObject();
			currencyItem.AddComponent<Image>();
			currencyItem.AddComponent<ImageLoader>().load(wardrobeIcon[i]);
			currencyItem.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			currencyItem.transform.position = wardrobeTrans[i].position;
			currencyItem.transform.localScale = Vector3.one * 1.2f;
			Canvas canvas = currencyItem.AddComponent<Canvas>();
			canvas.overrideSorting = true;
			canvas.sortingOrder = 300;

			Sequence seq = DOTween.Sequence();
			seq.Append(currencyItem.transform.DOLocalMove(currencyItem.transform.localPosition + new Vector3(-100, 200), 0.6f));
			seq.Insert(0f, currencyItem.transform.DOScale(1.5f, 0.6f));
			seq.Append(currencyItem.transform.DOLocalMove(target, 0.6f));
			seq.OnComplete(() =>
			{
				VibrationControl.play(VibrationType.Impact_Heavy);
				wardrobeCount++;
				UnityEngine.Object.Destroy(currencyItem);
				if (wardrobeCount == wardrobeTrans.Count)
				{
					wardrobeFlyEnd = true;
					checkAllFlyEnd();
				}
			});
		}
	}

	
	void flyComResourcesItem()
	{
		GUIControl.setTouchEnabled(false);
		Vector3 comResPos =  comResObj.transform.position;
		Vector3 targetPos =_model.commonResourceItemIcon.transform.position;
		Vector3 gold_mid2 = new Vector3(targetPos.x, comResPos.y);
		// One icon per card gained, capped at 10. For example 5 → 8 sends 3 icons, 5 → 25 sends
		// 10, and no gain sends none, so the sequence simply ends after 1.8 s.
		int num = _commonResourceFinallyNum - _commonResourceNum;
		num = num > 10 ? 10 : num;
		var seqAdd = DOTween.Sequence();
		Tweener numTweener = null;
		int curValue = _commonResourceNum;
		for (int i = 0; i < num; i++)
		{
			GameObject item = new GameObject();
			item.GetOrAddComponent<ImageLoader>().load(_commonResourceIcon);

			item.SetActive(false);
			item.transform.SetParent(_model.commonResourceItemIcon.transform.parent);
			item.transform.position = comResObj.transform.position;
			item.transform.localScale = Vector3.one;
			item.SetActive(true);

			// Positions here are world space, so the jitter is only ±0.5 units.
			Vector3 gold_mid1 = gold_mid2 + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
			Vector3[] movePath = CardUtility.CalculateQuadraticParameter(comResPos, targetPos, gold_mid1);
			seqAdd.AppendInterval(0.05f);
			seqAdd.AppendCallback(delegate
			{
				item.transform.DOPath(movePath, 1, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = () =>
				{
					// Each arrival restarts the count-up from the value shown now to the final
					// total. It kills the previous tween so two tweens never write the text at
					// once.
					if (numTweener != null)
					{
						numTweener.Kill();
						numTweener = null;
					}
					numTweener = DOTween.To(() => curValue, x =>
						{
							curValue = x;
							RefreshComResourcesItemText(x);
						}, _commonResourceFinallyNum,  0.5f).OnComplete(() =>
					{
						numTweener = null;
					});
					item.gameObject.SetActive(false);
					UnityEngine.Object.Destroy(item);
				};
			});
		}
		seqAdd.AppendInterval(1.8f);
		seqAdd.OnComplete(() =>
		{
			comResourcesFlyEnd = true;
			checkAllFlyEnd();
		});
	}
	

	void OnClose()
	{
		// In transform mode the gold counter gets its dynamic add here, since no coin fly
		// triggered it.
		if (showTransform)
		{
			HGameUI.commonColumn.AddDynamicGold(0);
		}
		
		GUIControl.setTouchEnabled(true);
		hide(); //隐藏之后就不引用_model了
		HGameUI.buySkin.closeUI();
		HGameUI.dlcBuySkin.closeUI();
		if (HGameC.card.GetCardSceneBase() != null)
		{
			HGameC.card.GetCardSceneBase().CheckHasGiftPackProp();
		}
		
		hme.store.checkAutoBuy();

		HGameUI.shop.hide();
		HGameUI.npcStoryDialog.CheckHasGiftPack();

		// A spin button close dispatches 569 with true for the multiple spin, and then the stored
		// closeAction is not run. Otherwise the action runs at most once, because it is cleared
		// after the call.
		if (clickStart)
		{
			hme.dispatch(569, false);
		}else if (clickStart10)
		{
			hme.dispatch(569, true);
		}
		else
		{
			closeAction?.Invoke();
			closeAction = null;
		}
		
		hme.dispatch(627);
	}

	void CheckHave()
	{
		List<ItemData> removeList = new List<ItemData>();
		for (int i = 0; i < showItems.length(); i++)
		{
			if (showItems[i] == null)
			{
				continue;
			}
			GItemConfig gItemConfig = GItemConfig.getG(showItems[i].id);
			// Building piece (action 125): a pending unlock cache entry is cleared and the item
			// kept. Otherwise, when it matches the piece stored for flying, flayObj is cleared so
			// flyBuildingItem is skipped.
			if (gItemConfig.useActions.Length > 0 && gItemConfig.useActions[0][0] == 125)
			{
				if (hme.building.getUnlockCache(gItemConfig.useActions[0][1]))
				{
					hme.building.clearUnlockCache();
					continue;
				}

				removeList.Add(showItems[i]);
				if (flayObj != null)
				{
					if (gItemConfig.useActions[0][1] == buildingId)
					{
						flayObj = null;
					}
				}
			}else if (gItemConfig.useActions.Length > 0 && gItemConfig.useActions[0][0] == 121)
			{
				// Action 121 needs a third value in useActions[0] for the role unlock cache
				// lookup.
				if (hme.hrole.hasUnlockCache(gItemConfig.useActions[0][1], gItemConfig.useActions[0][2]))
				{
					hme.hrole.clearUnlockCache();
					continue;
				}
				removeList.Add(showItems[i]);
			}
		}
	}

	protected override void onExit()
	{
		if (autoCloseTag > 0)
		{
			clearTimeOut(autoCloseTag);
			autoCloseTag = -1;
		}
		base.onExit();
		// A flag still false means the popup closed mid-fly or without one, so the counters are
		// set to the real balances.
		if (!goldFlyEnd && HGameUI.commonColumn.isShow)
		{
			HGameUI.commonColumn.RefreshCoinText(hme.role.getCurrency(1));
		}
		if (!starFlyEnd && HGameUI.commonColumn.isShow)
		{
			HGameUI.commonColumn.RefreshStarText(hme.role.getCurrency(10));
		}

		coinObj = null;
		// The building animations are triggered now and again one second later through the global
		// time driver.
		hme.functionBuildingLevelUP.PlayBuildingLevelUpAnim();
		hme.building.PlayBuildingItemChangeAnim();
		TimeDriver.instance.setTimeOut(()=>
		{
			hme.functionBuildingLevelUP.PlayBuildingLevelUpAnim();
			hme.building.PlayBuildingItemChangeAnim();
		}, 1000);
		if (buildingObj != null)
		{
			UnityEngine.Object.Destroy(buildingObj);
			buildingObj = null;
		}

		hme.dispatch(558);
		_itemTools?.forEach(itemTool => { itemTool.ClearShowState(); });
		// A saved counter equal to 2 queues an activation check for after the hide finishes.
		if (HGameC.playerSave.getStringNum("GroupTaskInMapNum") == 2)
		{
			addHideOverCall(() => { HGameC.playerUtil.CheckActivation(); });
		}

		_commonResourceIcon = null;
	}

	protected override void onResize()
	{
		base.onResize();
	}

	public void ShowAwesomeItem(Vector2 pos)
	{
	
	}
	public void HideUi()
	{
		if (!isShow)
		{
			return;
		}
		// Hides by zero scale and turns the global UI mask off without leaving the shown state.
		// ResumeUi undoes both.
		UIControl.getUIMask().SetActive(false);
		if (_model is null || _model.transform == null)
		{
			return;
		}
		_model.transform.localScale = Vector3.zero;
	}

	public void ResumeUi()
	{
		if (!isShow)
		{
			return;
		}
		UIControl.getUIMask().SetActive(true);
		if (_model is null || _model.transform == null)
		{
			return;
		}
		_model.transform.localScale = Vector3.one;
	}

	public void onRefreshCurrency(object args)
	{
		if (!isShow || !inited)
			return;
		
		// Currency event for id 1: the counter shows the balance minus the coin reward still to
		// fly, e.g. 1500 − 300 = 1200. Zero or negative differences are ignored. A non-int
		// argument throws on the unboxing.
		if (args != null && (int) args == 1)
		{
			if (HGameUI.commonColumn.isShow)
			{
				var diff = hme.role.getCurrency(1) - coinNum;
				if (diff > 0)
				{
					HGameUI.commonColumn.RefreshCoinText(diff); 
				}
			}
		}
	}

	void RefreshBattlePass()
	{
		_model.battlePass.setActive(true);
		_model.Text_battlePassPrompt.setString(GTextEnum.BattlePassAwesomePrompt);
	}

	void RefreshActivityBattlePass()
	{
		_model.battlePass.setActive(true);
		GActivityBattlePassMainConfig gActivityBattlePassMainConfig = GActivityBattlePassMainConfig.getG(_activityBPFunction);
		// Uses the config's own VIP text when it has one, otherwise the default text.
		if (string.IsNullOrEmpty(gActivityBattlePassMainConfig.vipItemContent))
		{
			_model.Text_battlePassPrompt.setString(GTextEnum.Tower_buybp);
		}
		else
		{
			_model.Text_battlePassPrompt.setString(gActivityBattlePassMainConfig.vipItemContent);
		}
	}

	void RefreshExcavate()
	{
		_model.excavate.setActive(true);
		_model.Text_excavate.setString(GTextEnum.Activity_treasuredig_desc8);
	}

	void RefreshEscapeGold()
	{
		_escapeGoldView.Refresh(0);
		// Starts empty and shifted to x = -173 at its initial y. EscapeGoldAnim slides it back to
		// initPos over 0.5 s before the coins fly.
		_model.escapeGoldView.transform.anchoredPosition = new Vector2(-173, _escapeGoldView.initPos.y);
		_model.escape.setActive(true);
	}
	
	void EscapeGoldAnim()
	{
		GUIControl.setTouchEnabled(false);
		_escapeGoldView.MoveInitPos(0.5f, () =>
		{
			FlyEscapeGold();
		});
	}
	void FlyEscapeGold()
	{
		// Same ten-coin timing as flyGold, but in world space and with clones under this popup's
		// model. The first arrival fills the escape view with escapeGoldNum.
		Vector3 goldPos = coinObj.transform.position;
		Vector3 targetPos =_model.escapeGoldView.icon.transform.position;
		Vector3 gold_mid2 = new Vector3(targetPos.x, goldPos.y);
		int num = 10;
		Vector3 soreff=new Vector3(0.35f, 0.35f, 1);
		var seqAdd = DOTween.Sequence();
		bool isPlayEscapeGoldAnim = true;
		for (int i = 0; i < num; i++)
		{
			GameObject item = UnityEngine.Object.Instantiate(_model.animator_Image_gold.gameObject, _model.gameObject.transform);
			item.SetActive(false);
			item.transform.position = goldPos;
			item.transform.localScale = soreff;
			item.SetActive(true);

			Vector3 gold_mid1 = gold_mid2 + new Vector3(Random.Range(-2, 2), Random.Range(-2, 2), 0);
			Vector3[] movePath = CardUtility.CalculateQuadraticParameter(goldPos, targetPos, gold_mid1);
			seqAdd.AppendInterval(0.08f);
			seqAdd.AppendCallback(delegate
			{
				item.transform.DOPath(movePath, 1, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).onComplete = () =>
				{
					if (isPlayEscapeGoldAnim)
					{
						_escapeGoldView.Refresh(escapeGoldNum, true);
						isPlayEscapeGoldAnim = false;
					}

					VibrationControl.play(VibrationType.Impact_Heavy);
					item.gameObject.SetActive(false);
					UnityEngine.Object.Destroy(item);
				};
			});
		}

		seqAdd.AppendInterval(1.8f);
		seqAdd.OnComplete(() =>
		{
			goldFlyEnd = true;
			checkAllFlyEnd();
			HGameUI.commonColumn.PlayGoldEffect();
		});
	}
	
	void SetComResourcesItemActive(bool active)
	{
		_model.commonResourceItem.setActive(active);
	}
	
	void RefreshComResourcesItemActive(string icon, int num, int finallyNum)
	{
		SetComResourcesItemActive(true);
		_commonResourceIcon = icon;
		_commonResourceNum = num;
		_commonResourceFinallyNum = finallyNum;
		_model.commonResourceItemIcon.load(_commonResourceIcon);
		RefreshComResourcesItemText(_commonResourceNum);
		float time = 0;
		int index = 0;
		// For about one second the resource item is pinned each frame to the star button's world
		// position, then the update removes itself. The index check covers a callback that runs
		// before setUpdate's handle is stored.
		index = setUpdate(() =>
		{
			time += Time.deltaTime;
			_model.commonResourceItem.transform.position = HGameUI.commonColumn.GetStarButtonWorldPos();
			
			if (time >= 1 && index != 0)
			{
				clearUpdate(index);
			}
		});
	}

	void RefreshComResourcesItemText(int num)
	{
		// The count passes through the shortening formatter, so large numbers display in compact
		// form.
		_model.commonResourceItemNum.setString(NumberUtil.SimplifyNumberLength(num));
	}
}

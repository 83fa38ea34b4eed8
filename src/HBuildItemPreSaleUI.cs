/*
 * Drives the building-item presale screen. onEnter takes a function id from the first show
 * argument and looks up its config and the player's progress data. It decides whether the event is
 * open from one of three sources (a return-encore entry, main function id 454 or main function id
 * 457), then fills in the countdown, the texts and a score bar with one gift node per configured
 * score tier. Clicking a gift claims it, through a building confirmation popup for the last tier,
 * or shows what it contains. A buy popup turns Clover into score, and player events for bought
 * score and claims re-read the data and redraw.
 */
using System;
using System.Collections.Generic;
using PeltaLor.Analysis;
using DG.Tweening;
using ShineEngine;
using Spine;
using UnityEngine;
using Object = UnityEngine.Object;
using Shine;

/// <summary>
/// 建筑物当前预售界面
/// </summary>
public class HBuildItemPreSaleUI : HGameUIBase
{
	/// <summary>
	/// Set once when this UI object is constructed, so it keeps the player object that
	/// HGameC.player returned at that moment.
	/// </summary>
	public HPlayer hme = HGameC.player;
	protected override UIModel createModel()
	{
		// The model is also stored in _model, so the typed widget fields can be reached everywhere
		// else in the class.
		return _model = new UIModel_buildItemPreSaleUI();
	}
	
	private UIModel_buildItemPreSaleUI _model;
	
	/// <summary>
	/// Set in onEnter and cleared when the countdown runs out. It drives the time-out overlay, the
	/// go button and the left progress area.
	/// </summary>
	private bool IsActivityOpen;
	/// <summary>
	/// True once every score tier has been claimed. Together with IsActivityOpen it decides whether
	/// the progress area or the end tip is shown.
	/// </summary>
	private bool IsComplete;
	private BuildItemPreSalePart _part;
	/// <summary>
	/// Player progress for _functionId (curScore, rewardedIndexSet). It may be null, and it is
	/// fetched again from the part after every server event handled below.
	/// </summary>
	private BuildItemPreSaleFunOneData _oneData;
	/// <summary>
	/// scoreReward lists the tiers in order: key is the score needed, value is the reward id. The
	/// last entry is the top tier, whose reward holds the buildings.
	/// </summary>
	private GActivityBuildingItemPreSaleConfig _config;
	private SList<ItemData> rewardItems = new SList<ItemData>();
	private long m_currentTime;//倒计时时间
	
	/// <summary>
	/// Cached state of one gift node. Its list position equals the tier index, so the index
	/// captured by the button callback can be used to look it up.
	/// </summary>
	private class GiftItemData
	{
		public int index;
		public int integral;
		public int rewardId;
		public bool isReward;
		public bool canReward;
		/// <summary>
		/// True only for the last tier, which uses the large gift art and goes through the building
		/// confirmation instead of a direct claim.
		/// </summary>
		public bool maxReward;
		public UIElement_buildItemPreSale element;
	}
	
	/// <summary>
	/// Rebuilt from scratch by RefreshGift. DestroyGifts destroys the node objects before clearing
	/// the list.
	/// </summary>
	private SList<GiftItemData> _giftItemDatas = new SList<GiftItemData>();
	
	private int _functionId;//当前打开的functionId
	/// <summary>
	/// Main id derived from _functionId. The values 454 and 457 select where time, help and
	/// openness come from.
	/// </summary>
	private int _mainFunctionId;
	
	/// <summary>
	/// Score amount chosen in the buy popup. The add, minus, max and input handlers keep it between
	/// 1 and _maxBuyIntegral whenever that is positive.
	/// </summary>
	private int _curBuyIntegral;
	/// <summary>
	/// Score still missing to reach the top tier. It is zero once that tier is reached, and zero
	/// disables buying.
	/// </summary>
	private int _maxBuyIntegral;
	private int _consumeClover;
	private SList<PreviewBuildItemData> _previewItemDatas = new SList<PreviewBuildItemData>();
	/// <summary>
	/// Tier index kept from the moment the building confirmation opens until its yes or no callback
	/// runs.
	/// </summary>
	private int _receiveBuildIndex;
	/// <summary>
	/// Score before a purchase, so the purchase event can fly one icon for each point gained.
	/// </summary>
	private int _curScore;
	
	/// <summary>
	/// Flying icons spawned by PlayEffect that have not finished their tween yet.
	/// </summary>
	List<GameObject> _effects = new List<GameObject>();
	
	/// <summary>
	/// Shared by gift clicks and the buy button. A click is ignored until the span given to
	/// createForOver has passed since the last accepted click.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);
	/// <summary>
	/// True for main id 454 when the function is not a return-encore entry. On such screens the
	/// player must press the join button before progress is shown.
	/// </summary>
	private bool _isActivity;
	/// <summary>
	/// The three values below are read from the prefab in init, so RefreshJoinActivity and the join
	/// animation can restore them after shrinking things to zero.
	/// </summary>
	private Vector3 _buttonJoinActivityScale;
	private float _progressWidth;
	private Vector3 _buttonGoScale;

	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		
		//button
		_model.Button_close.click = OnCloseClick;
		_model.BtnGo.click = OnGoClick;
		_model.Button_help.click = OnHelpClick;
		_model.BtnPreview.click = OnClickBtnPreview;
		_model.BtnShop.click = OnClickBtnShop;
		_model.Button_buyClose.click = OnClickBtnBuyClose;
		_model.Button_buy.click = OnClickBtnBuy;
		_model.Button_add.click = OnClickBtnAdd;
		_model.Button_minus.click = OnClickBtnMinus;
		_model.Button_max.click = OnClickBtnMax;
		// Typed input is checked only when editing ends, not on every keystroke.
		_model.InputField.inputField.onEndEdit.AddListener(OnEndEditBuyScoreInput);
		_model.Button_previewClose.click = OnClickBtnPreviewClose;
		// The close and OK buttons of the preview popup both just hide it.
		_model.Button_previewOK.click = OnClickBtnPreviewClose;
		// The scroll list calls RefreshPreviewListItem for each visible cell, reading rows from
		// _previewItemDatas.
		_model.sScroll_preview.setDataAction(RefreshPreviewListItem);
		
		_model.Btn_promptOk.click = OnClickBtnPromptOk;
		_model.Button_joinActivity.click = OnClickJoinActivity;
		_buttonJoinActivityScale = _model.Button_joinActivity.transform.localScale;
		_progressWidth = _model.progress.transform.sizeDelta.x;
		_buttonGoScale = _model.BtnGo.transform.localScale;
		
		//listener
		registPlayerEventListener(EventType.ActivityEncoreDataChanged, RefreshActivityView);
		// Each of the three presale handlers ignores events whose function id parameter differs
		// from _functionId.
		registPlayerEventListener(EventType.BuildItemPreSaleBuyScore, OnBuildItemPreSaleBuyScore);
		registPlayerEventListener(EventType.BuildItemPreSaleReceiveReward, OnBuildItemPreSaleReceiveReward);
		registPlayerEventListener(EventType.BuildItemPreSaleReceiveBuild, OnBuildItemPreSaleReceiveBuild);
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		
		_part = hme.buildItemPreSale;
		
		// The first show argument must be a boxed int.
		_functionId = (int) _showArgs[0];//functionId
		_config = GActivityBuildingItemPreSaleConfig.getG(_functionId);
		_oneData = hme.buildItemPreSale.getHPartData().funcDataMap.get(_functionId);
		_mainFunctionId = GFunctionConfig.getFunRevertMainID(_functionId);
		_isActivity = _mainFunctionId == 454 && !hme.activityReturnEncore.CheckContains(_functionId);
		
		// Without player data only the 454 activity screen stays open; OnClickJoinActivity fetches
		// the data again later. In every other case the UI closes at once.
		if (_oneData == null && !_isActivity)
		{
			hide();
			return;
		}
		
		IsActivityOpen = false;
		IsComplete = false;
		EventTracker.Instance().Add("functionid", _functionId).LogEvent("presale_enter");
		
		SetBuyTipsActive(false);
		SetPreviewTipsActive(false);
		SetPromptTipsActive(false);
		_model.Button_joinActivity.setActive(false);
		
		// Openness comes from one source, checked in this order: return-encore entry, 454
		// activity, 457 event group. Any other main id leaves it false.
		if (hme.activityReturnEncore.CheckContains(_functionId))
		{
			IsActivityOpen = hme.activityReturnEncore.CheckOpen(_functionId);
		}
		else if (_isActivity)
		{
			// On the first visit the help tips are shown once and the visit is marked, so later
			// visits skip them.
			if (hme.hactivity.CheckIsFirstOpen(60))
			{
				hme.hactivity.SetIsFirstOpen(60);
				HGameUI.activityImageHelp.ShowTips(GTextEnum.BuildItemPreSale_helpTitle, string.Empty, 60, true);
			}
			
			IsActivityOpen = hme.hactivity.checkCanJoinActivityForG(60);
		}
		else if (_mainFunctionId == 457)
		{
			if (hme.funEventGroup.CheckIsFirstOpen(_functionId))
			{
				hme.funEventGroup.SetIsFirstOpen(_functionId);
				HGameUI.activityImageHelp.ShowTips(GTextEnum.BuildItemPreSale_helpTitle, string.Empty, _functionId, false);
			}
			IsActivityOpen = hme.funEventGroup.getEventLastTime(_functionId) > 0;
		}
		
		// CheckComplete must run before RefreshActivityView, which reads IsComplete. InitTime may
		// then clear IsActivityOpen and redraw again when no time is left.
		RefreshJoinActivity();
		CheckComplete();
		RefreshActivityView();
		SetTextString();
		InitTime();
		OnEnterSet();
		
		//活动需加入活动后才刷新进度条
		if (!_isActivity || hme.hfunc.hasJoinFuncByAcId(60))
		{
			// An activity screen the player has not joined creates no gift nodes. They appear when
			// OnClickJoinActivity calls RefreshGift.
			RefreshGift();
		}
		
	}
	
	protected override void onExit()
	{
		base.onExit();
		
		// Clears the timer that InitTime started, removes flying icons and gift nodes, and resets
		// the buy and preview state so the next onEnter starts fresh.
		clearTime();
		DestroyEffect();
		DestroyGifts();
		
		_curBuyIntegral = 0;
		_maxBuyIntegral = 0;
		_consumeClover = 0;
		_previewItemDatas.clear();
		_receiveBuildIndex = 0;
		_curScore = 0;
	}
	
	private void CheckComplete()
	{
		// Complete when the number of claimed indexes reaches the number of tiers, e.g. 5 tiers
		// with {0,1,2,3,4} claimed. Null data never counts as complete.
		IsComplete = _oneData != null && _oneData.rewardedIndexSet.Count >= _config.scoreReward.Length;
	}
	
	/// <summary>
	/// 初始化时间（限时活动的时间），活动结束的时候更新活动状态
	/// </summary>
	private void InitTime()
	{
		// For encore and 454 the remaining time is end time minus now. In the 454 case, a missing
		// config 60 makes the method return early and leaves the open state untouched.
		m_currentTime = 0;
		
		if (hme.activityReturnEncore.CheckContains(_functionId))//活动回馈
		{
			long endTime = hme.activityReturnEncore.GetEndTime(_functionId);
			m_currentTime = endTime - HGameC.player.getTimeMillis(); //剩余时间
		}
		else if (_mainFunctionId == 454)//活动界面
		{
			GActivityConfig activityConfig = GActivityConfig.getG(60);
			if (activityConfig == null)
			{
				return;
			}
			
			long endTime = activityConfig.endTimeT.getNextTime();
			m_currentTime = endTime - HGameC.player.getTimeMillis(); //剩余时间
		}
		else if (_mainFunctionId == 457)//活动组界面
		{
			m_currentTime = hme.funEventGroup.getEventLastTime(_functionId);//时间还是用活动主ID去取对应的时间
		}
		
		// Zero or negative remaining time closes the event at once instead of starting a
		// countdown.
		if (m_currentTime <= 0)
		{
			IsActivityOpen = false;
			RefreshActivityView();
			return;
		}
		
		// OnCountdownEnd runs when the timer shown under node_time2 finishes.
		initTime(_model.node_time2.transform, m_currentTime, OnCountdownEnd);
	}
	
	/// <summary>
	/// 设置文案
	/// </summary>
	private void SetTextString()
	{
		_model.txt_title.setString(GTextEnum.BuildItemPreSale_title);
		_model.Text_nowIntegral.setString(GTextEnum.BuildItemPreSale_current);
		_model.Text_shopBuy.setString(GTextEnum.BuildItemPreSale_buy);
		_model.Text_prompt.setString(GTextEnum.BuildItemPreSale_prompt);
	}
	
	//到时间关闭活动
	private void OnCountdownEnd()
	{
		IsActivityOpen = false;
		RefreshActivityView();
		
		// The alert's OK button closes this UI.
		HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, hide);
	}
	
	/// <summary>
	/// 进入后更新活动状态
	/// </summary>
	private void RefreshActivityView()
	{
		//活动界面
		_model.obj_timeOut.setActive(!IsActivityOpen);
		RefreshBtnGoActive();
		
		//左边界面
		bool showLeftTop = IsActivityOpen && !IsComplete;
		// The preview button and the progress bar are shown only while the event is open and
		// incomplete. Otherwise the end tip takes their place.
		_model.BtnPreview.setActive(showLeftTop);
		_model.progress.setActive(showLeftTop);
		_model.Text_endTip.setActive(!showLeftTop);
		
		if (!showLeftTop)
		{
			// The top tier's key picks the tip. With a last key of 1000, curScore 1000 gives the
			// complete tip, while 999 or null data gives the fail tip.
			int maxScore = _config.scoreReward[_config.scoreReward.Length - 1].key;//最高积分进度
			
			if (_oneData != null && _oneData.curScore >= maxScore)
			{
				_model.Text_endTip.setString(GTextEnum.BuildItemPreSale_completeTip);
			}
			else
			{
				_model.Text_endTip.setString(GTextEnum.BuildItemPreSale_failTip);
			}
		}
	}
	
	private void RefreshBtnGoActive()
	{
		bool flag = false;
		if (IsActivityOpen)
		{
			DIntData dIntData = _config.scoreReward[_config.scoreReward.Length - 1];
			// The go button shows only while the event is open and the score is below the top
			// tier's key. Null data hides it.
			flag = (_oneData != null && _oneData.curScore < dIntData.key);
		}
		
		_model.BtnGo.setActive(flag);
	}
	
	/// <summary>
	/// 进入后设置一些东西 每次不管界面是否打开都要设置
	/// </summary>
	private void OnEnterSet()
	{
		//背景图
		_model.Image_bg.load(_config.bgPath);
		//繁荣度
		int prosperity = GetBuildItemsProsperity(_functionId);
		_model.Text_prosperity.setString($"{prosperity}");
		//活动类型
		if (_isActivity)
		{
			_model.txt_bottomTip.setString(GTextEnum.BuildItemPreSale_activityTips);
		}
		else
		{
			//右下角的限时文案
			if (hme.funEventGroup.isEventOpen(_functionId) || hme.activityReturnEncore.CheckContains(_functionId))
			{
				// On non-activity screens the bottom tip is set only when the event group or
				// encore is open. The hour count from GetActivityLastHours is passed to
				// replaceText.
				_model.txt_bottomTip.setString(BaseC.logic.replaceText(21, GTextEnum.BuildItemPreSale_tip, GetActivityLastHours().ToString()));
			}
		}
	}
	
	private void RefreshGift()
	{
		//数值
		_model.Text_integral.setString(_oneData.curScore.ToString());
		
		//得到多少档的礼包
		int length = _config.scoreReward.Length;
		// The bar is split into equal slots, one per tier, whatever the score gaps are. For
		// example, width 600 with 4 tiers gives 150 per slot.
		float progressWidth = ((RectTransform)_model.img_progress.image.transform).sizeDelta.x;
		float oneWidth = progressWidth / length; //每档的宽度
		
		RefreshProgress(progressWidth, oneWidth, length);
		
		// Old nodes are destroyed before rebuilding, so repeated refreshes do not stack nodes.
		DestroyGifts();
		
		//创建礼包缓存索引
		for (int i = 0; i < length; i++)
		{
			DIntData dIntData = _config.scoreReward[i];
			GiftItemData itemData = new GiftItemData();
			itemData.index = i;
			itemData.integral = dIntData.key;//礼物需要获得的积分跳
			itemData.rewardId = dIntData.value;
			itemData.isReward = _oneData.rewardedIndexSet.contains(i);
			// A gift is claimable when it is not yet claimed and the score is at least the tier
			// key.
			itemData.canReward = !itemData.isReward && _oneData.curScore >= itemData.integral;
			itemData.maxReward = i >= length - 1;
			
			//创建礼包
			float x = oneWidth * (i + 1);
			var ui = CreateGiftElement(x, i, dIntData.key, itemData.maxReward, itemData.isReward, itemData.canReward);
			itemData.element = ui;
			
			_giftItemDatas.add(itemData);
		}
	}
	
	private void RefreshProgress(float progressWidth, float oneWidth, int rewardLength)
	{
		// Finds the first tier whose key is at or above the clamped score, then fills every full
		// slot before it plus a share of its own slot. Example: keys 100, 300, 600 on width 600
		// (200 per slot) with score 200 give index 1, add 200, addMore
		// 200/(300-100)*(200-100)=100, so the bar is 300 wide.
		int maxScore = _config.scoreReward[rewardLength - 1].key; //最高积分进度
		int curScore = MathUtils.clamp(_oneData.curScore, 0, maxScore); //兼容下，大于最大值时显示最大值
		
		//计算当前分数属于哪一档的范围
		int rewardIndex = rewardLength;
		for (int i = 0; i < rewardLength; i++)
		{
			DIntData dIntData = _config.scoreReward[i];
			
			if (curScore <= dIntData.key)
			{
				rewardIndex = i;
				break;
			}
		}
		
		//计算进度条比例
		float x;
		if (rewardIndex == rewardLength)
		{
			x = 1;
		}
		else
		{
			//计算得到值
			float add = oneWidth * rewardIndex; //添加一整块
			
			//计算得到值
			int preScore = 0;
			int curScore2 = _config.scoreReward[rewardIndex].key;
			
			if (rewardIndex != 0)
			{
				preScore = _config.scoreReward[rewardIndex - 1].key;
			}
			
			float addMore = oneWidth / (curScore2 - preScore) * (curScore - preScore); //添加最后一点
			
			x = MathUtils.clamp((add + addMore), 0, progressWidth) / progressWidth;
		}
		
		float p = progressWidth * x;
		// Height is fixed at 52. Only the mask width shows progress.
		_model.barMask.transform.sizeDelta = new Vector2(p, 52);
	}
	
	private void DestroyGifts()
	{
		for (int j = 0, len = _giftItemDatas.Count; j < len; j++)
		{
			Object.Destroy(_giftItemDatas[j].element.gameObject);
		}
		
		_giftItemDatas.clear();
	}
	
	/**添加礼包 */
	private UIElement_buildItemPreSale CreateGiftElement(float x, int index, int integral, bool maxGift, bool isReward, bool canReward)
	{
		//创建出来
		GameObject obj = Object.Instantiate(_model.buildItemPreSale.gameObject, _model.giftRoot.transform, false);
		// Clones the template node under giftRoot, keeping local layout, and activates the copy.
		obj.SetActive(true);
		obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
		
		UIElement_buildItemPreSale element = new UIElement_buildItemPreSale();
		// The wrapper binds the clone's widgets. The click callback below captures the tier index,
		// which equals the item's position in _giftItemDatas because RefreshGift adds items in
		// order.
		element.init(obj);
		
		//设置礼包积分
		element.Text_number.setString(integral.ToString());
		//根据礼包满足条件设置礼包样式，并播放动画
		RefreshGiftElementIcon(element, maxGift, isReward, canReward);
		
		//设置点击回调
		element.Button.click = () => OnClickGiftItem(index);
		
		return element;
	}
	
	private void RefreshGiftElementIcon(UIElement_buildItemPreSale element, bool maxGift, bool isReward, bool canReward)
	{
		// Hides both variants first, then uses the large pair for the last tier and the small pair
		// for the others. A claimable gift plays a looping idle Spine animation; any other gift
		// shows a static icon with a claimed or unclaimed texture.
		element.gift_icon.setActive(false);
		element.gift_icon2.setActive(false);
		element.libao.setActive(false);
		element.libao2.setActive(false);
		
		UIImageLoader icon = maxGift ? element.gift_icon2 : element.gift_icon;
		UISkeletonGraphic graphic = maxGift ? element.libao2 : element.libao;
		graphic.setActive(canReward);
		icon.setActive(!canReward);
		
		if (canReward)
		{
			string name = maxGift ? "cai_idle" : "lan_idle";
			graphic.skeleton.AnimationState.SetAnimation(0, name, true);
		}
		else
		{
			string url;
			if (maxGift)
			{
				url = isReward ? "uiTexture/gift/entrance_icon_03_01.png" : "uiTexture/gift/entrance_icon_03.png";
			}
			else
			{
				url = isReward ? "uiTexture/gift/entrance_icon_02_01.png" : "uiTexture/gift/entrance_icon_02.png";
			}
			icon.load(url);
		}
	}
	
	private void SetBuyTipsActive(bool active)
	{
		// setActive is called only when the state actually changes.
		if (_model.buyTips.gameObject.activeSelf != active)
		{
			_model.buyTips.setActive(active);
		}
	}
	
	private void RefreshBuyTips()
	{
		// Each time the popup opens, the amount starts at 1 point.
		_curBuyIntegral = 1;
		_maxBuyIntegral = 0;
		_consumeClover = 0;
		
		_model.Text_buyTittle.setString(GTextEnum.BuildItemPreSale_buyTitle);
		_model.Text_buy.setString(GTextEnum.BuildItemPreSale_buy);
		_model.Text_price.setString(GTextEnum.WardrobeTipsExpends);
		
		SetBuyTipsActive(true);
		DIntData dIntData = _config.scoreReward[_config.scoreReward.Length - 1];
		// The maximum purchase is the gap to the top tier. A top key of 1000 with curScore 850
		// allows 150; curScore 1000 leaves 0.
		if (_oneData.curScore < dIntData.key)
		{
			_maxBuyIntegral = dIntData.key - _oneData.curScore;
		}
		
		RefreshBuyTipsNumber();
	}
	
	private void RefreshBuyTipsNumber()
	{
		// Cost is amount times rate. For example, 3 points at buyScoreRate 20 cost 60 Clover.
		_consumeClover = _curBuyIntegral * _config.buyScoreRate;
		_model.InputField.setString(_curBuyIntegral.ToString());
		
		bool canBuy = false;
		bool costUse = _consumeClover <= hme.role.getCurrency(ECurrencyType.Clover);
		// The cost is drawn in red when the player does not have enough Clover.
		string color = costUse ? "A54521" : "FF0000";
		_model.Text_num.setString($"<color=#{color}>{_consumeClover}</color>");
		
		// Buying is enabled only if the player can afford it, there is room to buy, and the amount
		// fits that room. Otherwise raycasts are blocked and the button is greyed.
		canBuy = costUse && _maxBuyIntegral != 0 && _curBuyIntegral <= _maxBuyIntegral;
		_model.Button_buy.button.image.raycastTarget = canBuy;
		GGameUtils.SetGray(_model.Button_buy.gameObject, !canBuy);
	}
	
	private void SetPreviewTipsActive(bool active)
	{
		if (_model.previewTips.gameObject.activeSelf != active)
		{
			_model.previewTips.setActive(active);
		}
	}
	
	private void RefreshPreviewTips()
	{
		SetPreviewTipsActive(true);
		
		_model.Text_previewTitle.setString(GTextEnum.BuildItemPreSale_previewTitle);
		_model.Text_previewPrompt.setString(GTextEnum.BuildItemPreSale_previewPrompt);
		_model.Text_preview.setString(GTextEnum.BuildItemPreSale_previewConfirm);
		
		// Preview rows come from the top tier's reward, without the highlight effect, and the
		// scroll is reset to the top.
		SetBuildItemDatas(false);
		_model.sScroll_preview.setScrollProgress(0, false);
		_model.sScroll_preview.setDataList(_previewItemDatas);
	}
	
	private void SetBuildItemDatas(bool showEffect)
	{
		_previewItemDatas.clear();
		// Only items with action Type125 or Type127 become rows. The row id is the second value of
		// the item's first use action.
		RewardConfig rewardConfig = RewardConfig.get(_config.scoreReward[_config.scoreReward.Length - 1].value);
		for (int i = 0, length = rewardConfig.items.Length; i < length; i++)
		{
			GItemConfig gItemConfig = GItemConfig.getG(rewardConfig.items[i].key);
			if (gItemConfig.isActionType(ItemAction.Type125) || gItemConfig.isActionType(ItemAction.Type127))
			{
				int particleId = gItemConfig.useActions[0][1];
				PreviewBuildItemData previewBuildItemData = new PreviewBuildItemData
				{
					id = particleId,
					showEffect = showEffect
				};
				_previewItemDatas.add(previewBuildItemData);
			}
		}
	}
	
	private void RefreshPreviewListItem(int itemIndex, int dataIndex)
	{
		// itemIndex picks the grid cell and dataIndex picks the row in _previewItemDatas.
		UIElement_buildItemPreSaleItem element = _model.sScroll_preview.getGrid(itemIndex);
		RefreshBuildItemPreSaleItem(element, dataIndex);
	}
	
	private void RefreshBuildItemPreSaleItem(UIElement_buildItemPreSaleItem element, int dataIndex)
	{
		PreviewBuildItemData data = _previewItemDatas.get(dataIndex);
		GBuildingItemConfig config = GBuildingItemConfig.getG(data.id);
		element.Image_item.load(config.icon);
		element.Text.setString(config.getName());
		element.awesomeitem_eff.setActive(data.showEffect);
	}
	
	private void RefreshRewardTips()
	{
		// Both callbacks claim the building. They differ in the flag passed to ReceiveBuild and in
		// whether this UI closes afterwards.
		System.Action returnAction = OnClickBtnRewardNo;
		System.Action enterAction = OnClickBtnRewardYes;
		// Same rows as the preview popup, but with the effect shown.
		SetBuildItemDatas(true);
		HGameUI.sceneTips.StartTask();
		HGameUI.awesomeBuildingItem.show(GTextEnum.BuildItemPreSale_rewardPrompt, _previewItemDatas, returnAction, enterAction);
	}
	
	private void SetPromptTipsActive(bool active)
	{
		if (_model.promptTips.gameObject.activeSelf != active)
		{
			_model.promptTips.setActive(active);
		}
	}
	
	private void RefreshPromptTips()
	{
		SetPromptTipsActive(true);
		
		_model.Text_promptTitle.setString(GTextEnum.BuildItemPreSale_promptTitle);
		_model.Text_promptContent.setString(GTextEnum.BuildItemPreSale_promptContent);
		_model.Text_promptTips.setString(GTextEnum.BuildItemPreSale_promptTips);
		_model.Text_promptOk.setString(GTextEnum.BuildItemPreSale_previewConfirm);
	}
	
	private void PlayEffect(int value)
	{
		// Only forgets the earlier icons. The one caller runs DestroyEffect before this.
		_effects.Clear();
		
		Camera uiCamera = UIControl.getUICameraComponent();
		Vector2 localPoint = Vector2.zero;
		Vector3 worldPoint = _model.effectEndPos.transform.position;
		// Converts the end marker's world position to screen space, then into the UI root's local
		// space, which is where DOLocalMove moves the root's children.
		Vector2 targetScreenPoint = RectTransformUtility.WorldToScreenPoint(uiCamera, worldPoint);
		RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform, targetScreenPoint, UIControl.getUICameraComponent(), out localPoint);
		
		// One icon per gained point. Icons 0, 1 and 2 get delays of 1, 51 and 101; the +1 keeps
		// the first delay above zero.
		for (int i = 0; i < value; i++)
		{
			GameObject obj = new GameObject("treasure_fly");
			obj.transform.SetParent(_model.transform);
			obj.AddComponent<ImageLoader>().load(ItemConfig.get(GGlobal.itemIdTreasure).icon);
			Transform trans = obj.transform;
			trans.position = _model.effectCenter.transform.position;
			trans.localScale = Vector3.one * 0.9f;
			_effects.Add(obj);
			
			setTimeOut(() =>
			{
				trans.DOLocalMove(localPoint, 0.5f).SetEase(Ease.InQuart).OnComplete(() =>
				{
					// Each icon removes and destroys itself when its tween ends. DestroyEffect
					// deals with icons still in flight.
					_effects.Remove(obj);
					Object.Destroy(obj);
				});
			}, (int)(0.05f * 1000 * i) + 1);
		}
	}
	
	private void DestroyEffect()
	{
		for (int i = 0; i < _effects.Count; i++)
		{
			Object.Destroy(_effects[i]);
		}
		_effects.Clear();
	}
	
	private void OnClickGiftItem(int index)
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();
		
		// When offline the click does nothing, but it has already used up the throttle.
		if (!hme.hsystem.checkOnline())
		{
			return;
		}
		
		GiftItemData itemData = _giftItemDatas.get(index);
		
		// For a claimable gift, touch is blocked while the open animation plays and restored when
		// it completes, before the claim is sent.
		if (!itemData.isReward && itemData.canReward)
		{
			GGameC.touch.SetBuildingAndUITouchEnable(false);
			var skeleton = itemData.maxReward ? _giftItemDatas[index].element.libao2 : _giftItemDatas[index].element.libao;
			var name = itemData.maxReward ? "cai_open" : "lan_open";
			
			skeleton.skeleton.AnimationState.SetAnimation(0, name, false).Complete += _ =>
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
				if (itemData.maxReward)
				{
					// The last tier goes through the building confirmation popup. Other tiers are
					// claimed directly, and the ReceiveReward event triggers the redraw.
					_receiveBuildIndex = itemData.index;
					RefreshRewardTips();
				}
				else
				{
					_part.ReceiveReward(_functionId, itemData.index);
				}
			};
		}
		else
		{
			// A claimed or not-yet-reached top tier opens the building preview. Other tiers show
			// item tips built from the reward's id and count pairs, anchored at the gift button.
			if (itemData.maxReward)
			{
				RefreshPreviewTips();
			}
			else
			{
				SList<ItemData> showItemDatas = new SList<ItemData>();
				RewardConfig config = RewardConfig.get(itemData.rewardId);
				for (int i = 0, length = config.items.Length; i < length; i++)
				{
					DIntData dIntData = config.items[i];
					ItemData data = new ItemData();
					data.id = dIntData.key;
					data.num = dIntData.value;
					showItemDatas.add(data);
				}
				HGameUI.itemTips.showTips(this, showItemDatas, itemData.element.Button.gameObject, true);
			}
		}
	}
	
	/// <summary>
	/// Button_close
	/// </summary>
	private void OnCloseClick()
	{
		if (_isActivity)
		{
			// Activity screens log a rejection before closing.
			PeltaLor.utils.PeltaLorLog.Instance.GpLogActivityRejectClick(GConst.ActivityId60, _functionId);
		}
		hide();
	}
	
	/// <summary>
	/// BtnGo
	/// </summary>
	private void OnGoClick()
	{
		EventTracker.Instance().Add("functionid", _functionId).LogEvent("presale_task_jump");
		hme.hrole.enterMainLevel();
	}
	
	/// <summary>
	/// Button_help
	/// </summary>
	private void OnHelpClick()
	{
		if (_mainFunctionId == 454)
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.BuildItemPreSale_helpTitle, string.Empty, GConst.ActivityId60, true); //活动专用
		}
		else if (_mainFunctionId == 457)
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.BuildItemPreSale_helpTitle, string.Empty, _functionId, false);
		}
	}
	
	/// <summary>
	/// 预览
	/// </summary>
	private void OnClickBtnPreview()
	{
		PlaySoundByID(195);
		if (_showArgs.Length > 1)
		{
			// If a second show argument exists, it is set to false before the part is asked for
			// the preview.
			_showArgs[1] = false;
		}
		_part.PreviewBuildingItem(_functionId, 0);
	}
	
	/// <summary>
	/// 购买积分
	/// </summary>
	private void OnClickBtnShop()
	{
		PlaySoundByID(190);
		RefreshBuyTips();
	}
	
	/// <summary>
	/// 积分购买界面返回按钮
	/// </summary>
	private void OnClickBtnBuyClose()
	{
		SetBuyTipsActive(false);
	}
	
	/// <summary>
	/// 积分购买界面购买按钮
	/// </summary>
	private void OnClickBtnBuy()
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		PlaySoundByID(193);
		_clickTimePassData.reStart();
		// Records the score before the purchase so OnBuildItemPreSaleBuyScore can count the points
		// gained.
		_curScore = _oneData.curScore;
		_part.BuyScore(_functionId, _curBuyIntegral);
	}
	
	private void OnClickBtnAdd()
	{
		// Capped at _maxBuyIntegral. When the maximum is 0, adding does nothing.
		if (_curBuyIntegral >= _maxBuyIntegral)
		{
			return;
		}
		PlaySoundByID(191);
		_curBuyIntegral += 1;
		RefreshBuyTipsNumber();
	}
	
	private void OnClickBtnMinus()
	{
		// The amount never goes below 1.
		if (_curBuyIntegral <= 1)
		{
			return;
		}
		PlaySoundByID(192);
		_curBuyIntegral -= 1;
		RefreshBuyTipsNumber();
	}
	
	private void OnClickBtnMax()
	{
		// Does nothing when the amount is already at the maximum or when nothing can be bought.
		if (_curBuyIntegral == _maxBuyIntegral || _maxBuyIntegral == 0)
		{
			return;
		}
		_curBuyIntegral = _maxBuyIntegral;
		RefreshBuyTipsNumber();
	}
	
	//奖励预览界面返回
	private void OnClickBtnPreviewClose()
	{
		PlaySoundByID(196);
		SetPreviewTipsActive(false);
	}
	
	//奖励未领取
	private void OnClickBtnRewardNo()
	{
		// Declining still calls ReceiveBuild, with false, and leaves this UI open.
		_part.ReceiveBuild(_functionId, _receiveBuildIndex, false);
	}
	
	//奖励领取
	private void OnClickBtnRewardYes()
	{
		// Accepting claims the building and closes this UI.
		_part.ReceiveBuild(_functionId, _receiveBuildIndex);
		hide();
	}
	
	private void OnClickBtnPromptOk()
	{
		SetPromptTipsActive(false);
	}
	
	/// <summary>
	/// 活动还剩时间（单位：小时）真正活动时间
	/// </summary>
	/// <returns></returns>
	private int GetActivityLastHours()
	{
		if (hme.activityReturnEncore.CheckContains(_functionId))
		{
			// Integer division by 3,600,000 truncates to whole hours; 5,400,000 remaining gives 1.
			return (int) ((hme.activityReturnEncore.GetEndTime(_functionId) - HGameC.player.getTimeMillis()) / (1000 * 3600));
		}
		
		if (_mainFunctionId == 454)
		{
			GActivityConfig activityConfig = GActivityConfig.getG(60);
			// For 454 the result is the span from the previous start time to the next end time of
			// config 60.
			long endTime = activityConfig.endTimeT.getNextTime();
			long curNextTime = activityConfig.startTimeT.getPrevTime();
			return (int) ((endTime - curNextTime) / (1000 * 3600)); //剩余小时
		}
		else if (_mainFunctionId == 457)
		{
			// For 457 the configured lastTIme is divided by 3600 and truncated. Any other main id
			// returns 0.
			return GFunEventItemConfig.getG(hme.funEventGroup.getFunData(_functionId).id).lastTIme / 3600;
		}
		
		return 0;
	}
	
	public int GetBuildItemsProsperity(int functionid)
	{
		int total = 0;
		// Adds up the prosperity of every building in the config's group skin.
		GBuildingGroupSkinConfig skinConfig = GBuildingGroupSkinConfig.getG(GActivityBuildingItemPreSaleConfig.getG(functionid).buildingGroupSkinId);
		foreach (int buildId in skinConfig.buildingItems)
		{
			GBuildingItemConfig buildConfig = GBuildingItemConfig.getG(buildId);
			total += buildConfig.prosperity;
		}
		return total;
	}
	
	private void OnEndEditBuyScoreInput(string value)
	{
		int validValue = 0;
		// Text that cannot be parsed leaves 0, which the lower bound lifts to 1. The upper bound
		// is applied first: '500' with a maximum of 150 becomes 150, '-3' becomes 1, and with a
		// maximum of 0 any input ends at 1.
		int.TryParse(value, out validValue);
		if (validValue > _maxBuyIntegral)
		{
			validValue = _maxBuyIntegral;
		}
		if (validValue < 1)
		{
			validValue = 1;
		}
		_curBuyIntegral = validValue;
		RefreshBuyTipsNumber();
	}
	
	private void OnBuildItemPreSaleBuyScore(object param)
	{
		int functionId = (int) param;
		if (functionId == _functionId) //控制了不弹出，去掉领取后红点效果
		{
			// Closes the buy popup, fetches the data again and clears the timer. It then flies one
			// icon per point gained since OnClickBtnBuy and rebuilds the gifts.
			SetBuyTipsActive(false);
			_oneData = hme.buildItemPreSale.getHPartData().funcDataMap.get(_functionId);
			clearTime();
			DestroyEffect();
			PlayEffect(_oneData.curScore - _curScore);
			RefreshGift();
			RefreshBtnGoActive();
		}
	}
	
	private void OnBuildItemPreSaleReceiveReward(object param)
	{
		int functionId = (int) param;
		if (functionId == _functionId) //控制了不弹出，去掉领取后红点效果
		{
			_oneData = hme.buildItemPreSale.getHPartData().funcDataMap.get(_functionId);
			// Completion is checked again before redrawing. Once every tier is claimed, the gifts
			// are not rebuilt and the end tip covers the left panel.
			CheckComplete();
			RefreshActivityView();
			if (!IsComplete)
			{
				RefreshGift();
			}
		}
	}
	
	private void OnBuildItemPreSaleReceiveBuild(object param)
	{
		int functionId = (int) param;
		if (functionId == _functionId) //控制了不弹出，去掉领取后红点效果
		{
			// Same flow as a normal reward claim, but triggered when the building tier is claimed.
			_oneData = hme.buildItemPreSale.getHPartData().funcDataMap.get(_functionId);
			CheckComplete();
			RefreshActivityView();
			if (!IsComplete)
			{
				RefreshGift();
			}
		}
	}
	
	private void OnClickJoinActivity()
	{
		if (!hme.hsystem.checkOnline())
		{
			return;
		}
		// Joins function 60, lets the part check the join and broadcasts the update. It then
		// fetches _oneData again before drawing the gifts.
		hme.hfunc.joinFunc(60);
		hme.buildItemPreSale.checkJoinActivity();
		
		hme.dispatch(EventType.BuildItemPreSaleActivityUpdate, _functionId);
		
		this._oneData = hme.buildItemPreSale.getHPartData().funcDataMap.get(_functionId);
		RefreshGift();
		RefreshBtnGoActive();
		
		PlayJoinActivityAnim();
	}
	
	private void RefreshJoinActivity()
	{
		// Non-activity screens always show the full progress width and the normal go button.
		// Activity screens collapse both to zero until the player joins.
		if (!_isActivity)
		{
			_model.Button_joinActivity.setActive(false);
			_model.progress.transform.sizeDelta = new Vector2(_progressWidth, _model.progress.transform.sizeDelta.y);
			_model.BtnGo.transform.localScale = _buttonGoScale;
			return;
		}
		
		bool join = hme.hfunc.hasJoinFuncByAcId(60);
		if (!join)
		{
			_model.Text_joinActivity.setString(GTextEnum.Join_activity);
		}
		_model.Button_joinActivity.setActive(!join);
		float width = join ? _progressWidth : 0;
		_model.progress.transform.sizeDelta = new Vector2(width, _model.progress.transform.sizeDelta.y);
		_model.Button_joinActivity.transform.localScale = _buttonJoinActivityScale;
		Vector3 goScale = join ? _buttonGoScale : Vector3.zero;
		_model.BtnGo.transform.localScale = goScale;
	}
	
	private void PlayJoinActivityAnim()
	{
		// Touch stays off for the whole sequence. The join button shrinks over 0.3, then the go
		// button grows and the progress width tweens from 0 to full over 0.6. Touch comes back
		// only when the width tween completes.
		GUIControl.setTouchEnabled(false);
		_model.Button_joinActivity.transform.DOScale(0, 0.3f).onComplete += () =>
		{
			_model.Button_joinActivity.setActive(false);
			_model.BtnGo.transform.DOScale(_buttonGoScale, 0.6f);
			DOTween.To(() => 0, x => { _model.progress.transform.sizeDelta = new Vector2(x, _model.progress.transform.sizeDelta.y); }, _progressWidth, 0.6f).onComplete += () => { GUIControl.setTouchEnabled(true); };
		};
	}
}

/*
 * Drives an in-level collection panel: a collect bag, a ticket, a card pack and a clover counter
 * that slide in and out, plus a pop-up tip list built from level drop configs. The constructor
 * caches the panel's resting position and base scales, so the appear, disappear and pulse tweens
 * always return to the original layout. SetData must run before the click handler and the tip
 * refresh, because they read _levelData and the lists it builds. Whether item1, item2, item4 and
 * item5 are active decides whether refreshRightBgSize shows emptyItem. Tags track the pending
 * timeouts for the tip lockout and the count refresh, and Dispose clears them.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using UnityEngine;

public class GameInnerCollectView
{
	public GameInnerCollectView(UIElement_gameInnerCollectBag2 uiElement)
	{
		Element = uiElement;
		Element.Button_CollectTips.click = OnClickRewardBg;
		// These base values are read once here, so later tweens scale from the original size
		// rather than from a value caught mid-tween.
		_cloverScale = Element.clover.transform.localScale.x;
		_collectBagPos = Element.transform.localPosition;
		_collectScale = Element.collect.transform.localScale;
		_cardPackNormalHeight = Element.Image_cardPack.image.rectTransform.sizeDelta.y;
	}

	private UIElement_gameInnerCollectBag2 Element;
	public HPlayer hme = HGameC.player;

	private GMapLevelConfig _levelData;
	private List<UIElement_itemCollectList> _collectTips;
	private bool _canClickCollectTips;
	
	/// <summary>
	/// These are one-based slot positions of the treasure row and the activity-task row in
	/// _collectTips. A value of -1 means the row is absent, so the check i == value - 1 compares
	/// with -2 and never matches.
	/// </summary>
	private int _itemIdTreasureFromCount = -1;
	private int _activiytTaskFromCount = -1;
	
	public void SetData(GMapLevelConfig levelData)
	{
		this._levelData = levelData;
		InitCollectTips();
		GViewUtils.SetImageItemHeight(Element.ticket.imageLoader, 70f, false);
		Element.ticket.load(Singleton<GameBigTicketControl>.Instance.getIcon());
		
		Element.setActive(false);
		setCoverText();
		if (Singleton<GameBigTicketControl>.Instance.GameTicket != null)
		{
			Element.Text_ticket.setString(Singleton<GameBigTicketControl>.Instance.GameTicket.num.ToString());
		}
		// The collect row starts visible only on useType 1 levels that already have collect
		// counts. Every other row starts hidden and emptyItem starts shown.
		if (_levelData.useType == 1)
		{
			if (hme.collectExchange.curCollectNumMap.Count > 0)
			{
				Element.item1.setActive(true);
			}
			else
			{
				Element.item1.setActive(false);
			}
		}
		else
		{
			Element.item1.setActive(false);
		}
		Element.effect_1.setActive(false);
		setCollectText("");

		Element.item2.setActive(false);

		Element.item4.setActive(false);

		Element.item5.setActive(false);

		Element.emptyItem.setActive(true);
	}
	
	private int _clickTag = -1;
	private int _collectTag = -1;

	public void InitUIPosition()
	{
		refreshRightBgSize();
	}
	
	private Vector3 _collectBagPos;
	
	public void PlayAppear()
	{
		// The panel starts above its resting spot by its own height plus 38, so it slides down
		// into place over 0.8 seconds.
		Element.transform.localPosition = _collectBagPos + new Vector3(0, Element.gameObject.GetComponent<RectTransform>().sizeDelta.y + 38, 0);
		
		Element.setActive(true);
        
		Element.transform.DOLocalMoveY(_collectBagPos.y, 0.8f);
	}
	
	public void PlayDisAppear()
	{
		// This moves the panel back to the same offset PlayAppear starts from. The panel stays
		// active.
		var pos = _collectBagPos + new Vector3(0, Element.gameObject.GetComponent<RectTransform>().sizeDelta.y + 38, 0);
		Element.transform.DOLocalMove(pos, 0.8f);
	}
	
	private float _cloverScale;
	
	public void setCoverText()
	{
		Element.Text_clover.setString(hme.hrole.rewardStreakClover.ToString());
	}
	
	private Vector3 _collectScale;
	
	// 刷新幸运金字形tips
	public void setCollectText()
	{
		// The total adds collect-exchange counts, the level treasure score and the activity-task
		// game number. When the total is positive, showCollectBag reveals the hidden bag and
		// blanks the text, and the line after it then writes the total back.
		var num = hme.collectExchange.getAllCollectNum() + hme.treasureHunt2.getLevelTreasureScore() + hme.activityTask.GetGameAddNum();
		if(num > 0 && !Element.item1.gameObject.activeSelf)
		{
			showCollectBag();
		}

		setCollectText(num.ToString());
	}
	
	// 刷新顶部收集进度条
	public void setCollectText2()
	{
		// Unlike setCollectText, this total leaves out the activity-task number. The text is blank
		// when there are no current collect items and the treasure score is zero.
		var treasureNum = hme.treasureHunt2.getLevelTreasureScore();
		if ((hme.collectExchange.curCollectList.length() > 0) || (treasureNum > 0))
		{
			var num = hme.collectExchange.getAllCollectNum() + treasureNum;

			setCollectText(num.ToString());
		}
		else
		{
			setCollectText("");
		}
	}

	private void setCollectText(string text)
	{
		Element.txt_num.setString(text);
	}
	
	public void GainRewardCardAnim()
	{
		var seq = DOTween.Sequence();
		seq.Append(Element.clover.transform.DOScale(_cloverScale*1.2f, 0.2f));
		seq.Append(Element.clover.transform.DOScale(_cloverScale, 0.2f)); 
	}
	
	public void ShowClover(GStreakBonusConfig currentSB)
	{
        if(currentSB.rewardType == 7 || currentSB.rewardType == 10)
        {
	        Element.item3.setActive(true);
        }
        else
        {
	        Element.item3.setActive(false);
        }
	}

	private Tweener _collectFade;
	public void showCollectBag()
	{
		if(_collectFade != null && _collectFade.IsPlaying()) _collectFade.Complete();
		Element.collect.transform.Find("star").gameObject.SetActive(false);
		Element.item1.setActive(true);
		Element.collect.image.DOFade(1f, 0.5f);
		setCollectText("");
		
		refreshRightBgSize();
	}
	
	public void RefreshCollectNum(int duration)
	{
		clearCollectTag();
		// Any pending refresh is cancelled first, so only the latest call runs, after duration. It
		// then updates the text, dispatches 611 and pulses the bag to 1.1x, then 0.9x, then its
		// base scale, 0.2 seconds per step.
		_collectTag = TimeDriver.instance.setTimeOut(() =>
		{
			setCollectText();
			hme.dispatch(611, null);

			var seq = DOTween.Sequence();
			seq.Append(Element.collect.transform.DOScale(_collectScale * 1.1f, 0.2f).OnComplete(() =>
			{
				Element.effect_1.setActive(false);
				// Turning the effect off and on again puts it through a fresh activation even if
				// it was still showing.
				Element.effect_1.setActive(true);
			}));
			seq.Append(Element.collect.transform.DOScale(_collectScale * 0.9f, 0.2f));
			seq.Append(Element.collect.transform.DOScale(_collectScale, 0.2f)).OnComplete(null).OnKill(() => { seq = null; });
		}, duration);
	}

	public void removeCollectionStar()
	{
		// This shows the star and plays the non-looping "play2" animation on track 0. The star is
		// hidden again when that track entry completes.
		Element.collect.transform.Find("star").gameObject.SetActive(true);
		var skeletonGraphic = Element.collect.transform.Find("star").GetComponent<SkeletonGraphic>();
		skeletonGraphic.AnimationState.SetAnimation(0, "play2", false).Complete += track =>
		{
			Element.collect.transform.Find("star").gameObject.SetActive(false);
		};
	}
	
	private void clearCollectTag()
	{
		// A tag of 0 or below counts as no pending timeout.
		if(_collectTag > 0)
		{
			TimeDriver.instance.clearTimeOut(_collectTag);
			_collectTag = -1;
		}
	}
	
	public Vector3 GetTicketPos()
	{
		return Element.ticket.transform.position;
	}
	
	public void showTicket()
	{
		Element.item2.setActive(true);
		refreshRightBgSize();
	}
	
	public void hideTicket()
	{
		Element.item2.setActive(false);
		refreshRightBgSize();
	}

	private float _cardPackNormalHeight;

	public void SetCardPackActive(bool active, string icon, int num)
	{
		Element.item4.setActive(active);
		// The icon is reloaded only when one is given, at the cached normal height. The count text
		// is always updated.
		if (!string.IsNullOrEmpty(icon))
		{
			GViewUtils.SetImageItem(Element.Image_cardPack.imageLoader, _cardPackNormalHeight, true);
			Element.Image_cardPack.load(icon);	
		}
		Element.Text_cardPack.setString($"{num}");
		refreshRightBgSize();
	}
	
	public void SetActivityTaskActive(bool active,string icon, int num)
	{
		// This reveals the collect bag if it is hidden, then recomputes the combined total, which
		// includes the activity-task number.
		if (!Element.item1.gameObject.activeSelf)
		{
			showCollectBag();
		}
		setCollectText();
	}
	
	public void hideCollect()
	{
		Element.item1.setActive(false);
		refreshRightBgSize();
	}
	
	private void refreshRightBgSize()
	{
		// The counter starts at 1, so a value of 1 means none of the four rows is active. For
		// example, item2 and item4 active give 3, which hides emptyItem.
		var num = 1;
		if (Element.item1.gameObject.activeSelf)
		{
			num++;
		}
		if (Element.item2.gameObject.activeSelf)
		{
			num++;
		}
		if (Element.item4.gameObject.activeSelf)
		{
			num++;
		}
		if (Element.item5.gameObject.activeSelf)
		{
			num++;
		}
		if(num == 1)
		{
			Element.emptyItem.setActive(true);
		}
		else
		{
			Element.emptyItem.setActive(false);
		}
	}

	private void InitCollectTips()
	{
		// This resets the tips: the popup is hidden, the old rows are destroyed and the arrow is
		// hidden. On levels whose useType is not 1, it stops here and builds no new rows.
		_canClickCollectTips = true;
		SetCollectTipsActive(false);
		DestroyCollectItems();
		Element.sanjiao.setActive(false);
		Element.tips_Text.setString(GTextEnum.Streak_clover_tip1);
		if (_levelData.useType != 1)
		{
			return;
		}
		CheckOpenFunctionIds();

		_collectTips = new List<UIElement_itemCollectList>();
		_itemIdTreasureFromCount = -1;
		_activiytTaskFromCount = -1;
		// There is one row per open function id, then a treasure row if treasure 345 is active,
		// then an activity-task row if that activity is open. For example, 3 ids plus both extras
		// give length 5, with treasure at slot 4 (i = 3) and the activity at slot 5 (i = 4).
		var length = _openFunctionId.Count;
		if (hme.treasureHunt2.isTreasureActive(345))
		{
			length++;
			_itemIdTreasureFromCount = length;
		}

		if (hme.activityTask.IsActivityOpen())
		{
			length++;
			_activiytTaskFromCount = length;
		}
		
		if (length == 0)
		{
			return;
		}
		Element.sanjiao.setActive(true);
		
		for (int i = 0; i < length; i++)
		{
			// Each row is a clone of the template, placed under the tips background. Its icon
			// depends on which slot it fills.
			var go = Object.Instantiate(Element.itemCollectList.gameObject);
			go.transform.SetParent(Element.Image_collectTipsBg.transform, false);
			var uiElement = new UIElement_itemCollectList();
			uiElement.init(go);
			string icon;
			if (i == _itemIdTreasureFromCount - 1)
			{
				var itemConfig = (ItemConfig)GItemConfig.getG(GGlobal.itemIdTreasure);
				icon = itemConfig.icon;
			}
			else if (i == _activiytTaskFromCount - 1)
			{
				icon = hme.activityTask.GetScoreIcon();
			}
			else
			{
				icon = HGameC.player.collectExchange.getItemIcon(_openFunctionId[i]);
			}
			
			uiElement.Image_icon.load(icon);
			uiElement.Text_number.setString("x0");
			_collectTips.Add(uiElement);
			// 宝藏语音和活动任务语音不显示，因为宝藏语音会显示到2关；语音由活动持有
			if (i < _openFunctionId.Count && (_openFunctionId[i] == 972 || _openFunctionId[i] == 996))
			{
				uiElement.setActive(false);
			}
		}
	}

	private List<int> _openFunctionId;

	private void CheckOpenFunctionIds()
	{
		// Configs are sorted by priority, highest first, then by id, lowest first, so the tip
		// order is stable.
		_openFunctionId = new List<int>();
		var gDic = GLevelDropItemConfig.getGDic();
		var configs = new List<GLevelDropItemConfig>();
		gDic.forEachValue(value => configs.Add(value));
		configs.Sort((a, b) => a.priority != b.priority ? b.priority.CompareTo(a.priority) : a.id.CompareTo(b.id));

		for (var i = 0; i < configs.Count; i++)
		{
			var config = configs[i];
			LevelDropItemUtil.GetLevelDropItem(config.id, out _, out var itemRules, out _);
			// enterRate is treated as one-based and then clamped into the range of itemRules.
			var index = hme.hrole.getHPartData().enterRate - 1;
			index = MathUtils.clamp(index, 0, itemRules.Length - 1);
			// A config qualifies when its rule at this index is non-zero or its id is 921, 972 or
			// 996. It is then added only if collectExchange reports its function as open.
			if (itemRules.Length <= index
			    || itemRules[index] != 0
			    || config.id == 921
			    || config.id == 972
			    || config.id == 996)
			{
				if (HGameC.player.collectExchange.CheckDropItemFunctionIsOpen(config.id))
				{
					_openFunctionId.Add(config.id);
				}
			}	
		}
		
		// Collect2 function ids not already listed are appended after the drop-config ids, keeping
		// their order.
		var functionIdList = HGameC.player.collectExchange.GetCollect2FunctionList();
		for (var i = 0; i < functionIdList.Count; i++)
		{
			if (!_openFunctionId.Contains(functionIdList[i]))
			{
				_openFunctionId.Add(functionIdList[i]);
			}
		}
	}
	
	public void OnTouch()
	{
		// An outside touch closes the tips only after the lockout started by SetCollectTipsActive
		// has ended.
		if (_canClickCollectTips)
		{
			if (Element.collectTips.gameObject.activeSelf)
			{
				SetCollectTipsActive(false);
			}
		}
	}
	
	private void SetCollectTipsActive(bool active)
	{	
		// Nothing happens if the popup is already in the target state. Opening hides the arrow and
		// scales the popup from zero to one in 0.1 seconds. Closing scales it to zero, then
		// deactivates it and shows the arrow again. Either way, clicks stay blocked until the 200
		// timeout fires.
		if (Element.collectTips.gameObject.activeSelf != active)
		{
			_canClickCollectTips = false;
			if (active)
			{
				Element.sanjiao.setActive(false);
				Element.collectTips.gameObject.SetActive(true);
				Element.collectTips.transform.localScale = Vector3.zero;
				Element.collectTips.transform.DOScale(Vector3.one, 0.1f);
			}
			else
			{
				Element.collectTips.transform.localScale = Vector3.one;
				Element.collectTips.transform.DOScale(Vector3.zero, 0.1f).onComplete += () =>
				{
					Element.collectTips.gameObject.SetActive(false);
					Element.sanjiao.setActive(true);
				};
			}
			
			ClearClickTag();
			_clickTag = TimeDriver.instance.setTimeOut(() =>
			{
				_canClickCollectTips = true;
			}, 200);
		}
	}
	
	private void ClearClickTag()
	{
		if(_clickTag > 0)
		{
			TimeDriver.instance.clearTimeOut(_clickTag);
		}
	}
	
	private bool _canTipsClick;
	private void RefreshCollectTips()
	{
		for (int i = 0; i < _collectTips.Count; i++)
		{
			var uiElement = _collectTips[i];

			// Slots past the open-id list get configId 0. These are the treasure and activity
			// rows, which the slot checks handle instead.
			var configId = i < _openFunctionId.Count ? _openFunctionId[i] : 0;
			int number;
			if (i == _itemIdTreasureFromCount - 1)
			{
				number = hme.treasureHunt2.getLevelTreasureScore();
			}
			else if (i == _activiytTaskFromCount - 1)
			{
				number = hme.activityTask.GetGameAddNum();
			}
			else
			{
				number = hme.collectExchange.getFunctionNum(configId);
			}
			uiElement.Text_number.setString("x"+number.ToString());

			// Rows 972 and 996 are hidden when they are created. They reappear, with their icon
			// reloaded, only once their count is positive.
			if (number > 0)
			{
				if (configId == 972
				    || configId == 996)
				{
					uiElement.setActive(true);
					uiElement.Image_icon.load(hme.collectExchange.getItemIcon(configId));
				}
			}
		}
	}
	
	private void OnClickRewardBg()
	{
		// The tips open only on useType 1 levels, when the list is not empty, when clicks are
		// unlocked and when the tips are not already shown.
		if (_levelData.useType != 1)
		{
			return;
		}
		if (_collectTips != null && _collectTips.Count == 0)
		{
			return;
		}
		if (!_canClickCollectTips)
		{
			return;
		}
		if (Element.collectTips.gameObject.activeSelf)
		{
			return;
		}
		HGameC.tutorial.func_HideNewDialog();
		SetCollectTipsActive(true);
		RefreshCollectTips();
		
		// After opening, rightBg takes the border's width and keeps its own height.
		Element.rightBg.transform.sizeDelta = new Vector2(Element.border.transform.sizeDelta.x, Element.rightBg.transform.sizeDelta.y);
	}
	
	public void OnRefreshGameInnerCollectTips()
	{
		if (Element.collectTips.gameObject.activeSelf)
		{
			RefreshCollectTips();
		}
	}

	public Vector3 GetBottlePos()
	{
		// This adds the local offsets of the panel, the collect row and the bag.
		return Element.transform.localPosition + Element.item1.transform.localPosition + Element.collect.transform.localPosition;
	}
	
	private void DestroyCollectItems()
	{
		var length = Element.Image_collectTipsBg.transform.childCount;
		// Every child of the tips background is destroyed, including all rows made by
		// InitCollectTips.
		for (var i = length - 1; i >= 0; i--)
		{
			Object.Destroy(Element.Image_collectTipsBg.transform.GetChild(i).gameObject);
		}
	}
	
	public void Dispose()
	{
		// This drops both lists, cancels the pending timeouts and puts the panel back at its
		// cached resting position.
		if (_openFunctionId != null)
		{
			_openFunctionId.Clear();
			_openFunctionId = null;	
		}
		if (_collectTips != null)
		{
			_collectTips.Clear();
			_collectTips = null;	
		}
		ClearClickTag();
		Element.transform.localPosition = _collectBagPos;
		clearCollectTag();
	}
}

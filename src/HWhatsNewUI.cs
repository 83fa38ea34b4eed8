/*
 * Shows the what's new pager: one page per configured image and a final page with the build
 * version and a reward gift. onEnter counts the open in player save, builds m_dataItemList from
 * config 1 and binds it to a scroll whose dragging is locked. Pages change only through the arrow
 * buttons, which share m_currentIndex with the pager dots and the arrow visibility. The last page
 * chooses between a download button and a receive button by comparing app versions, and SetReward
 * redraws that page as received.
 */
using DG.Tweening;
using PeltaLor.Analysis;
using src.logUtils;
using Tripeaks.CommonGame.UtilBox;
using Tripeaks.Photon;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HWhatsNewUI:HGameUIBase
{
	private UIModel_whatsNewUI _model;
	private int m_currentIndex;
	private SList<UIElementItem> m_dataItemList;

	public HPlayer hme = HGameC.player;
	/// <summary>
	/// Cooldown between page turns; each accepted arrow click restarts it.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(600);
	protected override UIModel createModel()
	{
		return _model=new UIModel_whatsNewUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
	}
	
	protected override void dispose()
	{
		base.dispose();
	}

	
	protected override void onEnter()
	{
		base.onEnter();
		// The arrows start fully transparent and fade in once the enter animation completes.
		_model.Button_left.button.image.DOFade(0f,0f);
		_model.Button_right.button.image.DOFade(0f,0f);
		
		// Reads the stored open count under whatsnew_daily_open and writes it back plus one.
		int cishu= HGameC.playerSave.getStringNum("whatsnew_daily_open");
		HGameC.playerSave.setString("whatsnew_daily_open",(cishu+1).ToString());

		EventTracker.Instance().Add("functionid", src.functions.functionId.UNDEFINED).Add("secondary_ID", -1)
			.Add("activity_scope", Common.Events.TriPeaks_EVENT_ACTIVITY_SCOPE_CONFIG).LogEvent(Common.Events.ENTER_FUNCTION);
		
		_model.Button_close.click = hide;
		_model.tipsClose.click = ()=>
		{
			_model.tips.setActive(false);
		};
		_model.sScroll.setDataAction(OnSetData);
		_model.sScroll.scrollView.lockScroll = true;
		//数据初始化
		var whatsnewConfig = GWhatisnewConfig.getG(1);
		m_dataItemList= new SList<UIElementItem>();
		// descs needs at least as many entries as images. Example: three images give four pages,
		// with indices 0 to 2 for images and 3 for the reward page, whose itemIndex equals
		// images.Length.
		for (int i = 0; i < whatsnewConfig.images.Length; i++)
		{
			var item = new UIElementItem()
			{
				desc = whatsnewConfig.descs[i],
				image = whatsnewConfig.images[i],
				itemIndex = i
			};
			m_dataItemList.add(item);
		}
		m_dataItemList.add(new UIElementItem()
		{
			itemIndex = whatsnewConfig.images.Length,
			desc = whatsnewConfig.rewardDesc
		});
		_model.sScroll.setDataList(m_dataItemList);
			
		//按钮事件添加事件
		_model.Button_left.click = SetToPrevious;
		_model.Button_right.click = SetToNext;
		// Starts at page 0 so that the scroll position, the pager dots and m_currentIndex agree.
		_model.sScroll.setScrollProgress(0f, false);
		_model.Text_tittle.setString(GTextEnum.Whatsnew_title);
		m_currentIndex = 0;
		SetPagerStatus();
		ShowIndex();
	}

	public void SetReward()
	{
		// Searches the scroll's child cells for the one bound to the current page and marks it
		// received; nothing changes if no cell is bound to it.
		for (int i = 0; i < _model.sScroll.transform.childCount; i++)
		{
			if (_model.sScroll.getGridDataIndex(i) == m_currentIndex)
			{
				var uiItem = _model.sScroll.getGrid(i);
				showReceive(uiItem);
				return;
			}
		}
	}

	private void showReceive(UIElement_whatsNew uiItem)
	{
		uiItem.Button_gift.transform.GetComponent<ImageLoader>().load(GGlobal.whatsNewGiftIconOpen);
		uiItem.Button.setActive(false);
		uiItem.txt_bg1.setActive(true);
	}

	private class UIElementItem
	{
		public int itemIndex;
		public string image;
		public string desc;
	}
	
	/// <summary>
	/// Every page but the last gets its image and description; the last page gets the version text
	/// and the gift.
	/// </summary>
	private void OnSetData(int uiIndex, int dataIndex)
	{
		UIElement_whatsNew item = _model.sScroll.getGrid(uiIndex);
		UIElementItem element = m_dataItemList[dataIndex];
		_model.Image_receive.setActive(false);
		if (dataIndex != m_dataItemList.length() - 1)
		{
			item.Text_word1.setString(LanguageConfig.getText(element.desc));
			item.Image_item.setActive(true);
			item.Image_item.load(element.image);
			item.Text_word.setActive(false);
			item.Button.setActive(false);
			item.txt_bg1.setActive(false);
			item.giftObj.setActive(false);
			return;
		}

		item.Text_word.setActive(true);
		item.Text_word.setString(GTextEnum.BuildVersion + ResourceInfoControl.getVersion().version);
		item.giftObj.setActive(true);
		item.Image_item.setActive(false);
		item.Button_gift.click = OnPreviewGiftClick;
		item.Button.click = OnReceiveReward;
		// When the running app version is lower than the one the what's new data asks for, the
		// button becomes a download button. It is shown only if the login layer reports that an
		// update is needed; otherwise a note is shown instead.
		if (ResourceInfoControl.getVersion().appVersion < hme.whatsnew.GetWhatsnewAppVersion())
		{
			item.Button_Text.setString(GTextEnum.DownLoad);
			item.Text_word1.setString(string.Format(GTextEnum.Whatsnew_update, GetRewardVersion()));
			if (GMainC.mainLogin.IsAppNeedUpdate())
			{
				item.Button.setActive(true);
				item.txt_bg1.setActive(false);
			}
			else
			{
				item.Button.setActive(false);
				item.txt_bg1.setActive(true);
			} 
			item.Button_gift.transform.GetComponent<ImageLoader>().load(GGlobal.whatsNewGiftIconClose);
			return;
		}
		// On an app that is current, the button claims the reward, or the page shows the received
		// state if the reward was already taken.
		item.Button_Text.setString(GTextEnum.Receive);
		item.Text_word1.setString(GTextEnum.Whatsnew_newest);
		if (hme.whatsnew.getHPartData().isReceive)
		{
			showReceive(item);
			return;
		}
		
		item.Button.setActive(true);
		item.txt_bg1.setActive(false);
		item.Button_gift.transform.GetComponent<ImageLoader>().load(GGlobal.whatsNewGiftIconClose);
	}

	private void OnReceiveReward()
	{
		// The version check repeats the one used to draw the page, so an older app is sent to
		// download instead of claiming.
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}
		if (ResourceInfoControl.getVersion().appVersion < hme.whatsnew.GetWhatsnewAppVersion())
		{
			GMainC.mainLogin.toDownloadNewApp();
			return;
		}
		hme.whatsnew.receiveReward();
	}
	private void OnPreviewGiftClick()
	{
		// Toggles the reward tips. Up to four reward items fill the slots item0 to item3 with
		// count and icon; slots without an item are hidden and items past the fourth are not
		// shown.
		if (_model.tips.gameObject.activeInHierarchy)
		{
			_model.tips.setActive(false);
		}
		else
		{
			_model.tips.setActive(true);
			DIntData[] iconName = RewardConfig.get( GWhatisnewConfig.getConfig().rewardID).items;
			var item0 = _model.tips.transform.Find("item/item0");
			var item1 = _model.tips.transform.Find("item/item1");
			var item2 = _model.tips.transform.Find("item/item2");
			var item3 = _model.tips.transform.Find("item/item3");
			if (iconName.Length > 0)
			{
				item0.gameObject.SetActive(true);
				var itemConfig = ItemConfig.get(iconName[0].key);
				item0.Find("Text_num").GetComponent<Text>().text = string.Format("x{0}", iconName[0].value);
				item0.Find("Image_item").GetComponent<ImageLoader>().load(itemConfig.icon);
			}
			else
			{
				item0.gameObject.SetActive(false);
			}

			if (iconName.Length > 1)
			{
				item1.gameObject.SetActive(true);
				var itemConfig = ItemConfig.get(iconName[1].key);
				item1.Find("Text_num").GetComponent<Text>().text = string.Format("x{0}", iconName[1].value);
				item1.Find("Image_item").GetComponent<ImageLoader>().load(itemConfig.icon);
			}
			else
			{
				item1.gameObject.SetActive(false);
			}

			if (iconName.Length > 2)
			{
				item2.gameObject.SetActive(true);
				var itemConfig = ItemConfig.get(iconName[2].key);
				item2.Find("Text_num").GetComponent<Text>().text = string.Format("x{0}", iconName[2].value);
				item2.Find("Image_item").GetComponent<ImageLoader>().load(itemConfig.icon);
			}
			else
			{
				item2.gameObject.SetActive(false);
			}

			if (iconName.Length > 3)
			{
				var itemConfig = ItemConfig.get(iconName[3].key);
				item3.gameObject.SetActive(true);
				item3.Find("Text_num").GetComponent<Text>().text = string.Format("x{0}", iconName[3].value);
				item3.Find("Image_item").GetComponent<ImageLoader>().load(itemConfig.icon);
			}
			else
			{
				item3.gameObject.SetActive(false);
			}
		}
	}

	public string GetRewardVersion()
	{
		return GWhatisnewConfig.getPlatformAppVersionStr(3);
	}

	private void SetToPrevious()
	{
		if (!_passData.isOver())
		{
			return;
		}
		_passData.reStart();
		m_currentIndex--;
		// At page 0 the index is clamped back and no turn happens, though the cooldown has already
		// restarted.
		if (m_currentIndex < 0)
		{
			m_currentIndex = 0;
			return;
		}
		TurnPage(true);
	}

	private void SetToNext()
	{
		if (!_passData.isOver())
		{
			return;
		}
		_passData.reStart();
		m_currentIndex ++;
		// The same clamp applies at the last page.
		if (m_currentIndex > m_dataItemList.Count - 1)
		{
			m_currentIndex = m_dataItemList.Count - 1;
			return;
		}
		TurnPage(false);
	}

	private void TurnPage(bool left)
	{
		float curPos = _model.sScroll.scrollView.getScrollPosion;
		// Moves the scroll by one viewport width over 0.5 seconds from its current position;
		// arrows and dots update at once, not after the tween.
		var toPos = left? curPos - _model.sScroll.transform.rect.width : curPos + _model.sScroll.transform.rect.width;
		DOTween.To(() => curPos, (x) => { _model.sScroll.scrollView.setScrollPosion(x); }, toPos, 0.5f);
		SetPagerStatus();
		ShowIndex();
	}
	
	private void SetPagerStatus()
	{
		// The left arrow is hidden on the first page and the right arrow on the last.
		_model.Button_left.setActive(m_currentIndex != 0);
		_model.Button_right.setActive(m_currentIndex != m_dataItemList.Count - 1);
	}

	private void ShowIndex()
	{
		// Only the dot whose child index equals the current page is active.
		for (int i = 0; i < _model.timeCount.transform.childCount; i++)
		{
			_model.timeCount.transform.GetChild(i).gameObject.SetActive(i == m_currentIndex);
		}
	}

	protected override void onExit()
	{
		base.onExit();
		// The tips are closed so that the next open starts without them.
		_model.tips.setActive(false);
	}

	protected override void onEnterAniComplete()
	{
		base.onEnterAniComplete();
		_model.Button_left.button.image.DOFade(1f, 0.2f);
		_model.Button_right.button.image.DOFade(1f, 0.2f);
	}
}

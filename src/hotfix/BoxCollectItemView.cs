/*
 * Drives one box slot in a box-collect UI. SetData binds a function ID, a slot index and the box
 * data, then picks one of three display states from cdEndTime: -1 means the countdown has not
 * started, a future time means it is counting down, and a past time means the box is ready. While
 * counting down, a one-second interval redraws the remaining time and the current opening cost,
 * then switches the slot to the ready state when time runs out. Button clicks read the same stored
 * data to request the countdown start, pay to open early, or open when time is up. Dispose or a
 * new SetData call stops the running interval.
 */
using System;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
	/// <summary>
	/// 一个宝箱的UI
	/// </summary>
	public class BoxCollectItemView
	{
		public HPlayer hme=HGameC.player;

		private UIElement_boxCollectItem _uiElement;
		private int _index;

		/** 功能ID*/
		private int _funcID;

		private BoxCollectBoxData _boxCollectBoxData;
		private GBoxCollectBoxConfig _boxCollectBoxConfig;
		private Action<int, int> _clickHandler;

		/// <summary>
		/// Texture paths loaded into Image_btn, one per display state: BoxCanOpen, BoxWaitCD and
		/// BoxNotStart, in that order.
		/// </summary>
		const string GREEN_BTN = "uiTexture/newUI/mainUI/common_ui_btn_lv_01.png";
		const string YELLOW_BTN = "uiTexture/newUI/mainUI/common_ui_btn_cheng_01.png";
		const string BLUE_BTN = "uiTexture/newUI/mainUI/common_ui_btn_lan_01.png";
		
		public BoxCollectItemView(UIElement_boxCollectItem uiElement)
		{
			_uiElement = uiElement;
			_uiElement.Button1.click = this.OnButton1Click;
			uiElement.Image_preview.click = OnPreviewClick;
		}
		
		/// <summary>
		/// Handle of the countdown interval from TimeDriver; -1 means none has been set.
		/// </summary>
		private int _cdTimeTag=-1;
		/// <summary>
		/// Click throttle: a click is ignored until 200 ms have passed since the last accepted one.
		/// </summary>
		private TimePassData _clickTimePassData = TimePassData.createForOver(200);

		private void OnButton1Click()
		{
			// Rejected clicks do not restart the timer, so only accepted clicks reopen the 200 ms
			// window.
			if (!_clickTimePassData.isOver())
				return;
			_clickTimePassData.reStart();
			if (!hme.hsystem.checkOnline(true))
				return;

			if (null != _boxCollectBoxData)
			{
				// cdEndTime -1 marks a box whose countdown has not begun. Only one box per
				// function ID may be opening, so a second start is refused with a tip.
				if (_boxCollectBoxData.cdEndTime == -1)
				{
					if (hme.boxCollect.IsBoxOpening(_funcID))
					{
						// 提示不能开启多个宝箱
						HGameUI.getTips().showText(GTextEnum.Newchest_collect_desc_11,new Vector3(),1200);					
						return;
					}
					//开始倒计时
					BoxCollectStartBoxCdRequest.create(_funcID,_index).send();
				}
				else
				{
					// Seconds left on the countdown. For example, cdEndTime 1000 and server time
					// 940 give 60, which takes the paid early-open branch.
					long cdTime = _boxCollectBoxData.cdEndTime - hme.getTimeSeconds();
					if (cdTime > 0)
					{
						// 计算需要花费的趸船票
						long openBoxCost = hme.boxCollect.ComputeOpenBoxCost(_funcID,_boxCollectBoxData);

						// When the player lacks the computed cost, no request is sent; instead a
						// panel is opened, chosen by the cost's currency key.
						if (hme.role.hasCurrency(_boxCollectBoxConfig.openCost.key, openBoxCost))
						{
							hme.boxCollect.OpenBox(_funcID, _index,_boxCollectBoxData.boxId ,true);
						}
						else
						{
							// 钻石
							if (_boxCollectBoxConfig.openCost.key == 10)
							{
								HGameUI.starDetail.Open(false);
							}
							// 趸船票
							else
							{
								HGameUI.shop.Open(false);
							}
						}	
						
					}
					else
					{
						// Countdown finished: OpenBox gets the flag false, unlike the paid path
						// above, which passes true.
						hme.boxCollect.OpenBox(_funcID, _index,_boxCollectBoxData.boxId, false);
					}
				}
			}
		}

		private void OnPreviewClick()
		{
			// The reward shown depends on the player's levelLevel passed through the box config's
			// GetReward, so the preview follows that value.
			int allTimes = hme.hrole.getHPartData().levelLevel;
			int rewardID = _boxCollectBoxConfig.GetReward(allTimes);
			HGameUI.itemTips.showTips(HGameUI.boxCollect,RewardConfig.get(rewardID).getShowItems(),_uiElement.top.gameObject,true,false,GTextEnum.Newchest_collect_desc_7);
		}

		public void SetData(int funcID,int index, BoxCollectBoxData boxCollectBoxData)
		{
			this._funcID = funcID;
			this._index = index;
			// Stopping the old interval first keeps a reused view from ticking a countdown for the
			// previous data.
			this.ClearCDTimeTag();
			if (null == boxCollectBoxData)
			{
				_uiElement.Button1.setActive(false);
				_uiElement.cloverRoot.setActive(false);
				_uiElement.node_time.setActive(false);
				_uiElement.node_time1.setActive(false);
				_uiElement.Image_box.setActive(false);
				_uiElement.Image_preview.setActive(false);
				return;
			}
			
			_boxCollectBoxData = boxCollectBoxData ;
			_boxCollectBoxConfig = GBoxCollectBoxConfig.getG(_funcID,_boxCollectBoxData.boxId);
			if(_boxCollectBoxConfig==null)
				return;
			_uiElement.Image_box.setActive(true);
			_uiElement.Image_box.load(GItemConfig.getG(_boxCollectBoxConfig.itemId).icon);
			_uiElement.Image_preview.setActive(true);
			if (boxCollectBoxData.cdEndTime == -1)
			{
				BoxNotStart();
			}
			else
			{
				long deltaTime = boxCollectBoxData.cdEndTime  - hme.getTimeSeconds();
				if (deltaTime > 0)
				{
					BoxWaitCD(deltaTime);
				}
				else
				{
					BoxCanOpen();
				}
			}
		}

		private void BoxNotStart()
		{
			_uiElement.cloverRoot.setActive(false);
			_uiElement.Button1.setActive(true);
			_uiElement.Button1.setTextString(GTextEnum.Newchest_collect_desc_8);
			_uiElement.Image_btn.load(BLUE_BTN);
			_uiElement.node_time1.setActive(true);
			_uiElement.node_time.setActive(false);
			_uiElement.Text_time1.setString(TimeUtils.getTimeString2BySecond(_boxCollectBoxConfig.openCD));
		}

		private void BoxWaitCD(long deltaTime)
		{
			_uiElement.cloverRoot.setActive(true);
			_uiElement.Image_clover.load(GCurrencyConfig.getG(_boxCollectBoxConfig.openCost.key).icon);
			_uiElement.Text_num.setString(string.Format("x{0}", _boxCollectBoxConfig.openCost.value));
			_uiElement.Button1.setActive(true);
			_uiElement.Button1.setTextString(GTextEnum.Newchest_collect_desc_9);
			_uiElement.Image_btn.load(YELLOW_BTN);
			_uiElement.node_time.setActive(true);
			_uiElement.node_time1.setActive(false);
			// Converted to milliseconds for the formatter, and each tick subtracts 1000. For
			// example, 60 s becomes 60000, the ticks show 59000 down to 0, and the 61st tick
			// reaches -1000 and switches to the ready state.
			deltaTime *= 1000;
			_uiElement.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis(deltaTime, false, true));
			_cdTimeTag = TimeDriver.instance.setInterval(delay =>
			{
				deltaTime -= 1000;
				if (deltaTime >= 0)
				{
					_uiElement.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis(deltaTime, false, true));
					// The cost is recomputed on every tick, not taken from the config's
					// openCost.value written on entry, so the shown price follows the remaining
					// time.
					long openBoxCost = hme.boxCollect.ComputeOpenBoxCost(_funcID,_boxCollectBoxData);
					_uiElement.Text_num.setString(string.Format("x{0}", openBoxCost));
				}
				else
				{
					ClearCDTimeTag();
					BoxCanOpen();
					// Refreshes red point entry 117 after switching to the ready state.
					GameC.redPoint.refreshOne(117);
				}
			},1000);
		}

		private void BoxCanOpen()
		{
			_uiElement.Button1.setActive(true);
			_uiElement.Button1.setTextString(GTextEnum.Receive);
			_uiElement.Image_btn.load(GREEN_BTN);
			_uiElement.node_time.setActive(false);
			_uiElement.node_time1.setActive(false);
			_uiElement.cloverRoot.setActive(false);
		}

		private void ClearCDTimeTag()
		{
			// Only positive tags are cleared, so the initial -1 is skipped.
			if (_cdTimeTag > 0)
			{
				TimeDriver.instance.clearInterval(_cdTimeTag);
			}
		}
		
		/// <summary>
		/// Call this when the view is discarded; otherwise the countdown interval keeps running and
		/// writing to the UI element.
		/// </summary>
		public void Dispose()
		{
			ClearCDTimeTag();
		}


	}


}

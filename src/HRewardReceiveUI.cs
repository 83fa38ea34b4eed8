/*
 * Shows a win-or-lose reward popup. The first show argument picks the "amazing" or "lost" panel,
 * and later optional arguments name a reward config and a multiplier. On each entry it plays a
 * sound and loops a Spine animation. If a reward id was given, it builds the item list and, after
 * four seconds, hides itself and hands the list to the awesomeItem popup. Two timers gate the
 * cover tap and the gift handoff, and onExit cancels both.
 */
using System;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using EasyTouch = HedgehogTeam.EasyTouch.EasyTouch;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using DG.Tweening;

public class HRewardReceiveUI : HGameUIBase {

    #region logic
    private UIModel_rewardReceiveUI _model;

    public HPlayer hme=HGameC.player;
		private int _rewardType;
		int giftRewardId;
		int giftNum;
		SList<ItemData> showItems;

		/// <summary>
		/// Handle of the pending gift timer; -1 means none was scheduled.
		/// </summary>
		int giftTag = -1;

		/// <summary>
		/// Stays false until CoverClickable runs, so the cover ignores taps for the first three
		/// seconds after each entry.
		/// </summary>
		bool clickable = false;

		int closeTag = -1;
		
		protected override UIModel createModel()
		{
				return this._model = new UIModel_rewardReceiveUI();
		}

    protected override void registLogics() {
    }

    protected override void init() {
        base.init();
			this._model.amazing_cover.getPointer().onClick = onCoverClick;
			this._model.lost_playon_Button_play.click = OnCloseClick;
			this._model.lost_Button_give.click = OnGiveUpClick;

			this.registPlayerEventListener(EventType.RefreshLanguageUI, onRefreshLanguage);
    }

    protected override void onEnter()
    {
				clickable = false;
        base.onEnter();
				// Reset here so a show without a third argument does not reuse the previous
				// entry's reward and schedule a gift.
				giftRewardId = 0;

				_model.amazing_item.gameObject.SetActive(false);

				if(_showArgs!=null && _showArgs.Length>0){
					var amazingOrLost = (bool)_showArgs[0];
					this._model.amazing.setActive(amazingOrLost);
					this._model.lost.setActive(!amazingOrLost);

					// Argument order is amazing flag, reward type, reward id, multiplier; the
					// multiplier defaults to 1 when only three arguments are passed.
					if(_showArgs.Length>1){
						_rewardType = (int)_showArgs[1];
							if(_showArgs.Length>2){
								giftRewardId = (int)_showArgs[2];
								if(_showArgs.Length>3){
									giftNum = (int)_showArgs[3];
								}else{
									giftNum = 1;
								}
							}
					}
				}

				GMainC.audio.playSoundByID(69, true);
				this._model.amazing_eff.setActive(true);
				this._model.amazing_eff.gameObject.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"animation",true);

				if(giftRewardId > 0){
					var rewardConfig = RewardConfig.get(giftRewardId);
					showItems = new SList<ItemData>(16);
					if(rewardConfig != null)
					{
						foreach (DIntData dintData in rewardConfig.items)
						{
							// Each configured count is scaled by the multiplier, e.g. an entry of
							// 5 with giftNum 3 creates an item of 15.
							showItems.add(((Player)me).bag.createItem(dintData.key, dintData.value * giftNum));
						}
					}
					
					// Clearing any earlier timer first keeps a re-entry from leaving two gift
					// handoffs pending.
					if (giftTag > 0)
					{
							clearTimeOut(giftTag);
					}
					giftTag = setTimeOut(ShowGifts,4000);
				}

				onRefreshLanguage();
				if (closeTag > 0)
				{
					clearTimeOut(closeTag);
				}
				closeTag = setTimeOut(CoverClickable, 3000);
    }

		public void CoverClickable()
		{
				clickable = true;
		}

		private void ShowGifts()
		{
				hide();
				HGameUI.awesomeItem.Open(false, new object[]{showItems});
		}

		private void ShowItems()
		{
			// Orders items by ascending showType before they are laid out.
			showItems.sort((d1,d2)=>{
					GItemConfig g1 = GItemConfig.getG(d1.id);
					GItemConfig g2 = GItemConfig.getG(d2.id);
					
					if(g1.showType<g2.showType) return -1;
					return 1;
			});

			// Children are looked up by the names item0, item1 and so on; with 3 items and 5
			// children, item0 to item2 are filled and item3 and item4 are hidden.
			int count = _model.amazing_item.transform.childCount;
			for(int i=0;i<count;i++){
				if(i+1>showItems.Count){
					_model.amazing_item.transform.Find("item" + i).gameObject.SetActive(false);
				} else {
					var itemTrans = _model.amazing_item.transform.Find("item" + i);
					itemTrans.gameObject.SetActive(true);
					var itemData = showItems[i] as ItemData;
					GItemConfig gItemConfig = GItemConfig.getG(itemData.id);
					// Items with showType 4 use the card sub-object and all others the prop
					// sub-object; only the chosen one is made active.
					if(gItemConfig.showType == 4){
							itemTrans.Find("prop").gameObject.SetActive(false);
							itemTrans.Find("card").gameObject.SetActive(true);
							itemTrans.Find("card/Image_card2").GetComponent<ImageLoader>().load(gItemConfig.icon);
							itemTrans.Find("card/Text").GetComponent<Text>().text = "x" + itemData.num;
					} else {
							itemTrans.Find("prop").gameObject.SetActive(true);
							itemTrans.Find("card").gameObject.SetActive(false);
							itemTrans.Find("prop/Image_item").GetComponent<ImageLoader>().load(gItemConfig.icon);
							itemTrans.Find("prop/Text").GetComponent<Text>().text = "x" + itemData.num;
					}
				}
			}
		}

		private void onRefreshLanguage()
		{
			this._model.amazing_Text_word.setString(GTextEnum.Congratulations);
			this._model.lost_playon_Button_play.setTextString(GTextEnum.Play_on);
			this._model.lost_Button_give.setTextString(GTextEnum.Give_up);
		}

		private void OnGiveUpClick()
		{
			hide();
			hme.hrole.SendFailLevel();
		}

		private void OnCloseClick()
		{
			hide();
		}
		
		protected override void dispose() {
				base.dispose();
		}

		//退出
		private void onCoverClick(){
				if (!clickable)
				{
						return;
				}
				this.hide();
		}
		
		protected override void onExit() {
				base.onExit();
				// Cancels both pending timers so neither the cover unlock nor the gift handoff
				// fires after the popup has closed.
				if (closeTag > 0)
				{
					this.clearTimeOut(closeTag);
				}
				if (giftTag > 0)
				{
						this.clearTimeOut(giftTag);
				}
		}
		
		protected override void onResize() {
				base.onResize();
		}
    #endregion
}

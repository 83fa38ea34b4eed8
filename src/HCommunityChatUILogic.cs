/*
 * Runs the community message board: it copies the community's message list from CommunityControl
 * into messagList and feeds it by index to a recycling ULoopScrollView. Each ScrollItem cell picks
 * one layout per message: a system line, a help request, a reward, or a chat bubble, placed on the
 * left or right depending on who sent it. Community events add, update or remove entries. Removing
 * a visible help request takes two steps: the MessageItem is marked will-delete while the cell
 * plays its tweens, and it becomes deleted when the tween callback or cell destruction calls
 * WillDeleteToEnd. The panel also runs cooldown countdowns for the two request buttons, throttles
 * typed messages, opens a preset-message picker, and plays coin and gift animations. RushMainUI
 * and the buttons depend on the scroll view, config and listeners that init sets up.
 */
using System.Collections.Generic;
using DG.Tweening;
using Game;
using GamePlus.Analysis;
using ShineEngine;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 留言板
/// </summary>
public class HCommunityChatUILogic:HGameUILogicBase
{
	/// <summary>
	/// Generated widget model, created in createModel; every widget lookup in this class goes
	/// through it.
	/// </summary>
	private UIModel_communityChatUILogic _model;
	/// <summary>
	/// Player captured when the instance is built; all player-state checks (online, bag, community
	/// part data, role id) read from it.
	/// </summary>
	public HPlayer hme = HGameC.player;

	/// <summary>
	/// AlignLayout is called on these after the cooldown label under a request button is shown or
	/// hidden.
	/// </summary>
	private VerticalCenterAlignComponent ticketLayout;
	private VerticalCenterAlignComponent itemLayout;

	/// <summary>
	/// Interval handles for the per-second cooldown ticks; each Rush*Btn clears the old handle
	/// before it may start a new one, so a button never has two ticks running.
	/// </summary>
	private int ticketTimeId;
	private int itemTimeId;

	//聊天框
	ULoopScrollView scroll;
	/// <summary>
	/// Backing data for the scroll view, where cell index equals list index. While the view is
	/// shown, entries are flagged as deleted rather than removed, so indices stay aligned; only
	/// InitChatList clears and rebuilds the list.
	/// </summary>
	private List<MessageItem> messagList = new List<MessageItem>(40);
	/// <summary>
	/// First entry of the GCommunityConfig dictionary, or null when it is empty; it supplies
	/// limits, cooldowns, item ids and reward ids.
	/// </summary>
	private GCommunityConfig config;
	/// <summary>
	/// Throttle for typed messages; the 2000 ms window is replaced in init by chatWait seconds
	/// times 1000, so chatWait 5 gives 5000 ms; reStart runs after each send.
	/// </summary>
	TimePassData _passData = TimePassData.createForOver(2000);
	/// <summary>
	/// Selected tab of the preset picker; ShowMessage sets it to -1 so that choosing tab 0 again
	/// still reloads its list.
	/// </summary>
	int currType;
	/// <summary>
	/// Preset messages of the current tab; OnDataAction reads them by row index.
	/// </summary>
	private SList<GCommunityMessageConfig> sysMessageList;
	GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
	/// <summary>
	/// 留言数据格式
	/// </summary>
	public class MessageItem
	{
		/// <summary>
		/// Wrapped message; the reference is set once in the constructor and never reassigned.
		/// </summary>
		private CommunityMessageBaseData showData;
		public CommunityMessageBaseData GetMessage()
		{
			return showData;
		}
		/// <summary>
		/// Set by SetIsNew for messages that arrive while auto-scrolling is active; newTweenStage
		/// is reset to zero along with it.
		/// </summary>
		private bool isNew;
		private float newTweenStage = 0;
		/// <summary>
		/// isWillDelete means a delete animation is pending, with deleteTime as its start in
		/// milliseconds since startup; isDelete makes ChangeCell render the row empty;
		/// isTweenSlider keeps a slider animating if its cell is rebound.
		/// </summary>
		public bool isDelete = false;
		public bool isWillDelete = false;
		public float deleteTime = 0;
		public bool isTweenSlider;
		/// <summary>
		/// All flags start cleared; InitChatList builds fresh items, so no deletion state survives
		/// a full refresh.
		/// </summary>
		public MessageItem(CommunityMessageBaseData showData)
		{
			this.showData = showData;
			isNew = false;
			newTweenStage = 0;
			isDelete = false;
			isWillDelete = false;
			deleteTime = 0;
		}
		public void SetIsNew()
		{
			isNew = true;
			newTweenStage = 0;
		}
		/// <summary>
		/// Records the start time in milliseconds so that RushLeftHelp can resume the delete tween
		/// at the right offset after the cell is recycled.
		/// </summary>
		public void SetWillDelete()
		{
			isWillDelete = true;
			deleteTime = UnityEngine.Time.realtimeSinceStartup * 1000f;
		}
		/// <summary>
		/// Used when no cell is bound to the entry, so there is no animation to wait for.
		/// </summary>
		public void SetDelete()
		{
			isDelete = true;
			isWillDelete = false;
		}
		/// <summary>
		/// Only turns a pending deletion into a final one; calls on an item that is not pending do
		/// nothing, so the tween callback and OnCellDestory can both call it.
		/// </summary>
		public void WillDeleteToEnd()	// 滚动试图回收调用
		{
			if (isWillDelete)
			{
				isWillDelete = false;
				isDelete = true;
			}
		}
	}
	/// <summary>
	/// Item
	/// </summary>
	public class ScrollItem : ULoopCellBase
	{
		/// <summary>
		/// Assigned by the factory in the parent's init; Init reads parent.scroll, so it has to be
		/// set before the scroll view calls Init.
		/// </summary>
		public HCommunityChatUILogic parent;
		private UIElement_communityChatAllItem item;
		private MessageItem messageItem;
		private bool isMySelf = false;
		/// <summary>
		/// DoTweenBase components of the left help group, collected on the first RushLeftHelp;
		/// tween[0] provides the timing and the end-of-delete callback.
		/// </summary>
		List<DoTweenBase> tween;
		/// <summary>
		/// Height of the right head icon measured at Init; RushHead resets the chosen icon to a
		/// square of this size before loading an image.
		/// </summary>
		private float initHeadIconHeight;
		/// <summary>
		/// Builds the element wrapper for this cell and gives it the scroll view's layer, so the
		/// cell renders with the list.
		/// </summary>
		public override void Init()
		{
			item = new UIElement_communityChatAllItem();
			item.init(RectTrans.gameObject);

			GGameUtils.SetLayer(RectTrans.gameObject, parent.scroll.gameObject.layer);
			initHeadIconHeight = item.rightHeadImage_head.transform.rect.height;
		}

		/// <summary>
		/// Called when the scroll view binds this cell to dataIndex. An index past the end (null)
		/// or a deleted entry hides every group. The layout is then rebuilt right away so the
		/// cell's size matches its new content.
		/// </summary>
		public override void ChangeCell(int dataIndex)
		{
			messageItem = parent.GetMessageListData(dataIndex);
			if (messageItem == null || messageItem.isDelete)
			{
				CloseAll();
			}
			else
			{
				RushUI();
			}
			LayoutRebuilder.ForceRebuildLayoutImmediate(RectTrans);
		}
		/// <summary>
		/// Starts from all groups hidden, so only one group shows. Data ID 5615 is checked before
		/// any type. Types 3 and 4 are help requests. Reward types render only while the reward
		/// time has not ended, so an expired reward leaves the row empty. Everything else is chat.
		/// Help, reward and chat each pick a side from isMySelf.
		/// </summary>
		private void RushUI()
		{
			CloseAll();
			CommunityMessageBaseData itemData = messageItem.GetMessage();
			//判断是否系统消息
			if (itemData.getDataID() == 5615)
			{
				RushSys();
				return;
			}
			// Kept in a field because RushHead and RushSlider read it to choose the left or right
			// widgets.
			isMySelf = parent.IsMessageMySelf(itemData);
			//求助消息
			if (itemData.type == 3 || itemData.type == 4)
			{
				if (isMySelf)
				{
					RushRightHelp();
				}
				else
				{
					RushLeftHelp();
				}
				return;
			}
			else if (Singleton<CommunityControl>.Instance.IsCommunityRewardType(itemData.type))
			{
				if (!Singleton<CommunityControl>.Instance.IsRewardTimeEnd(messageItem.GetMessage()))
				{
					if (isMySelf)
					{
						RushRightReward();
					}
					else
					{
						RushLeftReward();
					}
				}
				return;
			}
			//聊天消息
			else
			{
				if (isMySelf)
				{
					RushRightChat();
				}
				else
				{
					RushLeftChat();
				}
			}
		}
		/// <summary>
		/// System rows hide the head and show only the centered text; the cast needs the message
		/// for data ID 5615 to be a CommunityMessageNoticeData.
		/// </summary>
		void RushSys()
		{
			CommunityMessageBaseData data = messageItem.GetMessage();
			item.head.setActive(false);
			item.childText.setActive(true);
			CommunityMessageNoticeData sysData = (CommunityMessageNoticeData)data;
			item.Text.setString(parent.GetSysText(sysData.type, sysData.args1, sysData.args2, sysData.args3));
		}
		void RushRightHelp()
		{
			RushHead(item.rightHead, item.rightHeadImage_head, item.rightHeadImage_bg);
			item.helpRight.setActive(true);
			RushMainReq(item.helpRightImage_icon, item.helpRightItem_name);
			RushName(item.helpRightPlayer_name);
		}
		/// <summary>
		/// Handles a cell that is rebound while its help request may still be fading out. Without a
		/// pending delete, the tweens are rewound. With a pending delete and tween[0] idle, elapsed
		/// seconds come from deleteTime. Example: delay 0.2 s plus duration 0.5 s gives a total of
		/// 0.7 s. At 400 ms elapsed, 0.4 + 0.1 &lt; 0.7, so playback resumes at 0.4 s. At 650 ms,
		/// 0.75 is not less than 0.7, so the tweens are rewound and the deletion is finalized.
		/// </summary>
		public void RushLeftHelp()
		{
			if (tween == null)
			{
				tween = new List<DoTweenBase>(item.helpLeft.transform.GetComponentsInChildren<DoTweenBase>());
				tween.Add(item.helpLeft.transform.GetComponent<DoTweenBase>());
			}
			if (tween != null && tween.Count > 0)
			{
				if (!messageItem.isWillDelete)
				{
					SetInitLeftHelp();
				}
				else if (tween[0].IsTweenLiveing() == false)
				{
					float delayTime = tween[0].delayTime;
					float durtion = tween[0].duration;
					float totalTime = delayTime + durtion;
					float playedTime = (UnityEngine.Time.realtimeSinceStartup * 1000f - messageItem.deleteTime) * 0.001f;
					if (playedTime + 0.1f < totalTime)
					{
						PlayCellDelete(playedTime);
					}
					else
					{
						SetInitLeftHelp();
						messageItem.WillDeleteToEnd();
					}
				}
				// Checked after the branch above because WillDeleteToEnd may have just set
				// isDelete.
				if (messageItem.isDelete)
				{
					CloseAll();
					return;
				}
				RushHead(item.leftHelpHead, item.leftHelpHeadImage_head, item.leftHelpHeadImage_bg);
				item.head.setActive(false);
				item.helpLeft.setActive(true);
				RushMainReq(item.helpLeftImage_icon, item.helpLeftItem_name);
				// The give button shows only while the local player has not helped this instance
				// yet.
				item.helpLeftButton_visit.click = OnClickGive;
				item.helpLeftButton_visit.setActive(!IsHelpedMessage());
				RushName(item.helpLeftPlayer_name);
			}
		}
		/// <summary>
		/// Stops each tween and resets it to its start state, so a reused cell appears at full size
		/// rather than part way through the delete animation.
		/// </summary>
		void SetInitLeftHelp()
		{
			for (int i = 0; i < tween.Count; i++)
			{
				if (tween[i] != null)
				{
					tween[i].Stop();
					tween[i].SetTransToStart();
				}
			}
		}
		void RushRightChat()
		{
			RushHead(item.rightHead, item.rightHeadImage_head, item.rightHeadImage_bg);
			item.chatRight.setActive(true);
			RushName(item.chatRightPlayer_name);
			RushTime(item.chatRightText_time);
			RushChatText(item.chatRightText_chat);
		}
		void RushLeftChat()
		{
			RushHead(item.leftHead, item.leftHeadImage_head, item.leftHeadImage_bg);
			item.chatLeft.setActive(true);
			RushName(item.chatLeftPlayer_name);
			RushTime(item.chatLeftText_time);
			RushChatText(item.chatLeftText_chat);
		}
		/// <summary>
		/// Shows the head container and only the side that matches isMySelf; the button opens the
		/// sender's profile. The message must be a CommunityMessagePLayerData, since the cast is
		/// explicit.
		/// </summary>
		void RushHead(UIButton btn, UIImageLoader icon, UIImageLoader bg)
		{
			item.head.setActive(true);
			item.leftHead.setActive(!isMySelf);
			item.rightHead.setActive(isMySelf);
			btn.click = OnClickHead;

			CommunityMessagePLayerData data = (CommunityMessagePLayerData)messageItem.GetMessage();
			HRoleShowData roleShowData = (HRoleShowData)data.roleSocial.showData;
			if (roleShowData != null)
			{
				// Writes the fallback portrait 1 back into the message's own show data, so later
				// reads see 1 instead of -1.
				if (roleShowData.portraitID == -1) roleShowData.portraitID = 1;
				(icon.imageLoader.transform as RectTransform).sizeDelta = Vector2.one * initHeadIconHeight;
				HGameC.playerUtil.SetHeadImg(icon.imageLoader, roleShowData, new Vector2(125, 125));
				bg.load(GRoleSkinConfig.getG(2, roleShowData.frameID).iconPath);
			}
		}
		/// <summary>
		/// Takes the name from the sender's social show data; the null test covers only a null
		/// message.
		/// </summary>
		void RushName(UIText text_name)
		{
			CommunityMessagePLayerData showData = (CommunityMessagePLayerData)messageItem.GetMessage();
			if (showData != null)
			{
				text_name.setString(showData.roleSocial.showData.name);
			}
		}
		/// <summary>
		/// Also resets the progress slider without animation. Type 3 loads the icon of
		/// config.ticketId with the ticket label. Any other type loads the shared item icon with
		/// the item label.
		/// </summary>
		void RushMainReq(UIImageLoader image_icon, UIText  itemName)
		{
			CommunityMessagePlayerItemData data = (CommunityMessagePlayerItemData)messageItem.GetMessage();
			RushSlider(false);
			bool isTicket = data.type == 3;
			if (isTicket)
			{
				image_icon.load(ItemConfig.get(parent.config.ticketId).icon);
			}
			else
			{
				image_icon.load(GGlobal.communityChatItemIcon);
			}
			itemName.setString(isTicket ? GTextEnum.Community_reqticket : GTextEnum.Community_reqitemChat);
		}
		/// <summary>
		/// Data ID 5619 shows the preset text for sysMsgID from GCommunityMessageConfig, 5618 shows
		/// the typed text, and any other ID leaves the text unchanged.
		/// </summary>
		void RushChatText(UIText chatUI)
		{
			if (messageItem.GetMessage().getDataID() == 5619)
			{
				CommunityMessagePlayerSysData playerData = (CommunityMessagePlayerSysData)messageItem.GetMessage();
				chatUI.setString(GCommunityMessageConfig.getG(playerData.sysMsgID).messagetext);
			}
			else if (messageItem.GetMessage().getDataID() == 5618)
			{
				CommunityMessagePlayerMsgData playerData = (CommunityMessagePlayerMsgData)messageItem.GetMessage();
				chatUI.setString(playerData.msg);
			}
			// Rebuilds from the text outward to its grandparent, so the bubble sizes are correct
			// before ChangeCell rebuilds the whole cell.
			LayoutRebuilder.ForceRebuildLayoutImmediate(chatUI.transform);
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)chatUI.transform.parent);
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)chatUI.transform.parent.parent);
		}
		/// <summary>
		/// Only types 6 and 8 show a time; these are the types that OnClickMessage and OnEndEdit
		/// send. Messages up to one hour old show no time. sendTIme is in milliseconds, while
		/// GetUtcTsl counts seconds.
		/// </summary>
		void RushTime(UIText timeText)
		{
			CommunityMessageBaseData baseData = messageItem.GetMessage();
			if (baseData.type != 6 && baseData.type != 8)
			{
				timeText.gameObject.SetActive(false);
				return;
			}
			// Examples: an age of 90000 s gives "1 day ago"; 5400 s gives "1h 30m ago"; 7230 s
			// gives "2h ago", because the minute part is 0.
			long curTime = TimeUtil.GetUtcTsl();
			long time = curTime - baseData.sendTIme / 1000, hourSecond = 3600;
			if (time <= hourSecond)
			{
				timeText.gameObject.SetActive(false);
				return;
			}
			timeText.gameObject.SetActive(true);
			int day = (int)(time / 86400);
			if (day > 0)
			{
				timeText.setString(string.Format(day == 1 ? "{0} day ago" : "{0} days ago", day));
			}
			else
			{
				int hour = (int)(time / hourSecond);
				int minute = (int)((time % hourSecond) / 60);
				if (minute > 0)
				{
					timeText.setString(string.Format("{0}h {1}m ago", hour, minute));
				}
				else
				{
					timeText.setString(string.Format("{0}h ago", hour));
				}
			}
		}
		/// <summary>
		/// Hides all eight groups; each Rush* method then turns on just the one it needs.
		/// </summary>
		void CloseAll()
		{
			item.head.setActive(false);
			item.childText.setActive(false);
			item.chatLeft.setActive(false);
			item.chatRight.setActive(false);
			item.helpLeft.setActive(false);
			item.helpRight.setActive(false);
			item.rewardLeft.setActive(false);
			item.rewardRight.setActive(false);
		}
		/// <summary>
		/// Only the left reward has a claim button; its state and icon follow whether the local
		/// player has already claimed this instance.
		/// </summary>
		void RushLeftReward()
		{
			RushHead(item.leftHead, item.leftHeadImage_head, item.leftHeadImage_bg);
			item.rewardLeft.setActive(true);
			RushName(item.rewardLeftPlayer_name);
			item.rewardLeftItem_name.setText(GTextEnum.Community_getRewardtext);
			item.rewardLeftButton_visit.click = OnClickReward;
			ChangeRewardGetStage(parent.hme.community.IsGetRewardMessage(messageItem.GetMessage().instanceID));
		}
		void RushRightReward()
		{
			RushHead(item.rightHead, item.rightHeadImage_head, item.rightHeadImage_bg);
			item.rewardRight.setActive(true);
			RushName(item.rewardRightPlayer_name);
			item.rewardRightItem_name.setText(GTextEnum.Community_getRewardtext);
		}
		/// <summary>
		/// Checks in order: online; the sender still in the community, otherwise a tip; help count
		/// below chatReqMaxCount; not already helped; and sent on the current local day, otherwise
		/// the whole board is refreshed instead of sending.
		/// </summary>
		void OnClickGive()
		{
			if (!parent.hme.hsystem.checkOnline(true)) return;
			CommunityMessagePlayerItemData data = (CommunityMessagePlayerItemData)messageItem.GetMessage();
			if (Singleton<CommunityControl>.Instance.GetCommunityPlayerData(data.roleSocial.showData.playerID) == null)
			{
				HGameUI.getTips().showText(GTextEnum.Community_nothave, default, 1200);
				return;
			}
			if (data.helpTimes >= parent.config.chatReqMaxCount)
			{
				return;
			}
			if (IsHelpedMessage())
			{
				return;
			}
			//跨天，切换列表
			if (TimeUtil.GetLocalDt(data.sendTIme) != TimeUtil.GetLocalDt(TimeUtil.GetUtcTsl() * 1000))
			{
				parent.RushMainUI(false);
				return;
			}
			((GameRequest)HelpCommunityPlayerRequest.create(data.instanceID)).send();
			// The same event is logged twice, once through LogEvent with a numeric community id
			// and once through LogEventThinkData with the id as a string; item_type is 1 for type
			// 3 and 2 otherwise.
			var communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
			if (communityData != null) {
				EventTracker.Instance().Add("item_type", data.type == 3 ? 1 : 2)
					.Add("community_id", communityData.communityID)
					.Add("community_level", communityData.level)
					.Add("community_active_value", communityData.todayActivation)
					.Add("help_teamate_id", GGameUtils.getPlayerGameID(data.roleSocial.showData.playerID))
					.LogEvent("communtiy_help_action");
				EventTracker.Instance().Add("item_type", data.type == 3 ? 1 : 2)
					.Add("community_id", communityData.communityID.ToString())
					.Add("community_level", communityData.level)
					.Add("community_active_value", communityData.todayActivation)
					.Add("help_teamate_id", GGameUtils.getPlayerGameID(data.roleSocial.showData.playerID))
					.LogEventThinkData("communtiy_help_action");
			}
		}
		/// <summary>
		/// A missing helped set counts as not helped.
		/// </summary>
		private bool IsHelpedMessage()
		{
			var helpedSet = parent.hme.community.getHPartData().helpedItemInstanceIDSet;
			if (helpedSet != null && helpedSet.contains(messageItem.GetMessage().instanceID))
			{
				return true;
			}
			return false;
		}

		void OnClickHead()
		{
			if (!parent.hme.hsystem.checkOnline(true)) return;
			CommunityMessagePLayerData data = (CommunityMessagePLayerData)messageItem.GetMessage();
			HGameUI.communityPlayerInfo.Open(false, data.roleSocial.showData.playerID);
		}
		/// <summary>
		/// The fill is helpTimes divided by chatReqMaxCount; with 2 of 5 the slider goes to 0.4 and
		/// the label reads "2/5".
		/// </summary>
		public void RushSlider(bool isTween)
		{
			CommunityMessagePlayerItemData data = (CommunityMessagePlayerItemData)messageItem.GetMessage();
			int max = parent.config.chatReqMaxCount;
			UIText text = isMySelf ? item.helpRightText_count : item.helpLeftText_count;
			UISlider slider = isMySelf ? item.helpRightSlider : item.helpLeftSlider;
			float count = (data.helpTimes * 1f / max);
			text.setString(string.Format("{0}/{1}", data.helpTimes, max));
			// The animating flag lives on the MessageItem, so a cell rebound mid-animation keeps
			// animating; only the completion callback or a non-animated set clears it.
			if (isTween || messageItem.isTweenSlider)
			{
				messageItem.isTweenSlider = true;
				slider.SetManualValue(count, true, () => { messageItem.isTweenSlider = false; });
			}
			else
			{
				slider.SetManualValue(count, false, null);
				messageItem.isTweenSlider = false;
			}
		}
		/// <summary>
		/// from is the offset in seconds at which every tween starts playing.
		/// </summary>
		public void PlayCellDelete(float from = 0)
		{
			if (tween != null && tween.Count > 0)
			{
				// When the first tween ends, the pending deletion becomes final.
				tween[0].SetActionCallBack(() => { messageItem.WillDeleteToEnd(); });
				for (int i = 0; i < tween.Count; i++)
				{
					if (tween[i] != null)
					{
						tween[i].Play(true, true);
						tween[i].GoToPlay(from);
					}
					// During the scale tween the cell layout is rebuilt on every update, so the
					// row height follows the shrink.
					if (tween[i] is DoTweenScale)
					{
						tween[i].GetCurrTweener().onUpdate = () =>
						{
							LayoutRebuilder.ForceRebuildLayoutImmediate(RectTrans);
						};
					}
				}
			}
		}

		/// <summary>
		/// Rejects expired or already-claimed rewards; the cell is not changed here, and
		/// RushMyReward updates it when the GET_REWARD event arrives.
		/// </summary>
		void OnClickReward()
		{
			if (!parent.hme.hsystem.checkOnline(true)) return;
			CommunityMessageBaseData messageData = messageItem.GetMessage();
			if (Singleton<CommunityControl>.Instance.IsRewardTimeEnd(messageData))
			{
				HGameUI.getTips().showText(GTextEnum.CommunityRewardExpired, default, 1200);
				return;
			}

			if (parent.hme.community.IsGetRewardMessage(messageItem.GetMessage().instanceID))
			{
				return;
			}

			((GameRequest)CommunityReceiveGiftRequest.create(messageData.instanceID)).send();
			EventTracker.Instance().Add("community_id", parent.hme.community.getHPartData().communityID).LogEvent("community_pack_claim");
		}
		public override void OnCellReceive()
		{

		}

		/// <summary>
		/// Hides the give button and launches coins from its world position.
		/// </summary>
		public void HideHelpBtn()
		{
			item.helpLeftButton_visit.setActive(false);
			parent.PlayFly(item.helpLeftButton_visit.transform.position);
		}
		/// <summary>
		/// Claimed rewards hide the button and swap to the first open-gift icon; unclaimed ones
		/// show the first closed-gift icon.
		/// </summary>
		public void ChangeRewardGetStage(bool isGet)
		{
			item.rewardLeftButton_visit.setActive(!isGet);
			item.rewardLeftImage_icon.load(isGet ? GGlobal.lastWinGiftIconOpen[0] : GGlobal.lastWinGiftIcon[0]);
		}

		/// <summary>
		/// A destroyed cell can no longer finish its delete tween, so a pending deletion is
		/// finalized before the references are released.
		/// </summary>
		public override void OnCellDestory()
		{
			if (messageItem != null)
			{
				messageItem.WillDeleteToEnd();
			}
			parent = null;
			item = null;
			messageItem = null;
		}
	}



	/// <summary>
	/// Builds the panel and registers it under EGameUIType.Main.
	/// </summary>
	public static HCommunityChatUILogic create()
	{
		HCommunityChatUILogic ui = new HCommunityChatUILogic();
		ui.construct(EGameUIType.Main);
		return ui;
	}

	protected override UIModel createModel()
	{
		return _model = new UIModel_communityChatUILogic();
	}

	/// <summary>
	/// Places the panel under the community window's background at its origin before the base setup
	/// runs.
	/// </summary>
	protected override void initModelObject()
	{
		_modelObject.transform.SetParent(HGameUI.community.getModel().bg.transform, false);
		_modelObject.transform.localPosition = Vector3.zero;
		base.initModelObject();
	}

	/// <summary>
	/// Wires buttons and input, caches the layout and scroll components, loads config, registers
	/// event handlers, and sets up the preset picker.
	/// </summary>
	protected override void init()
	{
		base.init();
		//添加请求和发送留言按钮
		_model.btn_reqTicks.click = OnClickReqTicket;
		_model.btn_reqItem.click = OnClickReqItem;
		_model.btn_message.click = OnClickShowMessage;
		_model.btn_message2.click = OnClickSendMessage;
		_model.InputField.inputField.onEndEdit.AddListener(OnEndEdit);
		_model.rewardBtn.click = OnClickReward;

		ticketLayout = _model.ticketLayout.transform.GetComponent<VerticalCenterAlignComponent>();
		itemLayout = _model.itemLayout.transform.GetComponent<VerticalCenterAlignComponent>();
		scroll = _model.scrollview.transform.GetComponent<ULoopScrollView>();
		// The scroll view starts with zero rows; the factory gives every new cell its parent link.
		scroll.InitWithData(0, () =>
		{
			ScrollItem item = new ScrollItem();
			item.parent = this;
			return item;
		}, null);
		// Element size passed to the loop scroll view.
		scroll.outElementSize = 240;
		_model.childLeft.gameObject.SetActive(false);
		_model.childRight.gameObject.SetActive(false);
		_model.childText.gameObject.SetActive(false);
		// The three template children are hidden above; config comes from the first dictionary
		// entry.
		config = GCommunityConfig.getGDic().FirstOrDefault();

		AddEventMessge();
		InitLanguage();

		//发留言限制
		if (config != null)
		{
			// Without config the 2000 ms default throttle stays in force.
			_passData.setTimeMax(config.chatWait * 1000);
		}
	}
	/// <summary>
	/// Entering does a full rebuild and scrolls as an entry, then closes the preset picker and sets
	/// up the reward button's press feedback.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		RushLanguage();
		RushMainUI(true, false, true);
		CloseMessage();
		ChangeRewardBtn();
	}
	void RushLanguage()
	{
		_model.ticketText.setString(GTextEnum.Community_reqticketBtn);
		_model.itemText.setString(GTextEnum.Community_reqitem);
		_model.messageText.setString(GTextEnum.Community_message);
		_model.endText.setString(GTextEnum.Community_helpitemtips);

		_model.Text_infoName1.setString(GTextEnum.CommunityM_Type_1);
		_model.Text_infoName2.setString(GTextEnum.CommunityM_Type_2);
		_model.Text_infoName3.setString(GTextEnum.CommunityM_Type_3);
		_model.Text_infoName4.setString(GTextEnum.CommunityM_Type_4);
		_model.Text_infoName5.setString(GTextEnum.CommunityM_Type_5);
	}
	/// <summary>
	/// ADD_MESSAGE updates help progress by instance id, while ADD_MESSAGE_NOT_EVEN appends a new
	/// entry.
	/// </summary>
	void AddEventMessge()
	{
		registPlayerEventListener(ECommunityEvent.TIME_NOTICE, RushTime);
		registPlayerEventListener(ECommunityEvent.ADD_MESSAGE, UpdateMessage);
		registPlayerEventListener(ECommunityEvent.ADD_MESSAGE_NOT_EVEN, AddMessage);
		registPlayerEventListener(ECommunityEvent.DELETE_MESSAGE, DeleteMessageByInstanceID);
		registPlayerEventListener(ECommunityEvent.HELP_MESSAGE, RushMyHelp);
		registPlayerEventListener(ECommunityEvent.CHAT_SENDMESSAG, OnMessageBack);
		registPlayerEventListener(ECommunityEvent.DELETE_MESSAGE_BY_PLAYER, DeleteMessageByPlayerId);
		registPlayerEventListener(ECommunityEvent.GET_REWARD, RushMyReward);
		registPlayerEventListener(PlayerEvent.AUTO_BUY_CHANGE, OnRefreshOperationActivity);
	}
	//更换礼物按钮
	void ChangeRewardBtn()
	{
		// Pressing shrinks the reward button by 0.01 on x and y over 0.1 s; releasing or leaving
		// returns it to scale 1. The delegates are assigned rather than added, so repeated onEnter
		// calls do not stack them.
		PointerBehaviour ptr = _model.rewardBtn.transform.GetComponent<PointerBehaviour>();
		if (ptr != null)
		{
			ptr.onDown1 = () =>
			{
				Vector3 sca = _model.rewardBtn.transform.localScale;
				_model.rewardBtn.transform.DOScale(new Vector3(sca.x - 0.01f, sca.y - 0.01f,sca.z), 0.1f);
			};
			ptr.onExit1 = () =>
			{
				_model.rewardBtn.transform.DOScale(1, 0.1f);
			};
			ptr.onTouchUp1 = (eventData) =>
			{
				_model.rewardBtn.transform.DOScale(1, 0.1f);
			};
		}
	}
	/// <summary>
	/// The TIME_NOTICE event refreshes both cooldown buttons.
	/// </summary>
	void RushTime(object type)
	{
		RushReqItemBtn();
		RushReqTicketBtn();
	}
	#region 数据操作
	/// <summary>
	/// The last cell is fetched before appending, so isAutoRush depends on the previous last row
	/// being bound and on the normalized position being above 0.96; only then does the view scroll
	/// to the new entry.
	/// </summary>
	void AddMessage(object sendData)
	{
		MessageItem message = new MessageItem((CommunityMessageBaseData)sendData);
		ScrollItem lastUI = (ScrollItem)scroll.GetCellByIndex(messagList.Count - 1);
		messagList.Add(message);
		bool isAutoRush = scroll.verticalNormalizedPosition > 0.96f && lastUI != null;
		if (isAutoRush)
		{

			message.SetIsNew();
		}
		scroll.RefreshData(messagList.Count, false);
		if (isAutoRush)
		{
			scroll.SrollToCell(messagList.Count - 1, 2000);
		}
	}
	/// <summary>
	/// Acts only on help types 3 and 4 with a matching instance id. It animates the slider; if
	/// someone else's request has reached the cap, the entry is removed with animation when visible
	/// or at once otherwise. The local player's own requests stay. The loop stops at the first help
	/// match.
	/// </summary>
	void UpdateMessage(object sendId)
	{
		long instanceId = (long)sendId;
		for (int i = 0; i < messagList.Count; i++)
		{
			CommunityMessageBaseData data = messagList[i].GetMessage();
			if (data.instanceID == instanceId)
			{
				if (data.type == 4 || data.type == 3)
				{
					ScrollItem element = (ScrollItem)scroll.GetCellByIndex(i);
					//item刷新
					if (element != null)
					{
						element.RushSlider(true);
						//是否满数了
						if (!IsMessageMySelf(data) && IsReqItemCountMax(data))
						{
							messagList[i].SetWillDelete();
							element.PlayCellDelete();
						}
					}
					//item还未初始化
					else
					{
						if (!IsMessageMySelf(data) && IsReqItemCountMax(data))
							messagList[i].SetDelete();
					}
					break;
				}
			}
		}
	}
	/// <summary>
	/// 删除求助数据
	/// </summary>
	/// <param name="sendId"></param>
	void DeleteMessageByPlayerId(object sendId)
	{
		// Every help request from this player is handled, not only the first, and each is removed
		// with animation when its cell is bound.
		long playerId = (long)sendId;
		for (int i = 0; i < messagList.Count; i++)
		{
			CommunityMessageBaseData data = messagList[i].GetMessage();
			if (data.type == 4 || data.type == 3)
			{
				CommunityMessagePLayerData playerData = (CommunityMessagePLayerData)data;
				if (playerId == playerData.roleSocial.showData.playerID)
				{

					ScrollItem element = (ScrollItem)scroll.GetCellByIndex(i);
					//item刷新
					if (element != null)
					{
						messagList[i].SetWillDelete();
						element.PlayCellDelete();
					}
					//item还未初始化
					else
					{
						messagList[i].SetDelete();
					}
				}
			}
		}
	}
	void DeleteMessageByInstanceID(object sendId)
	{
		// Only the first match is handled. Another player's help request with a bound cell fades
		// out; every other match, including the local player's own, is marked deleted at once.
		long instanceId = (long)sendId;
		for (int i = 0; i < messagList.Count; i++)
		{
			CommunityMessageBaseData data = messagList[i].GetMessage();
			if (data.instanceID == instanceId)
			{
				ScrollItem element = (ScrollItem)scroll.GetCellByIndex(i);
				if (!IsMessageMySelf(data))
				{
					if (data.type == 4 || data.type == 3)//求助类留言特殊处理，改为移除
					{
						if (element != null)
						{
							messagList[i].SetWillDelete();
							element.PlayCellDelete();
							return;
						}
					}
				}
				messagList[i].SetDelete();
				return;
			}
		}
	}
	/// <summary>
	/// Coins fly from the give button when its cell is bound, otherwise from the chat toggle's
	/// position.
	/// </summary>
	void RushMyHelp(object sendId)
	{
		long instanceId = (long)sendId;
		for (int i = 0; i < messagList.Count; i++)
		{
			CommunityMessageBaseData data = messagList[i].GetMessage();
			if (data.instanceID == instanceId)
			{
				ScrollItem element = (ScrollItem)scroll.GetCellByIndex(i);
				if (element != null)
				{
					element.HideHelpBtn();
				}
				else
				{
					PlayFly(HGameUI.community.GetChatTogglePos());
				}
				return;
			}
		}
	}

	/// <summary>
	/// 播放送金币特效 -fly
	/// </summary>
	public void PlayFly(Vector3 startPos)
	{
		// The interval fires every 50 ms and index is incremented before the check, so ticks 1 to
		// 5 each launch a coin and tick 6 stops the interval, giving five coins in all.
		int index = 0;
		int timeId = -1;
		Vector3 startPosition = startPos;
		Vector3 endPosition = HGameUI.commonColumn.GetGoldWorldPos();
		//中点
		Vector3 midPosition = new Vector3(endPosition.x, startPosition.y);

		timeId = setIntervalFixed(() =>
		{
			if (++index >= 6)
			{
				this.clearInterval(timeId);
				return;
			}
			var sca = _model.coin.transform.localScale;

			goldFlyToTop(sca, startPosition, endPosition, midPosition);
		}, 50);
	}

	/// <summary>
	/// Each coin is a clone of the template, kept inactive while it is reparented to the outer UI
	/// and placed.
	/// </summary>
	private void goldFlyToTop(Vector3 sca, Vector3 startPosition, Vector3 endPosition, Vector3 midPosition)
	{
		var go = UnityEngine.Object.Instantiate(_model.coin.gameObject);
		go.SetActive(false);
		go.transform.SetParent(((UIBase)HGameUI.gameOuter).getSModel().transform, false);
		go.transform.position = startPosition;
		go.transform.localScale = sca;
		go.SetActive(true);
		// Jitters the control point by up to 0.5 on x and y, so the five coins take slightly
		// different curves.
		Vector3 rMidPosition = midPosition + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), 0);
		// The quadratic curve points are followed with a CatmullRom path at resolution 10 and an
		// InQuad ease; on arrival, sound 228 plays, the device vibrates and the clone is
		// destroyed.
		Vector3[] path = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(startPosition, endPosition, rMidPosition);
		go.transform.DOPath(
				path,
				CardResource.SUCCESS_GOLD_FLY_TIME,
				PathType.CatmullRom,
				PathMode.Full3D,
				10
			)
			.SetEase(Ease.InQuad)
			.onComplete = () =>
			{
				//到达位置
				PlaySoundByID(228); 
				VibrationControl.play(VibrationType.COIN);
				UnityEngine.Object.Destroy(go.gameObject);
			};
	}

	/// <summary>
	/// Switches the matching bound cell to claimed. The gift animation always plays, whether or not
	/// a cell matched.
	/// </summary>
	void RushMyReward(object sendId)
	{
		long reciveId = (long)sendId;
		for (int i = 0; i < messagList.Count; i++)
		{
			CommunityMessageBaseData data = messagList[i].GetMessage();
			if (data.instanceID == reciveId)
			{
				ScrollItem element = (ScrollItem)scroll.GetCellByIndex(i);
				if (element != null)
				{
					element.ChangeRewardGetStage(true);
				}
				break;
			}
		}
		_model.spine.skeleton.AnimationState.ClearTracks();
        _model.spine.skeleton.AnimationState.SetAnimation(0, "animation", false);
		_model.giftSpine.setActive(true);
		// After 1600 ms the gift animation is hidden and the popup shows the items of
		// config.receiveGiftReward.
		setTimeOut(() =>
		{
			_model.giftSpine.setActive(false);
			RewardConfig rewardConfig = RewardConfig.get(config.receiveGiftReward);
			HGameUI.awesomeItem.Open2(true, new object[]{ rewardConfig.getShowItems()});
		}, 1600);
	}
	#endregion
	/// <summary>
	/// Called after the player's own message is sent; it rebuilds the board and scrolls as for a
	/// message.
	/// </summary>
	public void OnMessageBack()
	{
		RushMainUI(true,true);
	}
	/// <summary>
	/// Does nothing unless the scroll view exists and is active. The list is rebuilt first and the
	/// reward strip resized before the scroll view is refreshed with the new count.
	/// </summary>
	public void RushMainUI(bool isMoveEnd,bool isMessage = false,bool isEnter = false)
	{
		if (scroll != null && scroll.isActiveAndEnabled)
		{
			InitChatList();
			RushReward();
			RushScroll(isMoveEnd, isMessage,isEnter);
			RushReqTicketBtn();
			RushReqItemBtn();
			Singleton<CommunityControl>.Instance.SetMessageClose();
		}
	}

	/// <summary>
	/// Walks the array from its end and inserts each kept entry at index 0, so the final order
	/// matches the array order. Entries that are null, full help requests (own ones included) or
	/// expired rewards are skipped.
	/// </summary>
	void InitChatList()
	{
		messagList.Clear();
		CommunityData communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
		if (communityData == null || communityData.messageList == null) return;
		int normalChatNum = 0;
		CommunityMessageBaseData[] datas = communityData.messageList.getValues();
		for (int i = datas.Length - 1; i >= 0 ; i--)
		{
			var d = datas[i];
			if (d != null&&!IsReqItemCountMax(d) && !Singleton<CommunityControl>.Instance.IsRewardTimeEnd(d))
			{
				//1.如果是求助or发送礼物类型
				if (Singleton<CommunityControl>.Instance.IsHelpType(d.type) || Singleton<CommunityControl>.Instance.IsRewardType(d.type))
				{
					messagList.Insert(0, new MessageItem(d));
				}
				//2.正常聊天
				else
				{
					// Help and reward entries are always kept, while chat entries are capped: with
					// chatMaxCount 30 and 50 chats, only the last 30 in array order survive.
					if (normalChatNum < config.chatMaxCount)
					{
						messagList.Insert(0, new MessageItem(d));
					}
					normalChatNum++;
				}
			}
		}
	}
	/// <summary>
	/// Needs more than two entries before scrolling at all.
	/// </summary>
	void RushScroll(bool isMoveEnd,bool isMessage,bool isEnter)
	{
		scroll.RefreshData(messagList.Count, false);
		if (isMoveEnd && messagList.Count > 2)
		{
			if (isEnter | isMessage)
			{
				long tempId;
				// While jumping on entry or after sending, the list is moved to the Disable layer,
				// and it returns to the UI layer 100 ms later.
				GGameUtils.SetLayer(scroll.gameObject, LayerMask.NameToLayer("Disable"));

				// A positive id makes the target the message with that instance id; otherwise the
				// target is the last entry.
				Singleton<CommunityControl>.Instance.GetCommunityRewardTime(out tempId);
				int targetIndex = messagList.Count - 1;
				if (tempId > 0)
				{
					targetIndex = messagList.FindIndex(item => item.GetMessage().instanceID == tempId);
				}
				scroll.SrollToCell(targetIndex, 50000);
				setTimeOut(() =>
				{
					GGameUtils.SetLayer(scroll.gameObject, LayerMask.NameToLayer("UI"));
				}, 100);
				// Shows the expiry tip once, only after a send, when no reward id came back and
				// the player was flagged as holding an unclaimed gift; the flag is cleared at the
				// same time.
				if (isMessage && tempId < 0 && hme.community.getHPartData().haveUnclaimedGift)//礼物是否过期
				{
					hme.community.getHPartData().haveUnclaimedGift = false;
					HGameUI.getTips().showText(GTextEnum.CommunityRewardExpired, default, 1200);
				}
			}
			else
			{
				scroll.SrollToCell(messagList.Count - 1, 2000);
			}
		}
	}

	/// <summary>
	/// Returns null for an index past the end, which ChangeCell treats as an empty row.
	/// </summary>
	MessageItem GetMessageListData(int index)
	{
		if (index >= messagList.Count)
		{
			return null;
		}
		return messagList[index];
	}
	/// <summary>
	/// False for every non-help type; help types are cast to item data to read helpTimes.
	/// </summary>
	public bool IsReqItemCountMax(CommunityMessageBaseData data)
	{
		return (data.type == 4 || data.type == 3) && ((CommunityMessagePlayerItemData)data).helpTimes >= config.chatReqMaxCount;
	}
	/// <summary>
	/// Maps a notice type to its text: parm1 and parm2 fill the placeholders, and type 5 also looks
	/// up the item name for parm3. A missing item or an unknown type gives an empty string.
	/// </summary>
	string GetSysText(int type, string parm1, string parm2, int parm3)
	{
		switch (type)
		{
			case 1:
				return string.Format(GTextEnum.Community_joinin, parm1);
			case 2:
				return string.Format(GTextEnum.Community_quit, parm1);
			case 7:
				return string.Format(GTextEnum.Community_changeleader, parm1,parm2);
			case 5:
				ItemConfig itemConfig = ItemConfig.get(parm3);
				if (itemConfig != null)
				{
					return string.Format(GTextEnum.Community_getitem, parm1, parm2, itemConfig.name);
				}
				return "";
			case 10:
				return string.Format(GTextEnum.Community_giveReward, parm1);
			case 11:
				return string.Format(GTextEnum.Community_getReward,parm1,parm2);
			default:
				return "";
		}
	}
	#region 礼物
	/// <summary>
	/// AUTO_BUY_CHANGE events refresh the reward strip only for config.functionId.
	/// </summary>
	void OnRefreshOperationActivity(object obj)
	{
		int id = (int)obj;
		if (config != null && id == config.functionId)
		{
			RushReward();
		}
	}

	/// <summary>
	/// The reward strip shows only when the purchase check and the activity check both pass.
	/// </summary>
	void RushReward()
	{
		bool openReward = hme.operationsActivity1.CheckSingleCanBuy(config.functionId) && 
                          hme.hactivity.checkCanJoinActivityForG(486, false);
		_model.rewardRoot.setActive(openReward);
		if (openReward)
		{
			// Sizes are always computed from allSize, so repeated calls do not add up. Example:
			// allSize height 1000 and strip 120 give a scroll view 880 high at y -60.
			float offset = _model.rewardRoot.transform.rect.height;
			Vector2 size = _model.allSize.transform.sizeDelta;
			size.y -= offset;
			_model.scrollview.transform.sizeDelta = size;

			Vector3 pos = Vector3.down * offset * 0.5f;
			_model.scrollview.transform.localPosition = pos;
		}
		else
		{
			_model.scrollview.transform.localPosition = Vector3.zero;
			_model.scrollview.transform.sizeDelta = _model.allSize.transform.sizeDelta;
		}
	}
	#endregion
	#region 请求刷新

	/// <summary>
	/// Shows the countdown and greys the button while the remaining time is positive, and ticks
	/// once per second until the time runs out.
	/// </summary>
	void RushReqTicketBtn()
	{
		this.clearInterval(ticketTimeId);
		long time = GetTicketCdTime();
		_model.ticksTime.setActive(time > 0);
		ticketLayout.AlignLayout();
		if (time > 0)
		{
			RushTicketTime(0);
			ticketTimeId = setInterval(RushTicketTime, 1000);
		}
		SetBtnNotClick(_model.btn_reqTicks, time > 0);
	}
	void RushTicketTime(int time)
	{
		long cdTime = GetTicketCdTime();
		if(_model.ticksTimeText.text != null)
			_model.ticksTimeText.setString(TimeUtil.GetCoolTimeStr(cdTime / 1000));
		if (cdTime <= 0)
		{
			RushReqTicketBtn();
		}
	}
	/// <summary>
	/// The result is in milliseconds. Example: sendTicketTime 1,000,000 ms and reqTicketCD 600 s
	/// give an end at 1,600,000; at 1300 s now, 300,000 ms remain and the label formats 300 s.
	/// </summary>
	long GetTicketCdTime()
	{
		long lastReqTime = hme.community.getHPartData().sendTicketTime;
		long ticketCD = config.reqTicketCD * 1000;
		return lastReqTime + ticketCD - TimeUtil.GetUtcTsl() * 1000;
	}
	/// <summary>
	/// The timer is cleared first, so an early return before init still leaves no tick running.
	/// </summary>
	void RushReqItemBtn()
	{
		ClearReqItemBtnTime();
		if (!inited)
		{
			return;
		}
		long time = GetItemCdTime();
		_model.itemTime.setActive(time > 0);
		itemLayout.AlignLayout();
		if (time > 0)
		{
			RushItemTime(0);
			itemTimeId = setInterval(RushItemTime, 1000);
		}
		SetBtnNotClick(_model.btn_reqItem, time > 0);
	}
	void ClearReqItemBtnTime()
	{
		if (itemTimeId >= 0)
		{
			this.clearInterval(itemTimeId);
			itemTimeId = -1;
		}
	}
	/// <summary>
	/// Re-evaluates the button once the remaining time is below zero; the label is formatted from
	/// whole seconds.
	/// </summary>
	void RushItemTime(int time)
	{
		if (!inited)
		{
			return;
		}
		long cdTime = GetItemCdTime();
		if(_model.itemTimeText != null && _model.itemTimeText.text != null) {
		_model.itemTimeText.setString(TimeUtil.GetCoolTimeStr(cdTime / 1000));
		}
		if (cdTime < 0)
		{
			RushReqItemBtn();
		}
	}
	/// <summary>
	/// Same formula as the ticket cooldown, using sendItemTime and reqItemCD.
	/// </summary>
	long GetItemCdTime()
	{
		long lastReqTime = hme.community.getHPartData().sendItemTime;
		long ticketCD = config.reqItemCD * 1000;
		return lastReqTime + ticketCD - TimeUtil.GetUtcTsl() * 1000;
	}
	/// <summary>
	/// Greys the button and disables it together.
	/// </summary>
	void SetBtnNotClick(UIButton btn,bool isGray)
	{
		GGameUtils.setGrayButton(btn, isGray, !isGray);
	}
	#endregion
	#region 点击事件
	void OnClickReqTicket()
	{
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}
		//help_ticket
		int haveCount = HGameC.player.hbag.getAllStuffNum(101);
		// The request is blocked only when the player holds more than the cap; holding exactly the
		// cap still allows a type 3 request.
		int max = config.haveTicketMaxCount;
		if (haveCount > max)
		{
			HGameUI.getTips().showText(string.Format(GTextEnum.Community_haveticket, max), default, 1200);
			return;
		}
		VibrationControl.play(VibrationType.POP);
		((GameRequest)SendCommunityMsgRequest.create(3)).send();
		var communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
		if (communityData != null)
		{
			EventTracker.Instance().Add("item_type", 1)
				.Add("community_id", communityData.communityID)
				.Add("community_level", communityData.level)
				.Add("community_active_value", communityData.todayActivation)
				.LogEvent("communtiy_help_apply");
			EventTracker.Instance().Add("item_type", 1)
				.Add("community_id", communityData.communityID.ToString())
				.Add("community_level", communityData.level)
				.Add("community_active_value", communityData.todayActivation)
				.LogEventThinkData("communtiy_help_apply");
		}
	}
	void OnClickReqItem()
	{
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}
		//help_item
		int haveCount = 0;
		// Counts every configured item id together against haveItemMaxCount before sending a type
		// 4 request.
		for (int i = 0; i < config.itemId.Length; i++)
		{
			haveCount += hme.hbag.getBagNumByItemId(config.itemId[i]);
		}
		int max = config.haveItemMaxCount;
		if (haveCount > max)
		{
			HGameUI.getTips().showText(string.Format(GTextEnum.Community_haveitem, max), default, 1200);
			return;
		}
		VibrationControl.play(VibrationType.POP);
		((GameRequest)SendCommunityMsgRequest.create(4)).send();
		var communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
		if (communityData != null)
		{
			EventTracker.Instance().Add("item_type", 2)
				.Add("community_id", communityData.communityID)
				.Add("community_level", communityData.level)
				.Add("community_active_value", communityData.todayActivation)
				.LogEvent("communtiy_help_apply");
			EventTracker.Instance().Add("item_type", 2)
				.Add("community_id", communityData.communityID.ToString())
				.Add("community_level", communityData.level)
				.Add("community_active_value", communityData.todayActivation)
				.LogEventThinkData("communtiy_help_apply");
		}
	}

	/// <summary>
	/// Opens the gift window only while online.
	/// </summary>
	void OnClickReward()
	{
		if (!this.hme.hsystem.checkOnline(true)) return;
		HGameUI.communityGift.Open(false);
	}

	void OnClickShowMessage()
	{
		VibrationControl.play(VibrationType.POP);
		ShowMessage();
	}
	/// <summary>
	/// The throttle is checked here, not in OnEndEdit. While it is running, a tip quotes chatWait
	/// in seconds; otherwise the input is cleared and focused so that ending the edit sends.
	/// </summary>
	void OnClickSendMessage()
	{
		if (config == null)
		{
			return;
		}
		if (!_passData.isOver())
		{
			HGameUI.getTips().showText(string.Format(GTextEnum.Community_wait, config.chatWait), default,1200);
			return;
		}
		_model.InputField.inputField.text = string.Empty;
		_model.InputField.inputField.ActivateInputField();
	}
	/// <summary>
	/// Empty text is ignored and longer text is cut to chatMaxLength characters.
	/// </summary>
	void OnEndEdit(string text)
	{
		if (config == null || text.Length == 0)
		{
			return;
		}
		if (text.Length > config.chatMaxLength)
		{
			text = text.Substring(0, config.chatMaxLength);
		}

		// \p{Cs} matches UTF-16 surrogate code units, so each one becomes its own '*', and a
		// character outside the BMP turns into "**".
		if (new Regex(@"\p{Cs}").Match(text).Success)
		{
			HGameUI.getTips().showText(GTextEnum.Func_text_filters, default,1200);
		}
		string resultString =  Regex.Replace(text, @"\p{Cs}", "*");

		// The filter tips are only warnings; the cleaned text is still sent.
		if (BaseGameUtils.hasSensitiveWord(resultString))
		{
			HGameUI.getTips().showText(GTextEnum.Func_text_filters, default,1200);
		}
		string resultWord = BaseGameUtils.replaceSensitiveWord(resultString);
		_model.InputField.inputField.text = resultWord;
		((GameRequest)SendCommunityPlayerMsgRequest.create(8, resultWord)).send();
		// Sends as type 8 and restarts the throttle window.
		_passData.reStart();
	}
	#endregion
	#region 留言板操作

	void ShowMessage()
	{
		// Resetting currType lets setTabAndOn(0) reload the first tab every time the picker opens.
		currType = -1;
		_model.prefabText.setActive(true);
		_uiTabLogicTool.setTabAndOn(0);
	}

	void CloseMessage()
	{
		_model.prefabText.setActive(false);
	}

	/// <summary>
	/// The tab tool on prefabTextRight calls onTabClick, the list fills rows through OnDataAction,
	/// and the close button hides the picker.
	/// </summary>
	void InitLanguage()
	{
		_uiTabLogicTool.init(_model.prefabTextRight, onTabClick, null, true, -1);
		_model.prefabTextScroll.setDataActionWithIndex(OnDataAction);
		_model.prefabTextClose.click = () => { CloseMessage(); };
	}
	void onTabClick(int index)
	{
		if (currType == index) return;
		currType = index;
		// Tab index plus one selects the message group, so tab 0 loads group 1.
		sysMessageList = GCommunityMessageConfig.GetMessageList(currType + 1);
		_model.prefabTextScroll.setDataList(sysMessageList);
	}
	/// <summary>
	/// Each row captures its own config entry, so a click sends that preset's id.
	/// </summary>
	void OnDataAction(UIElement_communityChatItem element, int index)
	{
		GCommunityMessageConfig info = sysMessageList[index];
		element.Text_name.setString(info.messagetext);
		element.root.click = () => { OnClickMessage(info.id); };
	}
	/// <summary>
	/// Sends the preset as type 6, logs it twice like the other events, and closes the picker.
	/// </summary>
	void OnClickMessage(int configId)
	{
		if (!hme.hsystem.checkOnline(true)) return;
		((GameRequest)SendCommunityPlayerSysMsgRequest.create(6, configId)).send();
		var communityData = Singleton<CommunityControl>.Instance.GetCommunityData();
		if (communityData != null)
		{
			EventTracker.Instance()
				.Add("community_id", communityData.communityID)
				.Add("community_level", communityData.level)
				.Add("community_active_value", communityData.todayActivation)
				.Add("message_id", configId)
				.LogEvent("communtiy_message_send");
			EventTracker.Instance()
				.Add("community_id", communityData.communityID.ToString())
				.Add("community_level", communityData.level)
				.Add("community_active_value", communityData.todayActivation)
				.Add("message_id", configId)
				.LogEventThinkData("communtiy_message_send");
		}
		CloseMessage();
	}
	#endregion
	/// <summary>
	/// 判断留言是否是自己发的
	/// </summary>
	/// <param name="messageItem"></param>
	/// <returns></returns>
	bool IsMessageMySelf(CommunityMessageBaseData messageItem)
	{
		// The cast is explicit, so callers must pass player messages; the null test covers only a
		// null argument.
		CommunityMessagePLayerData data = (CommunityMessagePLayerData)messageItem;
		return data != null&&hme.hrole.playerID == data.roleSocial.showData.playerID;
	}

	protected override void dispose()
	{
		base.dispose();
	}
	/// <summary>
	/// Stops the item cooldown tick when the panel is left.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
		ClearReqItemBtnTime();
	}
}

/*
 * Drives one stage card of the fish collection. The constructor gathers every fish config whose
 * group equals the stage id, sorted by rare ascending. It also keeps the model's fishPicItem as
 * slot 0. RushUI re-reads part data 997 on each call, sets the title, the claimed marker and a
 * reward animation for the card's state, clones slot 0 until there is one slot per fish, and shows
 * icons only for unlocked fish. Clicking the reward either sends a claim request and logs it, or
 * shows a tip listing the reward's items.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using src.game.view.tool;
using UnityEngine;

partial class HFishPicUI
{
	public class FishGroup
	{
		public UIElement_fishPicGroup _model;
		public int groupId;//阶段id
		private GFishingCollectConfig config;
		private List<GFishingFishConfig> fishList;//鱼id列表
		private List<UIElement_fishPicItem> itemList;

		public FishGroup(UIElement_fishPicGroup _model,int stage)
		{
			// The capacity of 4 is only a starting size; both lists grow as needed.
			fishList = new List<GFishingFishConfig>(4);
			itemList = new List<UIElement_fishPicItem>(4);
			
			// Slot 0 is the template that RushUI clones; it is never removed.
			itemList.Add(_model.fishPicItem);
			groupId = stage;
			this._model = _model;
			config = GFishingCollectConfig.getG(997, groupId);

			//根据阶段传入的值在fishing_fish表里找到相同group的数据ID
			foreach (var VARIABLE in GFishingFishConfig.getGDic())
			{
				if (VARIABLE.group == groupId)
				{
					fishList.Add(VARIABLE);
				}
			}
			
			// List.Sort is not stable, so fish with equal rare values have no fixed order.
			fishList.Sort((a, b) => a.rare.CompareTo(b.rare));
			_model.reward.click = OnClickReward;
		}

		public void RushUI()
		{
			FishingData partdata = HGameC.player.fishing.getHPartData().funcMap[997];//fishing_main表的id 也就是活动id
			_model.title.setString(config.title);//阶段标题
			_model.@get.setActive(partdata.collectionRewards.contains(groupId));
			
			// Negative when there are fewer fish than slots; the clone loop then adds nothing and
			// the surplus slots are hidden below. Example: 6 fish and 1 slot gives 5 clones on the
			// first call and 0 afterwards.
			int count = fishList.Count - itemList.Count;
			// Animation priority: claimed plays "_open1" once, otherwise claimable loops "_idle1",
			// otherwise "_idle" plays once.
			if (partdata.collectionRewards.contains(groupId))
			{
				_model.rewardFly.PlayAnim(config.spine + "_open1", false);
			}
			else if (HGameC.player.fishing.IsGetPicReward(groupId))
			{
				_model.rewardFly.PlayAnim(config.spine + "_idle1", true);
			}
			else
			{
				_model.rewardFly.PlayAnim(config.spine + "_idle", false);
			}
			
			for (int i = 0; i < count; i++)
			{
				// Each clone gets the template's parent, so it is laid out beside slot 0.
				GameObject go = GameObject.Instantiate(itemList[0].gameObject, itemList[0].transform.parent);
				UIElement_fishPicItem item = new UIElement_fishPicItem();
				item.init(go);
				itemList.Add(item);
			}

			for (int i = 0; i < itemList.Count; i++)
			{
				UIElement_fishPicItem item = itemList[i];
				
				if (i < fishList.Count)
				{
					item.gameObject.SetActive(true);
					if (HGameC.player.fishing.IsUnLockFish(fishList[i].id))
					{
						item.icon.setActive(true);
						item.icon.load(fishList[i].icon);
					}
					else
					{
						item.icon.setActive(false);
					}
				}
				else
				{
					item.gameObject.SetActive(false);
				}
			}
		}
		
		//领取物的响应
		private void OnClickReward()
		{
			// Claimable: the request is sent and the reward id is looked up right after, for the
			// log event.
			if (HGameC.player.fishing.IsGetPicReward(groupId))
			{
				FishingGotCollectRewardRequest.create(997, groupId).send();
				
				int rewardId = HGameC.player.fishing.GetCollectRewardId(groupId);
				((GamePlus.Analysis.EventLog)GamePlus.Analysis.EventTracker.Instance()).Add("box_stage_id", groupId).Add("reward_id", rewardId).Add("reward_array", src.hotfix.logUtils.ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("get_box_reward");
			}
			else
			{
				// Not claimable: the reward's show items appear as a tip anchored on the reward
				// button.
				int rewardId = HGameC.player.fishing.GetCollectRewardId(groupId);
				HGameUI.itemTips.showTips(HGameUI.fishPic, RewardConfig.get(rewardId).getShowItems(),_model.reward.gameObject,false,true);
			}
		}
	}
}

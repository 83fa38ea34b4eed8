/*
 * Sorts hard-coded item ids into prop groups by kind (ItemType) and duration (TimeType), then
 * answers questions about the current player: how many of a prop are held, the total per duration,
 * and which kind and duration an item id belongs to. Forever and Limit groups are counted from the
 * bag, while Limitless groups report 0 or 1 from item buffs. The registry is built once in the
 * constructor and only read afterwards, and its insertion order decides reverse lookups. Static
 * helpers turn reward data into lists of item_id/item_num dictionaries for event payloads.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using System.Linq;

namespace src.hotfix.logUtils {
	/// <summary>
	/// Holds the group registry as instance state; the static reward helpers at the end do not
	/// touch it.
	/// </summary>
	public class ItemLogUtils : Singleton<ItemLogUtils> {
		/// <summary>
		/// Keys of the think-data event fields; each key is its own name, as in EventConst.
		/// </summary>
		public const string chest_consume = "chest_consume";
		/// <summary>
		/// Each value equals the matching constant in ThinkDataActivityEventName, so either name
		/// yields the same field key.
		/// </summary>
		public const string consume_energy = "consume_energy";
		public const string dig_chain = "dig_chain";
		public const string dig_lattice_num = "dig_lattice_num";
		public const string dig_round = "dig_round";
		public const string dig_round_times = "dig_round_times";
		public const string dig_stone = "dig_stone";
		public const string is_props_use = "is_props_use";
		public const string pay_num = "pay_num";
		public const string props_remain = "props_remain";
		public const string props_type = "props_type";
		public const string remain_energy = "remain_energy";
		public const string reward_array = "reward_array";
		public const string stage_num = "stage_num";
		public const string total_time = "total_time";

		/// <summary>
		/// None is what GetItemTypeByItemId returns for an unknown id; no registered group uses it.
		/// </summary>
		public enum ItemType {
			None,
			RedBlackWild,
			BlackHole,
			Slot,
			Wild,
			AddFive,
			Undo,
			Ticket,
		}

		/// <summary>
		/// None marks an unknown id. No group in the registry is built with it.
		/// </summary>
		public enum TimeType {
			None,
			Forever,
			Limit,
			Limitless,
		}

		/// <summary>
		/// ItemIdSet holds the ids that GetItemNum counts or checks for buffs. LimitlessItemIdSet
		/// is read only by GetItemTypeByItemId, and only for Limitless groups.
		/// </summary>
		public class ItemGroup {
			public ItemType Type = ItemType.None;
			public TimeType Time = TimeType.None;
			public readonly IntSet ItemIdSet = new IntSet();
			public readonly IntSet LimitlessItemIdSet = new IntSet();
		}

		/// <summary>
		/// HGameC.player is read again on each access, so counts come from whichever player object
		/// is current at call time.
		/// </summary>
		private HPlayer hme => HGameC.player;
		/// <summary>
		/// Kept in constructor order; FirstOrDefault lookups and GetItemTypeByItemId both return
		/// the first matching group.
		/// </summary>
		private readonly SList<ItemGroup> _itemGroupList = new SList<ItemGroup>();

		/// <summary>
		/// Registers 17 groups: seven Forever, seven Limit and three Limitless. Every ItemType
		/// except None has one Forever and one Limit group; only RedBlackWild, BlackHole and Slot
		/// also have a Limitless one.
		/// </summary>
		public ItemLogUtils() {
			var item01 = new ItemGroup() {Type = ItemType.RedBlackWild, Time = TimeType.Forever};
			item01.ItemIdSet.addAll(110033);
			_itemGroupList.add(item01);

			var item02 = new ItemGroup() {Type = ItemType.BlackHole, Time = TimeType.Forever};
			item02.ItemIdSet.addAll(110018);
			_itemGroupList.add(item02);

			var item03 = new ItemGroup() {Type = ItemType.Slot, Time = TimeType.Forever};
			item03.ItemIdSet.addAll(110031);
			_itemGroupList.add(item03);

			var item04 = new ItemGroup() {Type = ItemType.Wild, Time = TimeType.Forever};
			item04.ItemIdSet.addAll(110017);
			_itemGroupList.add(item04);

			var item05 = new ItemGroup() {Type = ItemType.AddFive, Time = TimeType.Forever};
			// A group may list several ids, and GetItemNum sums the bag count of each: holding 2
			// of 140001 and 3 of 110023 gives 5.
			item05.ItemIdSet.addAll(140001, 110023);
			_itemGroupList.add(item05);

			var item06 = new ItemGroup() {Type = ItemType.Undo, Time = TimeType.Forever};
			item06.ItemIdSet.addAll(140002, 110024);
			_itemGroupList.add(item06);

			var item07 = new ItemGroup() {Type = ItemType.Ticket, Time = TimeType.Forever};
			item07.ItemIdSet.addAll(200002);
			_itemGroupList.add(item07);

			var item08 = new ItemGroup() {Type = ItemType.RedBlackWild, Time = TimeType.Limit};
			item08.ItemIdSet.addAll(160006, 160020);
			_itemGroupList.add(item08);

			var item09 = new ItemGroup() {Type = ItemType.BlackHole, Time = TimeType.Limit};
			item09.ItemIdSet.addAll(160004, 160017);
			_itemGroupList.add(item09);

			var item10 = new ItemGroup() {Type = ItemType.Slot, Time = TimeType.Limit};
			item10.ItemIdSet.addAll(160005, 160019);
			_itemGroupList.add(item10);

			var item11 = new ItemGroup() {Type = ItemType.Wild, Time = TimeType.Limit};
			item11.ItemIdSet.addAll(160007, 160015, 160016, 160023);
			_itemGroupList.add(item11);

			var item12 = new ItemGroup() {Type = ItemType.AddFive, Time = TimeType.Limit};
			item12.ItemIdSet.addAll(160003, 160013, 160014, 160022);
			_itemGroupList.add(item12);

			var item13 = new ItemGroup() {Type = ItemType.Undo, Time = TimeType.Limit};
			item13.ItemIdSet.addAll(160002, 160011, 160012);
			_itemGroupList.add(item13);

			var item14 = new ItemGroup() {Type = ItemType.Ticket, Time = TimeType.Limit};
			item14.ItemIdSet.addAll(160001, 160008, 160009, 160010, 160018, 160021);
			_itemGroupList.add(item14);

			// Limitless groups reuse the Forever ids in ItemIdSet for the buff check, while their
			// LimitlessItemIdSet ids serve reverse lookup. So 110033 resolves to
			// RedBlackWild/Forever, because that group comes first and Limitless groups never
			// match on ItemIdSet.
			var item15 = new ItemGroup() {Type = ItemType.RedBlackWild, Time = TimeType.Limitless};
			item15.ItemIdSet.addAll(110033);
			item15.LimitlessItemIdSet.addAll(190001, 190008, 190015, 190022, 190029, 190036, 190043, 190050, 190057, 190064, 190071);
			_itemGroupList.add(item15);

			var item16 = new ItemGroup() {Type = ItemType.BlackHole, Time = TimeType.Limitless};
			item16.ItemIdSet.addAll(110018);
			item16.LimitlessItemIdSet.addAll(190006, 190013, 190020, 190027, 190034, 190041, 190048, 190055, 190062, 190069, 190072);
			_itemGroupList.add(item16);

			var item17 = new ItemGroup() {Type = ItemType.Slot, Time = TimeType.Limitless};
			item17.ItemIdSet.addAll(110031);
			item17.LimitlessItemIdSet.addAll(190003, 190010, 190017, 190024, 190031, 190038, 190045, 190052, 190059, 190066);
			_itemGroupList.add(item17);
		}

		/// <summary>
		/// Passing item skips the lookup by type and time, which GetTotalNumByTime relies on. The
		/// time argument, not item.Time, picks the counting rule.
		/// </summary>
		public int GetItemNum(ItemType type, TimeType time, ItemGroup item = null) {
			if (item == null) {
				item = _itemGroupList.FirstOrDefault(i => i.Type == type && i.Time == time);
			}
			// No group has TimeType.None, so a None time with no item passed ends here with an
			// error log and 0.
			if (item == null) {
				Ctrl.localLogError($"打点获取道具数量错误, type:{type} time:{time}");
				return 0;
			}
			switch (time) {
				case TimeType.Forever:
				case TimeType.Limit:
					return item.ItemIdSet.Sum(itemId => hme.hbag.getItemNum(itemId));
				case TimeType.Limitless:
					// Returns 1 if the player has a buff for any id in ItemIdSet, otherwise 0.
					// This reports presence, not a quantity.
					return !item.ItemIdSet.Any(itemId => hme.hrole.hasItemBuff(itemId)) ? 0 : 1;
			}
			// Reached when time is None but a group was passed in explicitly.
			return 0;
		}

		public int GetTotalNumByTime(TimeType time) {
			// Sums GetItemNum over every group with this duration, handing over each group to
			// avoid a second lookup. For Limitless the sum counts active buff kinds, from 0 to 3.
			return _itemGroupList.Where(item => item.Time == time).Sum(item => GetItemNum(item.Type, item.Time, item));
		}

		public IntSet GetItemIdSet(ItemType type, TimeType time) {
			var item = _itemGroupList.FirstOrDefault(i => i.Type == type && i.Time == time);
			// A miss returns a new empty set instead of null, so callers can iterate or test
			// membership directly.
			return item != null ? item.ItemIdSet : new IntSet();
		}

		/// <summary>
		/// 根据道具id反查道具类型和时效
		/// </summary>
		public ItemType GetItemTypeByItemId(int itemId, out TimeType time) {
			time = TimeType.None;
			foreach (var item in _itemGroupList) {
				// Forever and Limit groups match only on ItemIdSet. On a miss the loop moves to
				// the next group, so the Limitless test below never runs for them.
				if (item.Time == TimeType.Forever || item.Time == TimeType.Limit) {
					if (!item.ItemIdSet.contains(itemId)) continue;
					time = item.Time;
					return item.Type;
				}
				// Limitless groups match only on LimitlessItemIdSet; for example 190006 gives
				// BlackHole with time Limitless.
				if (item.Time == TimeType.Limitless && item.LimitlessItemIdSet.contains(itemId)) {
					time = item.Time;
					return item.Type;
				}
			}
			// An unregistered id returns None and leaves time at None, which GetItemNumBefore
			// treats as unknown.
			return ItemType.None;
		}

		/// <summary>
		/// 获得道具数量之前
		/// </summary>
		public int GetItemNumBefore(int itemId, int itemNum, out ItemType type, out TimeType time) {
			// Derives the amount held before itemNum was gained by subtracting it from the current
			// total of the whole group. Example: 160004 maps to BlackHole/Limit; holding 2 of
			// 160004 and 1 of 160017 with itemNum 1 gives 3 - 1 = 2.
			type = GetItemTypeByItemId(itemId, out time);
			// -1 marks an id that no group knows.
			if (time == TimeType.None) return -1;
			return GetItemNum(type, time) - itemNum;
		}

		/// <summary>
		/// Builds one dictionary per entry of the reward config's items, with keys item_id and
		/// item_num. A rewardId with no config gives an empty list.
		/// </summary>
		public static List<object> GetItemArrayByReward(int rewardId) {
			var itemArray = new List<object>();
			var rewardConfig = RewardConfig.get(rewardId);
			if (rewardConfig == null) {
				return itemArray;
			}
			// Output keeps the order of rewardConfig.items.
			foreach (var itemData in rewardConfig.items) {
				var item = new Dictionary<string, object> {
					{"item_id", itemData.key},
					{"item_num", itemData.value},
				};
				itemArray.Add(item);
			}
			return itemArray;
		}

		/// <summary>
		/// Same output shape built from ItemData, reading id and num. A null list gives an empty
		/// result.
		/// </summary>
		public static List<object> GetItemArrayByReward(SList<ItemData> rewards) {
			var itemArray = new List<object>();
			if (rewards == null) {
				return itemArray;
			}
			rewards.forEach(itemData => {
				var item = new Dictionary<string, object> {
					{"item_id", itemData.id},
					{"item_num", itemData.num},
				};
				itemArray.Add(item);
			});
			return itemArray;
		}

		/// <summary>
		/// Same output shape built from id/count pairs, in list order. A null list gives an empty
		/// result.
		/// </summary>
		public static List<object> GetItemArrayByReward(List<KeyValuePair<int, int>> rewards) {
			var itemArray = new List<object>();
			if (rewards == null) {
				return itemArray;
			}
			for (var i = 0; i < rewards.Count; i++) {
				var rewardPair = rewards[i];
				var item = new Dictionary<string, object> {
					{"item_id", rewardPair.Key},
					{"item_num", rewardPair.Value}
				};
				itemArray.Add(item);
			}
			return itemArray;
		}
	}
}

/*
 * Declares string constants, each valued exactly as its identifier, on top of those inherited from
 * GThinkDataEventName. A first group names building, LTE, reward-claim and town actions. Inside
 * the 属性 region, a second group holds the keys attached to them: IDs, level pairs, reward arrays
 * and per-building claim figures.
 */
using GM.Utils;
using System;

namespace src.hotfix.logUtils
{
    public class ThinkDataLteFbEventName : GThinkDataEventName
    {
        public const string building_click = "building_click";
        public const string building_level_up = "building_level_up";
        public const string building_reward = "building_reward";//建筑-关键事件-展示成就奖励弹窗
        public const string building_slots_draw = "building_slots_draw";
        public const string building_exchange = "building_exchange";//建筑-曲面屏兑换
        public const string building_coins_collect = "building_coins_collect";//建筑-金币存钱罐领取

        public const string lte_enter = "lte_enter";//Lte相关-进入LTE场景
        public const string lte_room_first_enter = "lte_room_first_enter";
        public const string lte_furniture_get = "lte_furniture_get";
        public const string lte_furniture_level_up = "lte_furniture_level_up";
        public const string lte_reward = "lte_reward";
        /// <summary>
        /// bank_reward_claim, fountain_reward_claim and marquee_reward_claim each pair with a key
        /// set inside the region that shares its bank_, fountain_ or marquee_ prefix.
        /// </summary>
        public const string bank_reward_claim = "bank_reward_claim";
        public const string fountain_reward_claim = "fountain_reward_claim";
        public const string marquee_reward_claim = "marquee_reward_claim";
        public const string town_enter = "town_enter";
        public const string town_building_finish = "town_building_finish";//Town相关-Town升级建筑-升级完成


        #region 属性
        public const string building_id = "building_id";
        /// <summary>
        /// building_level and building_level_after, like furniture_level and furniture_level_after,
        /// are pairs that differ only by the _after suffix. Keep each pair together when editing.
        /// </summary>
        public const string building_level = "building_level";
        public const string building_level_after = "building_level_after";

        /// <summary>
        /// item_id, item_num, num_change, remain_clover_num_before, room_id, reward_id and
        /// reward_array have identical values in ThinkDataMainLineEventName; reward_id and
        /// reward_array also appear in ThinkDataSubGameEventName. Referring to any of these classes
        /// yields the same string.
        /// </summary>
        public const string item_id = "item_id";
        public const string item_num = "item_num";

        public const string num_change = "num_change";

        public const string remain_clover_num_before = "remain_clover_num_before";

        public const string is_rare = "is_rare";//当前奖励是否为特殊奖励。0：不是，1：是
        public const string lucky_points = "lucky_points";//当前幸运值（概率不是整数则为小数）

        public const string reward_id = "reward_id";//奖励ID
        public const string reward_array = "reward_array";//奖励物品ID,Array

        public const string gold_num = "gold_num";

        public const string room_id = "room_id";

        public const string furniture_id = "furniture_id";
        public const string furniture_level = "furniture_level";
        public const string furniture_level_after = "furniture_level_after";

        public const string furniture_real_id = "furniture_real_id";

        public const string reward_prosperity_num = "reward_prosperity_num";

        public const string bank_reward_array = "bank_reward_array";//获取奖励，全量属性，奖励节点奖励ID,Array
        public const string bank_claim_coins = "bank_claim_coins";//点击领取时所领取的收集金币数量
        public const string bank_claim_coins_value = "bank_claim_coins_value";//点击领取时所领取的收集金币总价值 
        public const string bank_daily_claim_num = "bank_daily_claim_num";//累计7日已领取次数（已领取7次上限锁死）

        public const string fountain_reward_array = "fountain_reward_array";//获取奖励，全量属性，奖励节点奖励ID,Array
        public const string fountain_claim_coins = "fountain_claim_coins";//点击领取时所领取的收集金币数量
        public const string fountain_claim_coins_value = "fountain_claim_coins_value";//点击领取时所领取的收集金币总价值 
        public const string fountain_daily_claim_num = "fountain_daily_claim_num";//累计每日已领取次数（上限不限）
        
        
        /// <summary>
        /// Only the marquee set adds a building ID ahead of its four keys. The bank_ and fountain_
        /// sets have just reward_array, claim_coins, claim_coins_value and daily_claim_num.
        /// </summary>
        public const string marquee_building_id = "marquee_building_id";
        public const string marquee_reward_array = "marquee_reward_array";//获取奖励，全量属性，奖励节点奖励ID,Array
        public const string marquee_claim_coins = "marquee_claim_coins";//点击领取时所领取的收集金币数量
        public const string marquee_claim_coins_value = "marquee_claim_coins_value";//点击领取时所领取的收集金币总价值 
        public const string marquee_daily_claim_num = "marquee_daily_claim_num";//累计每日已领取次数（上限不限）
        
        public const string building_array = "building_array";
        #endregion


    }
}

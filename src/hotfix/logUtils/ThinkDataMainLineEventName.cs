/*
 * Holds string constants, each valued exactly as its identifier, extending GThinkDataEventName.
 * First come names for prosperity, turntable, build skin, build task and story dialogue. Then come
 * grouped keys for prosperity, clover, room and purchase details, and the file ends with the short
 * words free, gold, clover and ad plus streak_slot_buff.
 */
using GM.Utils;

namespace src.hotfix.logUtils
{
    public class ThinkDataMainLineEventName : GThinkDataEventName
    {
        /// <summary>
        /// Eight prosperity_ names start here; the prosperity_ keys further down are separate
        /// strings, even where the wording overlaps.
        /// </summary>
        public const string prosperity_unlock = "prosperity_unlock";
        public const string prosperity_click = "prosperity_click";
        public const string prosperity_level_up = "prosperity_level_up";//繁荣度升级
        public const string prosperity_reward = "prosperity_reward";//领取繁荣度奖励
        public const string prosperity_buy_special = "prosperity_buy_special";
        public const string prosperity_add_prosperity = "prosperity_add_prosperity";
        public const string prosperity_reduce_prosperity = "prosperity_reduce_prosperity";
        public const string prosperity_unlock_room = "prosperity_unlock_room";
        public const string clover_turntable_result = "clover_turntable_result";//转运转盘-转动结果
        public const string buy_build_skin = "buy_build_skin";
        public const string change_build_skin = "change_build_skin";
        public const string finish_build_task = "finish_build_task";

        public const string story_dialogue = "story_dialogue";//剧情-对话
        public const string story_dialogue_skip = "story_dialogue_skip";//剧情-对话-跳过


        //繁荣度
        public const string prosperity_sum = "prosperity_sum";//cl当前繁荣度总和
        /// <summary>
        /// prosperity_level has the same value as ThinkDataEventName.prosperity_level. The classes
        /// are separate scopes, so both exist without a clash, but changing one string does not
        /// change the other.
        /// </summary>
        public const string prosperity_level = "prosperity_level";
        public const string prosperity_task_id = "prosperity_task_id";
        public const string reward_id = "reward_id";
        public const string reward_array = "reward_array";
        public const string prosperity_level_after = "prosperity_level_after";
        public const string prosperity_special_reward_id = "prosperity_special_reward_id";
        public const string prosperity_special_price = "prosperity_special_price";
        public const string prosperity_scene = "prosperity_scene";
        /// <summary>
        /// prosperity_num_change is distinct from the plain num_change below, which equals
        /// num_change in ThinkDataLteFbEventName.
        /// </summary>
        public const string prosperity_num_change = "prosperity_num_change";
        public const string turn_scene = "turn_scene";
        //四叶草
        public const string num_change = "num_change";
        public const string remain_clover_num_before = "remain_clover_num_before";
       
        public const string item_id = "item_id";//货币ID，非货币系道具填-1
        public const string item_num = "item_num";

        //房间路线
        public const string room_id = "room_id";
        public const string room_group_id = "room_group_id";
        public const string room_item_id = "room_item_id";
        
        public const string is_first_buy = "is_first_buy";//是否首次购买
        public const string first_clover_change = "first_clover_change";//首次购买卡片建筑主题奖励的四叶草变化量

        public const string buy_type = "buy_type";//购买方式
        public const string value_change = "value_change";//购买前玩家身上的金币总价值

        public const string remain_gold_num_before = "remain_gold_num_before";//购买前卡片金币个数
        public const string remain_gold_value_before = "remain_gold_value_before";//购买前玩家身上的卡片金币总价值

        public const string is_buy = "is_buy";//是否支付
        
        public const string building_task_id = "building_task_id";//完成的建造任务ID

        public const string clover_change = "clover_change";

        /// <summary>
        /// Unlike the prefixed keys above, free, gold, clover and ad are single bare words. They
        /// are easy to confuse with longer keys such as clover_change or first_clover_change.
        /// </summary>
        public const string step_id = "step_id";
        public const string free = "free";
        public const string gold = "gold";
        public const string clover = "clover";
        public const string ad = "ad";
        public const string streak_slot_buff = "streak_slot_buff";

    }
}

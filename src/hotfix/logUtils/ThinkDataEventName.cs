/*
 * Holds string constants that extend those inherited from GThinkDataEventName, each valued exactly
 * as its identifier. They fall into prefix families: player, device and account fields, day
 * counters, current stock in remain_, remain_limit_ and remain_limitless_ forms, usage under
 * today_ and history_, charge figures, numbered layer_ keys and device identifiers. The class has
 * no methods or state; it only supplies names, so its correctness is purely a matter of spelling.
 */
using GM.Utils;

namespace src.hotfix.logUtils
{
    public class ThinkDataEventName : GThinkDataEventName
    { 
        /// <summary>
        /// As const fields, these values are copied into each call site at compile time. Code built
        /// against an old value keeps that value until it is recompiled, so a changed string takes
        /// full effect only once every user is rebuilt.
        /// </summary>
        public const string player_id = "player_id";
        public const string game_show_id = "game_show_id";
        public const string platform = "platform";
        public const string version = "version";
        public const string country = "country";
        public const string device_model = "device_model";
        public const string device_memory = "device_memory";
        public const string tester_type = "tester_type";
        public const string campaign_type = "campaign_type"; //闯关类型
        public const string is_vip = "is_vip";//是否会员
        public const string bp_vip_level = "bp_vip_level";//bp的vip等级
        /// <summary>
        /// The three is_bind_ keys differ only in their last word. A typo in a value still compiles
        /// and silently yields a different key, while a typo in an identifier is caught by the
        /// compiler.
        /// </summary>
        public const string is_bind_fb = "is_bind_fb";
        public const string is_bind_ap = "is_bind_ap";//是否绑定apple_id
        public const string is_bind_google = "is_bind_google";
        public const string is_att = "is_att";
        public const string is_test = "is_test";
        /// <summary>
        /// continue_days here and continue_win_num and continue_lose_num further down share a
        /// prefix but are separate strings, so grouping by prefix will not isolate the day
        /// counters.
        /// </summary>
        public const string continue_days = "continue_days";
        public const string register_days = "register_days";
        public const string active_days = "active_days";
        public const string player_layer = "player_layer";
        public const string level_id = "level_id";
        public const string story_id = "story_id";
        public const string story_days = "story_days";
        public const string main_room_id = "main_room_id";
        public const string main_room_num = "main_room_num";
        /// <summary>
        /// Same value as ThinkDataMainLineEventName.prosperity_level. Each class scopes its own
        /// constant, so both coexist, but editing one string leaves the other unchanged.
        /// </summary>
        public const string prosperity_level = "prosperity_level";
        public const string town_gold_base = "town_gold_base";
        public const string town_gold_value_base = "town_gold_value_base";
        public const string continue_win_num = "continue_win_num";
        public const string continue_lose_num = "continue_lose_num";
        /// <summary>
        /// The remain_ keys start three parallel sets: plain counts here, then remain_limit_ counts
        /// in the same item order, then remain_limitless_ keys. Gold and clover entries appear only
        /// in this first set.
        /// </summary>
        public const string remain_gold_num = "remain_gold_num";
        public const string remain_gold_value = "remain_gold_value";
        public const string remain_clover_num = "remain_clover_num";
        public const string remain_turnable_clover_num = "remain_turnable_clover_num";
        public const string remain_red_black_wild_num = "remain_red_black_wild_num";
        public const string remain_blackhole_num = "remain_blackhole_num";
        public const string remain_slot_num = "remain_slot_num";
        public const string remain_wild_num = "remain_wild_num";
        public const string remain_add_five_num = "remain_add_five_num";
        public const string remain_undo_num = "remain_undo_num";
        public const string remain_ticket_num = "remain_ticket_num";
        public const string remain_item_num = "remain_item_num";
        public const string remain_limit_red_black_wild_num = "remain_limit_red_black_wild_num";
        public const string remain_limit_blackhole_num = "remain_limit_blackhole_num";
        public const string remain_limit_slot_num = "remain_limit_slot_num";
        public const string remain_limit_wild_num = "remain_limit_wild_num";
        public const string remain_limit_add_five_num = "remain_limit_add_five_num";
        public const string remain_limit_undo_num = "remain_limit_undo_num";
        public const string remain_limit_ticket_num = "remain_limit_ticket_num";
        public const string remain_limit_item_num = "remain_limit_item_num";
        /// <summary>
        /// This set covers only red_black, blackhole, slot and item_num, and three of its four
        /// names lack the _num suffix. These keys therefore cannot be produced by swapping the
        /// prefix of the sets above.
        /// </summary>
        public const string remain_limitless_red_black = "remain_limitless_red_black";
        public const string remain_limitless_blackhole = "remain_limitless_blackhole";
        public const string remain_limitless_slot = "remain_limitless_slot";
        public const string remain_limitless_item_num = "remain_limitless_item_num";
        /// <summary>
        /// The three last_multiple_average_ keys differ only by the numeric suffix 5, 10 or 30.
        /// </summary>
        public const string last_multiple = "last_multiple";
        public const string last_multiple_average_5 = "last_multiple_average_5";
        public const string last_multiple_average_10 = "last_multiple_average_10";
        public const string last_multiple_average_30 = "last_multiple_average_30";
        /// <summary>
        /// The today_ and history_ sets list clover, red_black, blackhole, slot, add_five, wild,
        /// undo and ticket, then the limit_ forms, in the same order. This makes it easy to check
        /// that a new kind was added to both. The remain_ sets use a different order, with wild
        /// before add_five.
        /// </summary>
        public const string today_level_fail_num = "today_level_fail_num";
        public const string today_level_suc_num = "today_level_suc_num";
        public const string today_clover_use = "today_clover_use";
        public const string today_red_black_use = "today_red_black_use";
        public const string today_blackhole_use = "today_blackhole_use";
        public const string today_slot_use = "today_slot_use";
        public const string today_add_five_use = "today_add_five_use";
        public const string today_wild_use = "today_wild_use";
        public const string today_undo_use = "today_undo_use";
        public const string today_ticket_use = "today_ticket_use";
        public const string today_limit_red_black_use = "today_limit_red_black_use";
        public const string today_limit_blackhole_use = "today_limit_blackhole_use";
        public const string today_limit_slot_use = "today_limit_slot_use";
        public const string today_limit_add_five_use = "today_limit_add_five_use";
        public const string today_limit_wild_use = "today_limit_wild_use";
        public const string today_limit_undo_use = "today_limit_undo_use";
        public const string today_limit_ticket_use = "today_limit_ticket_use";
        public const string today_town_gold_collection_times = "today_town_gold_collection_times";
        /// <summary>
        /// More history_ keys follow at the end of the class: history_clover_get,
        /// history_online_time, history_achieve_num and history_memory_num.
        /// </summary>
        public const string history_enter_level = "history_enter_level";
        public const string history_clover_use = "history_clover_use";
        public const string history_red_black_use = "history_red_black_use";
        public const string history_blackhole_use = "history_blackhole_use";
        public const string history_slot_use = "history_slot_use";
        public const string history_add_five_use = "history_add_five_use";
        public const string history_wild_use = "history_wild_use";
        public const string history_undo_use = "history_undo_use";
        public const string history_ticket_use = "history_ticket_use";
        public const string history_limit_red_black_use = "history_limit_red_black_use";
        public const string history_limit_blackhole_use = "history_limit_blackhole_use";
        public const string history_limit_slot_use = "history_limit_slot_use";
        public const string history_limit_add_five_use = "history_limit_add_five_use";
        public const string history_limit_wild_use = "history_limit_wild_use";
        public const string history_limit_undo_use = "history_limit_undo_use";
        public const string history_limit_ticket_use = "history_limit_ticket_use";
        public const string history_turnable_free_num = "history_turnable_free_num";
        public const string history_turnable_buy_num = "history_turnable_buy_num";
        /// <summary>
        /// charge_amount and charge_times each have a _7 counterpart. last_charge_amount and
        /// today_charge_amount below are further separate keys.
        /// </summary>
        public const string charge_amount = "charge_amount";
        public const string charge_times = "charge_times";
        public const string charge_amount_7 = "charge_amount_7";
        public const string charge_times_7 = "charge_times_7";
        public const string register_time = "register_time";
        public const string login_time = "login_time";
        public const string last_login_time = "last_login_time";
        public const string last_charge_time = "last_charge_time";
        public const string last_charge_amount = "last_charge_amount";
        public const string today_charge_amount = "today_charge_amount";
        public const string today_charge_time = "today_charge_time";
        /// <summary>
        /// There are 25 layer_ keys, in bands 1 to 7, 101 to 104, 201 to 205, 401 to 405 and 501 to
        /// 506, with gaps in the first band. Each number is its own constant, and nothing here
        /// builds such names from an integer.
        /// </summary>
        public const string layer_1 = "layer_1";
        public const string layer_2 = "layer_2";
        public const string layer_4 = "layer_4";
        public const string layer_5 = "layer_5";
        public const string layer_7 = "layer_7";
        public const string layer_101 = "layer_101";
        public const string layer_102 = "layer_102";
        public const string layer_103 = "layer_103";
        public const string layer_104 = "layer_104";
        public const string layer_201 = "layer_201";
        public const string layer_202 = "layer_202";
        public const string layer_203 = "layer_203";
        public const string layer_204 = "layer_204";
        public const string layer_205 = "layer_205";
        public const string layer_401 = "layer_401";
        public const string layer_402 = "layer_402";
        public const string layer_403 = "layer_403";
        public const string layer_404 = "layer_404";
        public const string layer_405 = "layer_405";
        public const string layer_501 = "layer_501";
        public const string layer_502 = "layer_502";
        public const string layer_503 = "layer_503";
        public const string layer_504 = "layer_504";
        public const string layer_505 = "layer_505";
        public const string layer_506 = "layer_506";
        /// <summary>
        /// device_id is declared further down, beside nick_name, not with these identifier keys.
        /// </summary>
        public const string app_id = "app_id";
        public const string idfa = "idfa";
        public const string idfv = "idfv";
        public const string android_id = "android_id";
        public const string advertising_id = "advertising_id";


        /// <summary>
        /// town_building_id, fountain_coins and bank_coins resemble keys in ThinkDataLteFbEventName
        /// such as building_id, fountain_claim_coins and bank_claim_coins, but each is a different
        /// string.
        /// </summary>
        public const string town_building_id = "town_building_id";
        public const string fountain_coins = "fountain_coins";
        public const string bank_coins = "bank_coins";
        public const string new_abtest_type = "new_abtest_type";
        public const string streak_slot_num = "streak_slot_num";
        public const string multi_core_level_num = "multi_core_level_num";
        public const string channel = "channel";

        //新增玩家引导维度
        public const string device_id = "device_id";
        public const string nick_name = "nick_name";
        public const string fb_bind_time = "fb_bind_time";
        public const string ap_bind_time = "ap_bind_time";
        public const string google_bind_time = "google_bind_time";
        public const string first_pay_time = "first_pay_time";
        public const string client_os = "client_os";
        public const string story_language = "story_language";
        public const string email_address = "email_address";
        /// <summary>
        /// last_level_pass_d1, _d7 and _d14 differ only in their suffix, like the average keys
        /// above.
        /// </summary>
        public const string last_level_pass_d1 = "last_level_pass_d1";
        public const string last_level_pass_d7 = "last_level_pass_d7";
        public const string last_level_pass_d14 = "last_level_pass_d14";
        /// <summary>
        /// Two constants with the same identifier in one class fail to compile, but two identifiers
        /// with the same value do not. Search existing values as well as names before adding a key.
        /// </summary>
        public const string history_clover_get = "history_clover_get";
        public const string history_online_time = "history_online_time";
        public const string history_achieve_num = "history_achieve_num";
        public const string history_memory_num = "history_memory_num";
        
        
    }
}

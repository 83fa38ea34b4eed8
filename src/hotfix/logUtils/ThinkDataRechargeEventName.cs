/*
 * Holds string constants, each valued exactly as its identifier, extending GThinkDataEventName. It
 * covers recharge and purchase names, failure codes, card and road counts, precharge usage counts,
 * purchase change amounts, a set of _before snapshot keys, and the bare values begin, end and
 * fail.
 */
using GM.Utils;

namespace src.hotfix.logUtils
{
    public class ThinkDataRechargeEventName : GThinkDataEventName
    {
        public const string recharge = "recharge";
        public const string trackrevenue = "trackrevenue";
        public const string purchase_state = "purchase_state";
        public const string error_code = "error_code";//int
        public const string msg_code = "msg_code";//int
        public const string failed_reason = "failed_reason";
        public const string rmbshop_id = "rmbshop_id";
        public const string purchase_price = "purchase_price";
        public const string is_in_game = "is_in_game";
        public const string purchase_enter = "purchase_enter";
        public const string open_shop_ui_source = "open_shop_ui_source";
        /// <summary>
        /// desk_front_card_num, desk_back_card_num, spare_num and continue_roads_num are plain
        /// count keys with no shared prefix.
        /// </summary>
        public const string desk_front_card_num = "desk_front_card_num";
        public const string desk_back_card_num = "desk_back_card_num";
        public const string spare_num = "spare_num";
        public const string continue_roads_num = "continue_roads_num";
        public const string level_stage = "level_stage";
        public const string fake_random_type = "fake_random_type";
        public const string precharge_add_card_use_num = "precharge_add_card_use_num";
        public const string precharge_revert_use_num = "precharge_revert_use_num";
        public const string precharge_wild_card_use_num = "precharge_wild_card_use_num";
        public const string is_double = "is_double";
        public const string is_first = "is_first";
        public const string purchase_item_array = "purchase_item_array";
        /// <summary>
        /// Purchase change keys exist for gold, gold_value, ticket, limit_ticket and clover.
        /// </summary>
        public const string purchase_gold_change = "purchase_gold_change";
        public const string purchase_gold_value_change = "purchase_gold_value_change";

        public const string purchase_ticket_change = "purchase_ticket_change";

        public const string purchase_limit_ticket_change = "purchase_limit_ticket_change";
        public const string purchase_clover_change = "purchase_clover_change";
        
        /// <summary>
        /// The remain_ keys with a _before suffix follow the ThinkDataEventName remain_ keys in the
        /// same order, minus the clover ones, including the limitless_ forms without _num. Keep the
        /// two sets aligned when adding an item kind. remain_gold_num_before has the same value as
        /// in ThinkDataMainLineEventName and ThinkDataNpcBranchEventName.
        /// </summary>
        public const string charge_amount_before = "charge_amount_before";
        public const string remain_gold_num_before = "remain_gold_num_before";
        public const string remain_gold_value_before = "remain_gold_value_before";
        public const string remain_red_black_wild_num_before = "remain_red_black_wild_num_before";
        public const string remain_blackhole_num_before = "remain_blackhole_num_before";
        public const string remain_slot_num_before = "remain_slot_num_before";
        public const string remain_wild_num_before = "remain_wild_num_before";
        public const string remain_add_five_num_before = "remain_add_five_num_before";
        public const string remain_undo_num_before = "remain_undo_num_before";
        public const string remain_ticket_num_before = "remain_ticket_num_before";
        public const string remain_item_num_before = "remain_item_num_before";
        public const string remain_limit_red_black_wild_num_before = "remain_limit_red_black_wild_num_before";
        public const string remain_limit_blackhole_num_before = "remain_limit_blackhole_num_before";
        public const string remain_limit_slot_num_before = "remain_limit_slot_num_before";
        public const string remain_limit_wild_num_before = "remain_limit_wild_num_before";
        public const string remain_limit_add_five_num_before = "remain_limit_add_five_num_before";
        public const string remain_limit_undo_num_before = "remain_limit_undo_num_before";
        public const string remain_limit_ticket_num_before = "remain_limit_ticket_num_before";
        public const string remain_limit_item_num_before = "remain_limit_item_num_before";

        public const string remain_limitless_red_black_before = "remain_limitless_red_black_before";
        public const string remain_limitless_blackhole_before = "remain_limitless_blackhole_before";
        public const string remain_limitless_slot_before = "remain_limitless_slot_before";
        public const string remain_limitless_item_num_before = "remain_limitless_item_num_before";
        public const string unique_type_id = "unique_type_id";
        
        /// <summary>
        /// begin, end and fail are bare words. fail has the same value as
        /// ThinkDataSubGameEventName.fail.
        /// </summary>
        public const string begin = "begin";
        public const string end = "end";
        public const string fail = "fail";
    }
}

/*
 * Collects event names and event property keys for activity logging as string constants, grouped
 * by activity. Except for the three *_step templates, each value is the text of its own
 * identifier. The sheep, klondike, jam and block groups share the suffixes open, level, revive,
 * prop, used, hp_buy and gift_buy, and sheep, jam and block also add new and a step template.
 * Because they are const, the strings are copied into every place that uses them at compile time.
 */
using GM.Utils;

namespace src.hotfix.logUtils {
	/// <summary>
	/// Has no instance state or methods. Deriving from GThinkDataEventName lets callers reach the
	/// base type's accessible static and const members through this class name as well.
	/// </summary>
	public class ThinkDataActivityEventName : GThinkDataEventName {
		/// <summary>
		/// 机关宝箱打开
		/// </summary>
		public const string adventure_box_open = "adventure_box_open";
		/// <summary>
		/// 机关宝箱积分加成领取
		/// </summary>
		public const string adventure_box_score_reward = "adventure_box_score_reward";
		/// <summary>
		/// 机关宝箱阶段积分领取
		/// </summary>
		public const string adventure_phase_reward = "adventure_phase_reward";
		/// <summary>
		/// 机关宝箱总奖励领取
		/// </summary>
		public const string adventure_grand_reward = "adventure_grand_reward";
		/// <summary>
		/// 机关宝箱开宝石礼包
		/// </summary>
		public const string adventure_giftpack_open = "adventure_giftpack_open";
		/// <summary>
		/// 机关宝箱功能开放未开启点击
		/// </summary>
		public const string adventure_item = "adventure_item";
	
		/// <summary>
		/// 标记寻宝活动奖励领取
		/// </summary>
		public const string treasurehunt_reward = "treasurehunt_reward";

		/// <summary>
		/// 宝石合成 奖励领取
		/// </summary>
		public const string gemmerge_reward = "gemmerge_reward";
		/// <summary>
		/// 宝石合成界面打开
		/// </summary>
		public const string gemmerge_open = "gemmerge_open";
		/// <summary>
		/// 宝石合成界面 合成取出宝石
		/// </summary>
		public const string gemmerge_combent = "gemmerge_combent";
		/// <summary>
		/// 宝石合成界面 分解返回宝石
		/// </summary>
		public const string gemmerge_getreturn = "gemmerge_getreturn";
		/// <summary>
		/// 宝石合成界面 点击镶嵌宝石
		/// </summary>
		public const string gemmerge_inlaid = "gemmerge_inlaid";
		/// <summary>
		/// 宝石合成界面 新手点击
		/// </summary>
		public const string gemmerge_newbee = "gemmerge_newbee";

		/// <summary>
		/// 宝箱界面打开
		/// </summary>
		public const string treasure_open = "treasure_open";
		/// <summary>
		/// 宝箱开启界面打开 钥匙相关
		/// </summary>
		public const string treasure_key = "treasure_key";
		/// <summary>
		/// 宝箱获取界面打开 领取相关
		/// </summary>
		public const string treasure_get = "treasure_get";
		/// <summary>
		/// Unlike its neighbours it has no description, but like them its value is its own
		/// identifier text.
		/// </summary>
		public const string treasure_keybuy = "treasure_keybuy";


		/// <summary>
		/// 欢乐晚宴 任务奖励领取
		/// </summary>
		public const string dinnerparty_task = "dinnerparty_task";
		/// <summary>
		/// 欢乐晚宴 积分奖励领取
		/// </summary>
		public const string dinnerparty_score_reward = "dinnerparty_score_reward";
		/// <summary>
		/// 欢乐晚宴 赠送礼包开启
		/// </summary>
		public const string dinnerparty_giftpack_open = "dinnerparty_giftpack_open";
	
		/// <summary>
		/// 獠牙战场-淘汰赛 单次淘汰赛完成
		/// </summary>
		public const string emigrated_competition_phase_finish = "emigrated_competition_phase_finish";
		/// <summary>
		/// 獠牙战场-淘汰赛 进入新一期淘汰赛
		/// </summary>
		public const string emigrated_competition_new_phase = "emigrated_competition_new_phase";
	
		/// <summary>
		/// Joker大逃杀 逃离比赛
		/// </summary>
		public const string battleroyale_competition_phase_finish = "battleroyale_competition_phase_finish";
		/// <summary>
		/// Joker大逃杀 进入比赛
		/// </summary>
		public const string battleroyale_competition_new_phase = "battleroyale_competition_new_phase";
	
		/// <summary>
		/// 宝物大冒险 打开界面
		/// </summary>
		public const string dig_treasure_open = "dig_treasure_open";
		/// <summary>
		/// 宝物大冒险 点击挖宝按钮
		/// </summary>
		public const string dig_treasure_play = "dig_treasure_play";
		/// <summary>
		/// 宝物大冒险 点击购买宝石
		/// </summary>
		public const string dig_treasure_props_buy = "dig_treasure_props_buy";
		/// <summary>
		/// 宝物大冒险 领取阶段奖励
		/// </summary>
		public const string dig_treasure_stage_reward = "dig_treasure_stage_reward";
		/// <summary>
		/// 宝物大冒险 开启宝箱
		/// </summary>
		public const string dig_treasure_open_chest = "dig_treasure_open_chest";
	
		/// <summary>
		/// 吔屎大作战 打开界面
		/// </summary>
		public const string main_level_open = "main_level_open";
		/// <summary>
		/// 吔屎大作战 点击吔屎按钮
		/// </summary>
		public const string main_level_play = "main_level_play";
		/// <summary>
		/// 吔屎大作战 领取阶段奖励
		/// </summary>
		public const string main_level_reward = "main_level_reward";
	
		/// <summary>
		/// "存钱罐" 界面弹出
		/// </summary>
		public const string piggybank_generate = "piggybank_generate";
		/// <summary>
		/// "存钱罐" 点击购买按钮
		/// </summary>
		public const string piggybank_purchase = "piggybank_purchase";
		/// <summary>
		/// "存钱罐" 使用期间继续存储溢出金币
		/// </summary>
		public const string piggybank_saving = "piggybank_saving";
	
		/// <summary>
		/// 羊了个羊 打开界面
		/// </summary>
		public const string sheep_open = "sheep_open";
		/// <summary>
		/// 羊了个羊 结束关卡
		/// </summary>
		public const string sheep_level = "sheep_level";
		/// <summary>
		/// 羊了个羊 复活弹窗打开
		/// </summary>
		public const string sheep_revive = "sheep_revive";
		/// <summary>
		/// 羊了个羊 道具打开
		/// </summary>
		public const string sheep_prop = "sheep_prop";
		/// <summary>
		/// 羊了个羊 成功使用
		/// </summary>
		public const string sheep_used = "sheep_used";
		/// <summary>
		/// 羊了个羊 点击购买血包
		/// </summary>
		public const string sheep_hp_buy = "sheep_hp_buy";
		/// <summary>
		/// 羊了个羊 购买直购
		/// </summary>
		public const string sheep_gift_buy = "sheep_gift_buy";
		/// <summary>
		/// 羊了个羊-新手引导云动画时间点
		/// </summary>
		public const string sheep_new = "sheep_new";
		/// <summary>
		/// 羊了个羊-新手引导步骤id
		/// </summary>
		public const string sheep_step = "sheep_{0}";

		/// <summary>
		/// 心动报告-三消集卡游戏 打开界面
		/// </summary>
		public const string klondike_open = "klondike_open";
		/// <summary>
		/// 心动报告-三消集卡游戏 结束关卡
		/// </summary>
		public const string klondike_level = "klondike_level";
		/// <summary>
		/// 心动报告-三消集卡游戏 复活弹窗打开
		/// </summary>
		public const string klondike_revive = "klondike_revive";
		/// <summary>
		/// 心动报告-三消集卡游戏 道具打开
		/// </summary>
		public const string klondike_prop = "klondike_prop";
		/// <summary>
		/// 心动报告-三消集卡游戏 成功使用
		/// </summary>
		public const string klondike_used = "klondike_used";
		/// <summary>
		/// 心动报告-三消集卡游戏 点击购买血包
		/// </summary>
		public const string klondike_hp_buy = "klondike_hp_buy";
		/// <summary>
		/// 心动报告-三消集卡游戏 购买直购
		/// </summary>
		public const string klondike_gift_buy = "klondike_gift_buy";
	
		/// <summary>
		/// The jam event names have no descriptions. They repeat the sheep suffix set with a jam_
		/// prefix.
		/// </summary>
		public const string jam_open = "jam_open";
		public const string jam_level = "jam_level";
		public const string jam_revive = "jam_revive";
		public const string jam_prop = "jam_prop";
		public const string jam_used = "jam_used";
		public const string jam_hp_buy = "jam_hp_buy";
		public const string jam_gift_buy = "jam_gift_buy";
		/// <summary>
		/// jam_new and jam_step match sheep_new and sheep_step, differing only in prefix.
		/// </summary>
		public const string jam_new = "jam_new";
		/// <summary>
		/// This is a format template, not a final name: string.Format(jam_step, 4) replaces {0} and
		/// gives jam_4. Used unformatted, the literal braces would become part of the name.
		/// </summary>
		public const string jam_step = "jam_{0}";

		#region ThinkData所需属性
		/// <summary>
		/// Property keys attached to events. The blank-line groups and the region only aid reading
		/// and have no effect at runtime. Since these are const, a changed value reaches only code
		/// compiled after the change; referencing code built earlier keeps the old text.
		/// </summary>
		public const string reward_id = "reward_id";
		/// <summary>
		/// Same text as ItemLogUtils.reward_array, so both constants name one key. Changing one
		/// value without the other would produce two different keys.
		/// </summary>
		public const string reward_array = "reward_array";
		public const string box_stage_id = "box_stage_id";
		public const string stage_id = "stage_id";
		public const string open_type = "open_type";
		public const string task_id = "task_id";
		public const string item_type = "item_type";
		public const string item_id = "item_id";
	
		/// <summary>
		/// Same text as ItemLogUtils.consume_energy; the two must change together to keep naming
		/// one key.
		/// </summary>
		public const string consume_energy = "consume_energy";
		/// <summary>
		/// left_enengy and remain_energy below have different text, so they are separate keys and
		/// not interchangeable.
		/// </summary>
		public const string left_enengy = "left_enengy";
		public const string reward_type = "reward_type";
		public const string reward_num = "reward_num";
	
		public const string combent_type = "combent_type";
		public const string jewel_item_id = "jewel_item_id";
		public const string gem_return = "gem_return";
		public const string inlaid_gemstone = "inlaid_gemstone";
		/// <summary>
		/// Six keys with consecutive suffixes from 1 to 6. Unlike the *_step names there is no
		/// template here, so each key is its own constant.
		/// </summary>
		public const string gemmerge_1 = "gemmerge_1";
		public const string gemmerge_2 = "gemmerge_2";
		public const string gemmerge_3 = "gemmerge_3";
		public const string gemmerge_4 = "gemmerge_4";
		public const string gemmerge_5 = "gemmerge_5";
		public const string gemmerge_6 = "gemmerge_6";
	
		public const string key_scene = "key_scene";
		public const string key_type = "key_type";
		public const string treasure_type = "treasure_type";
		public const string key_payment = "key_payment";
		public const string remain_token = "remain_token";
	
		public const string score = "score";
		public const string function_id = "function_id";
	
		public const string competition_num = "competition_num";
		public const string competition_rank = "competition_rank";
		public const string competition_result = "competition_result";
		public const string competition_group = "competition_group";
		public const string competition_robots_ts = "competition_robots_ts";
		public const string finish_type = "finish_type";
		public const string robots_num = "robots_num";
		/// <summary>
		/// Same text as ItemLogUtils.remain_energy.
		/// </summary>
		public const string remain_energy = "remain_energy";
	
		/// <summary>
		/// is_props_use, props_type and props_remain repeat ItemLogUtils constants with identical
		/// text.
		/// </summary>
		public const string is_props_use = "is_props_use";
		public const string props_type = "props_type";
		public const string props_remain = "props_remain";
	
		/// <summary>
		/// These nine keys, from dig_round through chest_consume, also exist in ItemLogUtils with
		/// identical text. A value change must be made in both classes for them to keep naming the
		/// same key.
		/// </summary>
		public const string dig_round = "dig_round";
		public const string dig_round_times = "dig_round_times";
		public const string dig_lattice_num = "dig_lattice_num";
		public const string total_time = "total_time";
		public const string dig_chain = "dig_chain";
		public const string dig_stone = "dig_stone";
		public const string pay_num = "pay_num";
		public const string stage_num = "stage_num";
		public const string chest_consume = "chest_consume";
	
		public const string score_total = "score_total";
		public const string score_increase = "score_increase";
		public const string score_current = "score_current";
		public const string cooking_round = "cooking_round";
		public const string chef_num = "chef_num";
	
		public const string rmbshop_id = "rmbshop_id";
		public const string purchase_price = "purchase_price";
		public const string coin_max = "coin_max";
		public const string coin_basenum = "coin_basenum";
		public const string coin_savingrotio = "coin_savingrotio";
		public const string coin_returnnum = "coin_returnnum";
		public const string coin_savingall = "coin_savingall";
		public const string coin_current = "coin_current";
	
		public const string enter_use = "enter_use";
	
		public const string level_num = "level_num";
		public const string level_play_num = "level_play_num";
		public const string level_result = "level_result";
		public const string first_reward = "first_reward";
		public const string stage_reward = "stage_reward";
	
		public const string item_use = "item_use";
		public const string revive_result = "revive_result";
		public const string revive_cost = "revive_cost";
	
		public const string gift_id = "gift_id";
		public const string buy_reward = "buy_reward";
	
		public const string item_used_result = "item_used_result";
	
		public const string hp_num = "hp_num";
		public const string hp_buy_cost = "hp_buy_cost";
	
		public const string direct = "direct";
		public const string ad = "ad";
		public const string pay_cost = "pay_cost";
		/// <summary>
		/// The block_* constants are event names with the same suffix pattern as sheep and jam,
		/// although they sit inside the property-key region. Where they sit has no effect on their
		/// values.
		/// </summary>
		public const string block_open = "block_open";
		public const string block_level = "block_level";
		public const string block_revive = "block_revive";
		public const string block_prop = "block_prop";
		public const string block_used = "block_used";
		public const string block_hp_buy = "block_hp_buy";
		public const string block_gift_buy = "block_gift_buy";
		public const string block_new = "block_new";
		/// <summary>
		/// A format template like sheep_step and jam_step: string.Format(block_step, 2) gives
		/// block_2.
		/// </summary>
		public const string block_step = "block_{0}";
		#endregion  ThinkData所需属性
	}
}

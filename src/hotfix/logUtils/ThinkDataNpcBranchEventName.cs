/*
 * Declares string constants, each valued exactly as its identifier, extending GThinkDataEventName.
 * The npc_branch_ names come first, followed by keys for chapter, option, balances before, quit
 * type, option and tag sets, time, rate and button_click.
 */
using GM.Utils;

namespace src.hotfix.logUtils
{
    public class ThinkDataNpcBranchEventName : GThinkDataEventName
    { 
        public const string npc_branch_in = "npc_branch_in";
        public const string npc_branch_begin = "npc_branch_begin";
        public const string npc_branch_option = "npc_branch_option"; 
        public const string npc_branch_end = "npc_branch_end"; 

        /// <summary>
        /// npc_branch_rate and npc_rate are different strings, as are npc_branch_tag and tag_set,
        /// and npc_chapter_id and chapter_id.
        /// </summary>
        public const string npc_branch_enter = "npc_branch_enter"; 
        public const string npc_branch_rate = "npc_branch_rate"; 
        public const string npc_branch_tag = "npc_branch_tag";

        public const string npc_chapter_id = "npc_chapter_id";
        public const string clover_num_change = "clover_num_change";//int
        
        public const string chapter_id = "chapter_id";
        public const string npc_option = "npc_option";
        public const string remain_gold_num_before = "remain_gold_num_before";
        public const string remain_clover_num_before = "remain_clover_num_before";
        public const string quit_type = "quit_type";
        
        public const string npc_option_set = "npc_option_set";
        public const string npc_time = "npc_time"; 
        public const string npc_rate = "npc_rate";
        public const string tag_set = "tag_set";
        public  const string button_click = "button_click";
    }
}

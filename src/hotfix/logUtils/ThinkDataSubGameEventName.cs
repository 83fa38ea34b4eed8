/*
 * Declares string constants, each valued exactly as its identifier, extending GThinkDataEventName.
 * They are three subgame_ names, five subgame_ keys, three reward keys, and the bare words
 * success, skip, fail, pass_reward and stage_reward.
 */
using GM.Utils;

namespace src.hotfix.logUtils
{
    public class ThinkDataSubGameEventName : GThinkDataEventName
    {
        public const string subgame_enter = "subgame_enter";
        public const string subgame_completed = "subgame_completed";
        public const string subgame_reward = "subgame_reward";
        
        public const string subgame_type = "subgame_type";
        public const string subgame_level_id = "subgame_level_id";
        public const string subgame_enter_time = "subgame_enter_time";
        public const string subgame_result = "subgame_result";
        public const string subgame_time = "subgame_time";
        
        /// <summary>
        /// reward_id and reward_array repeat the strings in ThinkDataLteFbEventName and
        /// ThinkDataMainLineEventName; reward_type sits beside them as a separate key.
        /// </summary>
        public const string reward_type = "reward_type"; 
        public const string reward_id = "reward_id";
        public const string reward_array = "reward_array";

        public const string success = "success";
        public const string skip = "skip";
        public const string fail = "fail";
        public const string pass_reward = "pass_reward";
        public const string stage_reward = "stage_reward";

    }
}

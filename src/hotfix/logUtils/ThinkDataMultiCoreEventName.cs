/*
 * Adds nine string constants, each valued exactly as its identifier, to those of
 * GThinkDataEventName, in three commented groups.
 */
using GM.Utils;

namespace src.hotfix.logUtils
{
    public class ThinkDataMultiCoreEventName : GThinkDataEventName
    {
        
        //多核心
        public const string game_multicore = "game_multicore";
        public const string game_begin_type = "game_begin_type";

        //羊羊关卡
        public const string game_sheep_begin = "game_sheep_begin";
        public const string game_sheep_level_finish = "game_sheep_level_finish";
        public const string game_sheep_prop = "game_sheep_prop";
        public const string game_sheep_used = "game_sheep_used";
        //问卷调查
        public const string questionnaire_finish = "questionnaire_finish";
        /// <summary>
        /// questionnaire_finish_open is separate from questionnaire_finish, even though one name
        /// begins with the other.
        /// </summary>
        public const string questionnaire_finish_open = "questionnaire_finish_open";
        public const string questionnaire_result = "questionnaire_result";
    }
}

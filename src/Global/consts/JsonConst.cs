/// <summary>
/// Parameter names of analytics events.
/// </summary>
public class JsonConst
{
	/// <summary>
	/// Each string is the parameter name an event carries, so renaming a constant keeps the name,
	/// but editing its text changes it. Being const, the text is compiled into each calling
	/// assembly, which must be rebuilt to see edits.
	/// </summary>
	public const string ID="id";
	
	public const string ITEM_ID="item_id";
	
	public const string FUNCTION_ID="function_id";
	
	public const string TOPIC_ID="topic_id";
	
	public const string REWARD_ID="reward_id";
	
	public const string REWARD_TYPE="reward_type";
	
	public const string REWARD_CONTENT="reward_content";
	
	public const string REWARD_BUILDING="reward_building";
	
	public const string TASK_PROCESS="task_process";
	
	public const string SCORE_GET="score_get";
	
	public const string CLOVER_COST="clover_cost";
	
	public const string CARD_PACK_ITEM_ID="card_pack_item_id";
	
	public const string CARD_PACK_INFO="card_pack_info";
	
	public const string CARD_PACK_CONVERT_INFO="card_pack_convert_info";
}

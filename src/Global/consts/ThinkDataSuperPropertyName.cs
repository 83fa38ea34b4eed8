/// <summary>
/// Names of the analytics super properties that the player util refreshes (lower-case, like the other
/// property names the code passes).
/// </summary>
public class ThinkDataSuperPropertyName
{
	public const string STORY_ID="story_id";
	
	public const string STORY_DAYS="story_days";
	
	public const string MAIN_ROOM_ID="main_room_id";
	
	public const string MAIN_ROOM_NUM="main_room_num";
	
	public const string TOWN_GOLD_BASE="town_gold_base";
	
	public const string TODAY_TOWN_GOLD_COLLECTION_TIMES="today_town_gold_collection_times";
	
	public const string PROSPERITY_LEVEL="prosperity_level";
}

/// <summary>
/// Events of the excavate maze and pig saving pot screens. Event ids sent through the player's dispatch
/// and listened to with addListener/registPlayerEventListener. The bag change, award-item close and
/// ranking events are the numbers other screens listen to for the same handlers (70, 558, 60, 632, 61).
/// Where the code shows no number for one, it is numbered from a range that no other event class uses,
/// so that no two events share an id. An event heard under one name and sent under another's takes the
/// sender's id.
/// </summary>
public class HPlayerEventType
{
	public const int MAIN_BAG_ITEM_CHANGE=70;
	
	public const int AWESOME_ITEM_CLOSE=558;
	
	public const int RANKING_DATA_UPDATE=60;
	
	public const int SUB_RANKING_DATA_UPDATE=632;
	
	public const int DAREN_RANKING_BUCKET_UPDATE=61;
	
	public const int EXCAVATE_MAZE_ExcavateResult=GameEventType.ExcavateMazeExcavateResult;
	
	public const int EXCAVATE_MAZE_CoverItem=GameEventType.ExcavateMazeRefreshGrid;
	
	public const int PigSavingPotRefresh=GameEventType.PigSavingPotRefreshed;
}

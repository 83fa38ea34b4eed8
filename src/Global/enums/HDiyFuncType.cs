/// <summary>
/// HDiyFuncType constants. The two rank refreshes are the player events the code listens to for them
/// (61, onFuncRefreshSubsectionRank; 60, OnRefreshRanking); the maze ranking function shows no number
/// and is numbered 1.
/// </summary>
public class HDiyFuncType
{
	public const int Excavate_Maze_Ranking=1;
	
	public const int FuncRefreshSubsectionRank=61;
	
	public const int SubsectionRank_RefreshRank=60;
}

/// <summary>
/// HDiyFuncType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class HDiyFuncType
{
	public const int Excavate_Maze_Ranking=1;
	
	public const int FuncRefreshSubsectionRank=2;
	
	public const int SubsectionRank_RefreshRank=3;
}

/// <summary>
/// Excavate maze constants: refresh types, item types and barrier types. The code shows no numbers for
/// them: they are numbered in order from 1 across all three groups, so that none is 0 and none equals
/// another (they meet in the same switches).
/// </summary>
public class IndieFunConst
{
	public const int Excavate_Maze_Refresh_Type_BlackHole=1;
	
	public const int Excavate_Maze_Refresh_Type_Reward=2;
	
	public const int Excavate_Maze_Refresh_Type_Reset=3;
	
	public const int Excavate_Maze_Item_Type_RandomProp=4;
	
	public const int Excavate_Maze_Item_Type_Stage=5;
	
	public const int Excavate_Maze_Item_Type_Reward=6;
	
	public const int Excavate_Maze_Item_Type_Hole=7;
	
	public const int Excavate_Maze_Barrier_Type_Stage=8;
	
	public const int Excavate_Maze_Barrier_Type_Hole=9;
	
	public const int Excavate_Maze_Barrier_Type_Chain=10;
}

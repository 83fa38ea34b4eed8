/// <summary>
/// 游戏状态机(GameStateMachine)的状态类型。Where the code names a registered state the number is
/// that state's id: the lobby 1 (Hall, Building, and Game, the state the dinner party returns to),
/// the card game 2 (InLevel, MainGame, and InGame, the multi-core game's: GameCardState's exit clears
/// the multi-core entry, and in state 2 the level screen closes to the multi-core hall), the
/// limited-time instance (LteFb) 5 (LteFbRoomInfo, and LevelSelect, the state the personal
/// adventure's room (state 6) leaves to), the dinner party 7, the
/// sub map 9 (SubMap, Elevator) and the mini game 10. LoginState is 0, the previous state the machine
/// reports before any change. The code shows no state for the rest: they take ids from 101 in name
/// order, ids that no state is registered under.
/// </summary>
public class GameState
{
	/// <summary>
	/// 登录(尚无前一状态)
	/// </summary>
	public const int LoginState=0;
	
	/// <summary>
	/// 大厅
	/// </summary>
	public const int Hall=1;
	
	/// <summary>
	/// 城建(大厅)
	/// </summary>
	public const int Building=1;
	
	/// <summary>
	/// 晚宴之前的游戏状态(大厅)
	/// </summary>
	public const int Game=1;
	
	/// <summary>
	/// 关卡内
	/// </summary>
	public const int InLevel=2;
	
	/// <summary>
	/// 主玩法(关卡)
	/// </summary>
	public const int MainGame=2;
	
	/// <summary>
	/// 限时副本(LteFb)的房间
	/// </summary>
	public const int LteFbRoomInfo=5;
	
	/// <summary>
	/// 个人冒险房间退回的限时副本(LteFb)
	/// </summary>
	public const int LevelSelect=5;
	
	/// <summary>
	/// 晚宴领地
	/// </summary>
	public const int BanquetTerritory=7;
	
	/// <summary>
	/// 子地图
	/// </summary>
	public const int SubMap=9;
	
	/// <summary>
	/// 乘电梯进入子地图
	/// </summary>
	public const int Elevator=9;
	
	/// <summary>
	/// 小游戏
	/// </summary>
	public const int MiniGame=10;
	
	public const int BattlePass=101;
	
	public const int BattlePassPro=102;
	
	public const int Community=103;
	
	public const int Cover=104;
	
	public const int DigSilkWorms=105;
	
	public const int DigSilkWorms2=106;
	
	public const int Enter_Battle_State=107;
	
	public const int Graph=108;
	
	/// <summary>
	/// 多核局内(关卡)
	/// </summary>
	public const int InGame=2;
	
	public const int Loading=111;
	
	public const int PierceTheBubbleMiniGame=112;
	
	public const int Stay_Battle_State=113;
	
	public const int Train=114;
	
	public const int UniqueDecorate=115;
}

/// <summary>
/// Event ids of GamePlayEventType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 20001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class GamePlayEventType
{
	public const int CurrencyEvent=20001;
	
	public const int Gashapon_MoveNextRoundUI=20002;
	
	public const int Gashapon_Refresh_Score=20003;
	
	public const int GoldenFlower_Reward_Success=20004;
	
	public const int GoldenFlower_StartGame_ClientBack=20005;
	
	public const int GolfTask_Notice_Complete=20006;
	
	public const int GolfTask_Notice_Update=20007;
	
	public const int GolfTask_RefreshLoop=20008;
	
	public const int Refresh_Gashapon=20009;
	
	public const int Refresh_Gashapon_Info=20010;
	
	public const int RefreshTriActiveRewardList=20011;
}

/// <summary>
/// GameDefine constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GameDefine
{
	public const int PVPCamp_Camp1=1;
	
	public const int PVPCamp_Camp2=2;
	
	public const int PVPCollectExchange_NoneCamp=3;
}

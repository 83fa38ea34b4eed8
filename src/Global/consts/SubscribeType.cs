/// <summary>
/// Subscription refresh types from the store. The code shows no numbers for them: they are numbered in
/// order from 1, so that each is distinct and none is 0.
/// </summary>
public class SubscribeType
{
	public const int Purchase=1;
	
	public const int Refresh_IAP=2;
	
	public const int Refresh_Consume=3;
	
	public const int Lock=4;
	
	public const int UnLock=5;
	
	public const int Recovered=6;
	
	public const int Restart=7;
	
	public const int Renewed=8;
	
	public const int Cancel=9;
	
	public const int OnHold=10;
	
	public const int GracePeriod=11;
	
	public const int Deferred=12;
	
	public const int Revoked=13;
	
	public const int Expire=14;
	
	public const int Paused=15;
}

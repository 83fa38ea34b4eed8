/// <summary>
/// Battle pass vip flags (from 0: free, gold, diamond).
/// </summary>
public enum ProductVipFlag
{
	Free=0,
	
	Gold=1,
	
	Diamond=2,
}

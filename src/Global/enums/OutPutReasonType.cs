/// <summary>
/// Output reasons written into purchase remarks. The code shows no numbers: they follow in order from
/// 1.
/// </summary>
public enum OutPutReasonType
{
	NpcLevelBuy=1,
}

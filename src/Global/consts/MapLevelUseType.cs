/// <summary>
/// Map level use types (GMapLevelConfig.useType) of the balloon and tanker levels. The code shows no
/// numbers for them: they are numbered from a range that no use type the code shows (1, 15, 18, 20)
/// and none of TriPeaks.MapLevelUseType's is in.
/// </summary>
public class MapLevelUseType
{
	public const int balloon1=521101;
	
	public const int balloon2=521102;
	
	public const int balloon3=521103;
	
	public const int balloon4=521104;
	
	public const int balloon5=521105;
	
	public const int balloon6=521106;
	
	public const int tanker=521107;
}

/// <summary>
/// Where a skin came from. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum SkinSourceType
{
	Lucky=1,
}

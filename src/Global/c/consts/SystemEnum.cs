/// <summary>
/// System function ids. The code shows no numbers for them: they are numbered in order from 1, so that
/// each is distinct and none is 0.
/// </summary>
public class SystemEnum
{
	public const int THREE_DAY=1;
}

/// <summary>
/// Shop pages. The code shows no numbers for them: they are numbered in order from 1, so that each is
/// distinct and none is 0.
/// </summary>
public class PageTypeEnum
{
	public const int Shop=1;
}

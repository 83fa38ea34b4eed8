/// <summary>
/// Tutorial dialog ids. The code shows no numbers for them: they are numbered in order from 1, so that
/// each is distinct and none is 0.
/// </summary>
public class IntString
{
	public const int puzzle_start=1;
}

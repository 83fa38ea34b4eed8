/// <summary>
/// Red point ids of RedPointWorkT, refreshed through the red point control. The code shows no numbers
/// for them: they are numbered in name order from 30301, a range that no other red point class
/// uses, so that no two share an id (a switch over them may hold cases of several classes).
/// </summary>
public class RedPointWorkT
{
	public const int WorkThirteenUpdate=30301;
}

/// <summary>
/// Function types of monopoly grids. The code shows no numbers for them: they are numbered in order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class MonoplyFuncType
{
	public const int ADD_ITEM=1;
}

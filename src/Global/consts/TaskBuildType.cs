/// <summary>
/// Building task types (task args). The code shows no numbers for them: they are numbered in order from
/// 1, so that each is distinct and none is 0.
/// </summary>
public class TaskBuildType
{
	public const int PlayColorPointNum=1;
}

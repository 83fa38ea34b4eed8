/// <summary>
/// PkMainId constants. Function ids of several classes meet in the same calls (isFunctionOpen,
/// EnterFunction, the fun event group), so the ones the code shows no number for are numbered in this
/// class's own range from 62001, clear of every literal function id of the code.
/// </summary>
public class PkMainId
{
	public const int id=62001;
}

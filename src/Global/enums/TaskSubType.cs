/// <summary>
/// Task sub types, passed as function ids. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum TaskSubType
{
	BG_CHANGE=1,
}

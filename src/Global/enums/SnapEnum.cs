/// <summary>
/// Mail snap types. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum SnapEnum
{
	MailGather=1,
}

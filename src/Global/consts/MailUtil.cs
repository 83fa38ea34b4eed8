/// <summary>
/// Keys of a mail's argsMap.
/// </summary>
public class MailUtil
{
	public const string ArgsEnum_mailType="mailType";
	
	public const string ArgsEnum_Snap="snap";
}

/// <summary>
/// Facebook log types (FbEventLog.Log_fb_event). The code shows no numbers: they are numbered from a
/// range that no other facebook log class uses.
/// </summary>
public class ZFacebookLogType
{
	public const int openSmallAmountUI=504001;
	
	public const int buyWindowAD_start=504002;
}

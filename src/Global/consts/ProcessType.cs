/// <summary>
/// Facebook log types (FbEventLog.Log_fb_event). The code shows no numbers: they are numbered from a
/// range that no other facebook log class uses.
/// </summary>
public class ProcessType
{
	public const int building_skin=503901;
}

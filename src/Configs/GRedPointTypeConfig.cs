/// <summary>
/// 红点类型表常量(红点id)
/// </summary>
public class GRedPointTypeConfig
{
	/// <summary>
	/// 红点1
	/// </summary>
	public const int Red_ID_1=1;

	/// <summary>
	/// 红点42
	/// </summary>
	public const int Red_ID_42=42;

	/// <summary>
	/// 红点61
	/// </summary>
	public const int Red_ID_61=61;

	/// <summary>
	/// 红点89
	/// </summary>
	public const int Red_ID_89=89;
}

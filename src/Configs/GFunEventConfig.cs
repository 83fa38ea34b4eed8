/// <summary>
/// 活动事件表常量(功能id)
/// </summary>
public class GFunEventConfig
{
	/// <summary>
	/// 功能38
	/// </summary>
	public const int FUNC_ID_38=38;

	/// <summary>
	/// 功能47
	/// </summary>
	public const int FUNC_ID_47=47;

	/// <summary>
	/// 功能412
	/// </summary>
	public const int FUNC_ID_412=412;

	/// <summary>
	/// 功能484
	/// </summary>
	public const int FUNC_ID_484=484;

	/// <summary>
	/// 功能489
	/// </summary>
	public const int FUNC_ID_489=489;

	/// <summary>
	/// 功能546
	/// </summary>
	public const int FUNC_ID_546=546;

	/// <summary>
	/// 功能556
	/// </summary>
	public const int FUNC_ID_556=556;

	/// <summary>
	/// 功能561
	/// </summary>
	public const int FUNC_ID_561=561;
}

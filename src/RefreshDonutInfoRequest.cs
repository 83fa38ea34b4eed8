/*
 * Asks to refresh donut workshop info through a request with no fields. toWriteBytesFull still
 * opens and closes an object frame, and create returns the instance obtained for id 15879 as is.
 */
using ShineEngine;

/// <summary>
/// 请求刷新甜甜圈工坊信息(15879)
/// </summary>
public class RefreshDonutInfoRequest:HGameRequest
{
	public const int dataID=15879;

	public RefreshDonutInfoRequest()
	{
		_dataID=15879;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "RefreshDonutInfoRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.endWriteObj(_ref);
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static RefreshDonutInfoRequest create()
	{ 
		RefreshDonutInfoRequest re=(RefreshDonutInfoRequest)BytesControl.createRequest(15879);return re;
	}
}

/*
 * Starts donut making through a request with no fields. It writes the base data plus an empty
 * object frame, and create casts the instance obtained for id 15895 and returns it.
 */
using ShineEngine;

/// <summary>
/// 开始制作甜甜圈(15895)
/// </summary>
public class StartMakeDonutRequest:HGameRequest
{
	public const int dataID=15895;

	public StartMakeDonutRequest()
	{
		_dataID=15895;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "StartMakeDonutRequest";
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
	public static StartMakeDonutRequest create()
	{ 
		StartMakeDonutRequest re=(StartMakeDonutRequest)BytesControl.createRequest(15895);return re;
	}
}

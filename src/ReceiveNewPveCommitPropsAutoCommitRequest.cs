/// <summary>
/// Request message sent under dataID that carries functionId and commitPropsNum. create sets both
/// on an instance from BytesControl, toWriteBytesFull writes them in that order after the base
/// fields, toWriteDataString prints them, and toRelease zeroes them.
/// </summary>
public class ReceiveNewPveCommitPropsAutoCommitRequest:HGameRequest
{
	/** 设置活动自动提交请求  */
 public const int dataID=16004;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionId;

	/// <summary>
	/// 提交物提交数量
	/// </summary>
	public int commitPropsNum;

	public ReceiveNewPveCommitPropsAutoCommitRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();

	}

	public override string getDataClassName()
	{
		return "ReceiveNewPveCommitPropsAutoCommitRequest";
	}

	protected override void toWriteBytesFull(ShineEngine.BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		// The wire order is functionId then commitPropsNum; create(10, 5) encodes 10 and then 5.
		stream.writeInt(functionId);
		stream.writeInt(commitPropsNum);
		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(ShineEngine.DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();writer.sb.Append("functionId");writer.sb.Append(':');writer.sb.Append(functionId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("commitPropsNum");writer.sb.Append(':');writer.sb.Append(commitPropsNum);writer.writeEnter();
	}

	protected override void toRelease(ShineEngine.DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		commitPropsNum=0;
	}

	/** 构造 */
	public static ReceiveNewPveCommitPropsAutoCommitRequest create(int functionId,int commitPropsNum)
	{
		// Every field is assigned after BytesControl hands back the instance, so any value left
		// over in it is overwritten.
		ReceiveNewPveCommitPropsAutoCommitRequest re=(ReceiveNewPveCommitPropsAutoCommitRequest)ShineEngine.BytesControl.createRequest(dataID);
		re.functionId=functionId;
		re.commitPropsNum=commitPropsNum;
		return re;
	}

}

/*
 * Carries a function id and a box position under message id 16123. create fills both, and
 * toWriteBytesFull writes funcId then boxIndex as ints in one object frame. The dump prints both
 * fields, and toRelease zeroes both.
 */
using System;
using ShineEngine;

/// <summary>
/// 开始宝箱cd(1点网络)
/// </summary>
public class BoxCollectStartBoxCdRequest:HGameRequest
{
	public const int dataID=16123;

	/// <summary> 功能ID </summary>
	public int funcId;
	/// <summary> 位置 </summary>
	public int boxIndex;

	public BoxCollectStartBoxCdRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override String getDataClassName()
	{
		return "BoxCollectStartBoxCdRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int stp=stream.startWriteObj();

		stream.writeInt(funcId);
		// boxIndex is written second, so create(2, 5) puts 2 then 5 in the frame.
		stream.writeInt(boxIndex);

		stream.endWriteObj(stp);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();writer.sb.Append("funcId");writer.sb.Append(':');writer.sb.Append(funcId);writer.writeEnter();
		writer.writeTabs();writer.sb.Append("boxIndex");writer.sb.Append(':');writer.sb.Append(boxIndex);writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		// Clearing after base.toRelease leaves both ints at 0, the same state as a freshly built
		// object.
		boxIndex=0;
	}

	public static BoxCollectStartBoxCdRequest create(int funcId,int boxIndex)
	{
		BoxCollectStartBoxCdRequest re=(BoxCollectStartBoxCdRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.boxIndex=boxIndex;
		return re;
	}
}

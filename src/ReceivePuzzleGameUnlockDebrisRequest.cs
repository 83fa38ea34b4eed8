/*
 * Defines a request message that carries a function ID, a picture ID and a debris ID, all ints.
 * create fills them on a pooled instance, and toWriteBytesFull writes them in that order.
 * toWriteDataString prints each as a labeled line, and toRelease resets all three to 0.
 */
using ShineEngine;

/// <summary>
/// C->S 领取碎片
/// </summary>
public class ReceivePuzzleGameUnlockDebrisRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15974;
	
	/// <summary>
	/// 玩法编号id[key]
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 拼图id
	/// </summary>
	public int pictureId;
	
	/// <summary>
	/// 组件id
	/// </summary>
	public int debrisId;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePuzzleGameUnlockDebrisRequest()
	{
		_dataID=ReceivePuzzleGameUnlockDebrisRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "ReceivePuzzleGameUnlockDebrisRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The three ints make up the whole body. Their write order, functionId, pictureId,
		// debrisId, is the byte layout: for example, create(1,2,3) writes 1, 2, 3.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.pictureId);
		
		stream.writeInt(this.debrisId);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("pictureId");
		writer.sb.Append(':');
		writer.sb.Append(pictureId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("debrisId");
		writer.sb.Append(':');
		writer.sb.Append(debrisId);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		// Zeroing each field keeps a pooled instance from resending the previous IDs.
		this.functionId=0;
		
		this.pictureId=0;
		
		this.debrisId=0;
		
    }
	
	public static ReceivePuzzleGameUnlockDebrisRequest create(int functionId,int pictureId,int debrisId)
	{
		// The cast throws if createRequest returns another type for this ID.
		ReceivePuzzleGameUnlockDebrisRequest re=(ReceivePuzzleGameUnlockDebrisRequest)BytesControl.createRequest(ReceivePuzzleGameUnlockDebrisRequest.dataID);
		re.functionId=functionId;
		re.pictureId=pictureId;
		re.debrisId=debrisId;
		return re;
	}
}

/*
 * Defines a request message that carries a function ID and a one-key flag. create fills a pooled
 * instance, toWriteBytesFull serializes both fields, toWriteDataString renders them as text, and
 * toRelease zeroes them so the instance can be reused.
 */
using ShineEngine;

/// <summary>
/// 道具交付请求
/// </summary>
public class CommitPVESubmitPropRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15908;
	
	/// <summary>
	/// 是否是一键交付
	/// </summary>
	public bool onekeySubmit;
	
	/// <summary>
	/// 功能ID[key]
	/// </summary>
	public int functionID;
	
	/// <summary>
	/// 构造
	/// </summary>
	public CommitPVESubmitPropRequest()
	{
		// Stamps the instance with its type ID so the shared request machinery can identify it.
		_dataID=CommitPVESubmitPropRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
	}

	public override string getDataClassName()
	{
		return "CommitPVESubmitPropRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// functionID is written before onekeySubmit, the opposite of the declaration order. This
		// write order is the byte layout, and the offset returned by startWriteObj must be passed
		// to endWriteObj.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionID);
		
		stream.writeBoolean(this.onekeySubmit);
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("onekeySubmit");
		writer.sb.Append(':');
		writer.sb.Append(onekeySubmit);
		writer.writeEnter();
		
	}

    protected override void toRelease(DataPool pool)
    {
        base.toRelease(pool);

		this.functionID=0;
		
		this.onekeySubmit=false;
		
    }
	
	public static CommitPVESubmitPropRequest create(int functionID,bool onekeySubmit)
	{
		CommitPVESubmitPropRequest re=(CommitPVESubmitPropRequest)BytesControl.createRequest(CommitPVESubmitPropRequest.dataID);
		re.functionID=functionID;
		re.onekeySubmit=onekeySubmit;
		return re;
	}
}

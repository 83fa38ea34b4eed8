/*
 * Builds the request with data ID 15951, which carries functionID and index. create sets both on
 * an instance from BytesControl.createRequest. toWriteBytesFull, toWriteDataString and toRelease
 * each handle functionID before index.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class ReceivePhasedAwardRequest:HGameRequest
{
	public const int dataID=15951;
	
	public int functionID;
	
	public int index;
	
	public ReceivePhasedAwardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

	}
	
	public override string getDataClassName()
	{
		return "ReceivePhasedAwardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// The frame holds two ints, functionID then index, so reordering these writes changes the
		// byte layout.
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.functionID);

		//int
		stream.writeInt(this.index);

		stream.endWriteObj(_sizePos_);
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
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//int
		this.functionID=0;

		//int
		this.index=0;

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static ReceivePhasedAwardRequest create(int functionID,int index)
	{
		// create(6, 0) gives functionID 6 and index 0; 0 is also the value toRelease leaves in
		// index.
		ReceivePhasedAwardRequest re=(ReceivePhasedAwardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.index=index;
		return re;
	}
}

/*
 * Decodes the response that opens a dynamic activity: a function ID followed by one time-data
 * object. execute passes both to the activity handler's onOpenDynamicActivity.
 */
using ShineEngine;

public class OpenDynamicActivityResponse:HGameResponse
{
	public const int dataID=15634;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int functionID;
	
	/// <summary>
	/// 动态活动时间数据
	/// </summary>
	public DynamicActivityTimeOneData data;
	
	public OpenDynamicActivityResponse()
	{
		_dataID=15634;
	}
	
	public override string getDataClassName()
	{
		return "OpenDynamicActivityResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.functionID=stream.readInt();
		
		// The data object is read as BaseData. A DynamicActivityTimeOneData instance is kept
		// directly, and any other type that passes the IsAssignableFrom check is shadow-copied
		// into a new instance. A null read leaves data null, which prints as
		// DynamicActivityTimeOneData=null.
		BaseData dataT=stream.readDataFullNotNull();
		if(dataT!=null)
		{
			if(dataT is DynamicActivityTimeOneData)
			{
				this.data=(DynamicActivityTimeOneData)dataT;
			}
			else
			{
				this.data=new DynamicActivityTimeOneData();
				if(!(dataT.GetType().IsAssignableFrom(typeof(DynamicActivityTimeOneData))))
				{
					stream.throwTypeReadError(typeof(DynamicActivityTimeOneData),dataT.GetType());
				}
				this.data.shadowCopy(dataT);
			}
		}
		else
		{
			this.data=null;
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(this.functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("data");
		writer.sb.Append(':');
		if(this.data!=null)
		{
			this.data.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DynamicActivityTimeOneData=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionID=0;
		
		this.data=null;
	}
	
	protected override void execute()
	{
		hme.hactivity.onOpenDynamicActivity(functionID, data);
	}
}

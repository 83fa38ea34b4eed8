/*
 * Extends ContactData with the alreadyApply flag and adds it to each serialization, copy,
 * equality, text dump and release hook after the base version runs. Because it is a ContactData
 * subclass, GSystemFriendData's full read stores it in its contactData field without conversion.
 * In the full format the flag has its own object block after the base block; in the simple format
 * it is a bare boolean after the base fields.
 */
using ShineEngine;

public class RecommendContactData:ContactData
{
	/** 数据ID */
	public const int dataID=6139;
	
	/** 是否已经申请 */
	public bool alreadyApply;
	
	public RecommendContactData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RecommendContactData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		alreadyApply=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.writeBoolean(alreadyApply);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		alreadyApply=stream.readBoolean();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeBoolean(alreadyApply);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		// A source of another type copies only the base fields and leaves alreadyApply unchanged.
		if(!(data is RecommendContactData))
			return;
		
		RecommendContactData mData=(RecommendContactData)data;
		
		alreadyApply=mData.alreadyApply;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is RecommendContactData))
			return;
		
		RecommendContactData mData=(RecommendContactData)data;
		
		alreadyApply=mData.alreadyApply;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		// Cast without a type check, so data must be a RecommendContactData.
		RecommendContactData mData=(RecommendContactData)data;
		
		if(alreadyApply!=mData.alreadyApply)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("alreadyApply");
		writer.sb.Append(':');
		writer.sb.Append(alreadyApply);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared so that a reused instance starts as not yet applied.
		alreadyApply=false;
	}
}

/*
 * Two periodic gift responses are decoded here, each starting with a function ID read between
 * startReadObj and endReadObj. The reset result carries only that ID. The refresh also carries a
 * PeriodicGiftData object. Each execute forwards the decoded values to the matching periodicGift
 * handler, and toRelease clears the fields for pooled reuse.
 */
using ShineEngine;

public class PeriodicGiftResetGiftResultResponse:HGameResponse
{
	public const int dataID=15658;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	public PeriodicGiftResetGiftResultResponse()
	{
		_dataID=15658;
	}
	
	public override string getDataClassName()
	{
		return "PeriodicGiftResetGiftResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
	}
	
	protected override void execute()
	{
		// Only the function ID reaches the handler; this response carries no gift data.
		hme.periodicGift.OnPeriodicGiftResetGiftResult(funcId);
	}
}

public class PeriodicGiftRefreshGiftResponse:HGameResponse
{
	public const int dataID=15657;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 增量属性
	/// </summary>
	public PeriodicGiftData periodicGift;
	
	public PeriodicGiftRefreshGiftResponse()
	{
		_dataID=15657;
	}
	
	public override string getDataClassName()
	{
		return "PeriodicGiftRefreshGiftResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		// A PeriodicGiftData instance is stored directly. Another accepted type is shadow-copied
		// into a new PeriodicGiftData, and a null read leaves periodicGift null for the handler to
		// receive.
		BaseData periodicGiftT=stream.readDataFullNotNull();
		if(periodicGiftT!=null)
		{
			if(periodicGiftT is PeriodicGiftData)
			{
				this.periodicGift=(PeriodicGiftData)periodicGiftT;
			}
			else
			{
				this.periodicGift=new PeriodicGiftData();
				if(!(periodicGiftT.GetType().IsAssignableFrom(typeof(PeriodicGiftData))))
				{
					stream.throwTypeReadError(typeof(PeriodicGiftData),periodicGiftT.GetType());
				}
				this.periodicGift.shadowCopy(periodicGiftT);
			}
		}
		else
		{
			this.periodicGift=null;
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("periodicGift");
		writer.sb.Append(':');
		if(this.periodicGift!=null)
		{
			this.periodicGift.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PeriodicGiftData=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		// The gift object is dropped rather than reused, so the next read either takes the
		// instance from the stream or allocates a new one.
		this.periodicGift=null;
	}
	
	protected override void execute()
	{
		hme.periodicGift.OnPeriodicGiftRefreshGift(funcId,periodicGift);
	}
}

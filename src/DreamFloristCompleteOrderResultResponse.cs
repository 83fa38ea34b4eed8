/*
 * Decodes the result of completing a florist order. It passes funcId, orderIndex, the ids of pots
 * that must open and the next order-refresh time to dreamFlorist.OnCompleteOrderResponse. The wire
 * order is funcId, orderIndex, nextRefreshOrderTime, then the id list, which differs from the
 * order the fields are declared in.
 */
using ShineEngine;

/// <summary>
/// 完成订单返回
/// </summary>
public class DreamFloristCompleteOrderResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15620;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 订单index
	/// </summary>
	public int orderIndex;
	
	/// <summary>
	/// 必须打开的花盆
	/// </summary>
	public IntList openPotIds;
	
	/// <summary>
	/// Read as a 64-bit value right after orderIndex and reset to 0 on release; this class sets no
	/// unit for it.
	/// </summary>
	public long nextRefreshOrderTime;
	
	public DreamFloristCompleteOrderResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristCompleteOrderResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		orderIndex=stream.readInt();
		
		nextRefreshOrderTime=stream.readLong();
		
		{
			// This int list is length-prefixed and refilled in place when a list already exists.
			// Values are appended in stream order: for example, len 2 followed by 5 and 7 gives
			// [5, 7].
			int len=stream.readLen();
			
			if(openPotIds!=null)
			{
				openPotIds.clear();
				openPotIds.ensureCapacity(len);
			}
			else
			{
				openPotIds=new IntList();
			}
			
			IntList openPotIds_=openPotIds;
			
			for(int i=len-1;i>=0;--i)
			{
				int v1;
				
				v1=stream.readInt();
				
				openPotIds_.add(v1);
			}
		}
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("orderIndex");
		writer.sb.Append(':');
		writer.sb.Append(orderIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("nextRefreshOrderTime");
		writer.sb.Append(':');
		writer.sb.Append(nextRefreshOrderTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("openPotIds");
		writer.sb.Append(':');
		
		writer.sb.Append("List<int>");
		
		if(openPotIds!=null)
		{
			IntList openPotIds_=openPotIds;
			int len=openPotIds_.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;i++)
			{
				int v1=openPotIds_.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v1);
				
				writer.writeEnter();
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		funcId=0;
		orderIndex=0;
		nextRefreshOrderTime=0L;
		openPotIds=null;
	}
	
	protected override void execute()
	{
		// The argument order differs from the read order, because the list is passed before the
		// time.
		hme.dreamFlorist.OnCompleteOrderResponse(funcId,orderIndex,openPotIds,nextRefreshOrderTime);
	}
}

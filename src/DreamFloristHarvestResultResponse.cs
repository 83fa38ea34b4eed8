/*
 * Decodes the list of pots harvested in a florist function and passes it with funcId to
 * dreamFlorist.OnHarvestFlowerResponse. The list is length-prefixed and refilled in place if one
 * already exists. It is printed as index:value for debugging and dropped on release.
 */
using ShineEngine;

/// <summary>
/// 收获花朵返回
/// </summary>
public class DreamFloristHarvestResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15621;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 收获列表
	/// </summary>
	public IntList potIds;
	
	public DreamFloristHarvestResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristHarvestResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		{
			// A length of 0 leaves an empty, non-null list.
			int len=stream.readLen();
			
			if(potIds!=null)
			{
				potIds.clear();
				potIds.ensureCapacity(len);
			}
			else
			{
				potIds=new IntList();
			}
			
			IntList potIds_=potIds;
			
			// The loop counts down only to repeat len times. Each value read is appended, so the
			// list order matches the stream.
			for(int i=len-1;i>=0;--i)
			{
				int v1;
				
				v1=stream.readInt();
				
				potIds_.add(v1);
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
		writer.sb.Append("potIds");
		writer.sb.Append(':');
		
		writer.sb.Append("List<int>");
		
		if(potIds!=null)
		{
			IntList potIds_=potIds;
			int len=potIds_.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;i++)
			{
				int v1=potIds_.get(i);
				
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
		potIds=null;
	}
	
	protected override void execute()
	{
		// The list goes by reference, and toRelease sets the field to null without clearing the
		// list.
		hme.dreamFlorist.OnHarvestFlowerResponse(funcId,potIds);
	}
}

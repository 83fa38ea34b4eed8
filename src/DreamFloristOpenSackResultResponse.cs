/*
 * Decodes the seeds revealed by opening a florist seed sack, which arrive as a length-prefixed
 * list of IntIntData pairs. The list is passed with funcId to dreamFlorist.OnOpenRequest. Reading
 * reuses an existing list, toWriteDataString prints each pair with its index, and toRelease clears
 * both fields.
 */
using ShineEngine;

/// <summary>
/// 打开种子袋返回
/// </summary>
public class DreamFloristOpenSackResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15625;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 打开列表
	/// </summary>
	public SList<IntIntData> seedIds;
	
	public DreamFloristOpenSackResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristOpenSackResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		{
			// An existing list is cleared and sized for len, otherwise a new one is made. Entries
			// are appended in stream order.
			int len=stream.readLen();
			
			if(seedIds!=null)
			{
				seedIds.clear();
				seedIds.ensureCapacity(len);
			}
			else
			{
				seedIds=new SList<IntIntData>();
			}
			
			SList<IntIntData> seedIds_=seedIds;
			
			for(int i=len-1;i>=0;--i)
			{
				IntIntData v1;
				
				// Null entries are kept as null. A value of another type is copied into a new
				// IntIntData with shadowCopy, after throwTypeReadError unless its type is a base
				// type of IntIntData.
				BaseData v3=stream.readDataFullNotNull();
				
				if(v3!=null)
				{
					if(v3 is IntIntData)
					{
						v1=(IntIntData)v3;
					}
					else
					{
						v1=new IntIntData();
						
						if(!v3.GetType().IsAssignableFrom(typeof(IntIntData)))
						{
							stream.throwTypeReadError(typeof(IntIntData),v3.GetType());
						}
						
						v1.shadowCopy(v3);
					}
				}
				else
				{
					v1=null;
				}
				
				seedIds_.add(v1);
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
		writer.sb.Append("seedIds");
		writer.sb.Append(':');
		
		writer.sb.Append("List<IntIntData>");
		
		if(seedIds!=null)
		{
			SList<IntIntData> seedIds_=seedIds;
			int len=seedIds_.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// Output is the type name, the count in parentheses, then one index:pair line per
			// element between braces.
			for(int i=0;i<len;i++)
			{
				IntIntData v1=seedIds_.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntIntData=null");
				}
				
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
		seedIds=null;
	}
	
	protected override void execute()
	{
		// The list is passed by reference, so clearing the field on release does not empty it.
		hme.dreamFlorist.OnOpenRequest(funcId,seedIds);
	}
}

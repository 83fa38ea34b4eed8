/*
 * Decodes the server's result of pouring out jewels on the merge board. It passes the function id,
 * the list of poured coordinates and the list of poured ids to the dinnerPartyMerge handler. The
 * two lists are read one after the other, each as a length followed by its elements.
 * toWriteDataString prints them in index order, and toRelease drops the references. Nothing in
 * this class checks that the two lists have the same length.
 */
using ShineEngine;

/// <summary>
/// 倾倒珠宝结果返回(关联:15630)
/// </summary>
public class DinnerPartyMergeTakeOutJewelResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15631;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 倾倒位置列表
	/// </summary>
	public SList<IntIntData> takeOutXYList;
	
	/// <summary>
	/// 倾倒的ID列表
	/// </summary>
	public IntList takeOutIdList;
	
	public DinnerPartyMergeTakeOutJewelResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DinnerPartyMergeTakeOutJewelResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		{
			// An existing list is cleared and given capacity for len, otherwise a new one is
			// created. Elements are appended in stream order even though the loop counts down.
			int len=stream.readLen();
			
			if(takeOutXYList!=null)
			{
				takeOutXYList.clear();
				takeOutXYList.ensureCapacity(len);
			}
			else
			{
				takeOutXYList=new SList<IntIntData>();
			}
			
			SList<IntIntData> takeOutXYList_=takeOutXYList;
			
			for(int i=len-1;i>=0;--i)
			{
				IntIntData v1;
				
				// Each entry is read as a full data object, and a null entry is kept as null. A
				// value of another type is copied into a new IntIntData with shadowCopy, after
				// throwTypeReadError unless its type is a base type of IntIntData.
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
				
				takeOutXYList_.add(v1);
			}
		}
		
		{
			// The id list follows the coordinate list directly in the stream, and each element is
			// a plain int.
			int len=stream.readLen();
			
			if(takeOutIdList!=null)
			{
				takeOutIdList.clear();
				takeOutIdList.ensureCapacity(len);
			}
			else
			{
				takeOutIdList=new IntList();
			}
			
			IntList takeOutIdList_=takeOutIdList;
			
			for(int i=len-1;i>=0;--i)
			{
				int v1;
				
				v1=stream.readInt();
				
				takeOutIdList_.add(v1);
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
		writer.sb.Append("takeOutXYList");
		writer.sb.Append(':');
		
		writer.sb.Append("List<IntIntData>");
		
		if(takeOutXYList!=null)
		{
			SList<IntIntData> takeOutXYList_=takeOutXYList;
			int len=takeOutXYList_.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// Each element prints as index:value, and a null element shows as IntIntData=null.
			for(int i=0;i<len;i++)
			{
				IntIntData v1=takeOutXYList_.get(i);
				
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
		
		writer.writeTabs();
		writer.sb.Append("takeOutIdList");
		writer.sb.Append(':');
		
		writer.sb.Append("List<int>");
		
		if(takeOutIdList!=null)
		{
			IntList takeOutIdList_=takeOutIdList;
			int len=takeOutIdList_.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;i++)
			{
				int v1=takeOutIdList_.get(i);
				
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
		takeOutXYList=null;
		takeOutIdList=null;
	}
	
	protected override void execute()
	{
		// Both lists are handed over by reference. toRelease later sets these fields to null but
		// leaves the lists themselves untouched.
		hme.dinnerPartyMerge.OnTakeOutJewel(funcId,takeOutXYList,takeOutIdList);
	}
}

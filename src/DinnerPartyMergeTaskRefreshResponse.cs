/*
 * Decodes a merge-board task refresh made of a function id, a task id, one jewel coordinate and a
 * list of spider-web coordinates to clear. All four are passed to dinnerPartyMerge.OnInstall. The
 * fields are read in declaration order. The single coordinate may be null, and an existing list is
 * refilled in place. taskId is read as a plain int and passed on unchanged.
 */
using ShineEngine;

/// <summary>
/// 功能格子消除一次roundKey减一，roundKey为0-任务结束直接进行到reward section，关联15631
/// </summary>
public class DinnerPartyMergeTaskRefreshResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15632;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 当前rowIndex
	/// </summary>
	public int taskId;
	
	/// <summary>
	/// 生成id珠宝的XY
	/// </summary>
	public IntIntData jewelXY;
	
	/// <summary>
	/// 清除蜘蛛网的XY列表
	/// </summary>
	public SList<IntIntData> clearSpiderWebXY;
	
	public DinnerPartyMergeTaskRefreshResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DinnerPartyMergeTaskRefreshResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=stream.readInt();
		
		taskId=stream.readInt();
		
		{
			// A null jewelXY is accepted and reaches OnInstall as null. A value of another type is
			// copied into a new IntIntData with shadowCopy, after throwTypeReadError unless its
			// type is a base type of IntIntData.
			BaseData v2=stream.readDataFullNotNull();
			
			if(v2!=null)
			{
				if(v2 is IntIntData)
				{
					jewelXY=(IntIntData)v2;
				}
				else
				{
					jewelXY=new IntIntData();
					
					if(!v2.GetType().IsAssignableFrom(typeof(IntIntData)))
					{
						stream.throwTypeReadError(typeof(IntIntData),v2.GetType());
					}
					
					jewelXY.shadowCopy(v2);
				}
			}
			else
			{
				jewelXY=null;
			}
		}
		
		{
			// This list is length-prefixed. It is cleared and sized for len if it exists, created
			// otherwise, then filled in stream order despite the countdown loop; a length of 0
			// gives an empty, non-null list.
			int len=stream.readLen();
			
			if(clearSpiderWebXY!=null)
			{
				clearSpiderWebXY.clear();
				clearSpiderWebXY.ensureCapacity(len);
			}
			else
			{
				clearSpiderWebXY=new SList<IntIntData>();
			}
			
			SList<IntIntData> clearSpiderWebXY_=clearSpiderWebXY;
			
			for(int i=len-1;i>=0;--i)
			{
				IntIntData v1;
				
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
				
				clearSpiderWebXY_.add(v1);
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
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("jewelXY");
		writer.sb.Append(':');
		
		// A null coordinate prints as IntIntData=null, while a null list further down prints as
		// =null after its type name.
		if(jewelXY!=null)
		{
			jewelXY.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("IntIntData=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("clearSpiderWebXY");
		writer.sb.Append(':');
		
		writer.sb.Append("List<IntIntData>");
		
		if(clearSpiderWebXY!=null)
		{
			SList<IntIntData> clearSpiderWebXY_=clearSpiderWebXY;
			int len=clearSpiderWebXY_.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;i++)
			{
				IntIntData v1=clearSpiderWebXY_.get(i);
				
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
		taskId=0;
		jewelXY=null;
		clearSpiderWebXY=null;
	}
	
	protected override void execute()
	{
		// The coordinate object and the list go by reference, and toRelease only clears these
		// fields.
		hme.dinnerPartyMerge.OnInstall(funcId,taskId,jewelXY,clearSpiderWebXY);
	}
}

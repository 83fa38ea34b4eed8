/*
 * Carries a function type id and a full list of ids to reset. The list is decoded from the stream
 * into a reusable IntSet. On execute, that set is handed to the tool that hme.hfunc returns for
 * the id. The debug text prints the set's size and then each stored key.
 */
using ShineEngine;

/** 功能重置 */
public class FuncResetOperationsActivity1Response : HGameResponse
{
	/** 功能类型(1:七日签到) */
	public int id;
	/** id组(返回最全量列表) */
	public IntSet resetIDs;
	
	public FuncResetOperationsActivity1Response()
	{
		_dataID=FuncResetOperationsActivity1Response.dataID;
	}
	
	public override string getDataClassName()
	{
		return "FuncResetOperationsActivity1Response";
	}
		
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		id=stream.readInt();
		
		{
			int len=stream.readLen();
			
			// An existing set is cleared and resized rather than replaced; after toRelease the
			// field is null, so a fresh set is built instead.
			if(resetIDs!=null)
			{
				resetIDs.clear();
				resetIDs.ensureCapacity(len);
			}
			else
			{
				resetIDs=new IntSet();
			}
			
			IntSet v=resetIDs;
			
			// Reads exactly len ints, and duplicates collapse: for example, len 3 with the values
			// 4, 9, 4 leaves a set of size 2.
			for(int i=len-1;i>=0;--i)
			{
				int k;
				
				k=stream.readInt();
				
				v.add(k);
			}
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("resetIDs");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(resetIDs!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(resetIDs.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!resetIDs.isEmpty())
			{
				// getKeys exposes the raw slot array, so any slot equal to the free value is empty
				// and is skipped.
				int nence=resetIDs.getFreeValue();
				int[] keys=resetIDs.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int val0=keys[i];
					
					if(val0!=nence)
					{
						writer.writeTabs();
						writer.sb.Append(val0);
						
						writer.writeEnter();
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		
		writer.writeEnter();
	}
	
	protected override void execute()
	{
		hme.hfunc.getOperationsActivity1Tool(id).reset(resetIDs);
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		id=0;
		// Only the reference is dropped and the set itself is not cleared, so a set already passed
		// to reset keeps its contents.
		resetIDs=null;
	}
	
	public const int dataID=15337;
}

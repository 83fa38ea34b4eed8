/*
 * Decodes the server reply for accepting a dlc's building tasks, which is a length-prefixed list
 * of task ids followed by a dlc id, and hands both to the dlc handler on execute. toReadBytesFull
 * consumes the fields in wire order, toWriteDataString renders them as debug text, and toRelease
 * clears them.
 */
using ShineEngine;

/// <summary>
/// 接受(开启)dlc(desc:策划配表|模块：dlc系统)
/// </summary>
public class AcceptDlcBuildingTaskResponse:HGameResponse
{
	public const int dataID=15434;

	/// <summary>
	/// dlc
	/// </summary>
	public int dlcId;

	/// <summary>
	/// 任务ID
	/// </summary>
	public IntList taskIDs;

	public AcceptDlcBuildingTaskResponse()
	{
		_dataID=15434;
	}

	public override string getDataClassName()
	{
		return "AcceptDlcBuildingTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		{
			// The count comes first. A count of 0 still leaves taskIDs as a non-null empty list,
			// and a list kept from an earlier read is cleared and reused.
			int len=stream.readLen();
			
			if(taskIDs!=null)
			{
				taskIDs.clear();
				taskIDs.ensureCapacity(len);
			}
			else
			{
				taskIDs=new IntList();
			}
			
			IntList list=this.taskIDs;
			
			// The loop only counts down, so values are appended in the order they arrive.
			for(int i=len-1;i>=0;--i)
			{
				int v;
				
				v=stream.readInt();
				
				list.add(v);
			}
		}
		
		dlcId=stream.readInt();
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("taskIDs");
		writer.sb.Append(':');
		// For taskIDs [7,9] this gives 'taskIDs:List<int>(2)', then lines '0:7' and '1:9' between
		// braces; a null list prints 'taskIDs:List<int>=null'.
		writer.sb.Append("List<int>");
		
		if(taskIDs!=null)
		{
			IntList list=this.taskIDs;
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
		writer.sb.Append("dlcId");
		writer.sb.Append(':');
		writer.sb.Append(dlcId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.taskIDs=null;
		this.dlcId=0;
	}

	protected override void execute()
	{
		hme.dlc.onAcceptBuildingTask(taskIDs,dlcId);
	}
}

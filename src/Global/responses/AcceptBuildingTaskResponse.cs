/*
 * Response listing the ids of the building tasks the player accepted. toReadBytesFull reads a
 * length and then that many ints inside an object frame, reusing the existing IntList when there
 * is one. execute hands the whole list to the player's building part, and release drops the list.
 */
using ShineEngine;

/// <summary>
/// 接受购物街任务(桌子任务)(desc:策划配表|模块：件套制造和橱窗特殊横幅任务)
/// </summary>
public class AcceptBuildingTaskResponse:HGameResponse
{
	/// <summary>
	/// 消息id(id:15312)
	/// </summary>
	public const int dataID=15312;

	/// <summary>
	/// 任务ID
	/// </summary>
	public IntList taskIDs;

	public AcceptBuildingTaskResponse()
	{
		_dataID=15312;
	}

	public override string getDataClassName()
	{
		return "AcceptBuildingTaskResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		{
			int len=stream.readLen();
			
			// When reusing the list, the old ids are cleared first, so a reused response never
			// mixes two lists; ensureCapacity sizes it once before the adds.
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
			
			// The loop only counts len reads, and ids still land in stream order: a length of 3
			// followed by 7, 8, 9 gives [7, 8, 9].
			for(int i=len-1;i>=0;--i)
			{
				int v;
				
				v=stream.readInt();
				
				list.add(v);
			}
		}
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("taskIDs");
		writer.sb.Append(':');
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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.taskIDs=null;
	}

	protected override void execute()
	{
		hme.building.onAcceptBuildingTask(taskIDs);
	}
}

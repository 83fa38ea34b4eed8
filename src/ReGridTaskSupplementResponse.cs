/*
 * Decodes a supplement reply made of a function id, a day index and a list of task ids, prints
 * them as indented text for debugging, and on execute passes all three to
 * hme.gridTask.OnGridTaskSupplement. toRelease zeroes the ints and drops the list so a pooled
 * instance starts empty.
 */
using ShineEngine;

public class ReGridTaskSupplementResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15684;

	/** 功能ID */
	public int funcId;
	/** 天数 */
	public int dayIndex;
	/** 补领的任务id集 */
	public IntList gridTaskIds;

	public ReGridTaskSupplementResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGridTaskSupplementResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		dayIndex=stream.readInt();
		// The id list is prefixed by its count. An existing list is cleared and reused, and
		// otherwise one is created, so the field is non-null after reading even for zero ids.
		int len = stream.readLen();
		if(gridTaskIds!=null)
		{
			gridTaskIds.clear();
			gridTaskIds.ensureCapacity(len);
		}
		else
		{
			gridTaskIds=new IntList();
		}
		IntList gridTaskIds_list1=gridTaskIds;
		// The loop runs len times while counting down, but it appends in stream order, so the ids
		// keep the order in which they arrive.
		for(int i=len-1;i>=0;--i)
		{
			int v1;v1=stream.readInt();
			gridTaskIds_list1.add(v1);
		}
		
		stream.endReadObj(_stream_pos);
	}

	///<summary>
	///写到数据流(完整版)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("dayIndex");
		writer.sb.Append(':');
		writer.sb.Append(dayIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gridTaskIds");
		writer.sb.Append(':');
		// Prints List<int>(n) and then one indexed line per id inside braces, or List<int>=null.
		writer.sb.Append("List<int>");
		if(gridTaskIds!=null)
		{
			IntList gridTaskIds_list1=gridTaskIds;
			int gridTaskIds_len1=gridTaskIds_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(gridTaskIds_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int gridTaskIds_i1=0;gridTaskIds_i1<gridTaskIds_len1;++gridTaskIds_i1)
			{
				int v1=gridTaskIds_list1.get(gridTaskIds_i1);
				
				writer.writeTabs();
				writer.sb.Append(gridTaskIds_i1);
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

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		dayIndex=0;
		gridTaskIds=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.gridTask.OnGridTaskSupplement(funcId , dayIndex , gridTaskIds);
	}
}

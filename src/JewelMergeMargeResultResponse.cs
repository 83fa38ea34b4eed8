/*
 * Decodes a merge result holding a function id, a success flag and one JewelMergeMergeData, prints
 * them as indented text for debugging, and on execute forwards all three to
 * hme.jewelMerge.OnJewelMerge. The read order is funcId, success, then mergeMergeData. toRelease
 * resets each field to its default for pooled reuse.
 */
using ShineEngine;

public class JewelMergeMargeResultResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15614;

	/** 新增合成属性组 */
	public JewelMergeMergeData mergeMergeData;
	/** 是否成功 */
	public bool success;
	/** 功能ID */
	public int funcId;

	public JewelMergeMargeResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "JewelMergeMargeResultResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		success=stream.readBoolean();
		// A null object leaves mergeMergeData null, so OnJewelMerge can receive null. An object of
		// another type is accepted only if it is a base type of JewelMergeMergeData, and
		// shadowCopy then copies it into a new instance.
		BaseData mergeMergeData_obj = stream.readDataFullNotNull();
		if(mergeMergeData_obj!=null)
		{
			if(mergeMergeData_obj is JewelMergeMergeData)
			{
				mergeMergeData=(JewelMergeMergeData)mergeMergeData_obj;
			}
			else
			{
				mergeMergeData=new JewelMergeMergeData();
				if(!mergeMergeData_obj.GetType().IsAssignableFrom(typeof(JewelMergeMergeData)))
				{
					stream.throwTypeReadError(typeof(JewelMergeMergeData),mergeMergeData_obj.GetType());
				}
				mergeMergeData.shadowCopy(mergeMergeData_obj);
			}
		}
		else
		{
			mergeMergeData=null;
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
		writer.sb.Append("success");
		writer.sb.Append(':');
		// StringBuilder.Append writes the bool as True or False.
		writer.sb.Append(success);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("mergeMergeData");
		writer.sb.Append(':');
		if(mergeMergeData!=null)
		{
			mergeMergeData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("JewelMergeMergeData=null");
		}
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		success=false;
		mergeMergeData=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.jewelMerge.OnJewelMerge(funcId , success , mergeMergeData);
	}
}

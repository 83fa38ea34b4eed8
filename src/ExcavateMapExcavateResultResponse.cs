/*
 * Decodes an excavate result of funcId and a DIntData position, and passes both to
 * hme.excavateMap.OnExcavateResult on execute. The position is a nested data object filled by its
 * own readBytesFull.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 完成挖掘请求
/// </summary>
[Hotfix]
[Robot]
public class ExcavateMapExcavateResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15699;

	public int funcId;

	public DIntData position;

	public ExcavateMapExcavateResultResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "ExcavateMapExcavateResultResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=(int)stream.readInt();
		
		// The position object is created through the stream's createData and then filled in place.
		// This read has no null branch, unlike the printing code below.
		position=(DIntData)stream.createData(1);
		position.readBytesFull(stream);
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		if(position!=null)
		{
			position.writeDataString(writer);
		}
		else
		{
			// A null position, as after toRelease, prints as position:DIntData=null.
			writer.sb.Append("DIntData=null");
		}
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		// The position reference is dropped, so the next read creates a new object.
		this.position = null;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.excavateMap.OnExcavateResult(funcId, position);
	}
}

/*
 * Adds no fields to the quest part data: the full-format read and write only call the base and
 * then open and close an empty object bracket, so both sides must keep that pair; the remaining
 * hooks come from the base class.
 */
using ShineEngine;

/// <summary>
/// 系列任务区块数据(生成类)(Hotfix)
/// </summary>
public class HQuestPartData:QuestPartData
{
	/** 数据类型ID */
	public const int dataID=13123;
	
	public HQuestPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "HQuestPartData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _startPos=stream.startWriteObj();
		
		stream.endWriteObj(_startPos);
	}
}

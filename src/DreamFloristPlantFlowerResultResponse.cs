/*
 * Decodes a plant-flower result of three ints, funcId, potId and seedId, and forwards them to
 * hme.dreamFlorist.OnPlantFlowerResponse on execute. toWriteDataString prints one name:value line
 * per field in that order, and toRelease sets all three back to 0.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 花花种植结果
/// </summary>
[Hotfix]
[Robot]
public class DreamFloristPlantFlowerResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15623;

	public int funcId;

	public int potId;

	public int seedId;

	public DreamFloristPlantFlowerResultResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "DreamFloristPlantFlowerResultResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// The three ints are read in the sender's fixed order funcId, potId, seedId. Swapping two
		// reads would silently exchange their values.
		funcId=(int)stream.readInt();
		
		potId=(int)stream.readInt();
		
		seedId=(int)stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// Each field is written as tabs, name, colon, value and a line break; for example, funcId
		// 7 gives funcId:7.
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("potId");
		writer.sb.Append(':');
		writer.sb.Append(potId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("seedId");
		writer.sb.Append(':');
		writer.sb.Append(seedId);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		this.potId = 0;
		this.seedId = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.dreamFlorist.OnPlantFlowerResponse(funcId,potId,seedId);
	}
}

/*
 * Decodes a water-drop use result of funcId, potId, waterDropNum and lastRecoverWaterDropTime. On
 * execute it hands them to hme.dreamFlorist.OnUseWaterDropResponse in that order. Reading, text
 * output and reset all follow the same field order.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 使用水滴结果
/// </summary>
[Hotfix]
[Robot]
public class DreamFloristUseWaterDropResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15626;

	public int funcId;

	public int waterDropNum;

	/// <summary>
	/// The only 64-bit field, read with readLong rather than readInt to match its long type.
	/// </summary>
	public long lastRecoverWaterDropTime;

	public int potId;

	public DreamFloristUseWaterDropResultResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "DreamFloristUseWaterDropResultResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=(int)stream.readInt();
		
		// potId comes second on the wire even though it is declared last. The read order here is
		// the one that has to match the sender.
		potId=(int)stream.readInt();
		
		waterDropNum=(int)stream.readInt();
		
		lastRecoverWaterDropTime=(long)stream.readLong();
		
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
		writer.sb.Append("potId");
		writer.sb.Append(':');
		writer.sb.Append(potId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("waterDropNum");
		writer.sb.Append(':');
		writer.sb.Append(waterDropNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lastRecoverWaterDropTime");
		writer.sb.Append(':');
		// Printed as the raw long number, with no time formatting.
		writer.sb.Append(lastRecoverWaterDropTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		this.potId = 0;
		this.waterDropNum = 0;
		// All four fields, including the long, return to 0.
		this.lastRecoverWaterDropTime = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.dreamFlorist.OnUseWaterDropResponse(funcId, potId, waterDropNum, lastRecoverWaterDropTime);
	}
}

/*
 * Decodes an escape cooldown message of funcId and canJoinTime. On execute it passes them to
 * HGameC.player.escape.OnEscapeCD rather than through hme.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 逃脱模拟CD
/// </summary>
[Hotfix]
[Robot]
public class EscapeCDResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15643;

	public int funcId;

	/// <summary>
	/// 下次可参与时间
	/// </summary>
	public long canJoinTime;

	public EscapeCDResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "EscapeCDResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		funcId=(int)stream.readInt();
		
		// canJoinTime is a 64-bit value read with readLong after funcId. Changing either read
		// would change the layout expected from the sender.
		canJoinTime=(long)stream.readLong();
		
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
		writer.sb.Append("canJoinTime");
		writer.sb.Append(':');
		writer.sb.Append(canJoinTime);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		// Resetting to 0 leaves no stale time behind for a reused instance.
		this.canJoinTime = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		
		HGameC.player.escape.OnEscapeCD(funcId,canJoinTime);
	}
}

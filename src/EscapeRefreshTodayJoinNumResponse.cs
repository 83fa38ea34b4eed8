/*
 * Decodes a message of two ints, funcId then num. toWriteDataString prints them as funcId: and
 * num: lines, and toRelease sets both back to 0.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 逃脱刷新剩余参与次数（占位）
/// </summary>
[Hotfix]
[Robot]
public class EscapeRefreshTodayJoinNumResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15644;

	public int funcId;

	/// <summary>
	/// 剩余参与次数
	/// </summary>
	public int num;

	public EscapeRefreshTodayJoinNumResponse()
	{
		// Binds the instance to this class's own dataID constant, which hides the base one through
		// new.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "EscapeRefreshTodayJoinNumResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		// funcId must be read before num to match the sender's layout. Adding a field means adding
		// its read at the point the sender writes it.
		funcId=(int)stream.readInt();
		
		num=(int)stream.readInt();
		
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
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		// Each value ends its own line, so the printed block has exactly two lines.
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId = 0;
		this.num = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		
	}
}

/*
 * Decodes a score refresh of functionId and curScore, and passes both to
 * hme.emigratedCompetition.onStarScoreRefresh on execute.
 */
using System.Collections.Concurrent;
using ShineEngine;

/// <summary>
/// 刷新积分
/// </summary>
[Hotfix]
[Robot]
public class RefreshEmigratedCompetitionStarScoreResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=15569;

	/// <summary>
	/// Declared first but read second, because the stream holds functionId and then curScore.
	/// </summary>
	public int curScore;

	public int functionId;

	public RefreshEmigratedCompetitionStarScoreResponse()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反射用)
	/// </summary>
	public override string getDataClassName()
	{
		return "RefreshEmigratedCompetitionStarScoreResponse";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _startPos=stream.startReadObj();
		
		functionId=(int)stream.readInt();
		
		curScore=(int)stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		// Printed as curScore: plus the raw int; for example, a score of 120 gives curScore:120.
		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.functionId = 0;
		// Both ints go back to 0 on release.
		this.curScore = 0;
	}

	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.emigratedCompetition.onStarScoreRefresh(functionId, curScore);
	}
}

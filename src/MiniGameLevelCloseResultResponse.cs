/*
 * Decodes a mini-game level-close result of three ints, read in the order funcId, currLevel,
 * operate, and passes them to hme.miniGame.OnLevelEndResponse when execute runs. The constructor
 * sets the fixed dataID into _dataID. toWriteDataString adds one tab-indented name:value line per
 * field after the base output. toRelease zeroes every field so a pooled instance keeps no values
 * into its next read.
 */
using ShineEngine;

/// <summary>
/// 关卡结算返回(37)
/// </summary>
public class MiniGameLevelCloseResultResponse:HGameResponse
{
	public const int dataID=15650;//写死 m
	
	/// <summary>
	/// FUNC_ID_MIN_GAME_RESULT(33，结算返回;34，燃料返回;35，内部不需要使用)
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 当前进度
	/// </summary>
	public int currLevel;
	
	/// <summary>
	/// 操作结果0成功 1当前关卡不一致
	/// </summary>
	public int operate;
	
	public MiniGameLevelCloseResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MiniGameLevelCloseResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The value returned by startReadObj is passed back to endReadObj after the last field,
		// and the fields must be read in the same order the sender writes them.
		int _ = stream.startReadObj();
		
		funcId=stream.readInt();
		
		currLevel=stream.readInt();
		
		operate=stream.readInt();
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("currLevel");
		writer.sb.Append(':');
		writer.sb.Append(currLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("operate");
		writer.sb.Append(':');
		writer.sb.Append(operate);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		currLevel=0;
		operate=0;
	}
	
	protected override void execute()
	{
		hme.miniGame.OnLevelEndResponse(this.funcId,this.currLevel,this.operate);
	}
}

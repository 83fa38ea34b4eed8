/*
 * Decodes the level-end result for threeClear: function id, current level and an operation type.
 * execute passes them, in read order, to hme.threeClear.OnLevelEndResponse.
 */
using ShineEngine;

/// <summary>
/// 通关结果响应
/// </summary>
public class ThreeClearLevelCloseResultResponse:HGameResponse
{
	/**数据类型ID**/
	public const int dataID=15638;
	/**功能id**/
	public int funcId;
	/**操作类型**/
	public int operate;
	/**当前关卡**/
	public int currLevel;

	public ThreeClearLevelCloseResultResponse()
	{
		_dataID=ThreeClearLevelCloseResultResponse.dataID;
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearLevelCloseResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		funcId=stream.readInt();
		
		// currLevel is read before operate, the reverse of their declaration order. Both are ints,
		// so swapping the reads would exchange their values without an error.
		currLevel=stream.readInt();
		
		operate=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		// The dump follows read order, so currLevel is printed above operate.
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
	
	protected override void execute() {
		hme.threeClear.OnLevelEndResponse(funcId, currLevel, operate);
	}
	
}

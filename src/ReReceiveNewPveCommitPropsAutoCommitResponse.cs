/*
 * Decodes an auto-commit reply of two ints, functionId and then successCommitPropsNum, and passes
 * both to hme.newPveCommitProps.OnPveCommitPropsAutoCommitResponse. The constructor sets the fixed
 * dataID. toWriteDataString prints each field as a name:value line after the base output.
 * toRelease zeroes both fields before the instance is pooled.
 */
using ShineEngine;

/// <summary>
/// 自动提交响应(11016)
/// </summary>
public class ReReceiveNewPveCommitPropsAutoCommitResponse:HGameResponse
{
	public const int dataID=15565;//写死 m
	
	/// <summary>
	/// 活动编号
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 成功提交物品数
	/// </summary>
	public int successCommitPropsNum;
	
	public ReReceiveNewPveCommitPropsAutoCommitResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ReReceiveNewPveCommitPropsAutoCommitResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _ = stream.startReadObj();
		
		// Read order must match the sender: functionId first, then the committed count.
		functionId=stream.readInt();
		
		successCommitPropsNum=stream.readInt();
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("successCommitPropsNum");
		writer.sb.Append(':');
		writer.sb.Append(successCommitPropsNum);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionId=0;
		successCommitPropsNum=0;
	}
	
	protected override void execute()
	{
		hme.newPveCommitProps.OnPveCommitPropsAutoCommitResponse(this.functionId,this.successCommitPropsNum);
	}
}

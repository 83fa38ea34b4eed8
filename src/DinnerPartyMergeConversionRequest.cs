/*
 * Sends a board swap request made of funcId and an IntIntData holding the target cell's x/y.
 * create stores the given IntIntData reference as is, and copyData later replaces it with a clone.
 * toWriteBytesFull writes funcId and then the nested data, and toRelease releases the nested
 * object before dropping it. Any path that meets a null targetXY calls nullObjError.
 */
using ShineEngine;

/// <summary>
/// 获取珠宝合成玩法交换棋盘位置(16061)
/// </summary>
public class DinnerPartyMergeConversionRequest:HGameRequest
{
	public const int dataID=16061;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 请求交换的棋格x/y下标
	/// </summary>
	public IntIntData targetXY;

	public DinnerPartyMergeConversionRequest()
	{
		_dataID=16061;
	}

	protected override void copyData()
	{
		base.copyData();
		IntIntData _tempTargetXY=this.targetXY;
		if(_tempTargetXY!=null)
		{
			this.targetXY=(IntIntData)_tempTargetXY.clone();
		}
		else
		{
			this.targetXY=null;
			nullObjError("targetXY");
		}

	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeConversionRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		// When targetXY is null nothing is written for it, so the frame then holds only funcId.
		if(targetXY!=null)
			stream.writeDataFullNotNull(targetXY);//targetXY
		else
		{
			nullObjError("targetXY");
		}

		stream.endWriteObj(_ref);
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
		writer.sb.Append("targetXY");
		writer.sb.Append(':');
		if(targetXY!=null)
			targetXY.writeDataString(writer);
		else
		{
			writer.sb.Append("IntIntData=null");
		}
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		// The nested object is released while the reference still exists, and the null check skips
		// that step when it was never set.
		if(targetXY!=null)
			targetXY.release(pool);
		targetXY=null;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DinnerPartyMergeConversionRequest create(int funcId,IntIntData targetXY)
	{ 
		DinnerPartyMergeConversionRequest re=(DinnerPartyMergeConversionRequest)BytesControl.createRequest(16061);
		re.funcId=funcId;
		re.targetXY=targetXY;
		return re;
	}
}

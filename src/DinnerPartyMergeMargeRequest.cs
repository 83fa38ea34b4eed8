/*
 * Sends a merge action in the dinner-party merge mode: funcId plus a JewelMergeMergeData holding
 * board coordinates. create stores the given reference without copying it, and copyData swaps it
 * for a clone. toWriteBytesFull writes funcId and then the nested data in one frame, and toRelease
 * releases the nested object before clearing the field. copyData and toWriteBytesFull call
 * nullObjError when the nested data is null.
 */
using ShineEngine;

/// <summary>
/// 晚宴合成玩法合成(16062)
/// </summary>
public class DinnerPartyMergeMargeRequest:HGameRequest
{
	public const int dataID=16062;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 棋盘坐标
	/// </summary>
	public JewelMergeMergeData mergeMergeData;

	public DinnerPartyMergeMargeRequest()
	{
		_dataID=16062;
	}

	protected override void copyData()
	{
		base.copyData();
		JewelMergeMergeData _tempMergeMergeData=this.mergeMergeData;
		if(_tempMergeMergeData!=null)
		{
			// After this line the request holds its own clone, so later changes to the object
			// passed to create no longer affect it.
			this.mergeMergeData=(JewelMergeMergeData)_tempMergeMergeData.clone();
		}
		else
		{
			this.mergeMergeData=null;
			nullObjError("mergeMergeData");
		}

	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeMargeRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		if(mergeMergeData!=null)
			stream.writeDataFullNotNull(mergeMergeData);//mergeMergeData
		else
		{
			nullObjError("mergeMergeData");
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
		writer.sb.Append("mergeMergeData");
		writer.sb.Append(':');
		if(mergeMergeData!=null)
			mergeMergeData.writeDataString(writer);
		else
		{
			// The debug text marks a missing value with the type name and carries on.
			writer.sb.Append("JewelMergeMergeData=null");
		}
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		if(mergeMergeData!=null)
			mergeMergeData.release(pool);
		mergeMergeData=null;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DinnerPartyMergeMargeRequest create(int funcId,JewelMergeMergeData mergeMergeData)
	{ 
		DinnerPartyMergeMargeRequest re=(DinnerPartyMergeMargeRequest)BytesControl.createRequest(16062);
		re.funcId=funcId;
		re.mergeMergeData=mergeMergeData;
		return re;
	}
}

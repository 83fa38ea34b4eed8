/*
 * Decodes a conversion result for the party jewel merge: an int function id followed by one
 * embedded IntIntData object, then hands both to
 * hme.dinnerPartyMerge.OnDinnerPartyMergeConversion. The embedded object is kept as is when it
 * already is an IntIntData; otherwise it is copied into a new one.
 */
using ShineEngine;

/// <summary>
/// 派对宝石合成判定结果
/// </summary>
public class DinnerPartyMergeConversionResultResponse:HGameResponse
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=15627;

	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 随机转换结果
	/// </summary>
	public IntIntData targetXY;

	public DinnerPartyMergeConversionResultResponse ()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeConversionResultResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _sizeLen=stream.startReadObj();

		funcId=stream.readInt();

		{
			// An object that is already an IntIntData is stored by reference. A null result leaves
			// targetXY null, which the text dump prints as IntIntData=null.
			BaseData _bb=stream.readDataFullNotNull();
			if(_bb!=null)
			{
				if(_bb is IntIntData)
				{
					targetXY=(IntIntData)_bb;
				}
				else
				{
					targetXY=new IntIntData();
					// This check passes only when the read object's type is IntIntData or one of
					// its base types; shadowCopy then fills the new instance from that object.
					if(!_bb.GetType().IsAssignableFrom(typeof(IntIntData)))
					{
						stream.throwTypeReadError(typeof(IntIntData),_bb.GetType());
					}
					targetXY.shadowCopy(_bb);
					
				}
			}
			else
			{
				targetXY=null;
			}
			
		}

		stream.endReadObj(_sizeLen);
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
		{
			targetXY.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("IntIntData=null");
		}
		
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.funcId=0;
		this.targetXY=null;
	}

	protected override void execute()
	{
		hme.dinnerPartyMerge.OnDinnerPartyMergeConversion(funcId,targetXY);
	}
}

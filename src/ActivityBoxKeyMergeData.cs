/*
 * Holds a source and a target DIntData and implements the BaseData hooks for them: byte
 * serialization in full and simple form, shallow and deep copy, equality, debug text, defaults and
 * release. Each reader must consume source and then target, the order its matching writer emits
 * them. The full form also wraps both fields between startWriteObj/endWriteObj and
 * startReadObj/endReadObj, passing the returned position or length back to the end call.
 */
using ShineEngine;

/// <summary>
/// 活动罐头合成
/// </summary>
public class ActivityBoxKeyMergeData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6413;

	/// <summary>
	/// 合成数据
	/// </summary>
	public DIntData source;

	/// <summary>
	/// 获得数据
	/// </summary>
	public DIntData target;

	public ActivityBoxKeyMergeData()
	{
		_dataID=dataID;
	}


	public override string getDataClassName()
	{
		return "ActivityBoxKeyMergeData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Both fields are created fresh from the stream rather than reused, so any earlier source
		// and target objects are replaced.
		int len=stream.startReadObj();
		
		source=(DIntData)stream.createData(1);
		source.readBytesFull(stream);

		target=(DIntData)stream.createData(1);
		target.readBytesFull(stream);
		
		stream.endReadObj(len);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int pos=stream.startWriteObj();
		
		// A null field is not written; it is reported through nullObjError instead.
		if(source!=null)
		{
			source.writeBytesFull(stream);
		}
		else
		{
			nullObjError("source");
		}

		if(target!=null)
		{
			target.writeBytesFull(stream);
		}
		else
		{
			nullObjError("target");
		}
		
		stream.endWriteObj(pos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		source=(DIntData)stream.createData(1);
		source.readBytesSimple(stream);

		target=(DIntData)stream.createData(1);
		target.readBytesSimple(stream);
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(source!=null)
		{
			source.writeBytesSimple(stream);
		}
		else
		{
			nullObjError("source");
		}

		if(target!=null)
		{
			target.writeBytesSimple(stream);
		}
		else
		{
			nullObjError("target");
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ActivityBoxKeyMergeData))
			return;
		
		ActivityBoxKeyMergeData mData=(ActivityBoxKeyMergeData)data;

		// Shares the other object's DIntData instances, so a change made through either object is
		// seen by both; toCopy builds new instances instead.
		source=mData.source;
		target=mData.target;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityBoxKeyMergeData))
			return;
		
		ActivityBoxKeyMergeData mData=(ActivityBoxKeyMergeData)data;

		
		// Each non-null field gets a new DIntData from BytesControl.createData, filled by copy; a
		// null field in the source leaves this field null too.
		if(mData.source!=null)
		{
			source=(DIntData)BytesControl.createData(1);
			source.copy(mData.source);
		}
		else
		{
			source=null;
			nullObjError("source");
		}

		if(mData.target!=null)
		{
			target=(DIntData)BytesControl.createData(1);
			target.copy(mData.target);
		}
		else
		{
			target=null;
			nullObjError("target");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be an ActivityBoxKeyMergeData. Two
		// nulls count as equal; a null on only one side makes the result false.
		ActivityBoxKeyMergeData mData=(ActivityBoxKeyMergeData)data;

		if(mData.source!=null)
		{
			if(source==null)
				return false;
			else if(!source.dataEquals(mData.source))
				return false;
		}
		else if(source!=null)
		return false;
		if(mData.target!=null)
		{
			if(target==null)
				return false;
			else if(!target.dataEquals(mData.target))
				return false;
		}
		else if(target!=null)
		return false;
		
		
		
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("source");
		writer.sb.Append(':');
		if(source!=null)
		{
			source.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DIntData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("target");
		writer.sb.Append(':');
		if(target!=null)
		{
			target.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DIntData=null");
		}
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		source=new DIntData();
		source.initDefault();

		target=new DIntData();
		target.initDefault();
	}

	protected override void toRelease(DataPool pool)
	{
		source=null;

		target=null;
	}
}

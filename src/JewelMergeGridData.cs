/*
 * Pairs one jewel type id with an IntIntData coordinate and implements the BaseData read, write,
 * copy, compare and print hooks for it. Both byte forms write jewelId first and the coordinate
 * second, so readers and writers must keep that order.
 */
using ShineEngine;

public class JewelMergeGridData:BaseData
{
	public const int dataID=6389;
	
	/** 宝石类型 */
	public int jewelId;
	/** 坐标 */
	public IntIntData xy;
	
	public JewelMergeGridData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeGridData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		jewelId=stream.readInt();
		
		// An IntIntData result is kept as is; any other type must be IntIntData or a base of it to
		// pass the type check, and is then shadow-copied into a new IntIntData.
		BaseData v1=stream.readDataFullNotNull();
		
		if(v1!=null)
		{
			if(v1 is IntIntData)
			{
				xy=(IntIntData)v1;
			}
			else
			{
				xy=new IntIntData();
				if(!v1.GetType().IsAssignableFrom(typeof(IntIntData))) stream.throwTypeReadError(typeof(IntIntData),v1.GetType());
				xy.shadowCopy(v1);
			}
		}
		else
		{
			xy=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(jewelId);
		
		if(xy!=null)
		{
			stream.writeDataFullNotNull(xy);
		}
		else
		{
			nullObjError("xy");
		}
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		jewelId=stream.readInt();
		// Direct cast, so the simple stream must hold an IntIntData written by toWriteBytesSimple.
		xy=(IntIntData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(jewelId);
		
		if(xy!=null)
		{
			stream.writeDataSimpleNotNull(xy);
		}
		else
		{
			nullObjError("xy");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is JewelMergeGridData))
			return;
		
		JewelMergeGridData mData=(JewelMergeGridData)data;
		
		jewelId=mData.jewelId;
		xy=mData.xy;
	}
	
	/// <summary>
	/// Unlike toShadowCopy, which shares the source's xy, this clones it so each object can change
	/// its coordinate on its own.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is JewelMergeGridData))
			return;
		
		JewelMergeGridData mData=(JewelMergeGridData)data;
		
		jewelId=mData.jewelId;
		
		if(mData.xy!=null)
		{
			xy=(IntIntData)mData.xy.clone();
		}
		else
		{
			xy=null;
			nullObjError("xy");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		JewelMergeGridData mData=(JewelMergeGridData)data;
		
		if(jewelId!=mData.jewelId)
			return false;
		
		if(mData.xy!=null)
		{
			if(xy==null)
				return false;
			
			if(!xy.dataEquals(mData.xy))
				return false;
		}
		else
		{
			if(xy!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("jewelId");
		writer.sb.Append(':');
		writer.sb.Append(jewelId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("xy");
		writer.sb.Append(':');
		
		if(xy!=null)
		{
			xy.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("IntIntData=null");
		}
		
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives xy a defaulted instance so writing does not reach nullObjError; jewelId keeps its
	/// current value.
	/// </summary>
	public override void initDefault()
	{
		xy=new IntIntData();
		xy.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		jewelId=0;
		xy=null;
	}
}

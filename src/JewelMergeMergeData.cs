/*
 * Carries the two IntIntData coordinates of one merge, a source and a target, through the BaseData
 * hooks. Both byte forms write sourceXY and then targetXY as nested data. The full form adds
 * object markers and type-checks what it reads, while the simple form casts directly. toCopy
 * clones both coordinates, toShadowCopy shares them, and toRelease sets both to null.
 */
using ShineEngine;

public class JewelMergeMergeData:BaseData
{
	public const int dataID=6388;
	
	/** 点击使用矩形框框出的坐标 */
	public IntIntData sourceXY;
	/** 和其他形成矩形框框住的坐标 */
	public IntIntData targetXY;
	
	public JewelMergeMergeData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeMergeData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		// Must read in toWriteBytesFull's order: source first, then target.
		BaseData v1=stream.readDataFullNotNull();
		
		if(v1!=null)
		{
			if(v1 is IntIntData)
			{
				sourceXY=(IntIntData)v1;
			}
			else
			{
				// A result that is not an IntIntData passes only if its type is IntIntData or a
				// base of it, and is then shadow-copied into this fresh instance.
				sourceXY=new IntIntData();
				if(!v1.GetType().IsAssignableFrom(typeof(IntIntData))) stream.throwTypeReadError(typeof(IntIntData),v1.GetType());
				sourceXY.shadowCopy(v1);
			}
		}
		else
		{
			sourceXY=null;
		}
		
		BaseData v2=stream.readDataFullNotNull();
		
		if(v2!=null)
		{
			if(v2 is IntIntData)
			{
				targetXY=(IntIntData)v2;
			}
			else
			{
				targetXY=new IntIntData();
				if(!v2.GetType().IsAssignableFrom(typeof(IntIntData))) stream.throwTypeReadError(typeof(IntIntData),v2.GetType());
				targetXY.shadowCopy(v2);
			}
		}
		else
		{
			targetXY=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(sourceXY!=null)
		{
			stream.writeDataFullNotNull(sourceXY);
		}
		else
		{
			nullObjError("sourceXY");
		}
		
		if(targetXY!=null)
		{
			stream.writeDataFullNotNull(targetXY);
		}
		else
		{
			nullObjError("targetXY");
		}
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Direct casts, so both entries must be IntIntData written by toWriteBytesSimple in this
		// order.
		sourceXY=(IntIntData)stream.readDataSimpleNotNull();
		targetXY=(IntIntData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(sourceXY!=null)
		{
			stream.writeDataSimpleNotNull(sourceXY);
		}
		else
		{
			nullObjError("sourceXY");
		}
		
		if(targetXY!=null)
		{
			stream.writeDataSimpleNotNull(targetXY);
		}
		else
		{
			nullObjError("targetXY");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is JewelMergeMergeData))
			return;
		
		JewelMergeMergeData mData=(JewelMergeMergeData)data;
		
		sourceXY=mData.sourceXY;
		targetXY=mData.targetXY;
	}
	
	/// <summary>
	/// Clones each coordinate, so later moves on the copy leave the source untouched; a null source
	/// field sets the target field to null and passes its name to nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is JewelMergeMergeData))
			return;
		
		JewelMergeMergeData mData=(JewelMergeMergeData)data;
		
		if(mData.sourceXY!=null)
		{
			sourceXY=(IntIntData)mData.sourceXY.clone();
		}
		else
		{
			sourceXY=null;
			nullObjError("sourceXY");
		}
		
		if(mData.targetXY!=null)
		{
			targetXY=(IntIntData)mData.targetXY.clone();
		}
		else
		{
			targetXY=null;
			nullObjError("targetXY");
		}
	}
	
	/// <summary>
	/// Each coordinate compares through dataEquals, and null matches only null; the cast assumes
	/// the argument is a JewelMergeMergeData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		JewelMergeMergeData mData=(JewelMergeMergeData)data;
		
		if(mData.sourceXY!=null)
		{
			if(sourceXY==null)
				return false;
			
			if(!sourceXY.dataEquals(mData.sourceXY))
				return false;
		}
		else
		{
			if(sourceXY!=null)
				return false;
		}
		
		if(mData.targetXY!=null)
		{
			if(targetXY==null)
				return false;
			
			if(!targetXY.dataEquals(mData.targetXY))
				return false;
		}
		else
		{
			if(targetXY!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("sourceXY");
		writer.sb.Append(':');
		
		if(sourceXY!=null)
		{
			sourceXY.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("IntIntData=null");
		}
		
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
	
	/// <summary>
	/// Gives both coordinates defaulted instances so a fresh object can be written without hitting
	/// nullObjError.
	/// </summary>
	public override void initDefault()
	{
		sourceXY=new IntIntData();
		sourceXY.initDefault();
		targetXY=new IntIntData();
		targetXY.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		sourceXY=null;
		targetXY=null;
	}
}

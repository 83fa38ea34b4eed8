/*
 * Wraps a single Donut2Data value and implements the BaseData hooks for it: simple and full byte
 * forms, shallow and deep copy, equality, readable text output, default setup and release. The
 * full form brackets the value with object markers and accepts a base-type instance by copying it
 * into a new Donut2Data, while the simple form casts the read value directly.
 */
using ShineEngine;

public class DonutPartData:BaseData
{
	/** 数据ID */
	public const int dataID=13114;
	
	public Donut2Data donut2DO;
	
	public DonutPartData()
	{
		_dataID=dataID;
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Must mirror toWriteBytesSimple, which writes the value without the full form's object
		// markers.
		donut2DO=(Donut2Data)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(donut2DO!=null)
		{
			stream.writeDataSimpleNotNull(donut2DO);
		}
		else
		{
			nullObjError("donut2DO");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DonutPartData))
			return;
		
		DonutPartData mData=(DonutPartData)data;
		
		// Shares the same Donut2Data instance, whereas toCopy clones it.
		donut2DO=mData.donut2DO;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is DonutPartData))
			return;
		
		DonutPartData mData=(DonutPartData)data;
		
		if(mData.donut2DO!=null)
		{
			donut2DO=(Donut2Data)mData.donut2DO.clone();
		}
		else
		{
			donut2DO=null;
			nullObjError("donut2DO");
		}
	}
	
	public override string getDataClassName()
	{
		return "DonutPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _=stream.startReadObj();
		
		BaseData donut2DO2;
		donut2DO2=stream.readDataFullNotNull();
		
		if(donut2DO2!=null)
		{
			if(donut2DO2 is Donut2Data)
			{
				donut2DO=(Donut2Data)donut2DO2;
			}
			else
			{
				donut2DO=new Donut2Data();
				
				// A read instance that is not a Donut2Data is accepted here only when its type is
				// a base of Donut2Data; its fields are then shadow-copied into the new object.
				if(!donut2DO2.GetType().IsAssignableFrom(typeof(Donut2Data)))
				{
					stream.throwTypeReadError(typeof(Donut2Data),donut2DO2.GetType());
				}
				
				donut2DO.shadowCopy(donut2DO2);
			}
		}
		else
		{
			donut2DO=null;
		}
		
		stream.endReadObj(_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _=stream.startWriteObj();
		
		if(donut2DO!=null)
		{
			stream.writeDataFullNotNull(donut2DO);
		}
		else
		{
			nullObjError("donut2DO");
		}
		
		stream.endWriteObj(_);
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		DonutPartData mData=(DonutPartData)data;
		
		if(mData.donut2DO!=null)
		{
			if(donut2DO==null)
				return false;
			
			if(!donut2DO.dataEquals(mData.donut2DO))
				return false;
		}
		else if(donut2DO!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/** 输出字符串表现形式 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("donut2DO");
		writer.sb.Append(':');
		if(donut2DO!=null)
		{
			donut2DO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("Donut2Data=null");
		}
		
		writer.writeEnter();
	}
	
	/** 构造(补空) */
	public override void initDefault()
	{
		// initDefault is also run on the new child so its own fields are filled before the part is
		// written.
		donut2DO=new Donut2Data();
		donut2DO.initDefault();
	}
	
	/** 重置数据 */
	protected override void toRelease(DataPool pool)
	{
		donut2DO=null;
	}
}

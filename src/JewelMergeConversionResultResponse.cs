/*
 * Decodes a server message carrying a function id and one coordinate pair, prints it as indented
 * text for debugging, and on execute hands both values to hme.jewelMerge.OnConversion. The base
 * class reads its fields first, then this class reads funcId and then targetXY. toRelease clears
 * both fields so a pooled instance starts empty.
 */
using ShineEngine;

public class JewelMergeConversionResultResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15613;

	/** 目标物坐标 */
	public IntIntData targetXY;
	/** 功能ID */
	public int funcId;

	public JewelMergeConversionResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "JewelMergeConversionResultResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Fields are read between startReadObj and endReadObj, and funcId must come before
		// targetXY on the wire whatever the declaration order is.
		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		BaseData targetXY_obj = stream.readDataFullNotNull();
		if(targetXY_obj!=null)
		{
			if(targetXY_obj is IntIntData)
			{
				targetXY=(IntIntData)targetXY_obj;
			}
			else
			{
				targetXY=new IntIntData();
				// A decoded object of another type is kept only if it is a base type of
				// IntIntData, and shadowCopy then copies its values into the new IntIntData.
				if(!targetXY_obj.GetType().IsAssignableFrom(typeof(IntIntData)))
				{
					stream.throwTypeReadError(typeof(IntIntData),targetXY_obj.GetType());
				}
				targetXY.shadowCopy(targetXY_obj);
			}
		}
		else
		{
			targetXY=null;
		}
		
		stream.endReadObj(_stream_pos);
	}

	///<summary>
	///写到数据流(完整版)
	///</summary>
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

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		targetXY=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.jewelMerge.OnConversion(funcId , targetXY);
	}
}

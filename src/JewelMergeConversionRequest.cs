/*
 * Sends a function id and an IntIntData coordinate object. create stores the given object
 * directly, and copyData swaps it for a clone. toWriteBytesFull writes funcId and then the nested
 * object through writeDataFullNotNull. toWriteDataString delegates to the nested object's own
 * printer, and toRelease hands the nested object back through release(pool) and then clears the
 * field.
 */
using ShineEngine;

/// <summary>
/// 宝石合并转换请求(gameID:103)(BaseSendSMethod
/// </summary>
public class JewelMergeConversionRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16044;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 交换坐标
	/// </summary>
	public IntIntData targetXY;
	
	public JewelMergeConversionRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

		IntIntData targetXYT=targetXY;
		if(targetXYT!=null)
		{
			// The reference is replaced with targetXYT.clone(), so the field no longer points at
			// the object passed to create.
			targetXY=(IntIntData)targetXYT.clone();
		}
		else{targetXY=null;nullObjError("targetXY");}
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeConversionRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		stream.writeInt(funcId);//funcId
		if(targetXY!=null)
		{
			// Reached only after the null check, which is what writeDataFullNotNull requires; the
			// nested data follows funcId in the body.
			stream.writeDataFullNotNull(targetXY);
		}
		else
		{
			nullObjError("targetXY");
		}
		stream.endWriteObj(__contentPos);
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
			// A non-null value prints itself with its own writeDataString at the current position;
			// a null value prints "IntIntData=null".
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
		funcId=0;
		if(targetXY!=null)
		{
			// The nested object is returned through release(pool) only when present, and the field
			// is set to null in either case.
			targetXY.release(pool);
		}
		targetXY=null;
	}
	
	public static JewelMergeConversionRequest create(int funcId,IntIntData targetXY)
	{
		JewelMergeConversionRequest re=(JewelMergeConversionRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.targetXY=targetXY;
		return re;
	}
}

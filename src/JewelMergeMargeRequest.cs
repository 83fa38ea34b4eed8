/*
 * Sends a function id and a nested JewelMergeMergeData. create stores the caller's object
 * directly, and copyData replaces it with a clone. toWriteBytesFull writes funcId and then the
 * nested data via writeDataFullNotNull inside one object block. toWriteDataString prints funcId
 * followed by the nested object's own listing. On release, funcId is zeroed, the nested object is
 * released into the pool, and the field is cleared.
 */
using ShineEngine;

/// <summary>
/// 宝石合并合成请求(gameID:103)(BaseSendSMethod
/// </summary>
public class JewelMergeMargeRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16045;
	
	/// <summary>
	/// 宝石合并合成数据
	/// </summary>
	public JewelMergeMergeData mergeMergeData;
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public JewelMergeMargeRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

		JewelMergeMergeData mergeMergeDataT=mergeMergeData;
		if(mergeMergeDataT!=null)
		{
			// After cloning, the field no longer refers to the object handed to create.
			mergeMergeData=(JewelMergeMergeData)mergeMergeDataT.clone();
		}
		else{mergeMergeData=null;nullObjError("mergeMergeData");}
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeMargeRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// funcId is written before mergeMergeData even though it is declared after it; the wire
		// order follows these statements, not the field order.
		stream.writeInt(funcId);//funcId
		if(mergeMergeData!=null)
		{
			stream.writeDataFullNotNull(mergeMergeData);
		}
		else
		{
			nullObjError("mergeMergeData");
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
		writer.sb.Append("mergeMergeData");
		writer.sb.Append(':');
		if(mergeMergeData!=null)
		{
			// The nested object formats itself, while a null value prints
			// "JewelMergeMergeData=null".
			mergeMergeData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("JewelMergeMergeData=null");
		}
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		mergeMergeData.release(pool);
		mergeMergeData=null;
	}
	
	public static JewelMergeMargeRequest create(int funcId,JewelMergeMergeData mergeMergeData)
	{
		JewelMergeMargeRequest re=(JewelMergeMargeRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.mergeMergeData=mergeMergeData;
		return re;
	}
}

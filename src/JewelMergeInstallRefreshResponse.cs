/*
 * Decodes a server message with a function id, an ornament index, one jewel coordinate pair and a
 * list of coordinate pairs. It prints them as indented text for debugging, and on execute passes
 * all four to hme.jewelMerge.OnInstall. The wire order is funcId, ornamentIndex, jewelXY, then the
 * list, which differs from the order the fields are declared in. toRelease resets every field so
 * the pooled instance carries nothing into its next use.
 */
using ShineEngine;

public class JewelMergeInstallRefreshResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15616;

	/** 功能ID */
	public int funcId;
	/** 装饰品下标 */
	public int ornamentIndex;
	/** 消除蜘蛛网坐标数组 */
	public SList<IntIntData> clearSpiderWebXY;
	/** 宝石坐标 */
	public IntIntData jewelXY;

	public JewelMergeInstallRefreshResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "JewelMergeInstallRefreshResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		ornamentIndex=stream.readInt();
		BaseData jewelXY_obj = stream.readDataFullNotNull();
		if(jewelXY_obj!=null)
		{
			if(jewelXY_obj is IntIntData)
			{
				jewelXY=(IntIntData)jewelXY_obj;
			}
			else
			{
				jewelXY=new IntIntData();
				// A decoded object that is not an IntIntData is accepted only when it is a base
				// type of IntIntData, and shadowCopy then copies its values into a new IntIntData.
				if(!jewelXY_obj.GetType().IsAssignableFrom(typeof(IntIntData)))
				{
					stream.throwTypeReadError(typeof(IntIntData),jewelXY_obj.GetType());
				}
				jewelXY.shadowCopy(jewelXY_obj);
			}
		}
		else
		{
			jewelXY=null;
		}
		
		// The list is prefixed by its element count. An existing list is cleared and reused, and
		// otherwise a new one is made, so the field is non-null after reading even for a count of
		// zero.
		int len = stream.readLen();
		if(clearSpiderWebXY!=null)
		{
			clearSpiderWebXY.clear();
			clearSpiderWebXY.ensureCapacity(len);
		}
		else
		{
			clearSpiderWebXY=new SList<IntIntData>();
		}
		SList<IntIntData> clearSpiderWebXY_list1=clearSpiderWebXY;
		// The index counts down only so the loop runs len times, and elements are appended in
		// stream order, so a count of 3 reads three pairs and stores them at positions 0, 1 and 2.
		for(int i=len-1;i>=0;--i)
		{
			IntIntData v1;
			BaseData v1_obj = stream.readDataFullNotNull();
			if(v1_obj!=null)
			{
				if(v1_obj is IntIntData)
				{
					v1=(IntIntData)v1_obj;
				}
				else
				{
					v1=new IntIntData();
					if(!v1_obj.GetType().IsAssignableFrom(typeof(IntIntData)))
					{
						stream.throwTypeReadError(typeof(IntIntData),v1_obj.GetType());
					}
					v1.shadowCopy(v1_obj);
				}
			}
			else
			{
				// A null element is still added, which keeps list positions aligned with the
				// stream.
				v1=null;
			}
			clearSpiderWebXY_list1.add(v1);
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
		writer.sb.Append("ornamentIndex");
		writer.sb.Append(':');
		writer.sb.Append(ornamentIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("jewelXY");
		writer.sb.Append(':');
		if(jewelXY!=null)
		{
			jewelXY.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("IntIntData=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("clearSpiderWebXY");
		writer.sb.Append(':');
		// Prints the type name and size, for example List<IntIntData>(2), and then one indexed
		// line per element inside braces; a null list prints List<IntIntData>=null.
		writer.sb.Append("List<IntIntData>");
		if(clearSpiderWebXY!=null)
		{
			SList<IntIntData> clearSpiderWebXY_list1=clearSpiderWebXY;
			int clearSpiderWebXY_len1=clearSpiderWebXY_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(clearSpiderWebXY_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int clearSpiderWebXY_i1=0;clearSpiderWebXY_i1<clearSpiderWebXY_len1;++clearSpiderWebXY_i1)
			{
				IntIntData v1=clearSpiderWebXY_list1.get(clearSpiderWebXY_i1);
				
				writer.writeTabs();
				writer.sb.Append(clearSpiderWebXY_i1);
				writer.sb.Append(':');
				if(v1!=null)
				{
					v1.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntIntData=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		ornamentIndex=0;
		jewelXY=null;
		clearSpiderWebXY=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.jewelMerge.OnInstall(funcId , ornamentIndex , jewelXY , clearSpiderWebXY);
	}
}

/*
 * Decodes the result of opening a sack: a function id, two int lists and a currency count. It
 * prints them as indented text for debugging, and on execute passes them to
 * hme.jewelMerge.OnOpenSack. The wire order is funcId, obtainJewelList, obtainCurrencyNum,
 * conversionJewelList, which differs from the declaration order but matches the argument order of
 * OnOpenSack. toRelease nulls both lists and zeroes the numbers for pooled reuse.
 */
using ShineEngine;

public class JewelMergeOpenSackResultResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15611;

	/** 功能ID */
	public int funcId;
	/** 获得宝石 */
	public IntList obtainJewelList;
	/** 获得转换物坐标 */
	public IntList conversionJewelList;
	/** 获得货币数量 */
	public int obtainCurrencyNum;

	public JewelMergeOpenSackResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "JewelMergeOpenSackResultResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		funcId=stream.readInt();
		// Each list is prefixed by its count. An existing list is cleared and reused, and
		// otherwise a new one is created, so both lists are non-null after a read even when a
		// count is zero.
		int len = stream.readLen();
		if(obtainJewelList!=null)
		{
			obtainJewelList.clear();
			obtainJewelList.ensureCapacity(len);
		}
		else
		{
			obtainJewelList=new IntList();
		}
		IntList obtainJewelList_list1=obtainJewelList;
		// The index counts down only so the loop runs len times, and values are appended in stream
		// order, so a count of 2 followed by 7 and 9 yields the list [7, 9].
		for(int i=len-1;i>=0;--i)
		{
			int v1;v1=stream.readInt();
			obtainJewelList_list1.add(v1);
		}
		// The currency count sits between the two lists on the wire, so moving this read would
		// shift every value after it.
		obtainCurrencyNum=stream.readInt();
		
		// A separate length variable is needed because len still holds the first list's count.
		int len_conversionJewelList=stream.readLen();
		if(conversionJewelList!=null)
		{
			conversionJewelList.clear();
			conversionJewelList.ensureCapacity(len_conversionJewelList);
		}
		else
		{
			conversionJewelList=new IntList();
		}
		IntList conversionJewelList_list1=conversionJewelList;
		for(int i=len_conversionJewelList-1;i>=0;--i)
		{
			int v1;v1=stream.readInt();
			conversionJewelList_list1.add(v1);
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
		writer.sb.Append("obtainJewelList");
		writer.sb.Append(':');
		// Each list prints as List<int>(n) followed by indexed lines in braces, or as
		// List<int>=null when the field is null.
		writer.sb.Append("List<int>");
		if(obtainJewelList!=null)
		{
			IntList obtainJewelList_list1=obtainJewelList;
			int obtainJewelList_len1=obtainJewelList_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(obtainJewelList_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int obtainJewelList_i1=0;obtainJewelList_i1<obtainJewelList_len1;++obtainJewelList_i1)
			{
				int v1=obtainJewelList_list1.get(obtainJewelList_i1);
				
				writer.writeTabs();
				writer.sb.Append(obtainJewelList_i1);
				writer.sb.Append(':');
				writer.sb.Append(v1);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("obtainCurrencyNum");
		writer.sb.Append(':');
		writer.sb.Append(obtainCurrencyNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("conversionJewelList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(conversionJewelList!=null)
		{
			IntList conversionJewelList_list1=conversionJewelList;
			int conversionJewelList_len1=conversionJewelList_list1.size();
			writer.sb.Append('(');
			writer.sb.Append(conversionJewelList_len1);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int conversionJewelList_i1=0;conversionJewelList_i1<conversionJewelList_len1;++conversionJewelList_i1)
			{
				int v1=conversionJewelList_list1.get(conversionJewelList_i1);
				
				writer.writeTabs();
				writer.sb.Append(conversionJewelList_i1);
				writer.sb.Append(':');
				writer.sb.Append(v1);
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
		obtainJewelList=null;
		obtainCurrencyNum=0;
		conversionJewelList=null;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.jewelMerge.OnOpenSack(funcId , obtainJewelList , obtainCurrencyNum , conversionJewelList);
	}
}

/*
 * Sends a function id together with a list of chosen answers. create stores the caller's IntList
 * reference as is, and copyData replaces it with a new IntList holding the same values.
 * toWriteBytesFull writes the id, then the list count and each value. toWriteDataString prints a
 * counted, braced listing, and toRelease zeroes the id and empties the list in place.
 */
using ShineEngine;

/// <summary>
/// 玩一次请求(gameID:101)(BaseSendSMethod
/// </summary>
public class GuessColorOnceRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15936;
	
	/// <summary>
	/// 玩法id
	/// </summary>
	public int functionID;
	/// <summary>
	/// 玩家选择的答案列表
	/// </summary>
	public IntList answerList;
	
	public GuessColorOnceRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

		// The current list is held in answerListT so a fresh IntList can be put on the field and
		// filled from the old one. After this, the field no longer refers to the list passed to
		// create.
		IntList answerListT=answerList;
		if(answerListT!=null)
		{
			answerList=new IntList();
			IntList answerListTT=answerList;
			// An empty source leaves the new list empty; only the values up to length() are
			// copied.
			if(!answerListT.isEmpty())
			{
				int[] values=answerListT.getValues();
				int v;
				for(int i2=0,len=answerListT.length();i2 < len;++i2)
				{
					v=values[i2];

					answerListTT.add(v);
				}
			}
		}
		else{answerList=null;nullObjError("answerList");}
	}
	
	public override string getDataClassName()
	{
		return "GuessColorOnceRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		stream.writeInt(functionID);//functionID
		if(answerList!=null)
		{
			// The count comes before the values so the reader knows how many ints follow. For
			// example, [4,1,2] writes 3, then 4, 1 and 2, while an empty list writes only 0.
			stream.writeLen(answerList.size());
			if(!answerList.isEmpty())
			{
				int[] values=answerList.getValues();
				int v;
				for(int i3=0,len=answerList.length();i3 < len;++i3)
				{
					v=values[i3];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			// With a null list, no count is written and nullObjError is reported instead; the
			// object block is still closed afterwards.
			nullObjError("answerList");
		}
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("answerList");
		writer.sb.Append(':');
		// For the list [1,2], this prints "answerList:List<int>(2)", then a braced block with
		// lines "0:1" and "1:2". A null list prints "answerList:List<int>=null".
		writer.sb.Append("List<int>");
		if(answerList!=null)
		{
			IntList answerListT=answerList;
			int answerListLen=answerListT.size();
			writer.sb.Append('(');
			writer.sb.Append(answerListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			int v4;
			for(int i4=0;i4 < answerListLen;++i4)
			{
				v4=answerListT.get(i4);
				
				writer.writeTabs();
				writer.sb.Append(i4);
				writer.sb.Append(':');
				writer.sb.Append(v4);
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
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		if(answerList!=null)
		{
			// The list is emptied but stays on the field; it is not set to null.
			answerList.clear();
		}
	}
	
	public static GuessColorOnceRequest create(int functionID,IntList answerList)
	{
		GuessColorOnceRequest re=(GuessColorOnceRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		re.answerList=answerList;
		return re;
	}
}

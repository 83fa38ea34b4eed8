/*
 * Defines a request message that carries a function ID, a picture ID and an IntList of debris IDs.
 * create stores the list by reference, and copyData swaps it for a new IntList with the same
 * values. Serialization writes the two ints and then a length-prefixed run of ints, and toRelease
 * zeroes the ints and empties the list.
 */
using ShineEngine;

/// <summary>
/// C->S 领取拼图
/// </summary>
public class ReceivePuzzleGamePuzzlePictureRequest:HGameRequest
{
	/// <summary>
	/// 数据型ID
	/// </summary>
	public const int dataID=15934;
	
	/// <summary>
	/// 玩法编号id[key]
	/// </summary>
	public int functionId;
	
	/// <summary>
	/// 拼图id
	/// </summary>
	public int pictureId;
	
	/// <summary>
	/// 组件ids
	/// </summary>
	public IntList debrisIds;
	
	/// <summary>
	/// 构造
	/// </summary>
	public ReceivePuzzleGamePuzzlePictureRequest()
	{
		_dataID=ReceivePuzzleGamePuzzlePictureRequest.dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
		
		IntList debrisIdsT=this.debrisIds;
		if(debrisIdsT!=null)
		{
			// A fresh IntList is filled element by element, so later changes to the original list
			// do not reach this request.
			this.debrisIds=new IntList();
			IntList debrisIdsTo=this.debrisIds;
			
			if(!debrisIdsT.isEmpty())
			{
				int[] values=debrisIdsT.getValues();
				// The loop runs to length() over the array from getValues. An empty list skips the
				// loop and leaves the new list empty.
				for(int ii=0,len=debrisIdsT.length();ii<len;++ii)
				{
					int v=values[ii];
					
					debrisIdsTo.add(v);
				}
			}
		}
		else
		{
			this.debrisIds=null;nullObjError("debrisIds");
		}
		
	}

	public override string getDataClassName()
	{
		return "ReceivePuzzleGamePuzzlePictureRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		stream.writeInt(this.functionId);
		
		stream.writeInt(this.pictureId);
		
		if(debrisIds!=null)
		{
			// The length goes first, then each value: for example, ids [4,9] become length 2, then
			// int 4, then int 9. An empty list writes only a zero length.
			stream.writeLen(debrisIds.size());
			if(!debrisIds.isEmpty())
			{
				int[] values=debrisIds.getValues();
				
				for(int ii=0,len=debrisIds.length();ii<len;++ii)
				{
					int v=values[ii];
					
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("debrisIds");
		}
		
		stream.endWriteObj(_off_);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("pictureId");
		writer.sb.Append(':');
		writer.sb.Append(pictureId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("debrisIds");
		writer.sb.Append(':');
		// The text form prints List<int>(n), then each entry as index:value inside braces, or
		// =null when the list is null.
		writer.sb.Append("List<int>");
		if(debrisIds!=null)
		{
			IntList debrisIdsT=this.debrisIds;
			int debrisIdsLen=debrisIdsT.size();
			writer.sb.Append('(');writer.sb.Append(debrisIdsLen);writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			for(int debrisIdsI=0;debrisIdsI<debrisIdsLen;++debrisIdsI)
			{
				int debrisIdsV=debrisIdsT.get(debrisIdsI);
				writer.writeTabs();writer.sb.Append(debrisIdsI);writer.sb.Append(':');
				writer.sb.Append(debrisIdsV);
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

		this.functionId=0;
		
		this.pictureId=0;
		
		// The list is cleared in place and the reference is kept, so a reused instance holds an
		// empty list rather than null.
		if(this.debrisIds!=null)
		{
			this.debrisIds.clear();
		}
		
    }
	
	public static ReceivePuzzleGamePuzzlePictureRequest create(int functionId,int pictureId,IntList debrisIds)
	{
		ReceivePuzzleGamePuzzlePictureRequest re=(ReceivePuzzleGamePuzzlePictureRequest)BytesControl.createRequest(ReceivePuzzleGamePuzzlePictureRequest.dataID);
		re.functionId=functionId;
		re.pictureId=pictureId;
		re.debrisIds=debrisIds;
		return re;
	}
}

/*
 * Builds the request with data ID 16091, which carries funcId, taskId and a residentIdList of
 * ints. create stores the given list reference, and copyData swaps in a fresh IntList holding the
 * same values. toWriteBytesFull writes the two ints, then a length-prefixed run of list values.
 * toRelease zeroes the ints and empties the list but keeps the list object.
 */
using ShineEngine;

/// <summary>
///  数据(inline)(Request)
/// </summary>
public class PersonalAdventureResidentTaskStartRequest:HGameRequest
{
	public const int dataID=16091;
	
	public int funcId;
	
	public int taskId;
	
	public IntList residentIdList;
	
	public PersonalAdventureResidentTaskStartRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();

		// The old reference is held in residentIdListT so its values can still be read after
		// this.residentIdList is replaced.
		IntList residentIdListT=this.residentIdList;
		if(residentIdListT!=null)
		{
			this.residentIdList=new IntList();
			IntList residentIdListTT=this.residentIdList;
			if(!residentIdListT.isEmpty())
			{
				int[] residentIdListTDatas=residentIdListT.getValues();
				for(int _residentIdListTi=0,_residentIdListTLen=residentIdListT.length();_residentIdListTi < _residentIdListTLen;++_residentIdListTi)
				{
					int v2=(int)residentIdListTDatas[_residentIdListTi];
					residentIdListTT.add(v2);
				}
			}
		}
		else
		{
			this.residentIdList=null;
			nullObjError("residentIdList");
		}

	}
	
	public override string getDataClassName()
	{
		return "PersonalAdventureResidentTaskStartRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _sizePos_=stream.startWriteObj();
		//int
		stream.writeInt(this.funcId);

		//int
		stream.writeInt(this.taskId);

		if(this.residentIdList!=null)
		{
			IntList residentIdListT=this.residentIdList;
			// The count goes first so a reader knows how many ints follow. For a list of [3, 7],
			// the frame gets length 2, then 3, then 7.
			stream.writeLen(residentIdListT.size());
			if(!residentIdListT.isEmpty())
			{
				int[] residentIdListTDatas=residentIdListT.getValues();
				for(int _residentIdListTi=0,_residentIdListTLen=residentIdListT.length();_residentIdListTi < _residentIdListTLen;++_residentIdListTi)
				{
					int v4=(int)residentIdListTDatas[_residentIdListTi];
					stream.writeInt(v4);
				}
			}
		}
		else
		{
			// With a null list, neither a length nor any values are written before the frame
			// closes.
			nullObjError("residentIdList");
		}

		stream.endWriteObj(_sizePos_);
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
		writer.sb.Append("taskId");
		writer.sb.Append(':');
		writer.sb.Append(taskId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("residentIdList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(this.residentIdList!=null)
		{
			IntList residentIdListT=this.residentIdList;
			int residentIdListTLen=residentIdListT.size();
			writer.sb.Append('(');
			writer.sb.Append(residentIdListTLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _residentIdListTi=0;_residentIdListTi < residentIdListTLen;++_residentIdListTi)
			{
				int v3=(int)residentIdListT.get(_residentIdListTi);
				writer.writeTabs();
				writer.sb.Append(_residentIdListTi);
				writer.sb.Append(':');
				writer.sb.Append(v3);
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
		//int
		this.funcId=0;

		//int
		this.taskId=0;

		// The list is cleared, not set to null, so the same IntList instance stays attached after
		// release.
		if(this.residentIdList!=null)
		{
			this.residentIdList.clear();
		}

	}

	/// <summary>
	/// 构造
	/// </summary>
	public static PersonalAdventureResidentTaskStartRequest create(int funcId,int taskId,IntList residentIdList)
	{
		PersonalAdventureResidentTaskStartRequest re=(PersonalAdventureResidentTaskStartRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.taskId=taskId;
		// The caller's list is stored by reference, so later changes to it show up in this request
		// until copyData replaces it.
		re.residentIdList=residentIdList;
		return re;
	}
}

/*
 * Decodes a moment ID plus a list of moment message IDs and passes both to
 * hme.friendMoments.onAddFriendMomentMessage. The list field is cleared and reused when it already
 * exists, so a decoded list replaces earlier contents rather than adding to them. toRelease sets
 * it to null, so the next read builds a fresh one.
 */
using ShineEngine;

public class AddFriendMomentMessageResponse : HGameResponse
{
	/** 朋友圈ID */
	public int momentID;
	/** 朋友圈消息ID */
	public IntList momentMessageIDList;

	public const int dataID = 15317;

	public AddFriendMomentMessageResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "AddFriendMomentMessageResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _save_mark_=stream.startReadObj();

		momentID=stream.readInt();

		// Count of IDs that follow; each ID is a plain int.
		int _momentMessageIDListLen=stream.readLen();

		if(momentMessageIDList!=null)
		{
			momentMessageIDList.clear();
			momentMessageIDList.ensureCapacity(_momentMessageIDListLen);
		}
		else
		{
			momentMessageIDList=new IntList();
		}
		
		IntList momentMessageIDList_list=this.momentMessageIDList;
		
		// Counts down from len-1 to 0 only to run len times; add appends, so IDs keep stream
		// order. Example: len 3 with 4, 8, 2 yields [4, 8, 2], and len 0 leaves an empty but
		// non-null list.
		for(int _momentMessageIDListI=_momentMessageIDListLen-1;_momentMessageIDListI >= 0;--_momentMessageIDListI)
		{
			int _momentMessageIDList_v;
			_momentMessageIDList_v=(int)stream.readInt();
			
			momentMessageIDList_list.add(_momentMessageIDList_v);
		}

		stream.endReadObj(_save_mark_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("momentID");
		writer.sb.Append(':');
		writer.sb.Append(momentID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("momentMessageIDList");
		writer.sb.Append(':');
		// Prints the header as List<int>(n), then one index:value line per ID inside braces; for
		// [7, 9] that is (2) followed by 0:7 and 1:9.
		writer.sb.Append("List<int>");
		if(momentMessageIDList!=null)
		{
			IntList momentMessageIDList_list=this.momentMessageIDList;
			int momentMessageIDList_len=momentMessageIDList_list.size();
			writer.sb.Append('(');
			writer.sb.Append(momentMessageIDList_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int _momentMessageIDList_i=0;_momentMessageIDList_i<momentMessageIDList_len;++_momentMessageIDList_i)
			{
				int _momentMessageIDList_v=momentMessageIDList_list.get(_momentMessageIDList_i);
				writer.writeTabs();
				writer.sb.Append(_momentMessageIDList_i);
				writer.sb.Append(':');
				writer.sb.Append(_momentMessageIDList_v);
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

	protected override void execute()
	{
		hme.friendMoments.onAddFriendMomentMessage(momentID,momentMessageIDList);
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		momentID=(int)0;
		momentMessageIDList=null;
	}
}

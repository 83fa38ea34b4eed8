/*
 * Decodes the opening of one function event group item: five scalar fields, then a length-prefixed
 * set of function ids to close. On execute it passes all six values, including the set object
 * itself, to hme.funEventGroup.onOpenFunEventGroupItem. The set is reused across reads when
 * present, printed with its size by toWriteDataString, and dropped to null on release.
 */
using ShineEngine;

/// <summary>
/// 开启一个功能活动组item
/// </summary>
public class OpenFunEventGroupItemResponse:HGameResponse
{
	public const int dataID=15345;

	/** 组index */
	public int groupIndex;

	/** id */
	public int id;

	/** 本次开始时间 */
	public long startTime;

	/** 本次开始时的等级 */
	public int startLevelLevel;

	/** 关闭的functionIDs */
	public IntSet closeFunctionIDs;

	/** 此次是否开启 */
	public bool isOpen=false;

	public OpenFunEventGroupItemResponse()
	{
		_dataID=15345;
	}

	public override string getDataClassName()
	{
		return "OpenFunEventGroupItemResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		groupIndex=stream.readInt();

		id=stream.readInt();

		startTime=stream.readLong();

		startLevelLevel=stream.readInt();

		// isOpen sits between startLevelLevel and the set on the wire even though it is declared
		// last. The read order, not the declaration order, must match the sender.
		isOpen=stream.readBoolean();

		int closeFunctionIDs_len=stream.readLen();

		// An existing set is cleared and resized rather than replaced. A zero length still leaves
		// an empty, non-null set for execute.
		if(this.closeFunctionIDs!=null)
		{
			this.closeFunctionIDs.clear();

			this.closeFunctionIDs.ensureCapacity(closeFunctionIDs_len);
		}
		else
		{
			this.closeFunctionIDs=new IntSet();
		}

		IntSet closeFunctionIDs_objT=(IntSet)this.closeFunctionIDs;

		// The counter only counts down len times, and each pass reads one int. A set keeps one
		// copy of a repeated id, so the entries 7, 7, 9 give a set of size 2.
		for(int closeFunctionIDs_i=closeFunctionIDs_len-1;closeFunctionIDs_i>=0;--closeFunctionIDs_i)
		{
			int closeFunctionIDs_objE=stream.readInt();

			closeFunctionIDs_objT.add(closeFunctionIDs_objE);
		}

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("groupIndex"); writer.sb.Append(':'); writer.sb.Append(groupIndex); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("id"); writer.sb.Append(':'); writer.sb.Append(id); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("startTime"); writer.sb.Append(':'); writer.sb.Append(startTime); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("startLevelLevel"); writer.sb.Append(':'); writer.sb.Append(startLevelLevel); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("isOpen"); writer.sb.Append(':'); writer.sb.Append(isOpen); writer.writeEnter();
		// Walks the raw key array and skips every slot whose key equals getFreeValue(), so only
		// stored ids are printed under the size shown in parentheses.
		writer.writeTabs(); writer.sb.Append("closeFunctionIDs"); writer.sb.Append(':'); writer.sb.Append("Set<int>"); if(this.closeFunctionIDs!=null) {int closeFunctionIDs_len=this.closeFunctionIDs.size(); writer.sb.Append('('); writer.sb.Append(closeFunctionIDs_len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); if(!this.closeFunctionIDs.isEmpty()) {int closeFunctionIDs_v=closeFunctionIDs.getFreeValue(); int[] closeFunctionIDs_vs=closeFunctionIDs.getKeys(); for(int closeFunctionIDs_k=closeFunctionIDs_vs.Length-1;closeFunctionIDs_k>=0;--closeFunctionIDs_k){int closeFunctionIDs_v1=(int)closeFunctionIDs_vs[closeFunctionIDs_k]; if(closeFunctionIDs_v1!=closeFunctionIDs_v){writer.writeTabs(); writer.sb.Append(closeFunctionIDs_v1); writer.writeEnter();}}} writer.writeRightBrace();} else { writer.sb.Append("=null");} writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		groupIndex=0;

		id=0;

		startTime=0L;

		startLevelLevel=0;

		isOpen=false;

		// Setting the set to null instead of clearing it makes the next read allocate a fresh
		// IntSet. A handler that kept the old reference does not see later contents written by
		// this class.
		this.closeFunctionIDs=null;
	}

	protected override void execute()
	{
		//开启一个功能活动组Item
		hme.funEventGroup.onOpenFunEventGroupItem(groupIndex,id,startTime,startLevelLevel,isOpen,closeFunctionIDs);
	}
}

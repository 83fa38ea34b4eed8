/*
 * Decodes a DLC id and a length-prefixed set of garbage ids to remove. On execute it passes the
 * set to hme.building.onRemoveBuildingGarbage, together with the room id read from
 * DlcControl.Instance.currentRoomID at that moment. The set is reused across reads when present
 * and set to null on release.
 */
using ShineEngine;

/// <summary>
/// 移除DLC建筑物垃圾返回:auto buildByTool
/// </summary>
public class RemoveDlcBuildingGarbageResponse:HGameResponse
{
	public const int dataID=15433;

	/** dlcId */
	public int dlcId;

	/** 要移除的垃圾集合 */
	public IntSet removeGarbageSets;

	public RemoveDlcBuildingGarbageResponse()
	{
		_dataID=15433;
	}

	public override string getDataClassName()
	{
		return "RemoveDlcBuildingGarbageResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off_=stream.startReadObj();

		dlcId=stream.readInt();

		// The length comes first, then that many ints. A zero length gives an empty set, and an id
		// repeated on the wire is stored once.
		int removeGarbageSets_len=stream.readLen();

		if(this.removeGarbageSets!=null)
		{
			this.removeGarbageSets.clear();

			this.removeGarbageSets.ensureCapacity(removeGarbageSets_len);
		}
		else
		{
			this.removeGarbageSets=new IntSet();
		}

		IntSet removeGarbageSets_objT=(IntSet)this.removeGarbageSets;

		for(int removeGarbageSets_i=removeGarbageSets_len-1;removeGarbageSets_i>=0;--removeGarbageSets_i)
		{
			int removeGarbageSets_objE=stream.readInt();

			removeGarbageSets_objT.add(removeGarbageSets_objE);
		}

		stream.endReadObj(_off_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs(); writer.sb.Append("dlcId"); writer.sb.Append(':'); writer.sb.Append(dlcId); writer.writeEnter();
		// Prints the set size, then each key of the raw array except those equal to
		// getFreeValue().
		writer.writeTabs(); writer.sb.Append("removeGarbageSets"); writer.sb.Append(':'); writer.sb.Append("Set<int>"); if(this.removeGarbageSets!=null) {int removeGarbageSets_len=this.removeGarbageSets.size(); writer.sb.Append('('); writer.sb.Append(removeGarbageSets_len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); if(!this.removeGarbageSets.isEmpty()) {int removeGarbageSets_v=removeGarbageSets.getFreeValue(); int[] removeGarbageSets_vs=removeGarbageSets.getKeys(); for(int removeGarbageSets_k=removeGarbageSets_vs.Length-1;removeGarbageSets_k>=0;--removeGarbageSets_k){int removeGarbageSets_v1=(int)removeGarbageSets_vs[removeGarbageSets_k]; if(removeGarbageSets_v1!=removeGarbageSets_v){writer.writeTabs(); writer.sb.Append(removeGarbageSets_v1); writer.writeEnter();}}} writer.writeRightBrace();} else { writer.sb.Append("=null");} writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		dlcId=0;

		this.removeGarbageSets=null;
	}

	/// <summary>
	/// The room comes from DlcControl's current state when execute runs, not from any field of this
	/// message. The result therefore depends on which room is current at that time.
	/// </summary>
	protected override void execute()
	{
		hme.building.onRemoveBuildingGarbage(DlcControl.Instance.currentRoomID,removeGarbageSets);
	}
}

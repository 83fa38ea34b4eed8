/*
 * Decodes a building id and the set of removed obstacle ids, and passes both to the building
 * handler's onRemoveBuildingGarbage on execute. The set is read as a count plus ints, rendered as
 * 'Set<int>(n)' with one id per line, and dropped on release.
 */
using ShineEngine;

/// <summary>
/// 响应玩家移除路障(desc:中立市|功能模块：建筑界面)
/// </summary>
public class RemoveBuildingGarbageResponse:HGameResponse
{
	/// <summary>
	/// 建筑ID
	/// </summary>
	public int buildingID;

	public const int dataID=15409;

	/// <summary>
	/// 被移除路障集合
	/// </summary>
	public IntSet removeGarbageSets;

	public RemoveBuildingGarbageResponse()
	{
		_dataID=15409;
	}

	protected override void execute()
	{
		hme.building.onRemoveBuildingGarbage(buildingID,removeGarbageSets);
	}

	public override string getDataClassName()
	{
		return "RemoveBuildingGarbageResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		buildingID=stream.readInt();
		
		{
			// The count comes before the ids. A count of 0 leaves the set empty but non-null, and
			// a set from an earlier read is cleared and reused.
			int len=stream.readLen();
			
			if(removeGarbageSets!=null)
			{
				removeGarbageSets.clear();
				removeGarbageSets.ensureCapacity(len);
			}
			else
			{
				removeGarbageSets=new IntSet();
			}
			
			IntSet set=this.removeGarbageSets;
			
			for(int i=len-1;i>=0;--i)
			{
				int v;
				
				v=stream.readInt();
				
				// Because the ids go into a set, repeated ids in the stream collapse into one
				// entry, so size() can end up below len.
				set.add(v);
			}
		}
		
		stream.endReadObj(_off1);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("buildingID");
		writer.sb.Append(':');
		writer.sb.Append(buildingID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("removeGarbageSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(removeGarbageSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.removeGarbageSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			// The dump walks the raw key array backwards and skips slots equal to getFreeValue, so
			// ids print in backing-array order.
			if(!removeGarbageSets.isEmpty())
			{
				int freeVal=this.removeGarbageSets.getFreeValue();
				int[] values=this.removeGarbageSets.getKeys();
				int v;
				
				for(int i=values.Length-1;i>=0;--i)
				{
					if((v=values[i])!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v);
						writer.writeEnter();
					}
				}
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
		this.buildingID=0;
		this.removeGarbageSets=null;
	}
}

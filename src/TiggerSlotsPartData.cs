/*
 * Keeps the coin pusher progress: a running point total and the set of point tiers whose reward
 * has been claimed. Every byte format writes accPoints first and then the set as a length followed
 * by its int members, and each read must follow that order. shadowCopy shares the set with the
 * source, copy fills this object's own set, and dataEquals compares the total and then the
 * members.
 */
using ShineEngine;

/// <summary>
/// 推币机玩法
 ///<br> </br> 
 ///生成工具:ShineTool
/// </summary>
public class TiggerSlotsPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13167;
	
	/// <summary>
	/// 已经领取的积分档位
	/// </summary>
	public IntSet pointsRewarded;
	
	/// <summary>
	/// 当前累积的分数
	/// </summary>
	public long accPoints;
	
	public TiggerSlotsPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "TiggerSlotsPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_09_;
		
		_off_09_=stream.startReadObj();
		
		// Read before the set because the writers emit the total first; reversing either side
		// would misalign every later value.
		accPoints=stream.readLong();
		
		int pointsRewardedSize=stream.readLen();
		// An existing set is cleared and reused, with room for the incoming count.
		if(pointsRewarded!=null)
		{
			pointsRewarded.clear();
			pointsRewarded.ensureCapacity(pointsRewardedSize);
		}
		else
		{
			pointsRewarded=new IntSet();
		}
		
		IntSet pointsRewardedT=this.pointsRewarded;
		
		// Reads exactly pointsRewardedSize ints; a length of 2 followed by 100 and 200 leaves the
		// set holding those two tiers.
		for(int pointsRewardedI=pointsRewardedSize-1;pointsRewardedI >= 0;--pointsRewardedI)
		{
			pointsRewardedT.add(stream.readInt());
		}
		
		stream.endReadObj(_off_09_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_10_=stream.startWriteObj();
		
		stream.writeLong(accPoints);
		
		if(pointsRewarded!=null)
		{
			stream.writeLen(pointsRewarded.size());
			
			if(!pointsRewarded.isEmpty())
			{
				// Members equal to the set's free value mark unused slots and are skipped, so the
				// written count matches size().
				int pointsRewardedF=pointsRewarded.getFreeValue();
				int[] pointsRewardedK=pointsRewarded.getKeys();
				for(int pointsRewardedI=pointsRewardedK.Length - 1;pointsRewardedI >= 0;--pointsRewardedI)
				{
					int v=pointsRewardedK[pointsRewardedI];
					
					if(v!=pointsRewardedF)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("pointsRewarded");
		}
		
		stream.endWriteObj(_off_10_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		accPoints=stream.readLong();
		
		int pointsRewardedSize=stream.readLen();
		if(pointsRewarded!=null)
		{
			pointsRewarded.clear();
			pointsRewarded.ensureCapacity(pointsRewardedSize);
		}
		else
		{
			pointsRewarded=new IntSet();
		}
		
		IntSet pointsRewardedT=this.pointsRewarded;
		
		for(int pointsRewardedI=pointsRewardedSize-1;pointsRewardedI >= 0;--pointsRewardedI)
		{
			pointsRewardedT.add(stream.readInt());
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(accPoints);
		
		if(pointsRewarded!=null)
		{
			stream.writeLen(pointsRewarded.size());
			
			if(!pointsRewarded.isEmpty())
			{
				int pointsRewardedF=pointsRewarded.getFreeValue();
				int[] pointsRewardedK=pointsRewarded.getKeys();
				for(int pointsRewardedI=pointsRewardedK.Length - 1;pointsRewardedI >= 0;--pointsRewardedI)
				{
					int v=pointsRewardedK[pointsRewardedI];
					
					if(v!=pointsRewardedF)
					{
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("pointsRewarded");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is TiggerSlotsPartData))
			return;
		
		TiggerSlotsPartData mergeData=(TiggerSlotsPartData)data;
		
		accPoints=mergeData.accPoints;
		// Shares the set instance; a tier added through either object appears in both.
		pointsRewarded=mergeData.pointsRewarded;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is TiggerSlotsPartData))
			return;
		
		TiggerSlotsPartData mergeData=(TiggerSlotsPartData)data;
		
		// The total is copied before the set so it is taken even when the source set is null.
		accPoints=mergeData.accPoints;
		if(mergeData.pointsRewarded!=null)
		{
			if(pointsRewarded!=null)
			{
				pointsRewarded.clear();
				pointsRewarded.ensureCapacity(mergeData.pointsRewarded.size());
			}
			else
			{
				pointsRewarded=new IntSet();
			}
			
			IntSet pointsRewardedT=this.pointsRewarded;
			
			if(!mergeData.pointsRewarded.isEmpty())
			{
				int pointsRewardedF=mergeData.pointsRewarded.getFreeValue();
				int[] pointsRewardedK=mergeData.pointsRewarded.getKeys();
				for(int pointsRewardedI=pointsRewardedK.Length - 1;pointsRewardedI >= 0;--pointsRewardedI)
				{
					int v=pointsRewardedK[pointsRewardedI];
					
					if(v!=pointsRewardedF)
					{
						// Copies members into this object's own set, so later changes stay
						// separate from the source.
						pointsRewardedT.add(v);
					}
				}
			}
		}
		else
		{
			// A null source set makes this set null too, followed by a nullObjError report.
			pointsRewarded=null;
			nullObjError("pointsRewarded");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		TiggerSlotsPartData mData=(TiggerSlotsPartData)data;
		
		// Unequal totals end the check before the sets are examined.
		if(accPoints!=mData.accPoints)
			return false;
		
		if(mData.pointsRewarded!=null)
		{
			if(pointsRewarded==null)
				return false;
			
			// With equal sizes, checking that every member here is contained in the other set
			// proves both sets hold the same tiers; {1,2} against {1,3} fails at member 2.
			if(pointsRewarded.size()!=mData.pointsRewarded.size())
				return false;
			
			var pointsRewardedR=mData.pointsRewarded;
			
			if(!this.pointsRewarded.isEmpty())
			{
				int pointsRewardedF=this.pointsRewarded.getFreeValue();
				int[] pointsRewardedK=this.pointsRewarded.getKeys();
				for(int pointsRewardedI=pointsRewardedK.Length - 1;pointsRewardedI >= 0;--pointsRewardedI)
				{
					int k=pointsRewardedK[pointsRewardedI];
					if(k!=pointsRewardedF)
					{
						if(!pointsRewardedR.contains(k))
							return false;
					}
				}
			}
		}
		else
		{
			if(pointsRewarded!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		// Produces an accPoints line, then pointsRewarded:Set<int> with the count and one member
		// per line inside braces, or =null.
		writer.writeTabs();
		writer.sb.Append("accPoints");
		writer.sb.Append(':');
		writer.sb.Append(accPoints);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("pointsRewarded");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(pointsRewarded!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(pointsRewarded.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!pointsRewarded.isEmpty())
			{
				int pointsRewardedF=pointsRewarded.getFreeValue();
				int[] pointsRewardedK=pointsRewarded.getKeys();
				for(int pointsRewardedI=pointsRewardedK.Length - 1;pointsRewardedI >= 0;--pointsRewardedI)
				{
					int v=pointsRewardedK[pointsRewardedI];
					
					if(v!=pointsRewardedF)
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
	
	public override void initDefault()
	{
		pointsRewarded=new IntSet();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets the total as well as dropping the set, so a reused instance starts at zero
		// points.
		accPoints=0;
		pointsRewarded=null;
	}
}

/*
 * Holds one role's state for the blind-box collection activity and moves it between memory, byte
 * streams, copies and a readable text dump. The full and simple byte methods share one field
 * order: box list, opened-box id set, global-reward id set, the reward flag, then the end
 * timestamp. A reader must consume exactly what the matching writer produced. On read, collections
 * already present are reused and missing ones are created, and the writers call nullObjError
 * rather than emit a null collection. initDefault supplies empty collections, toRelease drops
 * them, toShadowCopy shares them and toCopy rebuilds them.
 */
using ShineEngine;

/// <summary>
/// 收集盲盒活动(角色数据)
/// </summary>
public class BoxCollectData:BaseData
{
	/// <summary>
	/// 盒子列表(全局)
	/// </summary>
	public SList<BoxCollectBoxData> boxList;
	/// <summary>
	/// 开启盒子列表
	/// </summary>
	public IntSet collectBoxIds;
	/// <summary>
	/// 是否已经领取激励
	/// </summary>
	public bool gotCollectBoxReward;
	/// <summary>
	/// 激励结束时间戳
	/// </summary>
	public long incentiveEndTime;
	/// <summary>
	/// 已领取的全局奖励
	/// </summary>
	public IntSet gotGlobalRewardSet;

	/// <summary>
	/// Type number the constructor hands to the base class through _dataID.
	/// </summary>
	public const int dataID=6446;
	
	public BoxCollectData()
	{
		_dataID=dataID;
		
	}

	/// <summary>
	/// Returns the class name as a fixed literal, so renaming the class does not change this
	/// string.
	/// </summary>
	public override string getDataClassName()
	{
		return "BoxCollectData";
	}

	/// <summary>
	/// Reads the framed form: the marker from startReadObj must go back to endReadObj after the
	/// last field. Fields come in the writer's order, which puts gotGlobalRewardSet before
	/// gotCollectBoxReward even though the declarations put them the other way round.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _num=stream.startReadObj();

		// The element count comes first; the loop counts down only to run lenV times, and elements
		// are still appended in stream order.
		int lenV=stream.readLen();

		// An existing list is cleared and presized rather than replaced, so other holders of this
		// reference see the new contents.
		if(boxList!=null)
		{
			boxList.clear();
			boxList.ensureCapacity(lenV);
		}
		else
		{
			boxList=new SList<BoxCollectBoxData>();
		}

		SList<BoxCollectBoxData> boxListT=boxList;

		for(int i=lenV-1;i>=0;--i)
		{
			BoxCollectBoxData v;

			// The stream may return another BaseData type; a non-null result that is not already a
			// BoxCollectBoxData is moved into a fresh instance below.
			BaseData _subV=stream.readDataFullNotNull();
			
			if(_subV!=null)
			{
				if(_subV is BoxCollectBoxData)
				{
					v=(BoxCollectBoxData)_subV;
				}
				else
				{
					v=new BoxCollectBoxData();
					
					// Only a type that BoxCollectBoxData is assignable to, such as a base type, is
					// accepted; any other type goes to throwTypeReadError before shadowCopy takes
					// over the fields.
					if(!_subV.GetType().IsAssignableFrom(typeof(BoxCollectBoxData)))
					{
						stream.throwTypeReadError(typeof(BoxCollectBoxData),_subV.GetType());
					}
					
					v.shadowCopy(_subV);
				}
			}
			else
			{
				// A null result is still appended, which keeps the list length equal to lenV.
				v=null;
			}
			
			boxListT.add(v);
		}

		// Second field is the opened-box id set, laid out as a count followed by that many ints.
		int lenV2=stream.readLen();

		if(collectBoxIds!=null)
		{
			collectBoxIds.clear();
			collectBoxIds.ensureCapacity(lenV2);
		}
		else
		{
			collectBoxIds=new IntSet();
		}

		IntSet collectBoxIdsT=collectBoxIds;

		for(int i=lenV2-1;i>=0;--i)
		{
			int v=stream.readInt();

			collectBoxIdsT.add(v);
		}

		// Third field is the collected global-reward ids, in the same count-then-ints layout.
		int lenV3=stream.readLen();

		if(gotGlobalRewardSet!=null)
		{
			gotGlobalRewardSet.clear();
			gotGlobalRewardSet.ensureCapacity(lenV3);
		}
		else
		{
			gotGlobalRewardSet=new IntSet();
		}

		IntSet gotGlobalRewardSetT=gotGlobalRewardSet;

		for(int i=lenV3-1;i>=0;--i)
		{
			int v=stream.readInt();

			gotGlobalRewardSetT.add(v);
		}

		// The bool and then the long close the object; this tail order must match both writers.
		gotCollectBoxReward=stream.readBoolean();

		incentiveEndTime=stream.readLong();

		stream.endReadObj(_num);
	}

	/// <summary>
	/// Mirror of toReadBytesFull, so any change to field order or types here must also be made in
	/// the reader.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _num=stream.startWriteObj();

		if(boxList!=null)
		{
			// The count is written first; a null entry is still included in it but goes to
			// nullObjError instead of being written.
			stream.writeLen(boxList.size());
			if(!boxList.isEmpty())
			{
				BoxCollectBoxData[] boxListT=boxList.getValues();
				
				// Values come from the backing array of getValues(), and the bound comes from
				// length(), so only the live slots are read.
				for(int i=0,length=boxList.length();i<length;++i)
				{
					BoxCollectBoxData v=boxListT[i];
					
					if(v!=null)
					{
						
						stream.writeDataFullNotNull(v);
					}
					else
					{
						this.nullObjError("boxListV");
					}
				}
			}
		}
		else
		{
			this.nullObjError("boxList");
		}

		if(collectBoxIds!=null)
		{
			stream.writeLen(collectBoxIds.size());
			if(!collectBoxIds.isEmpty())
			{
				// getKeys returns the set's slot array, where slots equal to getFreeValue() are
				// empty and every other slot is a member. Example: slots [free,5,free,9] write 9
				// and then 5, because the scan runs from the end, and that gives two ints to match
				// a size of 2.
				int freeValueV=collectBoxIds.getFreeValue();
				int[] keysV=collectBoxIds.getKeys();
				
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int kv=keysV[i];
					
					if(kv!=freeValueV)
					{
						int v=kv;

						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			this.nullObjError("collectBoxIds");
		}

		if(gotGlobalRewardSet!=null)
		{
			stream.writeLen(gotGlobalRewardSet.size());
			if(!gotGlobalRewardSet.isEmpty())
			{
				// Same slot scan as for collectBoxIds, skipping free-value slots.
				int freeValueV=gotGlobalRewardSet.getFreeValue();
				int[] keysV=gotGlobalRewardSet.getKeys();
				
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int kv=keysV[i];
					
					if(kv!=freeValueV)
					{
						int v=kv;

						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			this.nullObjError("gotGlobalRewardSet");
		}

		// Bool then long, matching the reader's tail.
		stream.writeBoolean(gotCollectBoxReward);

		stream.writeLong(incentiveEndTime);

		stream.endWriteObj(_num);
	}

	/// <summary>
	/// Unframed variant with the same field order as the full reader but no startReadObj/endReadObj
	/// marker. Elements are cast straight from readDataSimpleNotNull, so a non-null element of
	/// another type fails the cast instead of being converted.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int lenV=stream.readLen();

		if(boxList!=null)
		{
			boxList.clear();
			boxList.ensureCapacity(lenV);
		}
		else
		{
			boxList=new SList<BoxCollectBoxData>();
		}

		SList<BoxCollectBoxData> boxListT=boxList;

		for(int i=lenV-1;i>=0;--i)
		{
			BoxCollectBoxData v=(BoxCollectBoxData)stream.readDataSimpleNotNull();
			
			boxListT.add(v);
		}

		int lenV2=stream.readLen();

		if(collectBoxIds!=null)
		{
			collectBoxIds.clear();
			collectBoxIds.ensureCapacity(lenV2);
		}
		else
		{
			collectBoxIds=new IntSet();
		}

		IntSet collectBoxIdsT=collectBoxIds;

		for(int i=lenV2-1;i>=0;--i)
		{
			int v=stream.readInt();

			collectBoxIdsT.add(v);
		}

		int lenV3=stream.readLen();

		if(gotGlobalRewardSet!=null)
		{
			gotGlobalRewardSet.clear();
			gotGlobalRewardSet.ensureCapacity(lenV3);
		}
		else
		{
			gotGlobalRewardSet=new IntSet();
		}

		IntSet gotGlobalRewardSetT=gotGlobalRewardSet;

		for(int i=lenV3-1;i>=0;--i)
		{
			int v=stream.readInt();

			gotGlobalRewardSetT.add(v);
		}

		gotCollectBoxReward=stream.readBoolean();

		incentiveEndTime=stream.readLong();
	}

	/// <summary>
	/// Must stay in step with toReadBytesSimple. It differs from toWriteBytesFull only in dropping
	/// the frame and in writing boxes with writeDataSimpleNotNull.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(boxList!=null)
		{
			stream.writeLen(boxList.size());
			if(!boxList.isEmpty())
			{
				BoxCollectBoxData[] boxListT=boxList.getValues();
				
				for(int i=0,length=boxList.length();i<length;++i)
				{
					BoxCollectBoxData v=boxListT[i];
					
					if(v!=null)
					{
						
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						this.nullObjError("boxListV");
					}
				}
			}
		}
		else
		{
			this.nullObjError("boxList");
		}

		if(collectBoxIds!=null)
		{
			stream.writeLen(collectBoxIds.size());
			if(!collectBoxIds.isEmpty())
			{
				int freeValueV=collectBoxIds.getFreeValue();
				int[] keysV=collectBoxIds.getKeys();
				
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int kv=keysV[i];
					
					if(kv!=freeValueV)
					{
						int v=kv;

						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			this.nullObjError("collectBoxIds");
		}

		if(gotGlobalRewardSet!=null)
		{
			stream.writeLen(gotGlobalRewardSet.size());
			if(!gotGlobalRewardSet.isEmpty())
			{
				int freeValueV=gotGlobalRewardSet.getFreeValue();
				int[] keysV=gotGlobalRewardSet.getKeys();
				
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int kv=keysV[i];
					
					if(kv!=freeValueV)
					{
						int v=kv;

						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			this.nullObjError("gotGlobalRewardSet");
		}

		stream.writeBoolean(gotCollectBoxReward);

		stream.writeLong(incentiveEndTime);
	}

	/// <summary>
	/// Copies references, not contents: afterwards both objects share the same list and sets, so a
	/// change to one's boxList shows in the other's. A source of another type is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BoxCollectData)) return;

		BoxCollectData td=(BoxCollectData)data;

		boxList=td.boxList;
		collectBoxIds=td.collectBoxIds;
		gotGlobalRewardSet=td.gotGlobalRewardSet;
		gotCollectBoxReward=td.gotCollectBoxReward;
		incentiveEndTime=td.incentiveEndTime;
	}

	/// <summary>
	/// Deep copy: each box is cloned and the set members are re-added, so no collection is shared
	/// with the source. Collections already on this object are reused after clear.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BoxCollectData)) return;

		BoxCollectData td=(BoxCollectData)data;

		if(td.boxList!=null)
		{
			if(boxList!=null)
			{
				boxList.clear();
				boxList.ensureCapacity(td.boxList.size());
			}
			else
			{
				boxList=new SList<BoxCollectBoxData>();
			}

			SList<BoxCollectBoxData> boxListT=boxList;

			if(!td.boxList.isEmpty())
			{
				BoxCollectBoxData[] values=td.boxList.getValues();

				for(int i=0,len=td.boxList.length();i<len;++i)
				{
					BoxCollectBoxData v=values[i];
					BoxCollectBoxData v2;

					if(v!=null)
					{
						v2=(BoxCollectBoxData)v.clone();
					}
					else
					{
						// A null box stays null at the same index after nullObjError, which keeps
						// indexes aligned with the source.
						v2=null;this.nullObjError("boxListU");
					}

					boxListT.add(v2);
				}
			}
		}
		else
		{
			// A null source collection leaves this field null as well.
			boxList=null;this.nullObjError("boxList");
		}

		if(td.collectBoxIds!=null)
		{
			if(collectBoxIds!=null)
			{
				collectBoxIds.clear();
				collectBoxIds.ensureCapacity(td.collectBoxIds.size());
			}
			else
			{
				collectBoxIds=new IntSet();
			}

			IntSet collectBoxIdsT=collectBoxIds;

			if(!td.collectBoxIds.isEmpty())
			{
				int freeValueV;
				int[] keysV;
				freeValueV=td.collectBoxIds.getFreeValue();
				keysV=td.collectBoxIds.getKeys();

				// Members are re-added by scanning the source slots and skipping those equal to
				// its free value.
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int k=keysV[i];

					if(k!=freeValueV)
					{
						int v2;
						v2=k;

						collectBoxIdsT.add(v2);
					}
				}
			}
		}
		else
		{
			collectBoxIds=null;this.nullObjError("collectBoxIds");
		}

		if(td.gotGlobalRewardSet!=null)
		{
			if(gotGlobalRewardSet!=null)
			{
				gotGlobalRewardSet.clear();
				gotGlobalRewardSet.ensureCapacity(td.gotGlobalRewardSet.size());
			}
			else
			{
				gotGlobalRewardSet=new IntSet();
			}

			IntSet gotGlobalRewardSetT=gotGlobalRewardSet;

			if(!td.gotGlobalRewardSet.isEmpty())
			{
				int freeValueV;
				int[] keysV;
				freeValueV=td.gotGlobalRewardSet.getFreeValue();
				keysV=td.gotGlobalRewardSet.getKeys();

				// Same slot scan as for collectBoxIds.
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int k=keysV[i];

					if(k!=freeValueV)
					{
						int v2;
						v2=k;

						gotGlobalRewardSetT.add(v2);
					}
				}
			}
		}
		else
		{
			gotGlobalRewardSet=null;this.nullObjError("gotGlobalRewardSet");
		}

		gotCollectBoxReward=td.gotCollectBoxReward;

		incentiveEndTime=td.incentiveEndTime;
	}

	/// <summary>
	/// Casts without a type check, so callers must pass a BoxCollectData. A null collection equals
	/// only another null one. The list is compared index by index through dataEquals, and the sets
	/// by size and membership.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BoxCollectData t=(BoxCollectData)data;

		if(t.boxList!=null)
		{
			if(boxList==null)
				return false;

			if(boxList.size()!=t.boxList.size())
				return false;

			SList<BoxCollectBoxData> v0=boxList;
			SList<BoxCollectBoxData> v1=t.boxList;

			for(int i=v0.size()-1; i >= 0; --i)
			{
				BoxCollectBoxData v0O=v0.get(i);
				BoxCollectBoxData v1O=v1.get(i);

				if(v1O!=null)
				{
					if(v0O==null)
						return false;

					if(!v0O.dataEquals(v1O))
						return false;
				}
				else
				{
					if(v0O!=null)
						return false;
				}
			}
		}
		else
		{
			if(boxList!=null)
				return false;
		}

		if(t.collectBoxIds!=null)
		{
			if(collectBoxIds==null)
				return false;

			// Equal sizes plus every key of this set found in the other proves the sets match.
			// Example: {3,7} against {3,8} has matching sizes, but 7 is missing from the other
			// set, so the result is false.
			if(collectBoxIds.size()!=t.collectBoxIds.size())
				return false;

			IntSet v1Values=t.collectBoxIds;

			if(!collectBoxIds.isEmpty())
			{
				int freeValueV0;
				int[] keysV0;
				freeValueV0=collectBoxIds.getFreeValue();
				keysV0=collectBoxIds.getKeys();

				for(int i=keysV0.Length-1;i >= 0;--i)
				{
					int k0=keysV0[i];

					if(k0!=freeValueV0 && !v1Values.contains(k0))
						return false;
				}
			}
		}
		else
		{
			if(collectBoxIds!=null)
				return false;
		}

		if(t.gotGlobalRewardSet!=null)
		{
			if(gotGlobalRewardSet==null)
				return false;

			if(gotGlobalRewardSet.size()!=t.gotGlobalRewardSet.size())
				return false;

			IntSet v1Values=t.gotGlobalRewardSet;

			if(!gotGlobalRewardSet.isEmpty())
			{
				int freeValueV0;
				int[] keysV0;
				freeValueV0=gotGlobalRewardSet.getFreeValue();
				keysV0=gotGlobalRewardSet.getKeys();

				for(int i=keysV0.Length-1;i >= 0;--i)
				{
					int k0=keysV0[i];

					if(k0!=freeValueV0 && !v1Values.contains(k0))
						return false;
				}
			}
		}
		else
		{
			if(gotGlobalRewardSet!=null)
				return false;
		}

		// The plain fields are compared last, after all three collections have matched.
		if(gotCollectBoxReward!=t.gotCollectBoxReward)
			return false;

		if(incentiveEndTime!=t.incentiveEndTime)
			return false;

		return true;
	}

	/// <summary>
	/// Builds an indented text dump with one name:type line per field; each collection line adds
	/// its size in brackets and a braced block of entries. Example: two boxes print as
	/// boxList:List&lt;BoxCollectBoxData&gt;(2), followed by entries labelled 0: and 1:.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("boxList");
		writer.sb.Append(':');
		writer.sb.Append("List<BoxCollectBoxData>");

		if(boxList!=null)
		{
			SList<BoxCollectBoxData> boxListT=boxList;

			int boxListLen=boxListT.size();
			writer.sb.Append('(');
			writer.sb.Append(boxListLen);
			writer.sb.Append(')');

			writer.writeEnter();
			writer.writeLeftBrace();
			for(int boxListI=0;boxListI<boxListLen;++boxListI)
			{
				BoxCollectBoxData v=boxListT.get(boxListI);

				writer.writeTabs();
				writer.sb.Append(boxListI);
				writer.sb.Append(':');
				
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					// A null entry prints a placeholder so the index sequence stays complete.
					writer.sb.Append("BoxCollectBoxData=null");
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
		writer.writeTabs();
		writer.sb.Append("collectBoxIds");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(collectBoxIds!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(collectBoxIds.size());
			writer.sb.Append(')');

			writer.writeEnter();
			writer.writeLeftBrace();

			if(!collectBoxIds.isEmpty())
			{
				int freeValueV=collectBoxIds.getFreeValue();
				int[] keysV=collectBoxIds.getKeys();

				// Members print in reverse slot order, which is neither insertion nor sorted
				// order.
				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int kv=keysV[i];

					if(kv!=freeValueV)
					{
						int v;
						v=kv;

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
		writer.writeTabs();
		writer.sb.Append("gotGlobalRewardSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(gotGlobalRewardSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gotGlobalRewardSet.size());
			writer.sb.Append(')');

			writer.writeEnter();
			writer.writeLeftBrace();

			if(!gotGlobalRewardSet.isEmpty())
			{
				int freeValueV=gotGlobalRewardSet.getFreeValue();
				int[] keysV=gotGlobalRewardSet.getKeys();

				for(int i=keysV.Length-1;i >= 0;--i)
				{
					int kv=keysV[i];

					if(kv!=freeValueV)
					{
						int v;
						v=kv;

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
		writer.writeTabs();
		writer.sb.Append("gotCollectBoxReward");
		writer.sb.Append(':');
		writer.sb.Append(gotCollectBoxReward);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("incentiveEndTime");
		writer.sb.Append(':');
		writer.sb.Append(incentiveEndTime);
		writer.writeEnter();
	}

	/// <summary>
	/// Gives the three collections empty instances so the writers do not reach nullObjError; the
	/// flag and timestamp keep their language defaults.
	/// </summary>
	public override void initDefault()
	{
		boxList=new SList<BoxCollectBoxData>();
		collectBoxIds=new IntSet();
		gotGlobalRewardSet=new IntSet();
	}

	/// <summary>
	/// Resets every field and drops the collection references instead of clearing them, so
	/// collections shared by an earlier toShadowCopy stay intact for the other holder. Until
	/// initDefault or a read runs again, the writers would take their nullObjError branches.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		boxList=null;
		collectBoxIds=null;
		gotGlobalRewardSet=null;
		gotCollectBoxReward=false;
		incentiveEndTime=0L;
	}
}

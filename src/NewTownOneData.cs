/*
 * Holds a set of integer room values, a map from integer keys to NewTownRewardData entries, and a
 * totalLotteryNum counter, all as one engine data record. It reads and writes that record in two
 * binary forms: a full form wrapped in the stream's object markers, and a simple form without
 * them. It can also copy the record shallowly or deeply, compare it with another, and print it as
 * indented text. initDefault creates empty collections so the writers find them non-null.
 * toRelease drops the collections and zeroes the counter.
 */
using System;
using ShineEngine;

public class NewTownOneData:BaseData
{
	/** 数据ID */
	public const int dataID=6431;

	/// <summary>
	/// Values are NewTownRewardData records. Every writer and copier reports a null value through
	/// nullObjError, so entries are expected to be non-null.
	/// </summary>
	public IntObjectMap<NewTownRewardData> rewardMap;

	public int totalLotteryNum;

	/// <summary>
	/// Serialized as a length followed by that many int values, with no separator between them.
	/// </summary>
	public IntSet roomSet;

	public NewTownOneData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "NewTownOneData";
	}

	/// <summary>
	/// Fields are read in the order roomSet, rewardMap, totalLotteryNum, which must match
	/// toWriteBytesFull. The reads sit between startReadObj and endReadObj, which bracket the
	/// object in the full form.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();

		int roomSetLen=stream.readLen();
		// An existing set is cleared and refilled in place rather than replaced. Anyone holding
		// the same IntSet, for example after toShadowCopy, sees the new contents.
		if(roomSet!=null)
		{
			roomSet.clear();
			roomSet.ensureCapacity(roomSetLen);
		}
		else
		{
			roomSet=new IntSet();
		}
		IntSet roomSetT=this.roomSet;

		// The loop runs exactly roomSetLen times. It counts down only as a loop form, so a length
		// of 3 reads three ints.
		for(int roomSetI=roomSetLen - 1;roomSetI >= 0;--roomSetI)
		{
			int roomSetV;
			roomSetV=stream.readInt();
			roomSetT.add(roomSetV);
		}

		int rewardMapLen=stream.readLen();
		if(rewardMap!=null)
		{
			rewardMap.clear();
			rewardMap.ensureCapacity(rewardMapLen);
		}
		else
		{
			rewardMap=new IntObjectMap<NewTownRewardData>(rewardMapLen);
		}
		IntObjectMap<NewTownRewardData> rewardMapT=this.rewardMap;

		for(int rewardMapI=rewardMapLen-1;rewardMapI >= 0;--rewardMapI)
		{
			int rewardMapK;
			NewTownRewardData rewardMapV;
			rewardMapK=stream.readInt();
			// The value comes back as a general data object, and three cases follow: it is already
			// a NewTownRewardData, it is some other type, or it is null.
			var _tempVar_3=stream.readDataFullNotNull();
			if(_tempVar_3!=null)
			{
				if(_tempVar_3 is NewTownRewardData)
				{
					rewardMapV=(NewTownRewardData)_tempVar_3;
				}
				else
				{
					rewardMapV=new NewTownRewardData();
					// IsAssignableFrom is true when the read object's type is NewTownRewardData or
					// a base type of it. In that case its fields are shadow-copied into the fresh
					// instance. Any other type goes through throwTypeReadError first.
					if(!_tempVar_3.GetType().IsAssignableFrom(typeof(NewTownRewardData)))
						stream.throwTypeReadError(typeof(NewTownRewardData),_tempVar_3.GetType());
					rewardMapV.shadowCopy(_tempVar_3);
				}
			}
			else
			{
				// A null result is still stored, leaving the key mapped to null.
				rewardMapV=null;
			}
			rewardMapT.put(rewardMapK,rewardMapV);
		}

		// The counter comes last, after both collections.
		totalLotteryNum=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();

		// The count from size() is written first, and the reader loops exactly that many times.
		// The number of ints written afterwards must equal it.
		if(roomSet!=null)
		{
			stream.writeLen(roomSet.size());
			if(!roomSet.isEmpty())
			{
				int roomSetf=roomSet.getFreeValue();
				int[] roomSetk=roomSet.getKeys();
				int roomSetV;
				// getKeys returns the backing array, and slots equal to getFreeValue are skipped.
				// For example, if it returned [f,7,f,3] with size 2, the output would be 2, then
				// 3, then 7, because the loop walks the indexes downward.
				for(int roomSetIndex=roomSetk.Length - 1;roomSetIndex >= 0;--roomSetIndex)
				{
					if((roomSetV=roomSetk[roomSetIndex])!=roomSetf)
					{
						stream.writeInt(roomSetV);
					}
				}
			}
		}
		else
		{
			nullObjError("roomSet");
		}

		if(rewardMap!=null)
		{
			stream.writeLen(rewardMap.size());
			if(!rewardMap.isEmpty())
			{
				int rewardMapf=rewardMap.getFreeValue();
				int[] rewardMapk=rewardMap.getKeys();
				NewTownRewardData[] rewardMapv;
				int rewardMapK;
				NewTownRewardData rewardMapV;
				// The values array is indexed in step with the keys array. The value for
				// rewardMapk[i] is rewardMapv[i].
				rewardMapv=rewardMap.getValues();
				for(int rewardMapIndex=rewardMapk.Length - 1;rewardMapIndex >= 0;--rewardMapIndex)
				{
					if((rewardMapK=rewardMapk[rewardMapIndex])!=rewardMapf)
					{
						rewardMapV=rewardMapv[rewardMapIndex];
						stream.writeInt(rewardMapK);
						// The key has already been written at this point. A null value is passed
						// to nullObjError instead of writeDataFullNotNull.
						if(rewardMapV!=null)
						{
							stream.writeDataFullNotNull(rewardMapV);
						}
						else
						{
							nullObjError("rewardMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("rewardMap");
		}

		// Written last, to match the read order in toReadBytesFull.
		stream.writeInt(totalLotteryNum);

		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// Uses the same field order as the full form, but without the object markers. Values are read
	/// with readDataSimpleNotNull and cast directly, so an object of another type raises
	/// InvalidCastException rather than going through the type check in the full reader.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int roomSetLen=stream.readLen();
		if(roomSet!=null)
		{
			roomSet.clear();
			roomSet.ensureCapacity(roomSetLen);
		}
		else
		{
			roomSet=new IntSet();
		}
		IntSet roomSetT=this.roomSet;

		for(int roomSetI=roomSetLen - 1;roomSetI >= 0;--roomSetI)
		{
			int roomSetV;
			roomSetV=stream.readInt();
			roomSetT.add(roomSetV);
		}

		int rewardMapLen=stream.readLen();
		if(rewardMap!=null)
		{
			rewardMap.clear();
			rewardMap.ensureCapacity(rewardMapLen);
		}
		else
		{
			rewardMap=new IntObjectMap<NewTownRewardData>(rewardMapLen);
		}
		IntObjectMap<NewTownRewardData> rewardMapT=this.rewardMap;

		for(int rewardMapI=rewardMapLen-1;rewardMapI >= 0;--rewardMapI)
		{
			int rewardMapK;
			NewTownRewardData rewardMapV;
			rewardMapK=stream.readInt();
			rewardMapV=(NewTownRewardData)stream.readDataSimpleNotNull();
			rewardMapT.put(rewardMapK,rewardMapV);
		}

		totalLotteryNum=stream.readInt();
	}

	/// <summary>
	/// Mirrors toWriteBytesFull without the object markers and with writeDataSimpleNotNull. It must
	/// stay in step with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(roomSet!=null)
		{
			stream.writeLen(roomSet.size());
			if(!roomSet.isEmpty())
			{
				int roomSetf=roomSet.getFreeValue();
				int[] roomSetk=roomSet.getKeys();
				int roomSetV;
				for(int roomSetIndex=roomSetk.Length - 1;roomSetIndex >= 0;--roomSetIndex)
				{
					if((roomSetV=roomSetk[roomSetIndex])!=roomSetf)
					{
						stream.writeInt(roomSetV);
					}
				}
			}
		}
		else
		{
			nullObjError("roomSet");
		}

		if(rewardMap!=null)
		{
			stream.writeLen(rewardMap.size());
			if(!rewardMap.isEmpty())
			{
				int rewardMapf=rewardMap.getFreeValue();
				int[] rewardMapk=rewardMap.getKeys();
				NewTownRewardData[] rewardMapv;
				int rewardMapK;
				NewTownRewardData rewardMapV;
				rewardMapv=rewardMap.getValues();
				for(int rewardMapIndex=rewardMapk.Length - 1;rewardMapIndex >= 0;--rewardMapIndex)
				{
					if((rewardMapK=rewardMapk[rewardMapIndex])!=rewardMapf)
					{
						rewardMapV=rewardMapv[rewardMapIndex];
						stream.writeInt(rewardMapK);
						if(rewardMapV!=null)
						{
							stream.writeDataSimpleNotNull(rewardMapV);
						}
						else
						{
							nullObjError("rewardMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("rewardMap");
		}

		stream.writeInt(totalLotteryNum);
	}

	/// <summary>
	/// Afterwards both objects refer to the same IntSet and IntObjectMap instances, so a change
	/// made through either one shows in the other. Input of any other type is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NewTownOneData))
			return;

		NewTownOneData dataT=(NewTownOneData)data;

		roomSet=dataT.roomSet;

		rewardMap=dataT.rewardMap;

		totalLotteryNum=dataT.totalLotteryNum;
	}

	/// <summary>
	/// Deep copy. The set's ints are added one by one, and each reward value is cloned. The
	/// target's own collections are reused when present.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NewTownOneData))
			return;

		NewTownOneData dataT=(NewTownOneData)data;

		if(dataT.roomSet!=null)
		{
			if(roomSet!=null)
			{
				roomSet.clear();
				roomSet.ensureCapacity(dataT.roomSet.size());
			}
			else
			{
				roomSet=new IntSet();
			}
			IntSet roomSetT=this.roomSet;

			if(!dataT.roomSet.isEmpty())
			{
				int roomSetKf=dataT.roomSet.getFreeValue();
				int[] roomSetKs=dataT.roomSet.getKeys();
				int roomSetK;
				int roomSetKV;
				for(int roomSetKIndex=roomSetKs.Length - 1;roomSetKIndex >= 0;--roomSetKIndex)
				{
					if((roomSetK=roomSetKs[roomSetKIndex])!=roomSetKf)
					{
						roomSetKV=roomSetK;
						roomSetT.add(roomSetKV);
					}
				}
			}
		}
		else
		{
			// A null source collection leaves this one null as well, and the case is reported
			// through nullObjError.
			roomSet=null;
			nullObjError("roomSet");
		}

		if(dataT.rewardMap!=null)
		{
			if(rewardMap!=null)
			{
				rewardMap.clear();
				rewardMap.ensureCapacity(dataT.rewardMap.size());
			}
			else
			{
				rewardMap=new IntObjectMap<NewTownRewardData>(dataT.rewardMap.size());
			}
			IntObjectMap<NewTownRewardData> rewardMapT=this.rewardMap;

			if(!dataT.rewardMap.isEmpty())
			{
				int rewardMapUf=dataT.rewardMap.getFreeValue();
				int[] rewardMapUs=dataT.rewardMap.getKeys();
				NewTownRewardData[] rewardMapUv;
				rewardMapUv=dataT.rewardMap.getValues();
				int rewardMapUK;
				NewTownRewardData rewardMapUV;
				for(int rewardMapUIndex=rewardMapUs.Length - 1;rewardMapUIndex >= 0;--rewardMapUIndex)
				{
					if((rewardMapUK=rewardMapUs[rewardMapUIndex])!=rewardMapUf)
					{
						if((rewardMapUV=rewardMapUv[rewardMapUIndex])!=null)
						{
							// Cloning each value means later edits to the copy's rewards do not
							// reach the source's records.
							rewardMapT.put(rewardMapUK,(NewTownRewardData)rewardMapUV.clone());
						}
						else
						{
							// A null source value is kept as null under its key after being
							// reported.
							rewardMapT.put(rewardMapUK,null);
							nullObjError("rewardMapU");
						}
					}
				}
			}
		}
		else
		{
			rewardMap=null;
			nullObjError("rewardMap");
		}

		totalLotteryNum=dataT.totalLotteryNum;
	}

	/// <summary>
	/// The argument is cast without a type check, so passing any other data type throws
	/// InvalidCastException.
	/// </summary>
	protected override Boolean toDataEquals(BaseData data)
	{
		NewTownOneData dataT=(NewTownOneData)data;

		if(dataT.roomSet!=null)
		{
			if(roomSet==null)
			{
				return false;
			}

			// Sizes are checked first, so a one-way containment loop is enough. {1,2} against
			// {2,1} passes, while {1,2} against {1,3} fails when 2 is not found.
			if(roomSet.size()!=dataT.roomSet.size())
			{
				return false;
			}

			IntSet roomSetT=dataT.roomSet;

			if(!roomSet.isEmpty())
			{
				int roomSetKf=roomSet.getFreeValue();
				int[] roomSetKs=roomSet.getKeys();
				int roomSetK;
				for(int roomSetKIndex=roomSetKs.Length - 1;roomSetKIndex >= 0;--roomSetKIndex)
				{
					if((roomSetK=roomSetKs[roomSetKIndex])!=roomSetKf)
					{
						if(!roomSetT.contains(roomSetK))
						{
							return false;
						}
					}
				}
			}
		}
		else if(roomSet!=null)
		{
			return false;
		}

		if(dataT.rewardMap!=null)
		{
			if(rewardMap==null)
			{
				return false;
			}

			if(rewardMap.size()!=dataT.rewardMap.size())
			{
				return false;
			}

			IntObjectMap<NewTownRewardData> rewardMapT=dataT.rewardMap;

			if(!rewardMap.isEmpty())
			{
				int rewardMapUf=rewardMap.getFreeValue();
				int[] rewardMapUs=rewardMap.getKeys();
				NewTownRewardData[] rewardMapUv;
				rewardMapUv=rewardMap.getValues();
				int rewardMapUK;
				NewTownRewardData rewardMapUV;
				NewTownRewardData rewardMapUU;
				for(int rewardMapUIndex=rewardMapUs.Length - 1;rewardMapUIndex >= 0;--rewardMapUIndex)
				{
					if((rewardMapUK=rewardMapUs[rewardMapUIndex])!=rewardMapUf)
					{
						rewardMapUV=rewardMapUv[rewardMapUIndex];
						// Two null values count as equal. Two non-null values are compared with
						// dataEquals, and a null paired with a non-null value makes the records
						// unequal.
						if((rewardMapUU=rewardMapT.get(rewardMapUK))!=null)
						{
							if(rewardMapUV==null)
								return false;
							if(!rewardMapUV.dataEquals(rewardMapUU))
								return false;
						}
						else if(rewardMapUV!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(rewardMap!=null)
		{
			return false;
		}

		// The counter is compared only after both collections match.
		if(totalLotteryNum!=dataT.totalLotteryNum)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Produces text such as "roomSet:Set&lt;int&gt;(2)" followed by a braced block with one value
	/// per line. A null collection prints as "roomSet:Set&lt;int&gt;=null". Map entries print as
	/// "key:" followed by the reward's own text.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("roomSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(roomSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(roomSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!roomSet.isEmpty())
			{
				int roomSetKf=roomSet.getFreeValue();
				int[] roomSetKs=roomSet.getKeys();
				int roomSetK;
				for(int roomSetKIndex=roomSetKs.Length - 1;roomSetKIndex >= 0;--roomSetKIndex)
				{
					if((roomSetK=roomSetKs[roomSetKIndex])!=roomSetKf)
					{
						writer.writeTabs();
						writer.sb.Append(roomSetK);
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
		writer.sb.Append("rewardMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,NewTownRewardData>");
		if(rewardMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rewardMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!rewardMap.isEmpty())
			{
				int rewardMapf=rewardMap.getFreeValue();
				int[] rewardMapk=rewardMap.getKeys();
				NewTownRewardData[] rewardMapv;
				int rewardMapK;
				NewTownRewardData rewardMapV;
				rewardMapv=rewardMap.getValues();
				for(int rewardMapIndex=rewardMapk.Length - 1;rewardMapIndex >= 0;--rewardMapIndex)
				{
					if((rewardMapK=rewardMapk[rewardMapIndex])!=rewardMapf)
					{
						rewardMapV=rewardMapv[rewardMapIndex];
						writer.writeTabs();
						writer.sb.Append(rewardMapK);
						writer.sb.Append(':');
						if(rewardMapV!=null)
						{
							rewardMapV.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("NewTownRewardData=null");
						}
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
		writer.sb.Append("totalLotteryNum");
		writer.sb.Append(':');
		writer.sb.Append(totalLotteryNum);
		writer.writeEnter();
	}

	/// <summary>
	/// Only the collections are created, and totalLotteryNum keeps its current value.
	/// </summary>
	public override void initDefault()
	{
		roomSet=new IntSet();
		rewardMap=new IntObjectMap<NewTownRewardData>();
	}

	/// <summary>
	/// The references are dropped instead of the collections being cleared. An object that shares
	/// them through toShadowCopy keeps their contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		roomSet=null;
		rewardMap=null;
		totalLotteryNum=0;
	}
}

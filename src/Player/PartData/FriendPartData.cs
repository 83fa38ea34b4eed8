/*
 * Holds a player's friend list and pending friend requests as two maps keyed by long, and carries
 * both through each BaseData operation: full and simple binary read and write, shallow and deep
 * copy, equality, text dump, default setup and pool release. Each operation handles friends first
 * and applyDic second, and the stream layout is one length-plus-pairs block per map in that order,
 * so a reader and its writer must keep the same order and the same mode. Only full mode wraps both
 * blocks in one startObj/endObj pair and runs the value type check. Shadow copy shares both maps
 * with the source, while deep copy clones each value.
 */
using ShineEngine;

/// <summary>
/// 好友部件数据
/// </summary>
public class FriendPartData:BaseData
{
	/// <summary>
	/// 好友组(key:角色ID)
	/// </summary>
	public LongObjectMap<FriendData> friends;

	/// <summary>
	/// 好友申请组(key:角色ID)
	/// </summary>
	public LongObjectMap<ApplyAddFriendData> applyDic;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2022;

	public FriendPartData()
	{
		// Stores the type ID 2022 in the inherited _dataID, so each instance reports the same
		// type.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "FriendPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// One bracket covers both maps; endReadObj receives this offset once, after the applyDic
		// block has been read.
		int _off=stream.startReadObj();

		{
			int friendsLen=stream.readLen();
			// The friends map is cleared and grown when it already exists, so holders of a shared
			// reference see the new contents; otherwise it is created with the read length as its
			// capacity.
			if(friends!=null)
			{
				friends.clear();
				friends.ensureCapacity(friendsLen);
			}
			else
			{
				friends=new LongObjectMap<FriendData>(friendsLen);
			}
			LongObjectMap<FriendData> friendsT=friends;
			// Runs friendsLen times, reading a long key and then a full data object; a length of 0
			// reads nothing and leaves an empty map.
			for(int friendsI=friendsLen - 1;friendsI >= 0;--friendsI)
			{
				long friendsK;
				FriendData friendsV;
				friendsK=stream.readLong();
				{
					BaseData friendsV_b=stream.readDataFullNotNull();
					if(friendsV_b!=null)
					{
						// A value of another BaseData type is shadow-copied into a new FriendData,
						// after checking that its runtime type is one FriendData can be assigned
						// to; any other type goes to throwTypeReadError.
						if(friendsV_b is FriendData)
						{
							friendsV=(FriendData)friendsV_b;
						}
						else
						{
							friendsV=new FriendData();
							if(!friendsV_b.GetType().IsAssignableFrom(typeof(FriendData)))
							{
								stream.throwTypeReadError(typeof(FriendData),friendsV_b.GetType());
							}
							friendsV.shadowCopy(friendsV_b);
						}
					}
					else
					{
						friendsV=null;
					}
				}
				friendsT.put(friendsK,friendsV);
			}
		}

		{
			// The request block starts right after the last friend pair, so its length is only
			// read correctly when exactly friendsLen pairs were consumed above.
			int applyDicLen=stream.readLen();
			if(applyDic!=null)
			{
				applyDic.clear();
				applyDic.ensureCapacity(applyDicLen);
			}
			else
			{
				applyDic=new LongObjectMap<ApplyAddFriendData>(applyDicLen);
			}
			LongObjectMap<ApplyAddFriendData> applyDicT=applyDic;
			for(int applyDicI=applyDicLen - 1;applyDicI >= 0;--applyDicI)
			{
				long applyDicK;
				ApplyAddFriendData applyDicV;
				applyDicK=stream.readLong();
				{
					BaseData applyDicV_b=stream.readDataFullNotNull();
					if(applyDicV_b!=null)
					{
						// Same type handling as for friends, here producing an ApplyAddFriendData.
						if(applyDicV_b is ApplyAddFriendData)
						{
							applyDicV=(ApplyAddFriendData)applyDicV_b;
						}
						else
						{
							applyDicV=new ApplyAddFriendData();
							if(!applyDicV_b.GetType().IsAssignableFrom(typeof(ApplyAddFriendData)))
							{
								stream.throwTypeReadError(typeof(ApplyAddFriendData),applyDicV_b.GetType());
							}
							applyDicV.shadowCopy(applyDicV_b);
						}
					}
					else
					{
						applyDicV=null;
					}
				}
				applyDicT.put(applyDicK,applyDicV);
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The write bracket encloses both maps, mirroring toReadBytesFull.
		int _off=stream.startWriteObj();

		// A null friends map writes no length and calls nullObjError, then writing moves on to
		// applyDic.
		if(friends!=null)
		{
			stream.writeLen(friends.size());
			if(!friends.isEmpty())
			{
				long friendsFree=friends.getFreeValue();
				long[] friendsKeys=friends.getKeys();
				FriendData[] friendsValues=friends.getValues();
				// Walks the raw arrays from the end, skipping slots whose key equals
				// getFreeValue(), and writes each remaining pair as a long key followed by the
				// full value.
				for(int friendsI=friendsKeys.Length - 1;friendsI >= 0;--friendsI)
				{
					long friendsK=friendsKeys[friendsI];
					if(friendsK!=friendsFree)
					{
						FriendData friendsV=friendsValues[friendsI];
						stream.writeLong(friendsK);
						if(friendsV!=null)
						{
							stream.writeDataFullNotNull(friendsV);
						}
						else
						{
							nullObjError("friendsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("friends");
		}

		// Written second to match the read order; a null map again writes no length and calls
		// nullObjError.
		if(applyDic!=null)
		{
			stream.writeLen(applyDic.size());
			if(!applyDic.isEmpty())
			{
				long applyDicFree=applyDic.getFreeValue();
				long[] applyDicKeys=applyDic.getKeys();
				ApplyAddFriendData[] applyDicValues=applyDic.getValues();
				for(int applyDicI=applyDicKeys.Length - 1;applyDicI >= 0;--applyDicI)
				{
					long applyDicK=applyDicKeys[applyDicI];
					if(applyDicK!=applyDicFree)
					{
						ApplyAddFriendData applyDicV=applyDicValues[applyDicI];
						stream.writeLong(applyDicK);
						if(applyDicV!=null)
						{
							stream.writeDataFullNotNull(applyDicV);
						}
						else
						{
							nullObjError("applyDicV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("applyDic");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Simple mode has no markers and casts each value straight to FriendData, so the bytes
			// must come from toWriteBytesSimple.
			int friendsLen=stream.readLen();
			if(friends!=null)
			{
				friends.clear();
				friends.ensureCapacity(friendsLen);
			}
			else
			{
				friends=new LongObjectMap<FriendData>(friendsLen);
			}
			LongObjectMap<FriendData> friendsT=friends;
			for(int friendsI=friendsLen - 1;friendsI >= 0;--friendsI)
			{
				long friendsK;
				FriendData friendsV;
				friendsK=stream.readLong();
				friendsV=(FriendData)stream.readDataSimpleNotNull();
				friendsT.put(friendsK,friendsV);
			}
		}

		{
			// The request map follows immediately and is read with the same simple cast, to
			// ApplyAddFriendData.
			int applyDicLen=stream.readLen();
			if(applyDic!=null)
			{
				applyDic.clear();
				applyDic.ensureCapacity(applyDicLen);
			}
			else
			{
				applyDic=new LongObjectMap<ApplyAddFriendData>(applyDicLen);
			}
			LongObjectMap<ApplyAddFriendData> applyDicT=applyDic;
			for(int applyDicI=applyDicLen - 1;applyDicI >= 0;--applyDicI)
			{
				long applyDicK;
				ApplyAddFriendData applyDicV;
				applyDicK=stream.readLong();
				applyDicV=(ApplyAddFriendData)stream.readDataSimpleNotNull();
				applyDicT.put(applyDicK,applyDicV);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as the full write for friends, but with no object markers and each value in
		// simple form.
		if(friends!=null)
		{
			stream.writeLen(friends.size());
			if(!friends.isEmpty())
			{
				long friendsFree=friends.getFreeValue();
				long[] friendsKeys=friends.getKeys();
				FriendData[] friendsValues=friends.getValues();
				for(int friendsI=friendsKeys.Length - 1;friendsI >= 0;--friendsI)
				{
					long friendsK=friendsKeys[friendsI];
					if(friendsK!=friendsFree)
					{
						FriendData friendsV=friendsValues[friendsI];
						stream.writeLong(friendsK);
						if(friendsV!=null)
						{
							stream.writeDataSimpleNotNull(friendsV);
						}
						else
						{
							nullObjError("friendsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("friends");
		}

		// Request pairs come second here as well, keeping simple write and simple read in the same
		// order.
		if(applyDic!=null)
		{
			stream.writeLen(applyDic.size());
			if(!applyDic.isEmpty())
			{
				long applyDicFree=applyDic.getFreeValue();
				long[] applyDicKeys=applyDic.getKeys();
				ApplyAddFriendData[] applyDicValues=applyDic.getValues();
				for(int applyDicI=applyDicKeys.Length - 1;applyDicI >= 0;--applyDicI)
				{
					long applyDicK=applyDicKeys[applyDicI];
					if(applyDicK!=applyDicFree)
					{
						ApplyAddFriendData applyDicV=applyDicValues[applyDicI];
						stream.writeLong(applyDicK);
						if(applyDicV!=null)
						{
							stream.writeDataSimpleNotNull(applyDicV);
						}
						else
						{
							nullObjError("applyDicV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("applyDic");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FriendPartData))
			return;

		FriendPartData mData=(FriendPartData)data;

		// Copies only the references, so both objects share the same two maps and a change through
		// either is seen by both.
		friends=mData.friends;
		applyDic=mData.applyDic;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FriendPartData))
			return;

		FriendPartData mData=(FriendPartData)data;

		// Deep copy reuses this object's friends map when present, clearing it and sizing it to
		// the source's count before refilling.
		if(mData.friends!=null)
		{
			if(friends!=null)
			{
				friends.clear();
				friends.ensureCapacity(mData.friends.size());
			}
			else
			{
				friends=new LongObjectMap<FriendData>(mData.friends.size());
			}
			LongObjectMap<FriendData> friendsT=friends;
			if(!mData.friends.isEmpty())
			{
				long friendsFree=mData.friends.getFreeValue();
				long[] friendsKeys=mData.friends.getKeys();
				FriendData[] friendsValues=mData.friends.getValues();
				for(int friendsI=friendsKeys.Length - 1;friendsI >= 0;--friendsI)
				{
					long friendsK=friendsKeys[friendsI];
					if(friendsK!=friendsFree)
					{
						FriendData friendsV=friendsValues[friendsI];
						if(friendsV!=null)
						{
							// Each non-null friend is cloned, so the copy owns its values; a null
							// value is stored as null and reported through nullObjError.
							friendsT.put(friendsK,(FriendData)friendsV.clone());
						}
						else
						{
							friendsT.put(friendsK,null);
							nullObjError("friendsV");
						}
					}
				}
			}
		}
		else
		{
			// A null source friends map makes this one null and reports it; copying then still
			// goes on to applyDic.
			friends=null;
			nullObjError("friends");
		}

		// The request map is deep-copied on its own, with the same reuse, clone and null rules as
		// friends.
		if(mData.applyDic!=null)
		{
			if(applyDic!=null)
			{
				applyDic.clear();
				applyDic.ensureCapacity(mData.applyDic.size());
			}
			else
			{
				applyDic=new LongObjectMap<ApplyAddFriendData>(mData.applyDic.size());
			}
			LongObjectMap<ApplyAddFriendData> applyDicT=applyDic;
			if(!mData.applyDic.isEmpty())
			{
				long applyDicFree=mData.applyDic.getFreeValue();
				long[] applyDicKeys=mData.applyDic.getKeys();
				ApplyAddFriendData[] applyDicValues=mData.applyDic.getValues();
				for(int applyDicI=applyDicKeys.Length - 1;applyDicI >= 0;--applyDicI)
				{
					long applyDicK=applyDicKeys[applyDicI];
					if(applyDicK!=applyDicFree)
					{
						ApplyAddFriendData applyDicV=applyDicValues[applyDicI];
						if(applyDicV!=null)
						{
							applyDicT.put(applyDicK,(ApplyAddFriendData)applyDicV.clone());
						}
						else
						{
							applyDicT.put(applyDicK,null);
							nullObjError("applyDicV");
						}
					}
				}
			}
		}
		else
		{
			applyDic=null;
			nullObjError("applyDic");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Both maps must match in turn, and the first mismatch returns false before applyDic is
		// looked at.
		FriendPartData mData=(FriendPartData)data;

		if(mData.friends!=null)
		{
			if(friends==null)
				return false;
			// Sizes are compared before keys, so a one-way key check is enough; for example
			// {5:a,7:b} against {5:a} fails here at 2 against 1.
			if(friends.size()!=mData.friends.size())
				return false;
			if(!friends.isEmpty())
			{
				long friendsFree=friends.getFreeValue();
				long[] friendsKeys=friends.getKeys();
				FriendData[] friendsValues=friends.getValues();
				for(int friendsI=friendsKeys.Length - 1;friendsI >= 0;--friendsI)
				{
					long friendsK=friendsKeys[friendsI];
					if(friendsK==friendsFree)
						continue;
					if(!mData.friends.contains(friendsK))
						return false;
					if(mData.friends.get(friendsK)!=null)
					{
						if(friendsValues[friendsI]==null)
							return false;
						if(!friendsValues[friendsI].dataEquals(mData.friends.get(friendsK)))
							return false;
					}
					else if(friendsValues[friendsI]!=null)
						return false;
				}
			}
		}
		else if(friends!=null)
			return false;

		// Same rule for requests: both null, or equal size with each key present in the other and
		// values null in both or equal through dataEquals.
		if(mData.applyDic!=null)
		{
			if(applyDic==null)
				return false;
			if(applyDic.size()!=mData.applyDic.size())
				return false;
			if(!applyDic.isEmpty())
			{
				long applyDicFree=applyDic.getFreeValue();
				long[] applyDicKeys=applyDic.getKeys();
				ApplyAddFriendData[] applyDicValues=applyDic.getValues();
				for(int applyDicI=applyDicKeys.Length - 1;applyDicI >= 0;--applyDicI)
				{
					long applyDicK=applyDicKeys[applyDicI];
					if(applyDicK==applyDicFree)
						continue;
					if(!mData.applyDic.contains(applyDicK))
						return false;
					if(mData.applyDic.get(applyDicK)!=null)
					{
						if(applyDicValues[applyDicI]==null)
							return false;
						if(!applyDicValues[applyDicI].dataEquals(mData.applyDic.get(applyDicK)))
							return false;
					}
					else if(applyDicValues[applyDicI]!=null)
						return false;
				}
			}
		}
		else if(applyDic!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes friends:Map<long,FriendData>(n) and then a braced block of tabbed key:value
		// lines, or friends:Map<long,FriendData>=null when the map is null.
		writer.writeTabs();
		writer.sb.Append("friends");
		writer.sb.Append(':');
		writer.sb.Append("Map<long,FriendData>");
		if(friends!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(friends.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!friends.isEmpty())
			{
				long friendsFree=friends.getFreeValue();
				long[] friendsKeys=friends.getKeys();
				FriendData[] friendsValues=friends.getValues();
				for(int friendsI=friendsKeys.Length - 1;friendsI >= 0;--friendsI)
				{
					long friendsK=friendsKeys[friendsI];
					if(friendsK==friendsFree)
						continue;
					FriendData friendsV=friendsValues[friendsI];
					writer.writeTabs();
					writer.sb.Append(friendsK);
					writer.sb.Append(':');
					if(friendsV!=null)
					{
						friendsV.writeDataString(writer);
					}
					else
					{
						// A null friend is printed as FriendData=null, so the dump still shows
						// that its key is present.
						writer.sb.Append("FriendData=null");
					}
					writer.writeEnter();
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		// The request map follows in the same format, for example
		// applyDic:Map<long,ApplyAddFriendData>(0) followed by an empty braced block.
		writer.writeTabs();
		writer.sb.Append("applyDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<long,ApplyAddFriendData>");
		if(applyDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(applyDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!applyDic.isEmpty())
			{
				long applyDicFree=applyDic.getFreeValue();
				long[] applyDicKeys=applyDic.getKeys();
				ApplyAddFriendData[] applyDicValues=applyDic.getValues();
				for(int applyDicI=applyDicKeys.Length - 1;applyDicI >= 0;--applyDicI)
				{
					long applyDicK=applyDicKeys[applyDicI];
					if(applyDicK==applyDicFree)
						continue;
					ApplyAddFriendData applyDicV=applyDicValues[applyDicI];
					writer.writeTabs();
					writer.sb.Append(applyDicK);
					writer.sb.Append(':');
					if(applyDicV!=null)
					{
						applyDicV.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("ApplyAddFriendData=null");
					}
					writer.writeEnter();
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

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Both maps start empty, so a fresh object serializes as two zero-length blocks rather
		// than taking the null branches.
		friends=new LongObjectMap<FriendData>();
		applyDic=new LongObjectMap<ApplyAddFriendData>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Only drops both map references; the FriendData and ApplyAddFriendData values inside are
		// not passed to the pool here.
		friends=null;
		applyDic=null;
	}
}

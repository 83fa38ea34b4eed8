/*
 * Holds progress for one record: a long total, a level, a map from int keys to IntSet values, a
 * loop reward count and a UI process value. Every read and write method handles the fields in one
 * fixed order: long, int, the nested map, int, int. The nested map goes to the stream as an outer
 * length, then for each key the int key, the set's length and its members. Reads rebuild every
 * inner set from scratch. Copy, equality, string output and release follow the same two-level
 * walk, skipping free-value slots in both the map and each set.
 */
using ShineEngine;

public class BattlePassProData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID = 6433;

	/// <summary>
	/// 累计光之强（等级也是根据光之强实时修改的，阶段直接读表）
	/// </summary>
	public long totalStarNum;

	/// <summary>
	/// 等级
	/// </summary>
	public int level;

	/// <summary>
	/// 领取的vip阶段ID列表
	/// </summary>
	public IntObjectMap<IntSet> gainVipStageIdMap;

	/// <summary>
	/// 已领取的循环奖励数
	/// </summary>
	public int loopRewardNum;

	/// <summary>
	/// Serialized last, after loopRewardNum, in both stream formats; any read or write must keep it
	/// in that position.
	/// </summary>
	public int uiBoatProcess;
	public BattlePassProData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BattlePassProData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();

		totalStarNum=stream.readLong();
		
		
		level=stream.readInt();
		

		// Outer length first, then for each entry an int key followed by an inner length and that
		// many ints. The outer map is reused if present, but inner sets are not.
		int len917=stream.readLen();
		
		if(gainVipStageIdMap!=null)
		{
			gainVipStageIdMap.clear();
			gainVipStageIdMap.ensureCapacity(len917);
		}
		else
		{
			gainVipStageIdMap=new IntObjectMap<IntSet>(len917);
		}
		
		IntObjectMap<IntSet> gainVipStageIdMap918=gainVipStageIdMap;
		
		for(int i917=len917-1;i917>=0;--i917)
		{
			int k918=stream.readInt();
			
			IntSet v918;
			
			int len920=stream.readLen();
			
			// A new IntSet per key, so sets left from an earlier read into this object are neither
			// reused nor changed. An inner length of zero gives an empty set, never null.
			v918=new IntSet();
			for(int i920=len920-1;i920>=0;--i920)
			{
				int v920=stream.readInt();
				
				v918.add(v920);
			}
			
			gainVipStageIdMap918.put(k918,v918);
		}
		
		// Read only after the whole nested map has been consumed, matching the write order.
		loopRewardNum=stream.readInt();
		
		
		uiBoatProcess=stream.readInt();
		
		stream.endReadObj(_startPos);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();

		stream.writeLong(totalStarNum);
		
		
		stream.writeInt(level);
		
		if(gainVipStageIdMap!=null)
		{
			// Worked example: {3:{1,2}} becomes outer length 1, key 3, inner length 2, then 1 and
			// 2 in backing-array order. The inner length tells the reader how many ints belong to
			// each key.
			stream.writeLen(gainVipStageIdMap.size());
			
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal924=gainVipStageIdMap.getFreeValue();
				int[] _keys924=gainVipStageIdMap.getKeys();
				IntSet[] _values924=gainVipStageIdMap.getValues();
				
				for(int i925=_keys924.Length - 1;i925 >= 0;--i925)
				{
					int k924=_keys924[i925];
					
					if(k924!=_freeVal924)
					{
						IntSet v924=_values924[i925];
						
						stream.writeInt(k924);
						
						// A null inner set goes to nullObjError instead of writing an inner length
						// and members.
						if(v924!=null)
						{
							stream.writeLen(v924.size());
							if(!v924.isEmpty())
							{
								// A set is walked like a map but has only a keys array; slots
								// equal to its free value are empty and are skipped.
								int _freeVal926=v924.getFreeValue();
								int[] _keys926=v924.getKeys();
								
								for(int i927=_keys926.Length - 1;i927 >= 0;--i927)
								{
									int k926=_keys926[i927];
									
									if(k926!=_freeVal926)
									{
										stream.writeInt(k926);
									}
								}
							}
						}
						else
						{
							nullObjError("gainVipStageIdMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("gainVipStageIdMap");
		}
		
		stream.writeInt(loopRewardNum);
		
		
		stream.writeInt(uiBoatProcess);
		
		stream.endWriteObj(_startPos);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as toWriteBytesSimple, with no startReadObj/endReadObj bracket, so it
		// pairs only with the simple writer.
		totalStarNum=stream.readLong();
		
		
		level=stream.readInt();
		

		int len917=stream.readLen();
		
		if(gainVipStageIdMap!=null)
		{
			gainVipStageIdMap.clear();
			gainVipStageIdMap.ensureCapacity(len917);
		}
		else
		{
			gainVipStageIdMap=new IntObjectMap<IntSet>(len917);
		}
		
		IntObjectMap<IntSet> gainVipStageIdMap918=gainVipStageIdMap;
		
		for(int i917=len917-1;i917>=0;--i917)
		{
			int k918=stream.readInt();
			
			IntSet v918;
			
			int len920=stream.readLen();
			
			v918=new IntSet();
			for(int i920=len920-1;i920>=0;--i920)
			{
				int v920=stream.readInt();
				
				v918.add(v920);
			}
			
			gainVipStageIdMap918.put(k918,v918);
		}
		
		loopRewardNum=stream.readInt();
		
		
		uiBoatProcess=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(totalStarNum);
		
		
		stream.writeInt(level);
		
		if(gainVipStageIdMap!=null)
		{
			stream.writeLen(gainVipStageIdMap.size());
			
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal924=gainVipStageIdMap.getFreeValue();
				int[] _keys924=gainVipStageIdMap.getKeys();
				IntSet[] _values924=gainVipStageIdMap.getValues();
				
				for(int i925=_keys924.Length - 1;i925 >= 0;--i925)
				{
					int k924=_keys924[i925];
					
					if(k924!=_freeVal924)
					{
						IntSet v924=_values924[i925];
						
						stream.writeInt(k924);
						
						if(v924!=null)
						{
							stream.writeLen(v924.size());
							if(!v924.isEmpty())
							{
								int _freeVal926=v924.getFreeValue();
								int[] _keys926=v924.getKeys();
								
								for(int i927=_keys926.Length - 1;i927 >= 0;--i927)
								{
									int k926=_keys926[i927];
									
									if(k926!=_freeVal926)
									{
										stream.writeInt(k926);
									}
								}
							}
						}
						else
						{
							nullObjError("gainVipStageIdMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("gainVipStageIdMap");
		}
		
		stream.writeInt(loopRewardNum);
		
		
		stream.writeInt(uiBoatProcess);
	}

	/** 复制(潜拷贝)(会被修改的部分new新的) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BattlePassProData))
			return;
		
		BattlePassProData mData=(BattlePassProData)data;
		
		totalStarNum=mData.totalStarNum;
		
		level=mData.level;
		
		// Shares the outer map with the source, and through it every inner set; only the scalar
		// fields are independent copies.
		this.gainVipStageIdMap=mData.gainVipStageIdMap;
		
		loopRewardNum=mData.loopRewardNum;
		
		uiBoatProcess=mData.uiBoatProcess;
	}

	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassProData))
			return;
		
		BattlePassProData mData=(BattlePassProData)data;
		
		totalStarNum=mData.totalStarNum;
		
		level=mData.level;
		
		// Copies both levels. The outer map is cleared or newly sized to the source, and each
		// inner set is a new IntSet filled member by member, so later edits to mData do not reach
		// this object.
		if(mData.gainVipStageIdMap!=null)
		{
			if(gainVipStageIdMap!=null)
			{
				gainVipStageIdMap.clear();
				gainVipStageIdMap.ensureCapacity(mData.gainVipStageIdMap.size());
			}
			else
			{
				gainVipStageIdMap=new IntObjectMap<IntSet>(mData.gainVipStageIdMap.size());
			}
			
			IntObjectMap<IntSet> gainVipStageIdMapT=gainVipStageIdMap;
			
			if(!mData.gainVipStageIdMap.isEmpty())
			{
				int _freeVal928=mData.gainVipStageIdMap.getFreeValue();
				int[] _keys928=mData.gainVipStageIdMap.getKeys();
				IntSet[] _values928=mData.gainVipStageIdMap.getValues();
				
				for(int i929=_keys928.Length - 1;i929 >= 0;--i929)
				{
					int k928=_keys928[i929];
					
					if(k928!=_freeVal928)
					{
						IntSet v928=_values928[i929];
						
						int kT=k928;
						
						IntSet vT;
						// A null inner set in the source is stored as null under the same key,
						// after nullObjError is called with gainVipStageIdMapU.
						if(v928!=null)
						{
							vT=new IntSet();
							IntSet v928T=vT;
							if(!v928.isEmpty())
							{
								int _freeVal930=v928.getFreeValue();
								int[] _keys930=v928.getKeys();
								
								for(int i931=_keys930.Length - 1;i931 >= 0;--i931)
								{
									int k930=_keys930[i931];
									
									if(k930!=_freeVal930)
									{
										int v930=k930;
										
										v928T.add(v930);
									}
								}
							}
						}
						else
						{
							vT=null;
							nullObjError("gainVipStageIdMapU");
						}
						
						gainVipStageIdMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			this.gainVipStageIdMap=null;
			nullObjError("gainVipStageIdMap");
		}
		
		loopRewardNum=mData.loopRewardNum;
		
		uiBoatProcess=mData.uiBoatProcess;
	}

	/** 是否数据相等(参考用) */
	protected override bool toDataEquals(BaseData data)
	{
		BattlePassProData mData=(BattlePassProData)data;
		
		if(totalStarNum!=mData.totalStarNum)
			return false;
		
		if(level!=mData.level)
			return false;
		
		// The outer maps must both be null, or both non-null with equal size; each key of this map
		// is then looked up in the other.
		if(mData.gainVipStageIdMap!=null)
		{
			if(gainVipStageIdMap==null)
				return false;
			
			if(gainVipStageIdMap.size()!=mData.gainVipStageIdMap.size())
				return false;
			
			IntObjectMap<IntSet> gainVipStageIdMapT=mData.gainVipStageIdMap;
			
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal932=gainVipStageIdMap.getFreeValue();
				int[] _keys932=gainVipStageIdMap.getKeys();
				IntSet[] _values932=gainVipStageIdMap.getValues();
				
				for(int i933=_keys932.Length - 1;i933 >= 0;--i933)
				{
					int k932=_keys932[i933];
					
					if(k932!=_freeVal932)
					{
						IntSet v932=_values932[i933];
						
						// If the other side's set is null, this side must be null too. Otherwise
						// sizes must match and every member here must be contained there, which
						// with equal sizes makes the two sets equal.
						IntSet v933T=gainVipStageIdMapT.get(k932);
						
						if(v933T!=null)
						{
							if(v932==null)
								return false;
							
							if(v932.size()!=v933T.size())
								return false;
							
							IntSet v932T=v933T;
							if(!v932.isEmpty())
							{
								int _freeVal934=v932.getFreeValue();
								int[] _keys934=v932.getKeys();
								
								for(int i935=_keys934.Length - 1;i935 >= 0;--i935)
								{
									int k934=_keys934[i935];
									
									if(k934!=_freeVal934)
									{
										if(!v932T.contains(k934))
											return false;
									}
								}
							}
						}
						else if(v932!=null)
							return false;
					}
				}
			}
		}
		else if(gainVipStageIdMap!=null)
			return false;
		
		// Scalars after the map are compared last, so a map difference returns before they are
		// checked.
		if(loopRewardNum!=mData.loopRewardNum)
			return false;
		
		if(uiBoatProcess!=mData.uiBoatProcess)
			return false;
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("totalStarNum");
		writer.sb.Append(':');
		writer.sb.Append(totalStarNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gainVipStageIdMap");
		writer.sb.Append(':');
		// Prints a header such as gainVipStageIdMap:Map<int,IntSet>(1), then for each key a
		// Set<int>(n) line and a braced block with one member per line. A missing map or set
		// prints =null.
		writer.sb.Append("Map<int,IntSet>");
		
		if(gainVipStageIdMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainVipStageIdMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!gainVipStageIdMap.isEmpty())
			{
				int _freeVal936=gainVipStageIdMap.getFreeValue();
				int[] _keys936=gainVipStageIdMap.getKeys();
				IntSet[] _values936=gainVipStageIdMap.getValues();
				
				for(int i937=_keys936.Length - 1;i937 >= 0;--i937)
				{
					int k936=_keys936[i937];
					
					if(k936!=_freeVal936)
					{
						IntSet v936=_values936[i937];
						
						writer.writeTabs();
						writer.sb.Append(k936);
						
						writer.sb.Append(':');
						writer.sb.Append("Set<int>");
						
						if(v936!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(v936.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							if(!v936.isEmpty())
							{
								int _freeVal938=v936.getFreeValue();
								int[] _keys938=v936.getKeys();
								
								for(int i939=_keys938.Length - 1;i939 >= 0;--i939)
								{
									int k938=_keys938[i939];
									
									if(k938!=_freeVal938)
									{
										writer.writeTabs();
										writer.sb.Append(k938);
										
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
		writer.sb.Append("loopRewardNum");
		writer.sb.Append(':');
		writer.sb.Append(loopRewardNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("uiBoatProcess");
		writer.sb.Append(':');
		writer.sb.Append(uiBoatProcess);
		writer.writeEnter();
	}

	public override void initDefault()
	{

		// Only the map needs a default value; the numeric fields already start at zero.
		gainVipStageIdMap=new IntObjectMap<IntSet>();
	}

	/** 回收 */
	protected override void toRelease(DataPool pool)
	{

		// Zeroes every scalar and drops the map together with its inner sets; initDefault, a read
		// or toCopy must provide a map again before the next write.
		totalStarNum=0L;
		level=0;
		gainVipStageIdMap=null;
		loopRewardNum=0;
		uiBoatProcess=0;
	}
}

/*
 * Holds a record made of a stage code, three long timestamps, a set of int ids, a champion id and
 * an int-to-int map, and implements the BaseData hooks that serialize, copy, compare, print and
 * reset it. Both byte formats use one fixed field order: type, startTime, endTime, openTime, the
 * set as a length then its ints, championId, then the map as a length then key/value pairs. Each
 * reader must consume exactly what its matching writer emits. Readers and deep copy reuse existing
 * collections, shadow copy shares them, and toRelease drops them, so initDefault or a read must
 * refill them before the next write.
 */
using ShineEngine;

/// <summary>
/// 奥运会竞猜参赛数据(AUTO-CREATE)
/// </summary>
public class OlympicCompetitionData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6452;

	/// <summary>
	/// 竞猜阶段 1：淘汰赛 2：决赛
	/// </summary>
	public int type;

	/// <summary>
	/// 竞猜开始时间
	/// </summary>
	public long startTime;

	/// <summary>
	/// 竞猜结束时间
	/// </summary>
	public long endTime;

	/// <summary>
	/// 竞猜开奖时间
	/// </summary>
	public long openTime;

	/// <summary>
	/// 参赛国家  比赛国，只有竞赛过程中才有的
	/// </summary>
	public IntSet participatingNation;

	/// <summary>
	/// 冠军国家的ID
	/// </summary>
	public int championId;

	/// <summary>
	/// 竞猜详情集合
	/// </summary>
	public IntIntMap guessMap;

	public OlympicCompetitionData()
	{
		// Copies the class constant into the inherited _dataID each time an instance is
		// constructed.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		// Returned as a literal, so renaming the class leaves this string unchanged.
		return "OlympicCompetitionData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full format brackets the fields with startReadObj/endReadObj, and the offset
		// returned here must be handed to endReadObj at the end of this method.
		int _off1=stream.startReadObj();
		
		type=stream.readInt();
		
		startTime=stream.readLong();
		
		endTime=stream.readLong();
		
		openTime=stream.readLong();
		
		// The set arrives as a count followed by that many ints. An existing set is cleared and
		// reused rather than replaced, so any other holder of that set sees the new contents.
		var _len1=stream.readLen();
		
		if(participatingNation!=null)
		{
			participatingNation.clear();
			participatingNation.ensureCapacity(_len1);
		}
		else
		{
			participatingNation=new IntSet();
		}
		
		var _dic1=participatingNation;
		
		// Counting down from len-1 to 0 only makes the loop run len times, since the order of ints
		// doesn't matter for a set. A length of 0 skips the loop and leaves the set empty.
		for(int _i1=_len1-1;_i1>=0;--_i1)
		{
			int _v1;
			_v1=stream.readInt();
			
			_dic1.add(_v1);
		}
		
		championId=stream.readInt();
		
		
		// The map arrives as a count followed by key/value int pairs. Unlike the set, a freshly
		// built map is given the count as its initial capacity.
		var _len2=stream.readLen();
		
		if(guessMap!=null)
		{
			guessMap.clear();
			guessMap.ensureCapacity(_len2);
		}
		else
		{
			guessMap=new IntIntMap(_len2);
		}
		
		var _dic2=guessMap;
		
		for(int _i2=_len2-1;_i2>=0;--_i2)
		{
			int _k2;int _v2;
			_k2=stream.readInt();
			_v2=stream.readInt();
			
			_dic2.put(_k2,_v2);
		}
		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Writes in the order both readers expect, so changing the order or width of a field here
		// needs the same change in both read methods.
		int _off1=stream.startWriteObj();
		
		stream.writeInt(type);
		
		stream.writeLong(startTime);
		
		stream.writeLong(endTime);
		
		stream.writeLong(openTime);
		
		if(participatingNation!=null)
		{
			// The count comes from size(), and the loop below must emit exactly that many ints for
			// a reader to stay aligned.
			stream.writeLen(participatingNation.size());
			
			if(!participatingNation.isEmpty())
			{
				// The keys array includes unused slots that hold the free value, and those slots
				// are skipped so only stored ids are written. For example, keys {free, 4, free, 9}
				// with size 2 writes 2, then 9, then 4.
				int _freeVal1=participatingNation.getFreeValue();
				int[] _keys1=participatingNation.getKeys();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						int _v1=_k1;
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			// A null set is reported through nullObjError, and no length or elements are written
			// for it.
			this.nullObjError("participatingNation");
		}
		
		stream.writeInt(championId);
		
		if(guessMap!=null)
		{
			stream.writeLen(guessMap.size());
			
			if(!guessMap.isEmpty())
			{
				int _freeVal1=guessMap.getFreeValue();
				// Keys and values are parallel arrays, so index i of the values array belongs to
				// index i of the keys array. A slot whose key equals the free value holds no
				// entry.
				int[] _keys1=guessMap.getKeys();
				int[] _values1=guessMap.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						int _v1=_values1[_i1];
						stream.writeInt(_k1);
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			this.nullObjError("guessMap");
		}
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Reads the same field order as toReadBytesFull but without the object bracket, so it must
	/// only be fed bytes produced by toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		type=stream.readInt();
		
		startTime=stream.readLong();
		
		endTime=stream.readLong();
		
		openTime=stream.readLong();
		
		var _len1=stream.readLen();
		
		if(participatingNation!=null)
		{
			participatingNation.clear();
			participatingNation.ensureCapacity(_len1);
		}
		else
		{
			participatingNation=new IntSet();
		}
		
		var _dic1=participatingNation;
		
		for(int _i1=_len1-1;_i1>=0;--_i1)
		{
			int _v1;
			_v1=stream.readInt();
			
			_dic1.add(_v1);
		}
		
		championId=stream.readInt();
		
		
		var _len2=stream.readLen();
		
		if(guessMap!=null)
		{
			guessMap.clear();
			guessMap.ensureCapacity(_len2);
		}
		else
		{
			guessMap=new IntIntMap(_len2);
		}
		
		var _dic2=guessMap;
		
		for(int _i2=_len2-1;_i2>=0;--_i2)
		{
			int _k2;int _v2;
			_k2=stream.readInt();
			_v2=stream.readInt();
			
			_dic2.put(_k2,_v2);
		}
	}

	/// <summary>
	/// Mirrors toWriteBytesFull without the object bracket, so any field change has to be made in
	/// all four byte methods.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(type);
		
		stream.writeLong(startTime);
		
		stream.writeLong(endTime);
		
		stream.writeLong(openTime);
		
		if(participatingNation!=null)
		{
			stream.writeLen(participatingNation.size());
			
			if(!participatingNation.isEmpty())
			{
				int _freeVal1=participatingNation.getFreeValue();
				int[] _keys1=participatingNation.getKeys();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						int _v1=_k1;
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			this.nullObjError("participatingNation");
		}
		
		stream.writeInt(championId);
		
		if(guessMap!=null)
		{
			stream.writeLen(guessMap.size());
			
			if(!guessMap.isEmpty())
			{
				int _freeVal1=guessMap.getFreeValue();
				int[] _keys1=guessMap.getKeys();
				int[] _values1=guessMap.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						int _v1=_values1[_i1];
						stream.writeInt(_k1);
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			this.nullObjError("guessMap");
		}
	}

	/// <summary>
	/// Assigns the scalars and the same set and map references, so afterwards both objects share
	/// those collections and a change through either one shows in both. An argument of any other
	/// type is ignored silently.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OlympicCompetitionData))
			return;
		
		OlympicCompetitionData mData=(OlympicCompetitionData)data;
		
		type=mData.type;
		
		startTime=mData.startTime;
		
		endTime=mData.endTime;
		
		openTime=mData.openTime;
		
		participatingNation=mData.participatingNation;
		
		championId=mData.championId;
		
		guessMap=mData.guessMap;
	}

	/// <summary>
	/// Copies the scalars, then re-adds each live entry of the source collections one by one into
	/// this object's own set and map, reusing them when they already exist.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OlympicCompetitionData))
			return;
		
		OlympicCompetitionData mData=(OlympicCompetitionData)data;
		
		type=mData.type;
		
		startTime=mData.startTime;
		
		endTime=mData.endTime;
		
		openTime=mData.openTime;
		
		if(mData.participatingNation!=null)
		{
			if(participatingNation!=null)
			{
				participatingNation.clear();
				participatingNation.ensureCapacity(mData.participatingNation.size());
			}
			else
			{
				participatingNation=new IntSet();
			}
			
			var _dic1=participatingNation;
			
			if(!mData.participatingNation.isEmpty())
			{
				int _freeVal1=mData.participatingNation.getFreeValue();
				int[] _keys1=mData.participatingNation.getKeys();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						var _v1=(int)(_k1);
						_dic1.add(_v1);
					}
				}
			}
		}
		else
		{
			// When the source set is null, this set is nulled too before the error report so that
			// the two objects match.
			participatingNation=null;
			this.nullObjError("participatingNation");
		}
		
		championId=mData.championId;
		
		if(mData.guessMap!=null)
		{
			if(guessMap!=null)
			{
				guessMap.clear();
				guessMap.ensureCapacity(mData.guessMap.size());
			}
			else
			{
				guessMap=new IntIntMap(mData.guessMap.size());
			}
			
			var _dic2=guessMap;
			
			if(!mData.guessMap.isEmpty())
			{
				int _freeVal2=mData.guessMap.getFreeValue();
				int[] _keys2=mData.guessMap.getKeys();
				int[] _values2=mData.guessMap.getValues();
				for(int _i2=_keys2.Length-1;_i2 >= 0;--_i2)
				{
					int _k2=_keys2[_i2];
					if(_k2!=_freeVal2)
					{
						var _v2=(int)(_values2[_i2]);
						var _vk2=(int)(_k2);
						_dic2.put(_vk2,_v2);
					}
				}
			}
		}
		else
		{
			guessMap=null;
			this.nullObjError("guessMap");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so callers must pass an OlympicCompetitionData. Scalars are
		// compared first, and the first difference returns false.
		OlympicCompetitionData mData=(OlympicCompetitionData)data;
		
		if(type!=mData.type)
			return false;
		
		if(startTime!=mData.startTime)
			return false;
		
		if(endTime!=mData.endTime)
			return false;
		
		if(openTime!=mData.openTime)
			return false;
		
		// Two null sets count as equal, and exactly one null set counts as unequal.
		if(mData.participatingNation!=null)
		{
			if(participatingNation==null)
				return false;
			
			// Equal sizes plus every id of this set being present in the other means the sets are
			// equal. For example, {3,5} and {3,7} both have size 2, but 5 isn't contained in the
			// second, so the result is false.
			if(participatingNation.size()!=mData.participatingNation.size())
			{
				return false;
			}
			
			var _dic1=mData.participatingNation;
			if(!participatingNation.isEmpty())
			{
				int _freeVal1=participatingNation.getFreeValue();
				int[] _keys1=participatingNation.getKeys();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					var _v1=(int)(_k1);
					
					if(_k1!=_freeVal1 && !_dic1.contains(_v1))
					{
						return false;
					}
				}
			}
		}
		else if(participatingNation!=null)
		{
			return false;
		}
		
		if(championId!=mData.championId)
			return false;
		
		if(mData.guessMap!=null)
		{
			if(guessMap==null)
				return false;
			
			if(guessMap.size()!=mData.guessMap.size())
			{
				return false;
			}
			
			var _dic2=mData.guessMap;
			if(!guessMap.isEmpty())
			{
				int _freeVal2=guessMap.getFreeValue();
				int[] _keys2=guessMap.getKeys();
				int[] _values2=guessMap.getValues();
				for(int _i2=_keys2.Length-1;_i2 >= 0;--_i2)
				{
					int _k2=_keys2[_i2];
					
					if(_k2!=_freeVal2)
					{
						int _v2=_values2[_i2];
						int _val2=_dic2.get(_k2);
						// Both the value and the key's presence are checked, so a key missing from
						// the other map fails even if the result of get happens to equal this
						// value.
						if(_v2!=_val2 || !_dic2.contains(_k2))
						{
							return false;
						}
					}
				}
			}
		}
		else if(guessMap!=null)
		{
			return false;
		}
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints one name:value line per field at the writer's current indent. A collection prints
		// a type tag, its count in parentheses and then one entry per line between braces, or the
		// tag followed by =null, as in participatingNation:Set<int>=null.
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("endTime");
		writer.sb.Append(':');
		writer.sb.Append(endTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("openTime");
		writer.sb.Append(':');
		writer.sb.Append(openTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("participatingNation");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(participatingNation!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(participatingNation.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!participatingNation.isEmpty())
			{
				int _freeVal1=participatingNation.getFreeValue();
				int[] _keys1=participatingNation.getKeys();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					
					if(_k1!=_freeVal1)
					{
						writer.writeTabs();
						writer.sb.Append(_k1);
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
		writer.sb.Append("championId");
		writer.sb.Append(':');
		writer.sb.Append(championId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("guessMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(guessMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(guessMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!guessMap.isEmpty())
			{
				int _freeVal1=guessMap.getFreeValue();
				int[] _keys1=guessMap.getKeys();
				int[] _values1=guessMap.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						var _v1=_values1[_i1];
						writer.writeTabs();
						writer.sb.Append(_k1);
						writer.sb.Append(':');
						writer.sb.Append(_v1);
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
		
		
		// Only the two collections are created, both empty, and the scalar fields are left
		// untouched.
		participatingNation=new IntSet();
		
		guessMap=new IntIntMap();
	}

	protected override void toRelease(DataPool pool)
	{
		
		// Zeroes every scalar and drops both collection references instead of clearing them, so a
		// released object needs initDefault or a read before a write can avoid nullObjError
		// reports.
		type=0;
		
		startTime=0L;
		
		endTime=0L;
		
		openTime=0L;
		
		participatingNation=null;
		
		championId=0;
		
		guessMap=null;
	}
}

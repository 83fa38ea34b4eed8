/*
 * Holds one NPC's branch-story state (three integers, four integer sets and a map from integer
 * keys to NpcBranchRateData) and moves it through the ShineEngine data lifecycle. Bytes go through
 * two formats: full, wrapped in a start/end object block, and simple, with no block. Both use one
 * fixed field order, which differs from the declaration order. Copying comes in a shallow form
 * that shares the collections and a deep form that rebuilds them. Equality, a text dump, default
 * setup and release for pooling follow the same field list.
 */
using ShineEngine;

/// <summary>
/// 角色分支剧情
/// </summary>
public class NpcBranchData:BaseData
{
	/// <summary>
	/// Type number for this class; the constructor copies it into the inherited _dataID field.
	/// </summary>
	public const int dataID=6256;

	public IntSet chapters;

	public int npcId;

	public IntSet favorRewarded;

	public int stepFavor;

	public IntSet unlockedChapters;

	public IntSet options;

	/// <summary>
	/// Each value is an NpcBranchRateData, which the deep copy clones and equality compares through
	/// dataEquals.
	/// </summary>
	public IntObjectMap<NpcBranchRateData> rateDOMap;

	/// <summary>
	/// Declared last, but every method here handles it right after npcId, so on the wire it is the
	/// third field, not the last.
	/// </summary>
	public int favor;

	public NpcBranchData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "NpcBranchData";
	}

	/// <summary>
	/// Reads the full format: chapters, npcId, favor, favorRewarded, stepFavor, unlockedChapters,
	/// options, rateDOMap, inside the object block opened here and closed by endReadObj. The stream
	/// carries no field names, so this order must match toWriteBytesFull exactly.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();

		int _len2=stream.readLen();

		// An existing set is cleared and reused with its capacity grown to the incoming count, so
		// anything holding a reference to it sees the new contents; only a null field gets a fresh
		// set.
		if(chapters!=null)
		{
			chapters.clear();
			chapters.ensureCapacity(_len2);
		}
		else
		{
			chapters=new IntSet();
		}

		IntSet _dest3=chapters;

		int _key4;

		// Counting down from len-1 to 0 just runs the loop len times; a set keeps no order, so
		// direction does not matter. A length of 0 skips the loop and leaves an empty set.
		for(int _i5=_len2 - 1;_i5 >= 0;--_i5)
		{
			_key4=stream.readInt();

			_dest3.add(_key4);
		}

		npcId=stream.readInt();

		favor=stream.readInt();

		int _len6=stream.readLen();

		if(favorRewarded!=null)
		{
			favorRewarded.clear();
			favorRewarded.ensureCapacity(_len6);
		}
		else
		{
			favorRewarded=new IntSet();
		}

		IntSet _dest7=favorRewarded;

		int _key8;

		for(int _i9=_len6 - 1;_i9 >= 0;--_i9)
		{
			_key8=stream.readInt();

			_dest7.add(_key8);
		}

		stepFavor=stream.readInt();

		int _len10=stream.readLen();

		if(unlockedChapters!=null)
		{
			unlockedChapters.clear();
			unlockedChapters.ensureCapacity(_len10);
		}
		else
		{
			unlockedChapters=new IntSet();
		}

		IntSet _dest11=unlockedChapters;

		int _key12;

		for(int _i13=_len10 - 1;_i13 >= 0;--_i13)
		{
			_key12=stream.readInt();

			_dest11.add(_key12);
		}

		int _len14=stream.readLen();

		if(options!=null)
		{
			options.clear();
			options.ensureCapacity(_len14);
		}
		else
		{
			options=new IntSet();
		}

		IntSet _dest15=options;

		int _key16;

		for(int _i17=_len14 - 1;_i17 >= 0;--_i17)
		{
			_key16=stream.readInt();

			_dest15.add(_key16);
		}

		int _len18=stream.readLen();

		if(rateDOMap!=null)
		{
			rateDOMap.clear();
			rateDOMap.ensureCapacity(_len18);
		}
		else
		{
			// A new map is presized to the entry count, while a new set starts at its default
			// capacity.
			rateDOMap=new IntObjectMap<NpcBranchRateData>(_len18);
		}

		IntObjectMap<NpcBranchRateData> _dest19=rateDOMap;

		int _key20;

		NpcBranchRateData _val21;

		for(int _i23=_len18 - 1;_i23 >= 0;--_i23)
		{
			_key20=stream.readInt();

			BaseData _vv;

			// A value that already is an NpcBranchRateData or a subclass is used as read. For any
			// other data object, a fresh NpcBranchRateData is created and its shared fields are
			// shadow-copied from that object. This happens only if the object's type is a base
			// type of NpcBranchRateData; any other type is passed to throwTypeReadError.
			if((_vv=stream.readDataFullNotNull())!=null)
			{
				if(_vv is NpcBranchRateData)
				{
					_val21=(NpcBranchRateData)_vv;
				}
				else
				{
					_val21=new NpcBranchRateData();

					if(!(_vv.GetType().IsAssignableFrom(typeof(NpcBranchRateData))))
					{
						stream.throwTypeReadError(typeof(NpcBranchRateData),_vv.GetType());
					}

					_val21.shadowCopy(_vv);
				}
			}
			else
			{
				// A null read result is still passed to put under its key, as a null value.
				_val21=null;
			}

			_dest19.put(_key20,_val21);
		}

		stream.endReadObj(_off1);
	}

	/// <summary>
	/// Writes the full format in the reader's field order, inside an object block. Each set is
	/// written as its size followed by its keys. The map is written as its size followed by key
	/// then value for each entry.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();

		// For a null set, the field name goes to nullObjError instead of a length being written.
		if(chapters!=null)
		{
			stream.writeLen(chapters.size());

			if(!chapters.isEmpty())
			{
				// getKeys returns the raw slot table, where empty slots hold the free value;
				// skipping those leaves exactly size() keys, matching the length just written.
				// Example: a table {free, 5, free, 9} with size 2 writes length 2, then 9, then 5,
				// because the loop walks from the last slot down.
				int _freeSign=chapters.getFreeValue();

				int[] _table2=chapters.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("chapters");
		}

		stream.writeInt(this.npcId);

		stream.writeInt(this.favor);

		if(favorRewarded!=null)
		{
			stream.writeLen(favorRewarded.size());

			if(!favorRewarded.isEmpty())
			{
				int _freeSign=favorRewarded.getFreeValue();

				int[] _table2=favorRewarded.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("favorRewarded");
		}

		stream.writeInt(this.stepFavor);

		if(unlockedChapters!=null)
		{
			stream.writeLen(unlockedChapters.size());

			if(!unlockedChapters.isEmpty())
			{
				int _freeSign=unlockedChapters.getFreeValue();

				int[] _table2=unlockedChapters.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockedChapters");
		}

		if(options!=null)
		{
			stream.writeLen(options.size());

			if(!options.isEmpty())
			{
				int _freeSign=options.getFreeValue();

				int[] _table2=options.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("options");
		}

		if(rateDOMap!=null)
		{
			stream.writeLen(rateDOMap.size());

			if(!rateDOMap.isEmpty())
			{
				int _freeSign=rateDOMap.getFreeValue();

				int[] _table2=rateDOMap.getKeys();

				// getValues is parallel to getKeys, so the same index gives the value stored under
				// key _k.
				NpcBranchRateData[] _table3=rateDOMap.getValues();

				NpcBranchRateData _val;

				for(int _i4=_table2.Length - 1;_i4 >= 0;--_i4)
				{
					int _k=_table2[_i4];

					if(_k!=_freeSign)
					{
						_val=_table3[_i4];

						stream.writeInt(_k);

						// A null value under a live key goes to nullObjError as rateDOMapV after
						// its key has already been written.
						if(_val!=null)
						{
							stream.writeDataFullNotNull(_val);
						}
						else
						{
							nullObjError("rateDOMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("rateDOMap");
		}

		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// Reads the simple format: same fields and order as the full format, but with no object block,
	/// and map values read through readDataSimpleNotNull.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len1=stream.readLen();

		if(chapters!=null)
		{
			chapters.clear();
			chapters.ensureCapacity(_len1);
		}
		else
		{
			chapters=new IntSet();
		}

		IntSet _dest2=chapters;

		int _key3;

		for(int _i4=_len1 - 1;_i4 >= 0;--_i4)
		{
			_key3=stream.readInt();

			_dest2.add(_key3);
		}

		npcId=stream.readInt();

		favor=stream.readInt();

		int _len5=stream.readLen();

		if(favorRewarded!=null)
		{
			favorRewarded.clear();
			favorRewarded.ensureCapacity(_len5);
		}
		else
		{
			favorRewarded=new IntSet();
		}

		IntSet _dest6=favorRewarded;

		int _key7;

		for(int _i8=_len5 - 1;_i8 >= 0;--_i8)
		{
			_key7=stream.readInt();

			_dest6.add(_key7);
		}

		stepFavor=stream.readInt();

		int _len9=stream.readLen();

		if(unlockedChapters!=null)
		{
			unlockedChapters.clear();
			unlockedChapters.ensureCapacity(_len9);
		}
		else
		{
			unlockedChapters=new IntSet();
		}

		IntSet _dest10=unlockedChapters;

		int _key11;

		for(int _i12=_len9 - 1;_i12 >= 0;--_i12)
		{
			_key11=stream.readInt();

			_dest10.add(_key11);
		}

		int _len13=stream.readLen();

		if(options!=null)
		{
			options.clear();
			options.ensureCapacity(_len13);
		}
		else
		{
			options=new IntSet();
		}

		IntSet _dest14=options;

		int _key15;

		for(int _i16=_len13 - 1;_i16 >= 0;--_i16)
		{
			_key15=stream.readInt();

			_dest14.add(_key15);
		}

		int _len17=stream.readLen();

		if(rateDOMap!=null)
		{
			rateDOMap.clear();
			rateDOMap.ensureCapacity(_len17);
		}
		else
		{
			rateDOMap=new IntObjectMap<NpcBranchRateData>(_len17);
		}

		IntObjectMap<NpcBranchRateData> _dest18=rateDOMap;

		int _key19;

		NpcBranchRateData _val20;

		for(int _i21=_len17 - 1;_i21 >= 0;--_i21)
		{
			_key19=stream.readInt();

			// Cast directly, without the full reader's subclass check and shadow-copy fallback, so
			// a non-null value of another data type makes the cast throw.
			_val20=(NpcBranchRateData)stream.readDataSimpleNotNull();

			_dest18.put(_key19,_val20);
		}
	}

	/// <summary>
	/// Counterpart of toReadBytesSimple. It matches the full writer except that there is no object
	/// block and map values go through writeDataSimpleNotNull.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(chapters!=null)
		{
			stream.writeLen(chapters.size());

			if(!chapters.isEmpty())
			{
				int _freeSign=chapters.getFreeValue();

				int[] _table2=chapters.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("chapters");
		}

		stream.writeInt(this.npcId);

		stream.writeInt(this.favor);

		if(favorRewarded!=null)
		{
			stream.writeLen(favorRewarded.size());

			if(!favorRewarded.isEmpty())
			{
				int _freeSign=favorRewarded.getFreeValue();

				int[] _table2=favorRewarded.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("favorRewarded");
		}

		stream.writeInt(this.stepFavor);

		if(unlockedChapters!=null)
		{
			stream.writeLen(unlockedChapters.size());

			if(!unlockedChapters.isEmpty())
			{
				int _freeSign=unlockedChapters.getFreeValue();

				int[] _table2=unlockedChapters.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockedChapters");
		}

		if(options!=null)
		{
			stream.writeLen(options.size());

			if(!options.isEmpty())
			{
				int _freeSign=options.getFreeValue();

				int[] _table2=options.getKeys();

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					int _k=_table2[_i3];

					if(_k!=_freeSign)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("options");
		}

		if(rateDOMap!=null)
		{
			stream.writeLen(rateDOMap.size());

			if(!rateDOMap.isEmpty())
			{
				int _freeSign=rateDOMap.getFreeValue();

				int[] _table2=rateDOMap.getKeys();

				NpcBranchRateData[] _table3=rateDOMap.getValues();

				NpcBranchRateData _val;

				for(int _i4=_table2.Length - 1;_i4 >= 0;--_i4)
				{
					int _k=_table2[_i4];

					if(_k!=_freeSign)
					{
						_val=_table3[_i4];

						stream.writeInt(_k);

						if(_val!=null)
						{
							stream.writeDataSimpleNotNull(_val);
						}
						else
						{
							nullObjError("rateDOMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("rateDOMap");
		}
	}

	/// <summary>
	/// Copies by reference, so afterwards both objects share the same four sets and the same map;
	/// changing one object's collections changes the other's. An argument that is not an
	/// NpcBranchData is ignored and leaves this object unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NpcBranchData))
		{
			return;
		}

		NpcBranchData mData=(NpcBranchData)data;

		chapters=mData.chapters;

		this.npcId=mData.npcId;

		this.favor=mData.favor;

		favorRewarded=mData.favorRewarded;

		this.stepFavor=mData.stepFavor;

		unlockedChapters=mData.unlockedChapters;
		options=mData.options;

		rateDOMap=mData.rateDOMap;
	}

	/// <summary>
	/// Deep copy: each set is refilled key by key, and each map value is replaced by the result of
	/// clone. A source that is not an NpcBranchData is ignored.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NpcBranchData))
		{
			return;
		}

		NpcBranchData mData=(NpcBranchData)data;

		// The target set is reused when present. When the source set is null, the target becomes
		// null too and the field name goes to nullObjError.
		if(mData.chapters!=null)
		{
			if(chapters!=null)
			{
				chapters.clear();
				chapters.ensureCapacity(mData.chapters.size());
			}
			else
			{
				chapters=new IntSet();
			}

			IntSet _dest1=chapters;

			if(!mData.chapters.isEmpty())
			{
				int _freeSign=mData.chapters.getFreeValue();

				int[] _table2=mData.chapters.getKeys();

				int _k;

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					if((_k=_table2[_i3])!=_freeSign)
					{
						    _dest1.add(_k);
					}
				}
			}
		}
		else
		{
			chapters=null;

			nullObjError("chapters");
		}

		this.npcId=mData.npcId;

		this.favor=mData.favor;

		if(mData.favorRewarded!=null)
		{
			if(favorRewarded!=null)
			{
				favorRewarded.clear();
				favorRewarded.ensureCapacity(mData.favorRewarded.size());
			}
			else
			{
				favorRewarded=new IntSet();
			}

			IntSet _dest1=favorRewarded;

			if(!mData.favorRewarded.isEmpty())
			{
				int _freeSign=mData.favorRewarded.getFreeValue();

				int[] _table2=mData.favorRewarded.getKeys();

				int _k;

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					if((_k=_table2[_i3])!=_freeSign)
					{
						    _dest1.add(_k);
					}
				}
			}
		}
		else
		{
			favorRewarded=null;

			nullObjError("favorRewarded");
		}

		this.stepFavor=mData.stepFavor;

		if(mData.unlockedChapters!=null)
		{
			if(unlockedChapters!=null)
			{
				unlockedChapters.clear();
				unlockedChapters.ensureCapacity(mData.unlockedChapters.size());
			}
			else
			{
				unlockedChapters=new IntSet();
			}

			IntSet _dest1=unlockedChapters;

			if(!mData.unlockedChapters.isEmpty())
			{
				int _freeSign=mData.unlockedChapters.getFreeValue();

				int[] _table2=mData.unlockedChapters.getKeys();

				int _k;

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					if((_k=_table2[_i3])!=_freeSign)
					{
						    _dest1.add(_k);
					}
				}
			}
		}
		else
		{
			unlockedChapters=null;

			nullObjError("unlockedChapters");
		}

		if(mData.options!=null)
		{
			if(options!=null)
			{
				options.clear();
				options.ensureCapacity(mData.options.size());
			}
			else
			{
				options=new IntSet();
			}

			IntSet _dest1=options;

			if(!mData.options.isEmpty())
			{
				int _freeSign=mData.options.getFreeValue();

				int[] _table2=mData.options.getKeys();

				int _k;

				for(int _i3=_table2.Length - 1;_i3 >= 0;--_i3)
				{
					if((_k=_table2[_i3])!=_freeSign)
					{
						    _dest1.add(_k);
					}
				}
			}
		}
		else
		{
			options=null;

			nullObjError("options");
		}

		if(mData.rateDOMap!=null)
		{
			if(rateDOMap!=null)
			{
				rateDOMap.clear();
				rateDOMap.ensureCapacity(mData.rateDOMap.size());
			}
			else
			{
				rateDOMap=new IntObjectMap<NpcBranchRateData>(mData.rateDOMap.size());
			}

			IntObjectMap<NpcBranchRateData> _dest1=rateDOMap;

			if(!mData.rateDOMap.isEmpty())
			{
				int _freeSign=mData.rateDOMap.getFreeValue();

				int[] _table2=mData.rateDOMap.getKeys();

				NpcBranchRateData[] _table3=mData.rateDOMap.getValues();

				int _k;

				NpcBranchRateData _v;

				for(int _i4=_table2.Length - 1;_i4 >= 0;--_i4)
				{
					if((_k=_table2[_i4])!=_freeSign)
					{
						_v=_table3[_i4];

						if(_v!=null)
						{
							// Stores the result of clone instead of the source's own object,
							// unlike toShadowCopy, which shares the whole map.
							_dest1.put(_k,(NpcBranchRateData)_v.clone());
						}
						else
						{
							// A null value stays null under its key and is then reported to
							// nullObjError as rateDOMapU.
							_dest1.put(_k,null);

							nullObjError("rateDOMapU");
						}
					}
				}
			}
		}
		else
		{
			rateDOMap=null;

			nullObjError("rateDOMap");
		}
	}

	/// <summary>
	/// Compares field by field in serialization order and returns false at the first difference;
	/// the argument is cast without a type check. A null collection matches only a null collection.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		NpcBranchData mData=(NpcBranchData)data;

		if(mData.chapters!=null)
		{
			if(chapters==null)
			{
				return false;
			}

			// Sets match when their sizes are equal and each live key of this set is in the other;
			// with equal sizes, that also rules out extra keys on the other side. Example: {1,2}
			// vs {1,3} both have size 2, but 2 is missing from the second, so the result is false.
			if(chapters.size()!=mData.chapters.size())
			{
				return false;
			}

			IntSet _dataf1=mData.chapters;

			if(!chapters.isEmpty())
			{
				int _freeSigne=chapters.getFreeValue();

				int[] _tablea=chapters.getKeys();

				int _k;

				for(int _i=_tablea.Length - 1;_i >= 0;--_i)
				{
					if((_k=_tablea[_i])!=_freeSigne && !_dataf1.contains(_k))
					{
						return false;
					}
				}
			}
		}
		else if(chapters!=null)
		{
			return false;
		}

		if(this.npcId!=mData.npcId)
		{
			return false;
		}

		if(this.favor!=mData.favor)
		{
			return false;
		}

		if(mData.favorRewarded!=null)
		{
			if(favorRewarded==null)
			{
				return false;
			}

			if(favorRewarded.size()!=mData.favorRewarded.size())
			{
				return false;
			}

			IntSet _dataf1=mData.favorRewarded;

			if(!favorRewarded.isEmpty())
			{
				int _freeSigne=favorRewarded.getFreeValue();

				int[] _tablea=favorRewarded.getKeys();

				int _k;

				for(int _i=_tablea.Length - 1;_i >= 0;--_i)
				{
					if((_k=_tablea[_i])!=_freeSigne && !_dataf1.contains(_k))
					{
						return false;
					}
				}
			}
		}
		else if(favorRewarded!=null)
		{
			return false;
		}

		if(this.stepFavor!=mData.stepFavor)
		{
			return false;
		}

		if(mData.unlockedChapters!=null)
		{
			if(unlockedChapters==null)
			{
				return false;
			}

			if(unlockedChapters.size()!=mData.unlockedChapters.size())
			{
				return false;
			}

			IntSet _dataf1=mData.unlockedChapters;

			if(!unlockedChapters.isEmpty())
			{
				int _freeSigne=unlockedChapters.getFreeValue();

				int[] _tablea=unlockedChapters.getKeys();

				int _k;

				for(int _i=_tablea.Length - 1;_i >= 0;--_i)
				{
					if((_k=_tablea[_i])!=_freeSigne && !_dataf1.contains(_k))
					{
						return false;
					}
				}
			}
		}
		else if(unlockedChapters!=null)
		{
			return false;
		}

		if(mData.options!=null)
		{
			if(options==null)
			{
				return false;
			}

			if(options.size()!=mData.options.size())
			{
				return false;
			}

			IntSet _dataf1=mData.options;

			if(!options.isEmpty())
			{
				int _freeSigne=options.getFreeValue();

				int[] _tablea=options.getKeys();

				int _k;

				for(int _i=_tablea.Length - 1;_i >= 0;--_i)
				{
					if((_k=_tablea[_i])!=_freeSigne && !_dataf1.contains(_k))
					{
						return false;
					}
				}
			}
		}
		else if(options!=null)
		{
			return false;
		}

		if(mData.rateDOMap!=null)
		{
			if(rateDOMap==null)
			{
				return false;
			}

			if(rateDOMap.size()!=mData.rateDOMap.size())
			{
				return false;
			}

			IntObjectMap<NpcBranchRateData> _data1f=mData.rateDOMap;

			if(!rateDOMap.isEmpty())
			{
				int _freeSign1=rateDOMap.getFreeValue();

				int[] _keys1=rateDOMap.getKeys();

				NpcBranchRateData[] _values1=rateDOMap.getValues();

				int _k1;

				NpcBranchRateData _v1;

				NpcBranchRateData _v12;

				for(int _i1=_keys1.Length - 1;_i1 >= 0;--_i1)
				{
					if((_k1=_keys1[_i1])!=_freeSign1)
					{
						_v1=_values1[_i1];

						// Looks up each of this map's live keys in the other map and compares the
						// two values with dataEquals. When the value from the other map is null,
						// this side's value must also be null.
						if((_v12=_data1f.get(_k1))!=null)
						{
							if(_v1==null)
							{
								return false;
							}

							if(!_v1.dataEquals(_v12))
							{
								return false;
							}
						}
						else if(_v1!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(rateDOMap!=null)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Appends a readable dump to writer.sb, one field per line in serialization order. A
	/// collection prints as name:Type(size), then its elements one per line between braces; a null
	/// collection prints as name:Type=null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("chapters");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(chapters!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(chapters.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!chapters.isEmpty())
			{
				int _freeSign=chapters.getFreeValue();

				int[] _values=chapters.getKeys();

				for(int _i=_values.Length - 1;_i >= 0;--_i)
				{
					int _v;

					if((_v=_values[_i])!=_freeSign)
					{
						writer.writeTabs();
						writer.sb.Append(_v);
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
		writer.sb.Append("npcId");
		writer.sb.Append(':');
		writer.sb.Append(this.npcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("favor");
		writer.sb.Append(':');
		writer.sb.Append(this.favor);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("favorRewarded");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(favorRewarded!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(favorRewarded.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!favorRewarded.isEmpty())
			{
				int _freeSign=favorRewarded.getFreeValue();

				int[] _values=favorRewarded.getKeys();

				for(int _i=_values.Length - 1;_i >= 0;--_i)
				{
					int _v;

					if((_v=_values[_i])!=_freeSign)
					{
						writer.writeTabs();
						writer.sb.Append(_v);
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
		writer.sb.Append("stepFavor");
		writer.sb.Append(':');
		writer.sb.Append(this.stepFavor);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("unlockedChapters");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(unlockedChapters!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(unlockedChapters.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!unlockedChapters.isEmpty())
			{
				int _freeSign=unlockedChapters.getFreeValue();

				int[] _values=unlockedChapters.getKeys();

				for(int _i=_values.Length - 1;_i >= 0;--_i)
				{
					int _v;

					if((_v=_values[_i])!=_freeSign)
					{
						writer.writeTabs();
						writer.sb.Append(_v);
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
		writer.sb.Append("options");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");

		if(options!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(options.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!options.isEmpty())
			{
				int _freeSign=options.getFreeValue();

				int[] _values=options.getKeys();

				for(int _i=_values.Length - 1;_i >= 0;--_i)
				{
					int _v;

					if((_v=_values[_i])!=_freeSign)
					{
						writer.writeTabs();
						writer.sb.Append(_v);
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
		writer.sb.Append("rateDOMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,NpcBranchRateData>");

		if(rateDOMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(rateDOMap.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!rateDOMap.isEmpty())
			{
				int _freeSign=rateDOMap.getFreeValue();

				int[] _keys=rateDOMap.getKeys();

				NpcBranchRateData[] _values=rateDOMap.getValues();

				int _k;

				NpcBranchRateData _v;

				for(int _i=_keys.Length - 1;_i >= 0;--_i)
				{
					if((_k=_keys[_i])!=_freeSign)
					{
						_v=_values[_i];

						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');

						if(_v!=null)
						{
							_v.writeDataString(writer);
						}
						else
						{
							// A null map value prints as key:NpcBranchRateData=null.
							writer.sb.Append("NpcBranchRateData=null");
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
	}

	/// <summary>
	/// Gives every collection an empty instance, so the writers and the deep copy take their
	/// non-null branches; the integer fields are not touched.
	/// </summary>
	public override void initDefault()
	{
		chapters=new IntSet();

		favorRewarded=new IntSet();

		unlockedChapters=new IntSet();

		options=new IntSet();

		rateDOMap=new IntObjectMap<NpcBranchRateData>();
	}

	/// <summary>
	/// Drops each collection reference and zeroes the integers so the object can be reused. The
	/// collections themselves are not cleared, so an object that shares them through toShadowCopy
	/// keeps their contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		chapters=null;

		npcId=0;

		this.favor=0;

		favorRewarded=null;

		this.stepFavor=0;

		unlockedChapters=null;
		options=null;

		rateDOMap=null;
	}
}

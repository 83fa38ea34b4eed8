/*
 * Holds one full card record: the summary fields inherited from CardRecordListItemData plus an
 * ordered list of command entries and a map of card nodes keyed by int. Each read/write pair
 * handles the base fields first and then this class's two collections as count-prefixed sequences,
 * so a reader and writer of the same mode must agree on that order. The Full pair wraps its
 * payload in a startReadObj/startWriteObj frame and accepts element objects of a base type, while
 * the Simple pair casts elements directly. toCopy clones every element, while toShadowCopy shares
 * the collection instances with the source.
 */
using ShineEngine;

	public class CardRecordItemData : CardRecordListItemData
	{
		/// <summary>
		/// Type id stored into _dataID by the constructor; CardRecordListItemData and
		/// CardRecordNodeData use 6339 and 6340 for their own ids.
		/// </summary>
		public const int dataID = 6338;

		/** 卡组命令 */
		public SList<CardRecordCommandData> commandDataList;

		/** 卡节点(key:instanceId) */
		public IntObjectMap<CardRecordNodeData> cardNodeMap;

		/// <summary>
		/// The base constructor runs first and sets _dataID to its own id, so this assignment is
		/// what leaves instances of this class with 6338.
		/// </summary>
		public CardRecordItemData()
		{
			_dataID = dataID;
		}

		public override string getDataClassName()
		{
			return "CardRecordItemData";
		}

		/// <summary>
		/// Reads the base fields, then inside an object frame a count followed by that many command
		/// entries, then a count followed by that many int key and node pairs, closing the frame
		/// with the offset from startReadObj.
		/// </summary>
		protected override void toReadBytesFull(BytesReadStream stream)
		{
			base.toReadBytesFull(stream);
			int _off1_ = stream.startReadObj();
			int _len2_;
			int _length2_ = (_len2_ = stream.readLen());

			// An existing list is cleared before refilling, so a reused instance ends up with only
			// the entries read now instead of having them appended; a new list is created only
			// when the field is null.
			if(commandDataList != null)
			{
				commandDataList.clear();
				commandDataList.ensureCapacity(_len2_);
			}
			else
			{
				commandDataList = new SList<CardRecordCommandData>();
			}

			SList<CardRecordCommandData> _list3_ = commandDataList;

			// The counter only counts down to zero; each entry is appended, so stream order
			// becomes list order (a count of 3 reads entries 0, 1 and 2 in that order).
			for(int _i2_ = _len2_ - 1; _i2_ >= 0; --_i2_)
			{
				CardRecordCommandData _v2_;
				BaseData _dv4_;

				if((_dv4_ = stream.readDataFullNotNull()) != null)
				{
					// An object that is not a CardRecordCommandData is accepted only if its type
					// is a base of CardRecordCommandData: a new CardRecordCommandData is built and
					// the shared fields are shadow-copied into it, and any other type is first
					// passed to stream.throwTypeReadError.
					if(_dv4_ is CardRecordCommandData)
					{
						_v2_ = (CardRecordCommandData)_dv4_;
					}
					else
					{
						_v2_ = new CardRecordCommandData();

						if(!(_dv4_.GetType().IsAssignableFrom(typeof(CardRecordCommandData))))
						{
							stream.throwTypeReadError(typeof(CardRecordCommandData),_dv4_.GetType());
						}

						_v2_.shadowCopy(_dv4_);
					}
				}
				else
				{
					// A null result from the read is stored as a null entry in the list.
					_v2_ = null;
				}

				_list3_.add(_v2_);
			}

			int _len5_;
			int _length5_ = (_len5_ = stream.readLen());

			if(cardNodeMap != null)
			{
				cardNodeMap.clear();
				cardNodeMap.ensureCapacity(_len5_);
			}
			else
			{
				cardNodeMap = new IntObjectMap<CardRecordNodeData>(_len5_);
			}

			IntObjectMap<CardRecordNodeData> _map6_ = cardNodeMap;

			// Each pair is an int key followed by a node, matching the key-then-value order that
			// toWriteBytesFull writes.
			for(int _i5_ = _len5_ - 1; _i5_ >= 0; --_i5_)
			{
				int _k5_;
				CardRecordNodeData _v5_;
				BaseData _dv7_;
				_k5_ = stream.readInt();

				if((_dv7_ = stream.readDataFullNotNull()) != null)
				{
					if(_dv7_ is CardRecordNodeData)
					{
						_v5_ = (CardRecordNodeData)_dv7_;
					}
					else
					{
						_v5_ = new CardRecordNodeData();

						if(!(_dv7_.GetType().IsAssignableFrom(typeof(CardRecordNodeData))))
						{
							stream.throwTypeReadError(typeof(CardRecordNodeData),_dv7_.GetType());
						}

						_v5_.shadowCopy(_dv7_);
					}
				}
				else
				{
					_v5_ = null;
				}

				_map6_.put(_k5_,_v5_);
			}

			stream.endReadObj(_off1_);
		}

		/// <summary>
		/// Writes in exactly the order toReadBytesFull reads: base fields, object frame, command
		/// count and entries, node count and key/node pairs. A null collection or element is
		/// reported through nullObjError rather than written.
		/// </summary>
		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			base.toWriteBytesFull(stream);
			int _off1_ = stream.startWriteObj();

			if(commandDataList != null)
			{
				stream.writeLen(commandDataList.size());

				if(!commandDataList.isEmpty())
				{
					CardRecordCommandData[] _values2_ = commandDataList.getValues();
					CardRecordCommandData _v2_;

					// The loop is bounded by length() rather than the array's Length, so only the
					// list's own entries are written.
					for(int _i2_ = 0,_len2_ = commandDataList.length();_i2_ < _len2_;++_i2_)
					{
						if((_v2_ = _values2_[_i2_]) != null)
						{
							stream.writeDataFullNotNull(_v2_);
						}
						else
						{
							nullObjError("commandDataListV");
						}
					}
				}
			}
			else
			{
				nullObjError("commandDataList");
			}

			if(cardNodeMap != null)
			{
				stream.writeLen(cardNodeMap.size());

				if(!cardNodeMap.isEmpty())
				{
					// The key array holds empty slots marked by getFreeValue(); only slots whose
					// key differs from it are written, each as key then node. Walking slots from
					// the end fixes the write order, which does not matter on read because entries
					// are put back by key.
					int _freeValue3_ = cardNodeMap.getFreeValue();
					int[] _keys3_ = cardNodeMap.getKeys();
					CardRecordNodeData[] _values3_ = cardNodeMap.getValues();
					int _k3_;
					CardRecordNodeData _v3_;

					for (int _i3_ = _keys3_.Length- 1;_i3_ >= 0;--_i3_)
					{
						if ((_k3_ = _keys3_[_i3_]) != _freeValue3_)
						{
							_v3_ = _values3_[_i3_];
							stream.writeInt(_k3_);

							if (_v3_ != null)
							{
								stream.writeDataFullNotNull(_v3_);
							}
							else
							{
								nullObjError("cardNodeMapV");
							}
						}
					}
				}
			}
			else
			{
				nullObjError("cardNodeMap");
			}

			stream.endWriteObj(_off1_);
		}

		/// <summary>
		/// Same layout as the Full pair but with no object frame and no type promotion: each
		/// element is cast straight from readDataSimpleNotNull, so reader and writer must both use
		/// the Simple mode.
		/// </summary>
		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			base.toReadBytesSimple(stream);
			int _len1_;
			int _length1_ = (_len1_ = stream.readLen());

			if(commandDataList != null)
			{
				commandDataList.clear();
				commandDataList.ensureCapacity(_len1_);
			}
			else
			{
				commandDataList = new SList<CardRecordCommandData>();
			}

			SList<CardRecordCommandData> _list2_ = commandDataList;

			for(int _i1_ = _len1_ - 1; _i1_ >= 0; --_i1_)
			{
				CardRecordCommandData _v1_ = (CardRecordCommandData)stream.readDataSimpleNotNull();
				_list2_.add(_v1_);
			}

			int _len4_;
			int _length4_ = (_len4_ = stream.readLen());

			if(cardNodeMap != null)
			{
				cardNodeMap.clear();
				cardNodeMap.ensureCapacity(_len4_);
			}
			else
			{
				cardNodeMap = new IntObjectMap<CardRecordNodeData>(_len4_);
			}

			IntObjectMap<CardRecordNodeData> _map5_ = cardNodeMap;
			int _k4_;
			CardRecordNodeData _v4_;

			for(int _i4_ = _len4_ - 1; _i4_ >= 0; --_i4_)
			{
				_k4_ = stream.readInt();
				_v4_ = (CardRecordNodeData)stream.readDataSimpleNotNull();
				_map5_.put(_k4_,_v4_);
			}
		}

		/// <summary>
		/// Mirror of toReadBytesSimple: base fields, then each collection as a count followed by
		/// its elements, with map entries written as key then node.
		/// </summary>
		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			base.toWriteBytesSimple(stream);

			if(commandDataList != null)
			{
				stream.writeLen(commandDataList.size());

				if(!commandDataList.isEmpty())
				{
					CardRecordCommandData[] _values1_ = commandDataList.getValues();
					CardRecordCommandData _v1_;

					for(int _i1_ = 0,_len1_ = commandDataList.length();_i1_ < _len1_;++_i1_)
					{
						if((_v1_ = _values1_[_i1_]) != null)
						{
							stream.writeDataSimpleNotNull(_v1_);
						}
						else
						{
							nullObjError("commandDataListV");
						}
					}
				}
			}
			else
			{
				nullObjError("commandDataList");
			}

			if(cardNodeMap != null)
			{
				stream.writeLen(cardNodeMap.size());

				if(!cardNodeMap.isEmpty())
				{
					int _freeValue2_ = cardNodeMap.getFreeValue();
					int[] _keys2_ = cardNodeMap.getKeys();
					CardRecordNodeData[] _values2_ = cardNodeMap.getValues();
					int _k2_;
					CardRecordNodeData _v2_;

					for (int _i2_ = _keys2_.Length- 1;_i2_ >= 0;--_i2_)
					{
						if ((_k2_ = _keys2_[_i2_]) != _freeValue2_)
						{
							_v2_ = _values2_[_i2_];
							stream.writeInt(_k2_);

							if (_v2_ != null)
							{
								stream.writeDataSimpleNotNull(_v2_);
							}
							else
							{
								nullObjError("cardNodeMapV");
							}
						}
					}

					return;
				}
			}
			else
			{
				nullObjError("cardNodeMap");
			}
		}

		/// <summary>
		/// Copies the base fields, then takes the other instance's list and map references, so both
		/// objects share and mutate the same collections afterwards.
		/// </summary>
		protected override void toShadowCopy(BaseData data)
		{
			base.toShadowCopy(data);

			if(!(data is CardRecordItemData))
				return;

			CardRecordItemData mData = (CardRecordItemData)data;
			commandDataList = mData.commandDataList;
			cardNodeMap = mData.cardNodeMap;
		}

		/// <summary>
		/// Deep copy: refills or creates this object's own list and map and stores a clone of each
		/// non-null source element, so later changes to the source do not show here.
		/// </summary>
		protected override void toCopy(BaseData data)
		{
			base.toCopy(data);

			if(!(data is CardRecordItemData))
				return;

			CardRecordItemData mData = (CardRecordItemData)data;

			if(mData.commandDataList != null)
			{
				if(commandDataList != null)
				{
					commandDataList.clear();
					commandDataList.ensureCapacity(mData.commandDataList.size());
				}
				else
				{
					commandDataList = new SList<CardRecordCommandData>();
				}

				SList<CardRecordCommandData> _listT_ = commandDataList;

				if(!mData.commandDataList.isEmpty())
				{
					CardRecordCommandData[] _valuesS_ = mData.commandDataList.getValues();
					CardRecordCommandData _vS_;
					CardRecordCommandData _vT_;

					for(int _iT_ = 0,_lenT_ = mData.commandDataList.length(); _iT_ < _lenT_; ++_iT_)
					{
						if((_vS_ = _valuesS_[_iT_]) != null)
						{
							_vT_ = (CardRecordCommandData)_vS_.clone();
						}
						else
						{
							// A null source element is kept as null in the copy, after
							// nullObjError is called.
							_vT_ = null;
							nullObjError("commandDataListU");
						}

						_listT_.add(_vT_);
					}
				}
			}
			else
			{
				// When the source list is null this list becomes null too, after the error call.
				commandDataList = null;
				nullObjError("commandDataList");
			}

			if(mData.cardNodeMap != null)
			{
				if(cardNodeMap != null)
				{
					cardNodeMap.clear();
					cardNodeMap.ensureCapacity(mData.cardNodeMap.size());
				}
				else
				{
					cardNodeMap = new IntObjectMap<CardRecordNodeData>(mData.cardNodeMap.size());
				}

				IntObjectMap<CardRecordNodeData> _mapT_ = cardNodeMap;

				if(!mData.cardNodeMap.isEmpty())
				{
					int _freeValueS_ = mData.cardNodeMap.getFreeValue();
					int[] _keysS_ = mData.cardNodeMap.getKeys();
					CardRecordNodeData[] _valuesS_ = mData.cardNodeMap.getValues();
					int _kS_;
					CardRecordNodeData _vS_;
					int _kT_;
					CardRecordNodeData _vT_;

					// Walks the source map's slot arrays, skipping empty slots marked by the free
					// value, and puts a clone under the same key.
					for (int _iS_ = _keysS_.Length- 1;_iS_ >= 0;--_iS_)
					{
						if ((_kS_ = _keysS_[_iS_]) != _freeValueS_)
						{
							_vS_ = _valuesS_[_iS_];
							_kT_ = _kS_;

							if (_vS_ != null)
							{
								_vT_ = (CardRecordNodeData)_vS_.clone();
							}
							else
							{
								_vT_ = null;
								nullObjError("cardNodeMapU");
							}

							_mapT_.put(_kT_,_vT_);
						}
					}
				}
			}
			else
			{
				cardNodeMap = null;
				nullObjError("cardNodeMap");
			}
		}

		/// <summary>
		/// Returns false at the first difference. Base fields are checked first; lists must match
		/// in size and, index by index, in null positions and in dataEquals of each pair, so the
		/// same commands in another order are unequal.
		/// </summary>
		protected override bool toDataEquals(BaseData data)
		{
			if(!(base.toDataEquals(data)))
			{
				return false;
			}

			CardRecordItemData mData = (CardRecordItemData)data;

			if(mData.commandDataList != null)
			{
				if(commandDataList == null)
				{
					return false;
				}

				if(commandDataList.size() != mData.commandDataList.size())
				{
					return false;
				}

				SList<CardRecordCommandData> _list1_ = commandDataList;
				SList<CardRecordCommandData> _list2_ = mData.commandDataList;

				for(int _i1_ = _list1_.size() - 1,_v2_ = 0;_v2_ <= _i1_;++_v2_)
				{
					CardRecordCommandData _v1_ = _list1_.get(_v2_);
					CardRecordCommandData _v2C_ = _list2_.get(_v2_);

					if(_v2C_ != null)
					{
						if(_v1_ == null)
						{
							return false;
						}

						if(!(_v1_.dataEquals(_v2C_)))
						{
							return false;
						}
					}
					else if(_v1_ != null)
					{
						return false;
					}
				}
			}
			else if(commandDataList != null)
			{
				return false;
			}

			if(mData.cardNodeMap != null)
			{
				if(cardNodeMap == null)
				{
					return false;
				}

				if(cardNodeMap.size() != mData.cardNodeMap.size())
				{
					return false;
				}

				// With sizes already equal, each key in this map is looked up in the other map
				// with get and the two nodes are compared, so insertion order plays no part.
				IntObjectMap<CardRecordNodeData> _map1_ = mData.cardNodeMap;

				if(!cardNodeMap.isEmpty())
				{
					int _freeValue2_ = cardNodeMap.getFreeValue();
					int[] _keys2_ = cardNodeMap.getKeys();
					CardRecordNodeData[] _values2_ = cardNodeMap.getValues();
					int _k2_;
					CardRecordNodeData _v2_;
					CardRecordNodeData _v2C_;

					for (int _i2_ = _keys2_.Length- 1;_i2_ >= 0;--_i2_)
					{
						if ((_k2_ = _keys2_[_i2_]) != _freeValue2_)
						{
							_v2_ = _values2_[_i2_];
							_v2C_ = _map1_.get(_k2_);

							if (_v2C_ != null)
							{
								if (_v2_ == null)
								{
									return false;
								}

								if (!(_v2_.dataEquals(_v2C_)))
								{
									return false;
								}
							}
							else if (_v2_ != null)
							{
								return false;
							}
						}
					}
				}
			}
			else if(cardNodeMap != null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Appends a readable dump after the base fields; two commands print
		/// commandDataList:List&lt;CardRecordCommandData&gt;(2), then a braced block with lines
		/// starting 0: and 1: followed by each entry's own dump, and a null collection prints =null
		/// right after the type name.
		/// </summary>
		protected override void toWriteDataString(DataWriter writer)
		{
			base.toWriteDataString(writer);
			writer.writeTabs();
			writer.sb.Append("commandDataList");
			writer.sb.Append(':');
			writer.sb.Append("List<CardRecordCommandData>");

			if(commandDataList != null)
			{
				SList<CardRecordCommandData> _list1_ = commandDataList;
				int _len1_ = _list1_.size();
				writer.sb.Append('(');
				writer.sb.Append(_len1_);
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();
				CardRecordCommandData _v1_;
				for (int _i1_ = 0;_i1_ < _len1_;++_i1_)
				{
					_v1_ = _list1_.get(_i1_);
					writer.writeTabs();
					writer.sb.Append(_i1_);
					writer.sb.Append(':');

					if (_v1_ != null)
					{
						_v1_.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("CardRecordCommandData=null");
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
			writer.sb.Append("cardNodeMap");
			writer.sb.Append(':');
			writer.sb.Append("Map<int,CardRecordNodeData>");

			if(cardNodeMap != null)
			{
				writer.sb.Append('(');
				writer.sb.Append(cardNodeMap.size());
				writer.sb.Append(')');
				writer.writeEnter();
				writer.writeLeftBrace();

				if(!cardNodeMap.isEmpty())
				{
					int _freeValue1_ = cardNodeMap.getFreeValue();
					int[] _keys1_ = cardNodeMap.getKeys();
					CardRecordNodeData[] _values1_ = cardNodeMap.getValues();
					int _k1_;
					CardRecordNodeData _v1_;

					for (int _i1_ = _keys1_.Length- 1;_i1_ >= 0;--_i1_)
					{
						if ((_k1_ = _keys1_[_i1_]) != _freeValue1_)
						{
							_v1_ = _values1_[_i1_];
							writer.writeTabs();
							writer.sb.Append(_k1_);
							writer.sb.Append(':');

							if (_v1_ != null)
							{
								_v1_.writeDataString(writer);
							}
							else
							{
								writer.sb.Append("CardRecordNodeData=null");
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
		/// Gives both collections empty instances, which the write paths rely on because they
		/// report null collections through nullObjError.
		/// </summary>
		public override void initDefault()
		{
			base.initDefault();
			commandDataList = new SList<CardRecordCommandData>();
			cardNodeMap = new IntObjectMap<CardRecordNodeData>();
		}

		/// <summary>
		/// Drops both collection references after the base release; until initDefault or a read
		/// recreates them, the write paths go to nullObjError.
		/// </summary>
		protected override void toRelease(DataPool pool)
		{
			base.toRelease(pool);
			commandDataList = null;
			cardNodeMap = null;
		}
	}

/*
 * Holds two collections, a map from int id to ActivityReturnEncoreData and an int set, and
 * implements the BaseData hooks that move them through byte streams, copy them, compare them and
 * print them. Every stream path handles the map before the set, so each writer must keep the same
 * order as its reader. Readers reuse existing containers after clearing them and create them when
 * null. The writers pass a null container or a null map value to nullObjError, and initDefault
 * supplies empty containers. toShadowCopy shares the source's containers, while toCopy rebuilds
 * them with cloned values.
 */
using ShineEngine;

/// <summary>
/// 启程归来活动限时部分
/// </summary>
public class ActivityReturnEncorePartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13184;
	
	/// <summary>
	/// 活动界面
	/// </summary>
	public IntSet openedSet;
	/// <summary>
	/// id->归来礼物数据
	/// </summary>
	public IntObjectMap<ActivityReturnEncoreData> returnEncoreDOMap;
	
	/** 构造组 */
	public ActivityReturnEncorePartData()
	{
		// Puts the class's data identifier in the base field, so every instance carries it,
		// including the ones the readers create with new.
		_dataID=dataID;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "ActivityReturnEncorePartData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form wraps the fields in a frame: the value returned here must be handed to
		// endReadObj after the last field, so the two calls stay paired around all reads.
		int _useLen_=stream.startReadObj();
		
		int _len;
		
		int _key;
		
		ActivityReturnEncoreData _v;
		
		// The first length belongs to the map because toWriteBytesFull writes the map first;
		// reading the set first would take map keys as set members.
		_len=stream.readLen();
		
		// Old entries are dropped so the read entries replace them instead of merging with them,
		// while the same map object is kept, so anything sharing it through toShadowCopy sees the
		// new contents.
		if(returnEncoreDOMap!=null)
			returnEncoreDOMap.clear();
		
		if(returnEncoreDOMap!=null)
		{
			returnEncoreDOMap.ensureCapacity(_len);
		}
		else
		{
			returnEncoreDOMap=new IntObjectMap<ActivityReturnEncoreData>(_len);
		}
		
		IntObjectMap<ActivityReturnEncoreData> _tempReturnEncoreDOMap187=returnEncoreDOMap;
		
		// The counter only makes the body run _len times: for a length of 2 it runs with 1 and
		// then 0, reading one key and one value each time.
		for(int _i187=_len-1;_i187 >= 0;--_i187)
		{
			_key=stream.readInt();
			
			//读Data类型判空
			BaseData _vv=stream.readDataFullNotNull();
			// A null result is stored as a null value, not skipped, so the key still ends up in
			// the map.
			if(_vv==null)
			{
				_v=null;
			}
			else
			{
				if(_vv is ActivityReturnEncoreData)
				{
					_v=(ActivityReturnEncoreData)_vv;
				}
				else
				{
					// An object of another type is turned into a fresh ActivityReturnEncoreData
					// filled by shadowCopy; before that, throwTypeReadError is called with both
					// types when the read type is not a base type of ActivityReturnEncoreData.
					_v=new ActivityReturnEncoreData();
					
					if(!_vv.GetType().IsAssignableFrom(typeof(ActivityReturnEncoreData)))
						stream.throwTypeReadError(typeof(ActivityReturnEncoreData),_vv.GetType());
					
					_v.shadowCopy(_vv);
				}
			}
			
			_tempReturnEncoreDOMap187.put(_key,_v);
		}
		
		// The second length belongs to the set.
		_len=stream.readLen();
		
		if(openedSet!=null)
			openedSet.clear();
		
		if(openedSet!=null)
		{
			openedSet.ensureCapacity(_len);
		}
		else
		{
			// Unlike the map, a new set gets no capacity from the length and grows as members are
			// added.
			openedSet=new IntSet();
		}
		
		IntSet _tempOpenedSet192=openedSet;
		
		for(int _i192=_len-1;_i192 >= 0;--_i192)
		{
			int _v1;
			_v1=stream.readInt();
			
			_tempOpenedSet192.add(_v1);
		}
		
		// Closes the frame opened at the top, using the value startReadObj returned.
		stream.endReadObj(_useLen_);
	}

	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the frame that endWriteObj closes; data written here must be read back through
		// toReadBytesFull.
		int _pos=stream.startWriteObj();
		
		if(returnEncoreDOMap!=null)
		{
			// size() counts stored entries, which is exactly how many times the reader loops; the
			// key array walked below can be longer than that.
			stream.writeLen(returnEncoreDOMap.size());
			
			if(!returnEncoreDOMap.isEmpty())
			{
				// Slots whose key equals the free value are empty and are skipped. Example: with
				// key array [f,5,f,9], where f is the free value, size() is 2 and the loop writes
				// 9 and then 5, each followed by its value.
				int _freeVal=returnEncoreDOMap.getFreeValue();
				int[] _keys=returnEncoreDOMap.getKeys();
				ActivityReturnEncoreData[] _values=returnEncoreDOMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityReturnEncoreData _v=_values[_i];
						
						stream.writeInt(_k);
						
						//不为空
						if(_v!=null)
						{
							stream.writeDataFullNotNull(_v);
						}
						else
						{
							// A null value goes to nullObjError instead of being written.
							nullObjError("returnEncoreDOMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("returnEncoreDOMap");
		}
		
		if(openedSet!=null)
		{
			// Same layout as the map but with bare ints: the length, then each occupied slot's
			// value.
			stream.writeLen(openedSet.size());
			
			if(!openedSet.isEmpty())
			{
				int _freeVal=openedSet.getFreeValue();
				int[] _keys=openedSet.getKeys();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _v=_keys[_i];
					
					if(_v!=_freeVal)
					{
						stream.writeInt(_v);
					}
				}
			}
		}
		else
		{
			nullObjError("openedSet");
		}
		
		stream.endWriteObj(_pos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no frame and must mirror toWriteBytesSimple field for field: the map
		// first, then the set.
		int _len;
		
		int _key;
		
		ActivityReturnEncoreData _v;
		
		_len=stream.readLen();
		
		if(returnEncoreDOMap!=null)
			returnEncoreDOMap.clear();
		
		if(returnEncoreDOMap!=null)
		{
			returnEncoreDOMap.ensureCapacity(_len);
		}
		else
		{
			returnEncoreDOMap=new IntObjectMap<ActivityReturnEncoreData>(_len);
		}
		
		IntObjectMap<ActivityReturnEncoreData> _tempReturnEncoreDOMap188=returnEncoreDOMap;
		
		for(int _i188=_len-1;_i188 >= 0;--_i188)
		{
			_key=stream.readInt();
			
			// The result is cast directly with no conversion step, so an object of another type
			// raises InvalidCastException, while a null result is stored as null.
			_v=(ActivityReturnEncoreData)stream.readDataSimpleNotNull();
			
			_tempReturnEncoreDOMap188.put(_key,_v);
		}
		
		_len=stream.readLen();
		
		if(openedSet!=null)
			openedSet.clear();
		
		if(openedSet!=null)
		{
			openedSet.ensureCapacity(_len);
		}
		else
		{
			openedSet=new IntSet();
		}
		
		IntSet _tempOpenedSet193=openedSet;
		
		for(int _i193=_len-1;_i193 >= 0;--_i193)
		{
			int _v1;
			_v1=stream.readInt();
			
			_tempOpenedSet193.add(_v1);
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as toWriteBytesFull, but without the frame and with the simple value writer,
		// which matches toReadBytesSimple.
		if(returnEncoreDOMap!=null)
		{
			stream.writeLen(returnEncoreDOMap.size());
			
			if(!returnEncoreDOMap.isEmpty())
			{
				int _freeVal=returnEncoreDOMap.getFreeValue();
				int[] _keys=returnEncoreDOMap.getKeys();
				ActivityReturnEncoreData[] _values=returnEncoreDOMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityReturnEncoreData _v=_values[_i];
						
						stream.writeInt(_k);
						
						//不为空
						if(_v!=null)
						{
							stream.writeDataSimpleNotNull(_v);
						}
						else
						{
							nullObjError("returnEncoreDOMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("returnEncoreDOMap");
		}
		
		if(openedSet!=null)
		{
			stream.writeLen(openedSet.size());
			
			if(!openedSet.isEmpty())
			{
				int _freeVal=openedSet.getFreeValue();
				int[] _keys=openedSet.getKeys();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _v=_keys[_i];
					
					if(_v!=_freeVal)
					{
						stream.writeInt(_v);
					}
				}
			}
		}
		else
		{
			nullObjError("openedSet");
		}
	}

	/// <summary>
	/// 复制(浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// An argument of another type is ignored, and this instance stays unchanged.
		if(!(data is ActivityReturnEncorePartData))
			return;
		
		ActivityReturnEncorePartData mData=(ActivityReturnEncorePartData)data;
		
		// Only references are assigned: afterwards both objects share one map and one set, so a
		// later read or toCopy into either one changes what the other sees.
		returnEncoreDOMap=mData.returnEncoreDOMap;
		
		openedSet=mData.openedSet;
	}
	
	/// <summary>
	/// 复制(只在进程内)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// An argument of another type is ignored, as in toShadowCopy.
		if(!(data is ActivityReturnEncorePartData))
			return;

		ActivityReturnEncorePartData mData=(ActivityReturnEncorePartData)data;

		// Builds containers that do not depend on the source: an existing map is cleared and
		// resized, a missing one is created, and the values are then cloned one by one.
		if(mData.returnEncoreDOMap!=null)
		{
			if(returnEncoreDOMap!=null)
			{
				returnEncoreDOMap.clear();
				returnEncoreDOMap.ensureCapacity(mData.returnEncoreDOMap.size());
			}
			else
			{
				returnEncoreDOMap=new IntObjectMap<ActivityReturnEncoreData>(mData.returnEncoreDOMap.size());
			}

			IntObjectMap<ActivityReturnEncoreData> mDataTReturnEncoreDOMap189=mData.returnEncoreDOMap;
			IntObjectMap<ActivityReturnEncoreData> tReturnEncoreDOMap189=returnEncoreDOMap;

			if(!mDataTReturnEncoreDOMap189.isEmpty())
			{
				int _freeVal=mDataTReturnEncoreDOMap189.getFreeValue();
				int[] _keys=mDataTReturnEncoreDOMap189.getKeys();
				ActivityReturnEncoreData[] _values=mDataTReturnEncoreDOMap189.getValues();

				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];

					if(_k!=_freeVal)
					{
						ActivityReturnEncoreData _v=_values[_i];

						int _kU=_k;
						ActivityReturnEncoreData _vU;

						if(_v!=null)
						{
							// clone gives this map its own value instance; the int key is copied
							// as is.
							_vU=(ActivityReturnEncoreData)_v.clone();
						}
						else
						{
							_vU=null;
							//不可为空
							nullObjError("returnEncoreDOMapU");
						}

						tReturnEncoreDOMap189.put(_kU,_vU);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well and is reported through nullObjError.
			returnEncoreDOMap=null;
			//不可为空
			nullObjError("returnEncoreDOMap");
		}

		if(mData.openedSet!=null)
		{
			if(openedSet!=null)
			{
				openedSet.clear();
				openedSet.ensureCapacity(mData.openedSet.size());
			}
			else
			{
				// Set members are ints, so they are added directly with no clone.
				openedSet=new IntSet();
			}

			IntSet mDataTOpenedSet190=mData.openedSet;
			IntSet tOpenedSet190=openedSet;

			if(!mDataTOpenedSet190.isEmpty())
			{
				int _freeVal=mDataTOpenedSet190.getFreeValue();
				int[] _keys=mDataTOpenedSet190.getKeys();

				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _v=_keys[_i];

					if(_v!=_freeVal)
					{
						int _vU=_v;

						tOpenedSet190.add(_vU);
					}
				}
			}
		}
		else
		{
			openedSet=null;
			//不可为空
			nullObjError("openedSet");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast without a type test, so callers must pass an
		// ActivityReturnEncorePartData.
		ActivityReturnEncorePartData mData=(ActivityReturnEncorePartData)data;
		
		if(mData.returnEncoreDOMap!=null)
		{
			if(returnEncoreDOMap==null)
				return false;
			
			// Different sizes fail at once. With equal sizes, each key of this map is looked up in
			// the other map: two null values count as equal, a null on only one side fails, and
			// otherwise the values are compared with dataEquals.
			if(returnEncoreDOMap.size()!=mData.returnEncoreDOMap.size())
				return false;
			
			IntObjectMap<ActivityReturnEncoreData> mDataTReturnEncoreDOMap191=mData.returnEncoreDOMap;

			if(!returnEncoreDOMap.isEmpty())
			{
				int _freeVal=returnEncoreDOMap.getFreeValue();
				int[] _keys=returnEncoreDOMap.getKeys();
				ActivityReturnEncoreData[] _values=returnEncoreDOMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityReturnEncoreData _v=_values[_i];
						ActivityReturnEncoreData _v1=mDataTReturnEncoreDOMap191.get(_k);
						
						if(_v1!=null)
						{
							if(_v==null)
								return false;
							
							if(!_v.dataEquals(_v1))
								return false;
						}
						else
						{
							if(_v!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(returnEncoreDOMap!=null)
				return false;
		}
		
		if(mData.openedSet!=null)
		{
			if(openedSet==null)
				return false;
			
			// Equal sizes plus every member of this set being contained in the other set prove the
			// sets equal. Example: {3,7} against {7,3} passes, and {3,7} against {3,8} fails on 7.
			if(openedSet.size()!=mData.openedSet.size())
				return false;
			
			IntSet mDataTOpenedSet192=mData.openedSet;

			if(!openedSet.isEmpty())
			{
				int _freeVal=openedSet.getFreeValue();
				int[] _keys=openedSet.getKeys();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						if(!mDataTOpenedSet192.contains(_k))
							return false;
					}
				}
			}
		}
		else
		{
			if(openedSet!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 各字段数据组织成字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints the map as its name and type, then either "=null" or the size in parentheses
		// followed by a braced block with one "key:value" line per entry; two entries give a
		// header ending in "(2)".
		writer.writeTabs();
		writer.sb.Append("returnEncoreDOMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ActivityReturnEncoreData>");
		if(returnEncoreDOMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(returnEncoreDOMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!returnEncoreDOMap.isEmpty())
			{
				int _freeVal=returnEncoreDOMap.getFreeValue();
				int[] _keys=returnEncoreDOMap.getKeys();
				ActivityReturnEncoreData[] _values=returnEncoreDOMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityReturnEncoreData _v=_values[_i];
						
						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');
						if(_v!=null)
						{
							_v.writeDataString(writer);
						}
						else
						{
							// A null value is printed as marker text here, instead of going to
							// nullObjError as it does in the writers.
							writer.sb.Append("ActivityReturnEncoreData=null");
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
		// The set uses the same header format, with one member per line inside the braces.
		writer.sb.Append("openedSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(openedSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(openedSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!openedSet.isEmpty())
			{
				int _freeVal=openedSet.getFreeValue();
				int[] _keys=openedSet.getKeys();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _v=_keys[_i];
					
					if(_v!=_freeVal)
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
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives both fields empty containers so that a fresh instance can be written without
		// reaching nullObjError.
		returnEncoreDOMap=new IntObjectMap<ActivityReturnEncoreData>();
		openedSet=new IntSet();
	}
	
	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the references instead of clearing the containers, so an object that shares them
		// through toShadowCopy keeps its contents.
		returnEncoreDOMap=null;
		openedSet=null;
	}
}

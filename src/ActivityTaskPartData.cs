/*
 * Holds two maps keyed by int, funcDataMap with ActivityTaskData values and runningDatas with
 * AchievementData values, and implements the BaseData hooks for stream reading and writing,
 * copying, comparison and printing. On the wire funcDataMap always comes before runningDatas, in
 * both the full and the simple form, whatever order the fields are declared in. Readers clear and
 * refill existing maps or create them when missing. The writers send null maps and null values to
 * nullObjError, and initDefault provides empty maps. toShadowCopy makes two objects share the same
 * maps, while toCopy gives this object its own maps holding cloned values.
 */
using ShineEngine;

/// <summary>
/// 通过活动获取的个人成就
/// </summary> 
public class ActivityTaskPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13205;
	
	/// <summary>
	/// 运行数据字典
	/// </summary>
	public IntObjectMap<AchievementData> runningDatas;
	/// <summary>
	/// 功能数据字典
	/// </summary>
	public IntObjectMap<ActivityTaskData> funcDataMap;
	
	/** 构造组 */
	public ActivityTaskPartData()
	{
		// Stores the data identifier in the base field, so it is set on every instance, including
		// the ones the readers create.
		_dataID=dataID;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "ActivityTaskPartData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned by startReadObj is kept until endReadObj at the end of the method;
		// every field read must happen between these two calls.
		int _useLen_=stream.startReadObj();
		
		int _len;
		
		int _key;
		
		ActivityTaskData _v;
		
		// This first length is the entry count of funcDataMap, because toWriteBytesFull writes
		// that map first; runningDatas is read afterwards.
		_len=stream.readLen();
		
		// Clearing keeps the same map object but removes stale entries, so after the read the map
		// holds only what the stream carried.
		if(funcDataMap!=null)
			funcDataMap.clear();
		
		if(funcDataMap!=null)
		{
			funcDataMap.ensureCapacity(_len);
		}
		else
		{
			funcDataMap=new IntObjectMap<ActivityTaskData>(_len);
		}
		
		IntObjectMap<ActivityTaskData> _tempFuncDataMap163=funcDataMap;
		
		// Counts from _len-1 down to 0 only to run the body _len times; for a length of 3 it reads
		// three key and value pairs.
		for(int _i163=_len-1;_i163 >= 0;--_i163)
		{
			_key=stream.readInt();
			
			//读Data类型判空
			BaseData _vv=stream.readDataFullNotNull();
			// A null result stays in the map as a null value under its key.
			if(_vv==null)
			{
				_v=null;
			}
			else
			{
				if(_vv is ActivityTaskData)
				{
					_v=(ActivityTaskData)_vv;
				}
				else
				{
					// When the object read is not an ActivityTaskData, a new ActivityTaskData is
					// made and filled from it by shadowCopy; before that, throwTypeReadError is
					// called when the read type is not a base type of ActivityTaskData.
					_v=new ActivityTaskData();
					
					if(!_vv.GetType().IsAssignableFrom(typeof(ActivityTaskData)))
						stream.throwTypeReadError(typeof(ActivityTaskData),_vv.GetType());
					
					_v.shadowCopy(_vv);
				}
			}
			
			_tempFuncDataMap163.put(_key,_v);
		}
		
		// The second length is the entry count of runningDatas.
		_len=stream.readLen();
		
		if(runningDatas!=null)
			runningDatas.clear();
		
		if(runningDatas!=null)
		{
			runningDatas.ensureCapacity(_len);
		}
		else
		{
			runningDatas=new IntObjectMap<AchievementData>(_len);
		}
		
		IntObjectMap<AchievementData> _tempRunningDatas167=runningDatas;
		
		// The same steps as for funcDataMap, with AchievementData as the expected value type.
		for(int _i167=_len-1;_i167 >= 0;--_i167)
		{
			_key=stream.readInt();
			
			AchievementData _v1;
			//读Data类型判空
			BaseData _vv1=stream.readDataFullNotNull();
			if(_vv1==null)
			{
				_v1=null;
			}
			else
			{
				if(_vv1 is AchievementData)
				{
					_v1=(AchievementData)_vv1;
				}
				else
				{
					// An object of another type is changed into an AchievementData through
					// shadowCopy, after the same base-type check against AchievementData.
					_v1=new AchievementData();
					
					if(!_vv1.GetType().IsAssignableFrom(typeof(AchievementData)))
						stream.throwTypeReadError(typeof(AchievementData),_vv1.GetType());
					
					_v1.shadowCopy(_vv1);
				}
			}
			
			_tempRunningDatas167.put(_key,_v1);
		}
		
		// Ends the frame with the value taken from startReadObj.
		stream.endReadObj(_useLen_);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the write frame; its value is passed to endWriteObj after both maps are written.
		int _pos=stream.startWriteObj();
		
		// The map order here must match toReadBytesFull: funcDataMap first, then runningDatas.
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				// The key array is scanned from its end, and slots holding the free value are
				// empty and skipped. Example: keys [f,2,f,4,f], where f is the free value, give
				// size() 2, and the loop writes 4 and then 2 with their values.
				int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				ActivityTaskData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityTaskData _v=_values[_i];
						
						stream.writeInt(_k);
						
						//不为空
						if(_v!=null)
						{
							stream.writeDataFullNotNull(_v);
						}
						else
						{
							// A null value is passed to nullObjError and no value is written.
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
		
		// runningDatas follows with the same layout: its size, then a key and a full data value
		// for each occupied slot.
		if(runningDatas!=null)
		{
			stream.writeLen(runningDatas.size());
			
			if(!runningDatas.isEmpty())
			{
				int _freeVal=runningDatas.getFreeValue();
				int[] _keys=runningDatas.getKeys();
				AchievementData[] _values=runningDatas.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						AchievementData _v=_values[_i];
						
						stream.writeInt(_k);
						
						//不为空
						if(_v!=null)
						{
							stream.writeDataFullNotNull(_v);
						}
						else
						{
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDatas");
		}
		
		// Closes the frame opened by startWriteObj.
		stream.endWriteObj(_pos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no frame, and its map order has to match toWriteBytesSimple exactly.
		int _len;
		
		int _key;
		
		ActivityTaskData _v;
		
		_len=stream.readLen();
		
		if(funcDataMap!=null)
			funcDataMap.clear();
		
		if(funcDataMap!=null)
		{
			funcDataMap.ensureCapacity(_len);
		}
		else
		{
			funcDataMap=new IntObjectMap<ActivityTaskData>(_len);
		}
		
		IntObjectMap<ActivityTaskData> _tempFuncDataMap164=funcDataMap;
		
		for(int _i164=_len-1;_i164 >= 0;--_i164)
		{
			_key=stream.readInt();
			
			// A direct cast: an object of the wrong type raises InvalidCastException, and a null
			// result is stored as null.
			_v=(ActivityTaskData)stream.readDataSimpleNotNull();
			
			_tempFuncDataMap164.put(_key,_v);
		}
		
		// The second length is again the size of runningDatas.
		_len=stream.readLen();
		
		if(runningDatas!=null)
			runningDatas.clear();
		
		if(runningDatas!=null)
		{
			runningDatas.ensureCapacity(_len);
		}
		else
		{
			runningDatas=new IntObjectMap<AchievementData>(_len);
		}
		
		IntObjectMap<AchievementData> _tempRunningDatas168=runningDatas;
		
		for(int _i168=_len-1;_i168 >= 0;--_i168)
		{
			_key=stream.readInt();
			
			AchievementData _v1;
			// Cast directly to AchievementData, with the same outcomes as for funcDataMap values.
			_v1=(AchievementData)stream.readDataSimpleNotNull();
			
			_tempRunningDatas168.put(_key,_v1);
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same layout as the full writer, but without the frame and with writeDataSimpleNotNull,
		// matching toReadBytesSimple.
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				ActivityTaskData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityTaskData _v=_values[_i];
						
						stream.writeInt(_k);
						
						//不为空
						if(_v!=null)
						{
							stream.writeDataSimpleNotNull(_v);
						}
						else
						{
							nullObjError("funcDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
		
		if(runningDatas!=null)
		{
			stream.writeLen(runningDatas.size());
			
			if(!runningDatas.isEmpty())
			{
				int _freeVal=runningDatas.getFreeValue();
				int[] _keys=runningDatas.getKeys();
				AchievementData[] _values=runningDatas.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						AchievementData _v=_values[_i];
						
						stream.writeInt(_k);
						
						//不为空
						if(_v!=null)
						{
							stream.writeDataSimpleNotNull(_v);
						}
						else
						{
							nullObjError("runningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("runningDatas");
		}
	}
	
	/// <summary>
	/// 复制(浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// An argument of another type is ignored without error.
		if(!(data is ActivityTaskPartData))
			return;
		
		ActivityTaskPartData mData=(ActivityTaskPartData)data;
		
		// Assigns references, so both objects then share the maps: a later read into either one
		// clears and refills the map the other also holds.
		funcDataMap=mData.funcDataMap;
		
		runningDatas=mData.runningDatas;
	}
	
	/// <summary>
	/// 复制(只在进程内)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// An argument of another type is ignored, leaving this instance unchanged.
		if(!(data is ActivityTaskPartData))
			return;

		ActivityTaskPartData mData=(ActivityTaskPartData)data;

		// An existing map is cleared and resized to the source's size, and a missing one is
		// created with that size as its capacity, so repeated copies reuse one map object.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<ActivityTaskData>(mData.funcDataMap.size());
			}

			IntObjectMap<ActivityTaskData> mDataTFuncDataMap165=mData.funcDataMap;
			IntObjectMap<ActivityTaskData> tFuncDataMap165=funcDataMap;

			if(!mDataTFuncDataMap165.isEmpty())
			{
				int _freeVal=mDataTFuncDataMap165.getFreeValue();
				int[] _keys=mDataTFuncDataMap165.getKeys();
				ActivityTaskData[] _values=mDataTFuncDataMap165.getValues();

				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];

					if(_k!=_freeVal)
					{
						ActivityTaskData _v=_values[_i];

						int _kU=_k;
						ActivityTaskData _vU;

						if(_v!=null)
						{
							// Each value is cloned, so later changes to the source's values do not
							// reach this object.
							_vU=(ActivityTaskData)_v.clone();
						}
						else
						{
							_vU=null;
							//不可为空
							nullObjError("funcDataMapU");
						}

						tFuncDataMap165.put(_kU,_vU);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null and is reported to nullObjError.
			funcDataMap=null;
			//不可为空
			nullObjError("funcDataMap");
		}

		// runningDatas is copied the same way, independently of funcDataMap.
		if(mData.runningDatas!=null)
		{
			if(runningDatas!=null)
			{
				runningDatas.clear();
				runningDatas.ensureCapacity(mData.runningDatas.size());
			}
			else
			{
				runningDatas=new IntObjectMap<AchievementData>(mData.runningDatas.size());
			}

			IntObjectMap<AchievementData> mDataTRunningDatas166=mData.runningDatas;
			IntObjectMap<AchievementData> tRunningDatas166=runningDatas;

			if(!mDataTRunningDatas166.isEmpty())
			{
				int _freeVal=mDataTRunningDatas166.getFreeValue();
				int[] _keys=mDataTRunningDatas166.getKeys();
				AchievementData[] _values=mDataTRunningDatas166.getValues();

				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];

					if(_k!=_freeVal)
					{
						AchievementData _v=_values[_i];

						int _kU=_k;
						AchievementData _vU;

						if(_v!=null)
						{
							// Each AchievementData is cloned, giving this object its own instance.
							_vU=(AchievementData)_v.clone();
						}
						else
						{
							_vU=null;
							//不可为空
							nullObjError("runningDatasU");
						}

						tRunningDatas166.put(_kU,_vU);
					}
				}
			}
		}
		else
		{
			runningDatas=null;
			//不可为空
			nullObjError("runningDatas");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The argument is cast without a type check, so callers must pass an ActivityTaskPartData.
		ActivityTaskPartData mData=(ActivityTaskPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			// With sizes equal, each key of this map is looked up in the other map: a null on both
			// sides counts as equal, a null on one side fails, and otherwise dataEquals decides.
			// Example: {1:a} against {1:null} returns false.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<ActivityTaskData> mDataTFuncDataMap167=mData.funcDataMap;

			if(!funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				ActivityTaskData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityTaskData _v=_values[_i];
						ActivityTaskData _v1=mDataTFuncDataMap167.get(_k);
						
						if(_v1!=null)
						{
							if(_v==null)
								return false;
							
							// Values are compared by content with dataEquals, not by reference.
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
			if(funcDataMap!=null)
				return false;
		}
		
		if(mData.runningDatas!=null)
		{
			if(runningDatas==null)
				return false;
			
			// runningDatas goes through the same size test and per-key comparison, and any
			// difference returns false before the final true.
			if(runningDatas.size()!=mData.runningDatas.size())
				return false;
			
			IntObjectMap<AchievementData> mDataTRunningDatas168=mData.runningDatas;

			if(!runningDatas.isEmpty())
			{
				int _freeVal=runningDatas.getFreeValue();
				int[] _keys=runningDatas.getKeys();
				AchievementData[] _values=runningDatas.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						AchievementData _v=_values[_i];
						AchievementData _v1=mDataTRunningDatas168.get(_k);
						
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
			if(runningDatas!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 各字段数据组织成字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints each map as its name and type, then "=null" or "(size)", then a braced block with
		// one "key:" line per entry, which holds the value's own text or a null marker.
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ActivityTaskData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] _keys=funcDataMap.getKeys();
				ActivityTaskData[] _values=funcDataMap.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						ActivityTaskData _v=_values[_i];
						
						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');
						if(_v!=null)
						{
							_v.writeDataString(writer);
						}
						else
						{
							// A null value prints as a marker here, while the writers send it to
							// nullObjError.
							writer.sb.Append("ActivityTaskData=null");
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
		// runningDatas is printed right after funcDataMap, in the same format.
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!runningDatas.isEmpty())
			{
				int _freeVal=runningDatas.getFreeValue();
				int[] _keys=runningDatas.getKeys();
				AchievementData[] _values=runningDatas.getValues();
				
				for(int _i=_keys.Length-1;_i >= 0;--_i)
				{
					int _k=_keys[_i];
					
					if(_k!=_freeVal)
					{
						AchievementData _v=_values[_i];
						
						writer.writeTabs();
						writer.sb.Append(_k);
						writer.sb.Append(':');
						if(_v!=null)
						{
							_v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AchievementData=null");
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
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Starts both maps empty, so a new instance can be written or copied without reaching
		// nullObjError.
		funcDataMap=new IntObjectMap<ActivityTaskData>();
		runningDatas=new IntObjectMap<AchievementData>();
	}
	
	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the references rather than clearing the maps, so any object sharing them through
		// toShadowCopy keeps its entries.
		funcDataMap=null;
		runningDatas=null;
	}
}

/*
 * Holds three collections for achievement data (two int-keyed maps of achievement records and one
 * int set) and carries them through the shared data lifecycle: full and simple byte serialization,
 * shallow and deep copy, equality, debug text, default setup and pool release. Every override
 * calls its base method first, so these fields always follow the base fields in a stream or
 * comparison. Readers and writers must handle the fields in the same fixed order: careerSaveDatas,
 * then careerRunningDatas, then myselfMemoryReceiveSet. Each collection is framed as a length
 * followed by that many entries, and writers walk the raw backing arrays, skipping slots that hold
 * the free value.
 */
using ShineEngine;
using System;
using System.Linq;

/// <summary>
/// 成就数据(hot)
/// </summary>
public class HAchievementPartData:AchievementPartData
{
	/// <summary>
	/// Int-keyed map of AchievementData records; it is always the second collection handled in
	/// every read, write, copy, compare and string method, after careerSaveDatas.
	/// </summary>
	public IntObjectMap<AchievementData> careerRunningDatas;
	
	/** 职业成就存库数据 */
	public IntObjectMap<AchievementSaveData> careerSaveDatas;
	
	/** 收到过的图鉴(服务器) */
	public IntSet myselfMemoryReceiveSet;
//dataID
	public const int dataID=13115;

	/// <summary>
	/// Copies the class constant into the inherited _dataID so the base data machinery can tell
	/// this type apart; the value is used as it stands.
	/// </summary>
	public HAchievementPartData()
    {
		_dataID=dataID;
	}
	
	/// <summary>
	/// Returns a fixed literal rather than reflecting on the runtime type, so a subclass that does
	/// not override this still reports this name.
	/// </summary>
	public override String getDataClassName()
	{
		return "HAchievementPartData";
	}
	
	///<summary>
	/// 读取字节流(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The full format wraps this class's fields in an object frame; the offset returned here
		// must be handed to endReadObj after the last field so the stream can close the frame.
		int _off_=stream.startReadObj();
		// Count of key/value pairs written by toWriteBytesFull, which is the map's size() at write
		// time.
		int len=stream.readLen();
		
		// An existing map is cleared and grown to len instead of being replaced, so no stale
		// entries survive the read and any other holder of the same map object sees the new
		// contents.
		if(careerSaveDatas!=null)
		{
			careerSaveDatas.clear();
			careerSaveDatas.ensureCapacity(len);
		}
		else
		{
			careerSaveDatas=new IntObjectMap<AchievementSaveData>(len);
		}
		
		IntObjectMap<AchievementSaveData> careerSaveDatasT=careerSaveDatas;
		//key参数
		int key_;
		AchievementSaveData val_;
		
		// Counts down from len-1 to 0 only to run len times; entries are keyed, so order does not
		// matter. With len 3, three key/value pairs are read.
		for(int i=len-1;i>=0;--i)
		{
			key_=stream.readInt();
			
			BaseData _temp;
			// A null result is kept, and stored as a null value under the key that was already
			// read.
			if((_temp=stream.readDataFullNotNull())!=null)
			{
				// The fast path takes the object as is; the else branch handles an object read as
				// some other BaseData type.
				if(_temp is AchievementSaveData)
				{
					val_=(AchievementSaveData)_temp;
				}
				else
				{
					val_=new AchievementSaveData();
					
					// IsAssignableFrom is true only when the read type is AchievementSaveData's
					// ancestor, so a base-type object has its fields shallow-copied into the fresh
					// instance; any unrelated type is reported to the stream as a type read error
					// first.
					if(!_temp.GetType().IsAssignableFrom(typeof(AchievementSaveData)))
					{
						stream.throwTypeReadError(typeof(AchievementSaveData),_temp.GetType());
					}
					
					((AchievementSaveData)val_).shadowCopy(_temp);
				}
			}
			else
			{
				val_=null;
			}
			
			careerSaveDatasT.put(key_,val_);
		}
		
		// Second length prefix, framing careerRunningDatas exactly as the first framed
		// careerSaveDatas.
		int careerRunningDatas_lastLen=stream.readLen();
		
		if(careerRunningDatas!=null)
		{
			careerRunningDatas.clear();
			careerRunningDatas.ensureCapacity(careerRunningDatas_lastLen);
		}
		else
		{
			careerRunningDatas=new IntObjectMap<AchievementData>(careerRunningDatas_lastLen);
		}
		
		IntObjectMap<AchievementData> careerRunningDatasT=careerRunningDatas;
		//key参数
		int key_1;
		AchievementData val_1;
		
		for(int i=careerRunningDatas_lastLen-1;i>=0;--i)
		{
			key_1=stream.readInt();
			
			BaseData _temp;
			if((_temp=stream.readDataFullNotNull())!=null)
			{
				if(_temp is AchievementData)
				{
					val_1=(AchievementData)_temp;
				}
				else
				{
					// Same fallback as for the save map: an ancestor-type object is shallow-copied
					// into a new AchievementData, and any other type is reported as a read error.
					val_1=new AchievementData();
					
					if(!_temp.GetType().IsAssignableFrom(typeof(AchievementData)))
					{
						stream.throwTypeReadError(typeof(AchievementData),_temp.GetType());
					}
					
					((AchievementData)val_1).shadowCopy(_temp);
				}
			}
			else
			{
				val_1=null;
			}
			
			careerRunningDatasT.put(key_1,val_1);
		}
		
		// Length of the set, followed by that many raw ints with no per-entry keys.
		int myselfMemoryReceiveSet_lastLen=stream.readLen();
		
		if(myselfMemoryReceiveSet!=null)
		{
			myselfMemoryReceiveSet.clear();
			myselfMemoryReceiveSet.ensureCapacity(myselfMemoryReceiveSet_lastLen);
		}
		else
		{
			// Unlike the maps, a new set is created without using the incoming length as its
			// capacity.
			myselfMemoryReceiveSet=new IntSet();
		}
		
		IntSet myselfMemoryReceiveSetT=myselfMemoryReceiveSet;
		//value
		int value;
		
		for(int i=myselfMemoryReceiveSet_lastLen-1;i>=0;--i)
		{
			value=stream.readInt();
			myselfMemoryReceiveSetT.add(value);
		}
		
		// Closes the frame opened by startReadObj, using its offset.
		stream.endReadObj(_off_);
	}
	
	///<summary>
	/// 写入字节流(完整版)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Opens the object frame that toReadBytesFull expects to close with endReadObj.
		int _off_=stream.startWriteObj();
		//容器长度
		if(careerSaveDatas!=null)
		{
			// The size is written before any entries because the reader relies on it as a loop
			// count.
			stream.writeLen(careerSaveDatas.size());
			if(!careerSaveDatas.isEmpty())
			{
				// The backing key array contains unused slots marked with the free value; only
				// other keys are real entries. For a backing array of 8 slots holding 3 keys, 3
				// pairs are written, matching size() 3.
				int _freeVal=careerSaveDatas.getFreeValue();
				
				int[] keys=careerSaveDatas.getKeys();
				AchievementSaveData[] values=careerSaveDatas.getValues();
				int key;
				AchievementSaveData val;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					//不是空键
					if((key=keys[i])!=_freeVal)
					{
						val=values[i];
						
						// The key is written before the null check, so a null value leaves a key
						// in the stream with no value after it, and only nullObjError is called.
						stream.writeInt(key);
						if(val!=null)
						{
							stream.writeDataFullNotNull(val);
						}
						else
						{
							nullObjError(/*careerSaveDatas*/"careerSaveDatasV");
						}
					}
				}
			}
		}
		else
		{
			// When the whole map is null, no length is written at all and only nullObjError is
			// called with the field name.
			nullObjError(/*careerSaveDatas*/"careerSaveDatas");
		}
		
		if(careerRunningDatas!=null)
		{
			stream.writeLen(careerRunningDatas.size());
			if(!careerRunningDatas.isEmpty())
			{
				int _freeVal=careerRunningDatas.getFreeValue();
				
				int[] keys=careerRunningDatas.getKeys();
				AchievementData[] values=careerRunningDatas.getValues();
				int key;
				AchievementData val;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					//不是空键
					if((key=keys[i])!=_freeVal)
					{
						val=values[i];
						
						stream.writeInt(key);
						if(val!=null)
						{
							stream.writeDataFullNotNull(val);
						}
						else
						{
							nullObjError(/*careerRunningDatas*/"careerRunningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError(/*careerRunningDatas*/"careerRunningDatas");
		}
		
		if(myselfMemoryReceiveSet!=null)
		{
			stream.writeLen(myselfMemoryReceiveSet.size());
			if(!myselfMemoryReceiveSet.isEmpty())
			{
				int _freeVal=myselfMemoryReceiveSet.getFreeValue();
				
				// The set keeps its members in a key array that uses the same free-value marker as
				// the maps.
				int[] values=myselfMemoryReceiveSet.getKeys();
				int val;
				
				for(int i=values.Length-1;i>=0;--i)
				{
					//不是空值
					if((val=values[i])!=_freeVal)
					{
						stream.writeInt(val);
					}
				}
			}
		}
		else
		{
			nullObjError(/*myselfMemoryReceiveSet*/"myselfMemoryReceiveSet");
		}
		
		stream.endWriteObj(_off_);
	}
	
	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// The simple format has no object frame, so there is no start/end offset pair here.
		int len=stream.readLen();
		
		if(careerSaveDatas!=null)
		{
			careerSaveDatas.clear();
			careerSaveDatas.ensureCapacity(len);
		}
		else
		{
			careerSaveDatas=new IntObjectMap<AchievementSaveData>(len);
		}
		
		IntObjectMap<AchievementSaveData> careerSaveDatasT=careerSaveDatas;
		//key参数
		int key_;
		AchievementSaveData val_;
		
		for(int i=len-1;i>=0;--i)
		{
			key_=stream.readInt();
			
			// Unlike the full read, the simple read has no ancestor-type fallback: a null result
			// is stored as null, and an object of any other type makes the C# cast throw
			// InvalidCastException.
			val_=(AchievementSaveData)stream.readDataSimpleNotNull();
			
			careerSaveDatasT.put(key_,val_);
		}
		
		int careerRunningDatas_lastLen=stream.readLen();
		
		if(careerRunningDatas!=null)
		{
			careerRunningDatas.clear();
			careerRunningDatas.ensureCapacity(careerRunningDatas_lastLen);
		}
		else
		{
			careerRunningDatas=new IntObjectMap<AchievementData>(careerRunningDatas_lastLen);
		}
		
		IntObjectMap<AchievementData> careerRunningDatasT=careerRunningDatas;
		//key参数
		int key_1;
		AchievementData val_1;
		
		for(int i=careerRunningDatas_lastLen-1;i>=0;--i)
		{
			key_1=stream.readInt();
			
			val_1=(AchievementData)stream.readDataSimpleNotNull();
			
			careerRunningDatasT.put(key_1,val_1);
		}
		
		int myselfMemoryReceiveSet_lastLen=stream.readLen();
		
		if(myselfMemoryReceiveSet!=null)
		{
			myselfMemoryReceiveSet.clear();
			myselfMemoryReceiveSet.ensureCapacity(myselfMemoryReceiveSet_lastLen);
		}
		else
		{
			myselfMemoryReceiveSet=new IntSet();
		}
		
		IntSet myselfMemoryReceiveSetT=myselfMemoryReceiveSet;
		//value
		int value;
		
		for(int i=myselfMemoryReceiveSet_lastLen-1;i>=0;--i)
		{
			value=stream.readInt();
			myselfMemoryReceiveSetT.add(value);
		}
	
	}
	
	///<summary>
	/// 写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirror of toReadBytesSimple: same field order and length prefixes, no object frame, and
		// each value written with writeDataSimpleNotNull.
		base.toWriteBytesSimple(stream);
		//容器长度
		if(careerSaveDatas!=null)
		{
			stream.writeLen(careerSaveDatas.size());
			if(!careerSaveDatas.isEmpty())
			{
				int _freeVal=careerSaveDatas.getFreeValue();
				
				int[] keys=careerSaveDatas.getKeys();
				AchievementSaveData[] values=careerSaveDatas.getValues();
				int key;
				AchievementSaveData val;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					//不是空键
					if((key=keys[i])!=_freeVal)
					{
						val=values[i];
						
						stream.writeInt(key);
						if(val!=null)
						{
							// Must stay paired with readDataSimpleNotNull in toReadBytesSimple;
							// mixing the simple and full value encodings would misalign the
							// stream.
							stream.writeDataSimpleNotNull(val);
						}
						else
						{
							nullObjError(/*careerSaveDatas*/"careerSaveDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError(/*careerSaveDatas*/"careerSaveDatas");
		}
		
		if(careerRunningDatas!=null)
		{
			stream.writeLen(careerRunningDatas.size());
			if(!careerRunningDatas.isEmpty())
			{
				int _freeVal=careerRunningDatas.getFreeValue();
				
				int[] keys=careerRunningDatas.getKeys();
				AchievementData[] values=careerRunningDatas.getValues();
				int key;
				AchievementData val;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					//不是空键
					if((key=keys[i])!=_freeVal)
					{
						val=values[i];
						
						stream.writeInt(key);
						if(val!=null)
						{
							stream.writeDataSimpleNotNull(val);
						}
						else
						{
							nullObjError(/*careerRunningDatas*/"careerRunningDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError(/*careerRunningDatas*/"careerRunningDatas");
		}
		
		if(myselfMemoryReceiveSet!=null)
		{
			stream.writeLen(myselfMemoryReceiveSet.size());
			if(!myselfMemoryReceiveSet.isEmpty())
			{
				int _freeVal=myselfMemoryReceiveSet.getFreeValue();
				
				int[] values=myselfMemoryReceiveSet.getKeys();
				int val;
				
				for(int i=values.Length-1;i>=0;--i)
				{
					//不是空值
					if((val=values[i])!=_freeVal)
					{
						stream.writeInt(val);
					}
				}
			}
		}
		else
		{
			nullObjError(/*myselfMemoryReceiveSet*/"myselfMemoryReceiveSet");
		}
	
	}
	
	/** 复制数据(浅拷贝) */
	protected override void toShadowCopy(BaseData data)
	{
		// Shallow copy assigns the source's collection references, so afterwards both objects
		// share the same maps and set, and a change made through either is seen by both.
		base.toShadowCopy(data);
		
		// A source of any other type gets only the base fields copied; the fields here are left
		// untouched.
		if(!(data is HAchievementPartData))
			return;
		
		HAchievementPartData mData=(HAchievementPartData)data;
		
		careerSaveDatas=mData.careerSaveDatas;
		
		careerRunningDatas=mData.careerRunningDatas;
		
		myselfMemoryReceiveSet=mData.myselfMemoryReceiveSet;
	}
	
	/** 复制数据(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		// Deep copy: this object's collections are reused or allocated, and every map value is
		// cloned, so later changes to the source's entries do not reach this copy.
		base.toCopy(data);
		
		if(!(data is HAchievementPartData))
			return;
		
		HAchievementPartData mData=(HAchievementPartData)data;
		//map
		if(mData.careerSaveDatas!=null)
		{
			if(careerSaveDatas!=null)
			{
				careerSaveDatas.clear();
				careerSaveDatas.ensureCapacity(mData.careerSaveDatas.size());
			}
			else
			{
				careerSaveDatas=new IntObjectMap<AchievementSaveData>(mData.careerSaveDatas.size());
			}
			
			IntObjectMap<AchievementSaveData> careerSaveDatasT=careerSaveDatas;
			
			if(!mData.careerSaveDatas.isEmpty())
			{
				int _freeValue=mData.careerSaveDatas.getFreeValue();
				int[] keysT=mData.careerSaveDatas.getKeys();
				AchievementSaveData[] valuesT=mData.careerSaveDatas.getValues();
				
				for(int i=keysT.Length-1;i>=0;--i)
				{
					//不为空
					if(keysT[i]!=_freeValue)
					{
						AchievementSaveData useV=valuesT[i];
						int keyT=keysT[i];
						AchievementSaveData valT;
						
						if(useV!=null)
						{
							// clone() yields a BaseData; the cast assumes it keeps the runtime
							// type of the value being cloned.
							valT=(AchievementSaveData)useV.clone();
						}
						else
						{
							valT=null;
							nullObjError(/*careerSaveDatas*/"careerSaveDatasU");
						}
						
						careerSaveDatasT.put(keyT,valT);
					}
				}
			}
		}
		else
		{
			// A null source map makes this field null too, and nullObjError is called with the
			// field name.
			careerSaveDatas=null;
			nullObjError(/*careerSaveDatas*/"careerSaveDatas");
		}
		//map
		if(mData.careerRunningDatas!=null)
		{
			if(careerRunningDatas!=null)
			{
				careerRunningDatas.clear();
				careerRunningDatas.ensureCapacity(mData.careerRunningDatas.size());
			}
			else
			{
				careerRunningDatas=new IntObjectMap<AchievementData>(mData.careerRunningDatas.size());
			}
			
			IntObjectMap<AchievementData> careerRunningDatasT=careerRunningDatas;
			
			if(!mData.careerRunningDatas.isEmpty())
			{
				int _freeValue=mData.careerRunningDatas.getFreeValue();
				int[] keysT=mData.careerRunningDatas.getKeys();
				AchievementData[] valuesT=mData.careerRunningDatas.getValues();
				
				for(int i=keysT.Length-1;i>=0;--i)
				{
					//不为空
					if(keysT[i]!=_freeValue)
					{
						AchievementData useV=valuesT[i];
						int keyT=keysT[i];
						AchievementData valT;
						
						if(useV!=null)
						{
							valT=(AchievementData)useV.clone();
						}
						else
						{
							valT=null;
							nullObjError(/*careerRunningDatas*/"careerRunningDatasU");
						}
						
						careerRunningDatasT.put(keyT,valT);
					}
				}
			}
		}
		else
		{
			careerRunningDatas=null;
			nullObjError(/*careerRunningDatas*/"careerRunningDatas");
		}
		
		if(mData.myselfMemoryReceiveSet!=null)
		{
			if(myselfMemoryReceiveSet!=null)
			{
				myselfMemoryReceiveSet.clear();
				myselfMemoryReceiveSet.ensureCapacity(mData.myselfMemoryReceiveSet.size());
			}
			else
			{
				// The set holds plain ints, so copying members one by one already gives an
				// independent copy.
				myselfMemoryReceiveSet=new IntSet();
			}
			
			IntSet myselfMemoryReceiveSetT=myselfMemoryReceiveSet;
			
			if(!mData.myselfMemoryReceiveSet.isEmpty())
			{
				int _freeVal=mData.myselfMemoryReceiveSet.getFreeValue();
				int[] valuesT=mData.myselfMemoryReceiveSet.getKeys();
				int valT;
				
				for(int i=valuesT.Length-1;i>=0;--i)
				{
					//不为空值
					if((valT=valuesT[i])!=_freeVal)
					{
						myselfMemoryReceiveSetT.add(valT);
					}
				}
			}
		}
		else
		{
			myselfMemoryReceiveSet=null;
			nullObjError(/*myselfMemoryReceiveSet*/"myselfMemoryReceiveSet");
		}
	}
	
	/** 是否数据相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// The base check runs first and decides the result for base fields; only after it passes
		// is the argument cast to this type.
		if(!base.toDataEquals(data))
			return false;
		
		HAchievementPartData mData=(HAchievementPartData)data;
		
		//map
		if(mData.careerSaveDatas!=null)
		{
			if(careerSaveDatas==null)
				return false;
			
			// Sizes are compared first, so checking every key of this map against the other is
			// enough to detect keys present only on the other side.
			if(careerSaveDatas.size() != mData.careerSaveDatas.size())
				return false;
			
			IntObjectMap<AchievementSaveData> valueT=mData.careerSaveDatas;
			
			if(!careerSaveDatas.isEmpty())
			{
				int _freeValue=careerSaveDatas.getFreeValue();
				int[] keysT=careerSaveDatas.getKeys();
				AchievementSaveData[] valuesT=careerSaveDatas.getValues();
				
				for(int i=keysT.Length-1;i>=0;--i)
				{
					//不为空
					if(keysT[i]!=_freeValue)
					{
						AchievementSaveData useVal=valuesT[i];
						// A key missing from the other map also returns null here, so it matches
						// only a null value on this side.
						AchievementSaveData val=valueT.get(keysT[i]);
						
						if(val!=null)
						{
							if(useVal==null)
								return false;
							
							if(!useVal.dataEquals(val))
								return false;
						}
						else if(useVal!=null)
						return false;
					}
				}
			}
		}
		else if(careerSaveDatas!=null)
			return false;
		
		//map
		if(mData.careerRunningDatas!=null)
		{
			if(careerRunningDatas==null)
				return false;
			
			if(careerRunningDatas.size() != mData.careerRunningDatas.size())
				return false;
			
			IntObjectMap<AchievementData> valueT=mData.careerRunningDatas;
			
			if(!careerRunningDatas.isEmpty())
			{
				int _freeValue=careerRunningDatas.getFreeValue();
				int[] keysT=careerRunningDatas.getKeys();
				AchievementData[] valuesT=careerRunningDatas.getValues();
				
				for(int i=keysT.Length-1;i>=0;--i)
				{
					//不为空
					if(keysT[i]!=_freeValue)
					{
						AchievementData useVal=valuesT[i];
						AchievementData val=valueT.get(keysT[i]);
						
						if(val!=null)
						{
							if(useVal==null)
								return false;
							
							if(!useVal.dataEquals(val))
								return false;
						}
						else if(useVal!=null)
						return false;
					}
				}
			}
		}
		else if(careerRunningDatas!=null)
			return false;
		
		if(mData.myselfMemoryReceiveSet!=null)
		{
			if(myselfMemoryReceiveSet==null)
				return false;
			
			if(myselfMemoryReceiveSet.size() != mData.myselfMemoryReceiveSet.size())
				return false;
			
			IntSet valueT=mData.myselfMemoryReceiveSet;
			
			if(!myselfMemoryReceiveSet.isEmpty())
			{
				int _freeValue=myselfMemoryReceiveSet.getFreeValue();
				int[] valuesT=myselfMemoryReceiveSet.getKeys();
				
				for(int i=valuesT.Length-1;i>=0;--i)
				{
					//不为空
					if(valuesT[i]!=_freeValue)
					{
						// Same sizes plus every member here found there means the two sets hold
						// the same members.
						if(!valueT.contains(valuesT[i]))
						{
							return false;
						}
					}
				}
			}
		}
		else if(myselfMemoryReceiveSet!=null)
			return false;
		
		// Reached only when the base fields and all three collections compare equal.
		return true;
	}
	
	/** 构造data字符串组 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Builds indented debug text such as careerSaveDatas:Map<int,AchievementSaveData>(2)
		// followed by a braced block with one key:value line per entry; a null collection prints
		// =null instead of a size and block.
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("careerSaveDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementSaveData>");
		if(careerSaveDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(careerSaveDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!careerSaveDatas.isEmpty())
			{
				int _freeValue=careerSaveDatas.getFreeValue();
				int[] keysT=careerSaveDatas.getKeys();
				AchievementSaveData[] valsT=careerSaveDatas.getValues();
				
				for(int i=keysT.Length-1;i>=0;i--)
				{
					//不为空
					if(keysT[i]!=_freeValue)
					{
						AchievementSaveData val=valsT[i];
						writer.writeTabs();
						writer.sb.Append(keysT[i]);
						writer.sb.Append(':');
						if(val!=null)
						{
							val.writeDataString(writer);
						}
						else
						{
							// A null value prints a type label with =null, so the entry stays
							// visible in the output.
							writer.sb.Append("AchievementSaveData=null");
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
		writer.sb.Append("careerRunningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(careerRunningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(careerRunningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!careerRunningDatas.isEmpty())
			{
				int _freeValue=careerRunningDatas.getFreeValue();
				int[] keysT=careerRunningDatas.getKeys();
				AchievementData[] valsT=careerRunningDatas.getValues();
				
				for(int i=keysT.Length-1;i>=0;i--)
				{
					//不为空
					if(keysT[i]!=_freeValue)
					{
						AchievementData val=valsT[i];
						writer.writeTabs();
						writer.sb.Append(keysT[i]);
						writer.sb.Append(':');
						if(val!=null)
						{
							val.writeDataString(writer);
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
		
		writer.writeTabs();
		writer.sb.Append("myselfMemoryReceiveSet");
		writer.sb.Append(':');
		// Set members are printed one per line, with no key prefix.
		writer.sb.Append("Set<int>");
		if(myselfMemoryReceiveSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(myselfMemoryReceiveSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!myselfMemoryReceiveSet.isEmpty())
			{
				int _freeValue=myselfMemoryReceiveSet.getFreeValue();
				int[] values=myselfMemoryReceiveSet.getKeys();
				
				for(int i=values.Length-1;i>=0;--i)
				{
					//不为空值
					if(values[i]!=_freeValue)
					{
						writer.writeTabs();
						writer.sb.Append(values[i]);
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
		// Starts with empty collections, so the writers below find non-null fields and do not call
		// nullObjError.
		base.initDefault();
		careerSaveDatas=new IntObjectMap<AchievementSaveData>();
		careerRunningDatas=new IntObjectMap<AchievementData>();
		myselfMemoryReceiveSet=new IntSet();
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		// References are set to null rather than cleared, so collections still shared through a
		// shallow copy keep their contents.
		base.toRelease(pool);
		careerSaveDatas=null;
		careerRunningDatas=null;
		myselfMemoryReceiveSet=null;
	}
}

/*
 * Holds a player's client-side local cache on top of the base class's fields: a string-to-bool
 * map, a string-to-long map and an int-keyed map of level cache entries. Every override calls the
 * base class first and then handles the three maps in the fixed order gDic, longDic, levelInfoMap.
 * Each read method must consume fields in exactly the order its matching write method emits them.
 * The full form wraps this class's fields in a start/end object block and nests level entries in
 * full form, while the simple form does neither. toCopy builds separate maps and clones level
 * entries, whereas toShadowCopy shares the source's map instances.
 */
using ShineEngine;

/// <summary>
/// 客户端个人信息本地缓存数据(auto gen by tools)
/// </summary>
public class HClientPlayerLocalCacheData:ClientPlayerLocalCacheData
{
	/// <summary>
	/// Type id that the constructor stores in _dataID.
	/// </summary>
	public const int dataID=6128;
	
	/// <summary>
	/// String keys mapped to bool flags. Every loop over getKeys() treats a null key as an unused
	/// slot and skips it.
	/// </summary>
	public SMap<string,bool> gDic;
	
	/// <summary>
	/// String keys mapped to long values, with the same null-key slot rule as gDic.
	/// </summary>
	public SMap<string,long> longDic;
	/// <summary>
	/// 关卡信息字典
	/// </summary>
	public IntObjectMap<ClientPlayerLocalCacheLevelData> levelInfoMap;
	
	public HClientPlayerLocalCacheData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "HClientPlayerLocalCacheData";
	}
	
	/// <summary>
	/// 读字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// Base fields have already been read, so this class's fields sit in their own object
		// block. The offset returned here must be handed back to endReadObj once the three maps
		// are read.
		int _off_=stream.startReadObj();
		
		{
			// len is the entry count written by writeLen. An existing map is cleared and reused
			// rather than replaced, so any other holder of the same instance sees the new
			// contents.
			int len=stream.readLen();
			
			if(gDic!=null)
			{
				gDic.clear();
				gDic.ensureCapacity(len);
			}
			else
			{
				gDic=new SMap<string,bool>(len);
			}
			
			SMap<string,bool> v=gDic;
			
			// The loop runs exactly len times and only counts. Entries are put in stream order, so
			// len 3 reads three key/bool pairs.
			for(int i=len - 1;i >= 0;--i)
			{
				string k;
				k=stream.readUTF();
				
				bool v2;
				v2=stream.readBoolean();
				
				v.put(k,v2);
			}
		}
		
		{
			int len=stream.readLen();
			
			if(longDic!=null)
			{
				longDic.clear();
				longDic.ensureCapacity(len);
			}
			else
			{
				longDic=new SMap<string,long>(len);
			}
			
			SMap<string,long> v=longDic;
			
			for(int i=len - 1;i >= 0;--i)
			{
				string k;
				k=stream.readUTF();
				
				long v2;
				v2=stream.readLong();
				
				v.put(k,v2);
			}
		}
		
		{
			int len=stream.readLen();
			
			if(levelInfoMap!=null)
			{
				levelInfoMap.clear();
				levelInfoMap.ensureCapacity(len);
			}
			else
			{
				levelInfoMap=new IntObjectMap<ClientPlayerLocalCacheLevelData>(len);
			}
			
			IntObjectMap<ClientPlayerLocalCacheLevelData> v=levelInfoMap;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				k=stream.readInt();
				
				ClientPlayerLocalCacheLevelData v2;
				
				// The full form reads a self-describing data object. An exact
				// ClientPlayerLocalCacheLevelData is used directly; any other type is copied into
				// a fresh instance instead.
				BaseData _tempData=stream.readDataFullNotNull();
				
				if(_tempData!=null)
				{
					if(_tempData is ClientPlayerLocalCacheLevelData)
					{
						v2=(ClientPlayerLocalCacheLevelData)_tempData;
					}
					else
					{
						v2=new ClientPlayerLocalCacheLevelData();
						// throwTypeReadError is called unless the read type is a base type of
						// ClientPlayerLocalCacheLevelData. shadowCopy then moves the shared fields
						// into the new instance.
						if(!_tempData.GetType().IsAssignableFrom(typeof(ClientPlayerLocalCacheLevelData)))
							stream.throwTypeReadError(typeof(ClientPlayerLocalCacheLevelData),_tempData.GetType());
						v2.shadowCopy(_tempData);
					}
				}
				else
				{
					// A null read result is stored as a null value under its key.
					v2=null;
				}
				
				v.put(k,v2);
			}
		}
		
		// Closes the block opened with _off_, using the same offset.
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 写字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The base writes its fields first, then this class opens its own block so the layout
		// matches toReadBytesFull.
		base.toWriteBytesFull(stream);
		int _off_=stream.startWriteObj();
		
		//gDic
		if(gDic!=null)
		{
			// The reader loops exactly size() times. The pairs written below must therefore number
			// the same as the non-null keys in getKeys().
			stream.writeLen(gDic.size());
			
			if(!gDic.isEmpty())
			{
				// getKeys and getValues are parallel backing arrays walked from the end. For
				// example, keys ["a", null, "b"] write a length of 2, then "b" with its value,
				// then "a" with its value.
				string[] keys=gDic.getKeys();bool[] values=gDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null)
						continue;
						bool v=values[i];
					stream.writeUTF(k);
					stream.writeBoolean(v);
				}
			}
		}
		else
		{
			// For a null map, only the error is reported and no length is written for gDic.
			nullObjError("gDic");
		}
		
		//longDic
		if(longDic!=null)
		{
			stream.writeLen(longDic.size());
			
			if(!longDic.isEmpty())
			{
				string[] keys=longDic.getKeys();long[] values=longDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null)
						continue;
						long v=values[i];
					stream.writeUTF(k);
					stream.writeLong(v);
				}
			}
		}
		else
		{
			nullObjError("longDic");
		}
		
		//levelInfoMap
		if(levelInfoMap!=null)
		{
			stream.writeLen(levelInfoMap.size());
			
			if(!levelInfoMap.isEmpty())
			{
				// Slots whose key equals getFreeValue() are treated as empty and skipped. This is
				// the int-key counterpart of the null-key rule in the string maps.
				int freeValue=levelInfoMap.getFreeValue();
				
				int[] keys=levelInfoMap.getKeys();ClientPlayerLocalCacheLevelData[] values=levelInfoMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k==freeValue)
						continue;
						ClientPlayerLocalCacheLevelData v=values[i];
					stream.writeInt(k);
					//data
					if(v!=null)
					{
						// A present entry is written after its key in full form. For a null entry,
						// the key is still written but only nullObjError("levelInfoMapV") follows,
						// with no data.
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("levelInfoMapV");
					}
				}
			}
		}
		else
		{
			nullObjError("levelInfoMap");
		}
		
		// Ends this class's block using the offset from startWriteObj.
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// 读字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Reads the same sequence as toWriteBytesSimple: base fields, then three length-prefixed
		// maps, with no object block markers around them.
		base.toReadBytesSimple(stream);
		
		{
			int len=stream.readLen();
			
			if(gDic!=null)
			{
				gDic.clear();
				gDic.ensureCapacity(len);
			}
			else
			{
				gDic=new SMap<string,bool>(len);
			}
			
			SMap<string,bool> v=gDic;
			
			for(int i=len - 1;i >= 0;--i)
			{
				string k;
				k=stream.readUTF();
				
				bool v2;
				v2=stream.readBoolean();
				
				v.put(k,v2);
			}
		}
		
		{
			int len=stream.readLen();
			
			if(longDic!=null)
			{
				longDic.clear();
				longDic.ensureCapacity(len);
			}
			else
			{
				longDic=new SMap<string,long>(len);
			}
			
			SMap<string,long> v=longDic;
			
			for(int i=len - 1;i >= 0;--i)
			{
				string k;
				k=stream.readUTF();
				
				long v2;
				v2=stream.readLong();
				
				v.put(k,v2);
			}
		}
		
		{
			int len=stream.readLen();
			
			if(levelInfoMap!=null)
			{
				levelInfoMap.clear();
				levelInfoMap.ensureCapacity(len);
			}
			else
			{
				levelInfoMap=new IntObjectMap<ClientPlayerLocalCacheLevelData>(len);
			}
			
			IntObjectMap<ClientPlayerLocalCacheLevelData> v=levelInfoMap;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int k;
				k=stream.readInt();
				
				ClientPlayerLocalCacheLevelData v2;
				// Unlike the full read, the simple form casts the returned object directly and
				// does no type check or shadow copy.
				v2=(ClientPlayerLocalCacheLevelData)stream.readDataSimpleNotNull();
				
				v.put(k,v2);
			}
		}
	}
	
	/// <summary>
	/// 写字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the start/end object markers, and writes level entries
		// with writeDataSimpleNotNull.
		base.toWriteBytesSimple(stream);
		
		//gDic
		if(gDic!=null)
		{
			stream.writeLen(gDic.size());
			
			if(!gDic.isEmpty())
			{
				string[] keys=gDic.getKeys();bool[] values=gDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null)
						continue;
						bool v=values[i];
					stream.writeUTF(k);
					stream.writeBoolean(v);
				}
			}
		}
		else
		{
			nullObjError("gDic");
		}
		
		//longDic
		if(longDic!=null)
		{
			stream.writeLen(longDic.size());
			
			if(!longDic.isEmpty())
			{
				string[] keys=longDic.getKeys();long[] values=longDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null)
						continue;
						long v=values[i];
					stream.writeUTF(k);
					stream.writeLong(v);
				}
			}
		}
		else
		{
			nullObjError("longDic");
		}
		
		//levelInfoMap
		if(levelInfoMap!=null)
		{
			stream.writeLen(levelInfoMap.size());
			
			if(!levelInfoMap.isEmpty())
			{
				int freeValue=levelInfoMap.getFreeValue();
				
				int[] keys=levelInfoMap.getKeys();ClientPlayerLocalCacheLevelData[] values=levelInfoMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k==freeValue)
						continue;
						ClientPlayerLocalCacheLevelData v=values[i];
					stream.writeInt(k);
					//data
					if(v!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("levelInfoMapV");
					}
				}
			}
		}
		else
		{
			nullObjError("levelInfoMap");
		}
	}
	
	/// <summary>
	/// 复制数据(潜拷贝)(两边皆为本地调用,所以可以做潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Base fields are copied even when data is not an HClientPlayerLocalCacheData; only this
		// class's maps are then skipped.
		base.toShadowCopy(data);
		
		if(!(data is HClientPlayerLocalCacheData))
			return;
		
		HClientPlayerLocalCacheData mData=(HClientPlayerLocalCacheData)data;
		
		// Assigns the source's map references, so both objects share the same maps and a change
		// through one shows in the other.
		gDic=mData.gDic;
		longDic=mData.longDic;
		levelInfoMap=mData.levelInfoMap;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// Unlike toShadowCopy, this builds maps owned by this object. It reuses an existing
		// instance after clearing it, or allocates one sized to the source.
		base.toCopy(data);
		
		if(!(data is HClientPlayerLocalCacheData))
			return;
		
		HClientPlayerLocalCacheData mData=(HClientPlayerLocalCacheData)data;
		
		//gDic
		if(mData.gDic!=null)
		{
			if(gDic!=null)
			{
				gDic.clear();
				gDic.ensureCapacity(mData.gDic.size());
			}
			else
			{
				gDic=new SMap<string,bool>(mData.gDic.size());
			}
			
			SMap<string,bool> v=gDic;
			
			if(!mData.gDic.isEmpty())
			{
				string[] keys=mData.gDic.getKeys();bool[] values=mData.gDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null) continue;
					
					{
						bool v2=values[i];
						string k2=k;
						
						bool v3=v2;
						
						v.put(k2,v3);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too and reports the field name through
			// nullObjError.
			gDic=null;
			nullObjError("gDic");
		}
		
		//longDic
		if(mData.longDic!=null)
		{
			if(longDic!=null)
			{
				longDic.clear();
				longDic.ensureCapacity(mData.longDic.size());
			}
			else
			{
				longDic=new SMap<string,long>(mData.longDic.size());
			}
			
			SMap<string,long> v=longDic;
			
			if(!mData.longDic.isEmpty())
			{
				string[] keys=mData.longDic.getKeys();long[] values=mData.longDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null) continue;
					
					{
						long v2=values[i];
						string k2=k;
						
						long v3=v2;
						
						v.put(k2,v3);
					}
				}
			}
		}
		else
		{
			longDic=null;
			nullObjError("longDic");
		}
		
		//levelInfoMap
		if(mData.levelInfoMap!=null)
		{
			if(levelInfoMap!=null)
			{
				levelInfoMap.clear();
				levelInfoMap.ensureCapacity(mData.levelInfoMap.size());
			}
			else
			{
				levelInfoMap=new IntObjectMap<ClientPlayerLocalCacheLevelData>(mData.levelInfoMap.size());
			}
			
			IntObjectMap<ClientPlayerLocalCacheLevelData> v=levelInfoMap;
			
			if(!mData.levelInfoMap.isEmpty())
			{
				int freeValue=mData.levelInfoMap.getFreeValue();
				int[] keys=mData.levelInfoMap.getKeys();ClientPlayerLocalCacheLevelData[] values=mData.levelInfoMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k==freeValue)
						continue;
					
					{
						ClientPlayerLocalCacheLevelData v2=values[i];
						int k2=k;
						
						ClientPlayerLocalCacheLevelData v3;
						//data
						if(v2!=null)
						{
							// Each level entry is replaced by its clone(), so this object does not
							// share level data instances with the source.
							v3=(ClientPlayerLocalCacheLevelData)v2.clone();
						}
						else
						{
							v3=null;
							// A null source entry stays null in the copy and is reported as
							// "levelInfoMapU".
							nullObjError("levelInfoMapU");
						}
						
						v.put(k2,v3);
					}
				}
			}
		}
		else
		{
			levelInfoMap=null;
			nullObjError("levelInfoMap");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The base comparison runs first. For each map, one-side-null is unequal, sizes must
		// match, and every entry of this map is then looked up in the other.
		if(!base.toDataEquals(data))
			return false;
		
		HClientPlayerLocalCacheData mData=(HClientPlayerLocalCacheData)data;
		
		//gDic
		if(mData.gDic!=null)
		{
			if(gDic==null)
				return false;
			
			if(gDic.size()!=mData.gDic.size())
				return false;
			
			SMap<string,bool> mapU=mData.gDic;
			
			if(!gDic.isEmpty())
			{
				string[] keys=gDic.getKeys();bool[] values=gDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null) continue;
					
					{
						bool v=values[i];
						bool v2=mapU.get(k);
						
						// Both the value and the key's presence must match. contains(k) catches a
						// key missing from the other map even when get(k) yields an equal-looking
						// value.
						if(v!=v2 || !mapU.contains(k))
							return false;
					}
				}
			}
		}
		else if(gDic!=null)
		{
			return false;
		}
		
		//longDic
		if(mData.longDic!=null)
		{
			if(longDic==null)
				return false;
			
			if(longDic.size()!=mData.longDic.size())
				return false;
			
			SMap<string,long> mapU=mData.longDic;
			
			if(!longDic.isEmpty())
			{
				string[] keys=longDic.getKeys();long[] values=longDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null) continue;
					
					{
						long v=values[i];
						long v2=mapU.get(k);
						
						if(v!=v2 || !mapU.contains(k))
							return false;
					}
				}
			}
		}
		else if(longDic!=null)
		{
			return false;
		}
		
		//levelInfoMap
		if(mData.levelInfoMap!=null)
		{
			if(levelInfoMap==null)
				return false;
			
			if(levelInfoMap.size()!=mData.levelInfoMap.size())
				return false;
			
			IntObjectMap<ClientPlayerLocalCacheLevelData> mapU=mData.levelInfoMap;
			
			if(!levelInfoMap.isEmpty())
			{
				int freeValue=levelInfoMap.getFreeValue();
				int[] keys=levelInfoMap.getKeys();ClientPlayerLocalCacheLevelData[] values=levelInfoMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k==freeValue)
						continue;
					
					{
						ClientPlayerLocalCacheLevelData v=values[i];
						ClientPlayerLocalCacheLevelData v2=mapU.get(k);
						
						// Two null values count as equal, exactly one null as unequal. Otherwise
						// the level entries are compared field by field with dataEquals.
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							if(!v.dataEquals(v2))
								return false;
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(levelInfoMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// After the base text, each map prints as name:type(size) followed by a braced block of
		// tab-indented key:value lines. A null map prints "=null" instead.
		base.toWriteDataString(writer);
		//gDic
		writer.writeTabs();writer.sb.Append("gDic");writer.sb.Append(':');writer.sb.Append("Map<string,bool>");
		if(gDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gDic.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!gDic.isEmpty())
			{
				string[] keys=gDic.getKeys();
				bool[] values=gDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null)
						continue;
					
					bool v=values[i];
						
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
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
		//longDic
		writer.writeTabs();writer.sb.Append("longDic");writer.sb.Append(':');writer.sb.Append("Map<string,long>");
		if(longDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(longDic.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!longDic.isEmpty())
			{
				string[] keys=longDic.getKeys();
				long[] values=longDic.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					string k=keys[i];
					
					if(k==null)
						continue;
					
					long v=values[i];
						
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');
					
					writer.sb.Append(v);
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
		//levelInfoMap
		writer.writeTabs();writer.sb.Append("levelInfoMap");writer.sb.Append(':');writer.sb.Append("Map<int,ClientPlayerLocalCacheLevelData>");
		if(levelInfoMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(levelInfoMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!levelInfoMap.isEmpty())
			{
				int freeValue=levelInfoMap.getFreeValue();
				
				int[] keys=levelInfoMap.getKeys();
				ClientPlayerLocalCacheLevelData[] values=levelInfoMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k==freeValue)
						continue;
					
					ClientPlayerLocalCacheLevelData v=values[i];
						
					writer.writeTabs();
					writer.sb.Append(k);
					writer.sb.Append(':');
					
				//data
					if(v!=null)
					{
						// A level entry writes its own nested string form into the same writer.
						v.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("ClientPlayerLocalCacheLevelData=null");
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
	/// Gives a fresh object three empty maps, so it can be written without hitting any
	/// nullObjError.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		
		//gDic
		gDic=new SMap<string,bool>();
		//longDic
		longDic=new SMap<string,long>();
		//levelInfoMap
		levelInfoMap=new IntObjectMap<ClientPlayerLocalCacheLevelData>();
	}
	
	/// <summary>
	/// Drops all three map references. A later read still works, because each read method allocates
	/// a map when the field is null.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		//gDic
		gDic=null;
		//longDic
		longDic=null;
		//levelInfoMap
		levelInfoMap=null;
	}
}

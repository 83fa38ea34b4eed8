/*
 * Describes one announcement: its text, three timestamps, id, priority, validity flag, platform
 * string and an optional map of AnnLanData entries keyed by int. It serializes this in a full and
 * a simple binary form. Both forms write the scalar fields in one fixed order, then a boolean
 * presence flag, a length and key/flag/value entries for the map, then platform, and each reader
 * must consume fields in exactly that order. toShadowCopy shares the source's map, while toCopy
 * rebuilds it from cloned entries; toDataEquals compares the fields and then the map entry by
 * entry.
 */
using System;
using ShineEngine;

/// <summary>
/// 公告数据
/// </summary>
[Serializable]
public class AnnounceData:BaseData
{
	/// <summary>
	/// 公告id
	/// </summary>
	public int id;

	/// <summary>
	/// 标题
	/// </summary>
	public string title=string.Empty;
	/// <summary>
	/// 公告内容
	/// </summary>
	public string content=string.Empty;
	/// <summary>
	/// 创建时间
	/// </summary>
	public long creatTime;
	/// <summary>
	/// 起始时间
	/// </summary>
	public long startTime;
	/// <summary>
	/// 结束时间
	/// </summary>
	public long endTime;
	/// <summary>
	/// 是否有效。0. 不有效。1.有效。
	/// </summary>
	public int isValid=1;
	/// <summary>
	/// 公告优先级 数值越大图标优先级越高：0. 后台测试公告 >= 1 线上推送公告
	/// </summary>
	public int priority=1;
	/// <summary>
	/// 公告多语言数据
	/// </summary>
	public IntObjectMap<AnnLanData> annLanMaps;
	/// <summary>
	/// 平台类型 以;分隔 为空则都显示，android和ios
	/// </summary>
	public string platform;
	/// <summary>
	/// Type id that the constructor assigns to _dataID.
	/// </summary>
	public const int dataID=6106;

	public AnnounceData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "AnnounceData";
	}
	
	/// <summary>
	/// Field order here differs from declaration order, with id after the timestamps, and must
	/// match toWriteBytesFull exactly. A mismatch shifts every later field.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int off=stream.startReadObj();
		
		title=stream.readUTF();
		content=stream.readUTF();
		creatTime=stream.readLong();
		startTime=stream.readLong();
		endTime=stream.readLong();
		id=stream.readInt();
		priority=stream.readInt();
		isValid=stream.readInt();

		// The flag separates a null map (false) from a present one, including an empty one with
		// length zero. An existing map is cleared and reused instead of reallocated.
		if(stream.readBoolean())
		{
			int func_len=stream.readLen();
			
			if(annLanMaps!=null)
			{
				annLanMaps.clear();
				annLanMaps.ensureCapacity(func_len);
			}
			else
			{
				annLanMaps=new IntObjectMap<AnnLanData>(func_len);
			}
			
			var col=annLanMaps;
			
			// Counts down func_len entries. Each entry is an int key, a presence flag and, if the
			// flag is set, a nested data object, so a key may map to null.
			for(int func_i=func_len-1;func_i>=0;--func_i)
			{
				int k;
				AnnLanData v;
				k=stream.readInt();
				if(stream.readBoolean())
				{
					var obj=stream.readDataFullNotNull();
					if(obj!=null)
					{
						// If the stream yields a different BaseData type, a fresh AnnLanData is
						// filled from it by shadowCopy. throwTypeReadError is called when obj's
						// type is not assignable from AnnLanData.
						if(obj is AnnLanData)
						{
							v=(AnnLanData)obj;
						}
						else
						{
							v=new AnnLanData();
							if(!obj.GetType().IsAssignableFrom(typeof(AnnLanData)))
								stream.throwTypeReadError(typeof(AnnLanData),obj.GetType());
							v.shadowCopy(obj);
						}
					}
					else
					{
						v=null;
					}
				}
				else
				{
					v=null;
				}
				
				col.put(k,v);
			}
		}
		else
		{
			annLanMaps=null;
		}

		// platform is read last, after the map, matching its position on the write side.
		platform=stream.readUTF();
		
		stream.endReadObj(off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int off=stream.startWriteObj();
		
		stream.writeUTF(title);
		stream.writeUTF(content);
		stream.writeLong(creatTime);
		stream.writeLong(startTime);
		stream.writeLong(endTime);
		stream.writeInt(id);
		stream.writeInt(priority);
		stream.writeInt(isValid);

		// For example, a map {1 -> a, 2 -> null} writes true and length 2, then key 1 with true
		// and a's full data, then key 2 with false. The order of the two entries follows the key
		// array scanned from its end.
		if(annLanMaps!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(annLanMaps.size());
			
			if(!annLanMaps.isEmpty())
			{
				// Slots in the key array that hold the free value are empty and are skipped, so
				// exactly size() entries follow the length.
				int func_freeVal=annLanMaps.getFreeValue();
				int[] func_keys=annLanMaps.getKeys();
				AnnLanData[] values=annLanMaps.getValues();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int k=func_keys[func_i];
					
					if(k!=func_freeVal)
					{
						AnnLanData v=values[func_i];
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeBoolean(true);
							stream.writeDataFullNotNull(v);
						}
						else
						{
							stream.writeBoolean(false);
						}
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeUTF(platform);
		
		stream.endWriteObj(off);
	}
	
	/// <summary>
	/// Uses the same layout as the full form but without startReadObj/endReadObj. Nested entries go
	/// through readDataSimpleNotNull and are cast directly to AnnLanData.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		title=stream.readUTF();
		content=stream.readUTF();
		creatTime=stream.readLong();
		startTime=stream.readLong();
		endTime=stream.readLong();
		id=stream.readInt();
		priority=stream.readInt();
		isValid=stream.readInt();

		if(stream.readBoolean())
		{
			int func_len=stream.readLen();
			
			if(annLanMaps!=null)
			{
				annLanMaps.clear();
				annLanMaps.ensureCapacity(func_len);
			}
			else
			{
				annLanMaps=new IntObjectMap<AnnLanData>(func_len);
			}
			
			var col=annLanMaps;
			
			for(int func_i=func_len-1;func_i>=0;--func_i)
			{
				int k;
				AnnLanData v;
				k=stream.readInt();
				if(stream.readBoolean())
				{
					v=(AnnLanData)stream.readDataSimpleNotNull();
				}
				else
				{
					v=null;
				}
				
				col.put(k,v);
			}
		}
		else
		{
			annLanMaps=null;
		}

		platform=stream.readUTF();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeUTF(title);
		stream.writeUTF(content);
		stream.writeLong(creatTime);
		stream.writeLong(startTime);
		stream.writeLong(endTime);
		stream.writeInt(id);
		stream.writeInt(priority);
		stream.writeInt(isValid);

		if(annLanMaps!=null)
		{
			stream.writeBoolean(true);
			stream.writeLen(annLanMaps.size());
			
			if(!annLanMaps.isEmpty())
			{
				int func_freeVal=annLanMaps.getFreeValue();
				int[] func_keys=annLanMaps.getKeys();
				AnnLanData[] values=annLanMaps.getValues();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int k=func_keys[func_i];
					
					if(k!=func_freeVal)
					{
						AnnLanData v=values[func_i];
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeBoolean(true);
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							stream.writeBoolean(false);
						}
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.writeUTF(platform);
	}



    /// <summary>
    /// Assigns every field, including the annLanMaps reference, so both objects share one map
    /// afterwards. A source of another type leaves this object untouched.
    /// </summary>
    protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AnnounceData))
			return;
		
		AnnounceData mData=(AnnounceData)data;
		
		title=mData.title;
		content=mData.content;
		creatTime=mData.creatTime;
		startTime=mData.startTime;
		endTime=mData.endTime;
		id=mData.id;
		priority=mData.priority;
		isValid=mData.isValid;
		annLanMaps=mData.annLanMaps;
		platform=mData.platform;
	}
	
	/// <summary>
	/// Unlike toShadowCopy, this builds a map of its own: an existing one is cleared and sized to
	/// the source. Each non-null value is put as its clone(), and null values stay null.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AnnounceData))
			return;
		
		AnnounceData mData=(AnnounceData)data;
		
		title=mData.title;
		content=mData.content;
		creatTime=mData.creatTime;
		startTime=mData.startTime;
		endTime=mData.endTime;
		id=mData.id;
		priority=mData.priority;
		isValid=mData.isValid;

		if(mData.annLanMaps!=null)
		{
			if(annLanMaps!=null)
			{
				annLanMaps.clear();
				annLanMaps.ensureCapacity(mData.annLanMaps.size());
			}
			else
			{
				annLanMaps=new IntObjectMap<AnnLanData>(mData.annLanMaps.size());
			}
			
			var tcol=annLanMaps;
			IntObjectMap<AnnLanData> scol=mData.annLanMaps;
			
			if(!scol.isEmpty())
			{
				int func_freeVal=scol.getFreeValue();
				int[] func_keys=scol.getKeys();
				AnnLanData[] func_values=scol.getValues();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int k=func_keys[func_i];
					
					if(k!=func_freeVal)
					{
						AnnLanData v=func_values[func_i];
						int _k;
						AnnLanData _v;
						_k=k;
						if(v!=null)
						{
							_v=(AnnLanData)v.clone();
						}
						else
						{
							_v=null;
						}
						
						tcol.put(_k,_v);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too, rather than empty.
			annLanMaps=null;
		}

		platform=mData.platform;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		AnnounceData mData=(AnnounceData)data;
		
		if(title!=mData.title)
			return false;
		if(content!=mData.content)
			return false;
		if(creatTime!=mData.creatTime)
			return false;
		if(startTime!=mData.startTime)
			return false;
		if(endTime!=mData.endTime)
			return false;
		if(id!=mData.id)
			return false;
		if(priority!=mData.priority)
			return false;
		if(isValid!=mData.isValid)
			return false;

		// Null maps equal only null maps. For two present maps the sizes must match, and for each
		// key here the other map's value must be null on both sides or equal by dataEquals.
		if(mData.annLanMaps!=null)
		{
			if(annLanMaps==null)
				return false;
			
			if(annLanMaps.size()!=mData.annLanMaps.size())
				return false;
				
			IntObjectMap<AnnLanData> values=mData.annLanMaps;
			if(!annLanMaps.isEmpty())
			{
				int func_freeVal=annLanMaps.getFreeValue();
				int[] func_keys=annLanMaps.getKeys();
				AnnLanData[] func_values=annLanMaps.getValues();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int k=func_keys[func_i];
					
					if(k!=func_freeVal)
					{
						AnnLanData v1=func_values[func_i];
						AnnLanData v2=values.get(k);
						
						if(v2!=null)
						{
							if(v1==null)
								return false;
							
							if(!v1.dataEquals(v2))
								return false;
						}
						else if(v1!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(annLanMaps!=null)
		{
			return false;
		}

		if(platform!=mData.platform)
			return false;

		return true;
	}
	
	/// <summary>
	/// Writes one name:value line per field. The map line shows its type and size, then a braced
	/// block with one key:value line per entry, or =null when the map is absent.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();writer.sb.Append("title"); writer.sb.Append(':');writer.sb.Append(title); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("content"); writer.sb.Append(':');writer.sb.Append(content); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("creatTime"); writer.sb.Append(':');writer.sb.Append(creatTime); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("startTime"); writer.sb.Append(':');writer.sb.Append(startTime); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("endTime"); writer.sb.Append(':');writer.sb.Append(endTime); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("id"); writer.sb.Append(':');writer.sb.Append(id); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("priority"); writer.sb.Append(':');writer.sb.Append(priority); writer.writeEnter();
		writer.writeTabs();writer.sb.Append("isValid"); writer.sb.Append(':');writer.sb.Append(isValid); writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("annLanMaps");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AnnLanData>");
		if(annLanMaps!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(annLanMaps.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!annLanMaps.isEmpty())
			{
				int func_freeVal=annLanMaps.getFreeValue();
				int[] func_keys=annLanMaps.getKeys();
				AnnLanData[] values=annLanMaps.getValues();
				for(int func_i=func_keys.Length-1;func_i>=0;--func_i)
				{
					int k=func_keys[func_i];
					
					if(k!=func_freeVal)
					{
						AnnLanData v=values[func_i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AnnLanData=null");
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
		
		writer.writeTabs();writer.sb.Append("platform"); writer.sb.Append(':');writer.sb.Append(platform); writer.writeEnter();
	}

	public override void initDefault()
	{

	}

	/// <summary>
	/// Resets every field before pooling. priority and isValid drop to 0, not the initializer value
	/// 1, and annLanMaps is set to null rather than cleared.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		title="";
		content="";
		creatTime=0;
		startTime=0;
		endTime=0;
		id=0;
		priority=0;
		isValid=0;
		annLanMaps=null;
		platform="";
	}
}

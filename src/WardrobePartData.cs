/*
 * Holds wardrobe state as BaseData: an int-keyed map of owned WardrobeItemData entries, a
 * two-level map from an int key to an IntIntMap of int pairs for the current outfit, and a boolean
 * flag. It overrides the BaseData hooks for full and simple byte reading and writing, shallow and
 * deep copy, field-by-field equality, a readable text dump, default setup and release. Every read
 * and write hook walks the fields in the same order: currentEquipMap, then ownIDsMap, then
 * prosperityTransfer. Each reader must stay in step with its writer. initDefault supplies empty
 * maps and toRelease sets them back to null.
 */
using ShineEngine;

/// <summary>
/// 衣橱
/// </summary>
public class WardrobePartData:BaseData
{
	/// <summary>
	/// Same number the constructor stores in _dataID, so the constant and the instance id must be
	/// changed together.
	/// </summary>
	public const int dataID=13152;
	/// <summary>已拥有衣橱物品id列表</summary>
	public IntObjectMap<WardrobeItemData> ownIDsMap;
	/// <summary>当前装扮id(装扮类型->槽位->衣橱Index)</summary>
	public IntObjectMap<IntIntMap> currentEquipMap;
	/// <summary>原生繁荣度是否已结算</summary>
	public bool prosperityTransfer;
	
	/** 构造 */
	public WardrobePartData()
	{
		// Keep equal to dataID above.
		_dataID=13152;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "WardrobePartData";
	}
	
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The field order here is currentEquipMap, ownIDsMap, prosperityTransfer, not the
		// declaration order, because it has to match toWriteBytesFull exactly. The offset returned
		// here is handed back to endReadObj at the end.
		int _off1=stream.startReadObj();
		
		int len=stream.readLen();
		
		// An existing map is cleared and resized instead of replaced, so any other holder of the
		// same instance sees the freshly read content.
		if(currentEquipMap!=null)
		{
			currentEquipMap.clear();
			currentEquipMap.ensureCapacity(len);
		}
		else
		{
			currentEquipMap=new IntObjectMap<IntIntMap>(len);
		}
		
		var map=currentEquipMap;
		
		int k1;
		IntIntMap v1;
		
		// The loop only counts down len entries; i is not an index, and pairs go into the map in
		// the order the stream delivers them.
		for(int i=len-1;i>=0;--i)
		{
			k1=stream.readInt();
			
			int len1=stream.readLen();
			// Each inner IntIntMap is always a new instance sized to its own count, unlike the
			// outer map, which is reused.
			IntIntMap v1M=new IntIntMap(len1);
			v1=v1M;
			
			int k2;
			int v2;
			
			for(int i1=len1-1;i1>=0;--i1)
			{
				k2=stream.readInt();
				v2=stream.readInt();
				
				v1M.put(k2,v2);
			}
			
			map.put(k1,v1);
		}
		
		int len2=stream.readLen();
		
		if(ownIDsMap!=null)
		{
			ownIDsMap.clear();
			ownIDsMap.ensureCapacity(len2);
		}
		else
		{
			ownIDsMap=new IntObjectMap<WardrobeItemData>(len2);
		}
		
		var map1=ownIDsMap;
		
		int k3;
		WardrobeItemData v3;
		
		for(int i=len2-1;i>=0;--i)
		{
			k3=stream.readInt();
			
			// If the stream yields an object that is not a WardrobeItemData, it is accepted only
			// when its type is a base type of WardrobeItemData. In that case its fields are
			// shallow-copied into a new WardrobeItemData, which is what gets stored. Any other
			// type is passed to throwTypeReadError with the expected and actual types. A null
			// result is stored as a null value under its key.
			BaseData v3T=stream.readDataFullNotNull();
			
			if(v3T!=null)
			{
				if(!(v3T is WardrobeItemData))
				{
					BaseData v3N=new WardrobeItemData();
					if(!v3T.GetType().IsAssignableFrom(typeof(WardrobeItemData)))
					{
						stream.throwTypeReadError(typeof(WardrobeItemData),v3T.GetType());
					}
					v3N.shadowCopy(v3T);
					v3T=v3N;
				}
				v3=(WardrobeItemData)v3T;
			}
			else
			{
				v3=null;
			}
			map1.put(k3,v3);
		}
		
		// The flag comes last, after both maps, mirroring the writer.
		prosperityTransfer=stream.readBoolean();
		
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Must emit fields in the same order that toReadBytesFull consumes them.
		int _off1=stream.startWriteObj();
		if(currentEquipMap!=null)
		{
			// The count comes from size(), and the reader loops exactly that many times. So the
			// number of key/value groups written below has to match this count.
			stream.writeLen(currentEquipMap.size());
			if(!currentEquipMap.isEmpty())
			{
				// The raw key array includes slots whose key equals getFreeValue(); those are
				// skipped. For example, a key array of length 8 holding 3 live keys writes a count
				// of 3 followed by 3 groups.
				int defV=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				IntIntMap v;
				int k;
				// Iterating the raw array backwards gives an order that follows the internal slot
				// layout, not key order, so readers must not rely on sorted keys.
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int defV1=v.getFreeValue();
								int[] keys1=v.getKeys();
								int[] values1=v.getValues();
								int v1;
								int k1;
								for(int i1=keys1.Length-1;i1>=0;--i1)
								{
									if((k1=keys1[i1])!=defV1)
									{
										v1=values1[i1];
										
										stream.writeInt(k1);
										stream.writeInt(v1);
									}
								}
							}
						}
						else
						{
							// For a null inner map, the key has already been written, and the null
							// is reported through nullObjError.
							nullObjError("currentEquipMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("currentEquipMap");
		}
		if(ownIDsMap!=null)
		{
			stream.writeLen(ownIDsMap.size());
			if(!ownIDsMap.isEmpty())
			{
				int defV=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				WardrobeItemData v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						stream.writeInt(k);
						if(v!=null)
						{
							// Items go out in full form, matching readDataFullNotNull in
							// toReadBytesFull.
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("ownIDsMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("ownIDsMap");
		}
		// The flag is written last, and the object bracket is closed with the offset from
		// startWriteObj.
		stream.writeBoolean(prosperityTransfer);
		stream.endWriteObj(_off1);
	}
	
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full reader but with no startReadObj/endReadObj bracket. It
		// pairs only with toWriteBytesSimple.
		int len=stream.readLen();
		
		if(currentEquipMap!=null)
		{
			currentEquipMap.clear();
			currentEquipMap.ensureCapacity(len);
		}
		else
		{
			currentEquipMap=new IntObjectMap<IntIntMap>(len);
		}
		
		var map=currentEquipMap;
		
		int k1;
		IntIntMap v1;
		
		for(int i=len-1;i>=0;--i)
		{
			k1=stream.readInt();
			
			int len1=stream.readLen();
			IntIntMap v1M=new IntIntMap(len1);
			v1=v1M;
			
			int k2;
			int v2;
			
			for(int i1=len1-1;i1>=0;--i1)
			{
				k2=stream.readInt();
				v2=stream.readInt();
				
				v1M.put(k2,v2);
			}
			
			map.put(k1,v1);
		}
		
		int len2=stream.readLen();
		
		if(ownIDsMap!=null)
		{
			ownIDsMap.clear();
			ownIDsMap.ensureCapacity(len2);
		}
		else
		{
			ownIDsMap=new IntObjectMap<WardrobeItemData>(len2);
		}
		
		var map1=ownIDsMap;
		
		int k3;
		WardrobeItemData v3;
		
		for(int i=len2-1;i>=0;--i)
		{
			k3=stream.readInt();
			
			// Items are read in simple form and cast directly, without the base-type conversion
			// that the full reader performs.
			v3=(WardrobeItemData)stream.readDataSimpleNotNull();
			
			map1.put(k3,v3);
		}
		
		prosperityTransfer=stream.readBoolean();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull minus the object bracket, and writes items with
		// writeDataSimpleNotNull.
		if(currentEquipMap!=null)
		{
			stream.writeLen(currentEquipMap.size());
			if(!currentEquipMap.isEmpty())
			{
				int defV=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				IntIntMap v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int defV1=v.getFreeValue();
								int[] keys1=v.getKeys();
								int[] values1=v.getValues();
								int v1;
								int k1;
								for(int i1=keys1.Length-1;i1>=0;--i1)
								{
									if((k1=keys1[i1])!=defV1)
									{
										v1=values1[i1];
										
										stream.writeInt(k1);
										stream.writeInt(v1);
									}
								}
							}
						}
						else
						{
							nullObjError("currentEquipMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("currentEquipMap");
		}
		if(ownIDsMap!=null)
		{
			stream.writeLen(ownIDsMap.size());
			if(!ownIDsMap.isEmpty())
			{
				int defV=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				WardrobeItemData v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("ownIDsMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("ownIDsMap");
		}
		stream.writeBoolean(prosperityTransfer);
	}
	
	/** 复制(浅拷贝)(悬空引用) */
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is WardrobePartData))
			return;
		
		WardrobePartData mData=(WardrobePartData)data;
		
		// Both maps are shared by reference, so a later change through either object shows in the
		// other.
		currentEquipMap=mData.currentEquipMap;
		ownIDsMap=mData.ownIDsMap;
		prosperityTransfer=mData.prosperityTransfer;
	}
	
	/** 复制(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is WardrobePartData))
			return;
		
		WardrobePartData mData=(WardrobePartData)data;
		
		// The target map is reused and cleared when present. Each inner IntIntMap is rebuilt entry
		// by entry, so the copy shares no outer or inner map with the source.
		if(mData.currentEquipMap!=null)
		{
			if(currentEquipMap!=null)
			{
				currentEquipMap.clear();
				currentEquipMap.ensureCapacity(mData.currentEquipMap.size());
			}
			else
			{
				currentEquipMap=new IntObjectMap<IntIntMap>(mData.currentEquipMap.size());
			}
			IntObjectMap<IntIntMap> v1Map=currentEquipMap;
			
			if(!mData.currentEquipMap.isEmpty())
			{
				int defV=mData.currentEquipMap.getFreeValue();
				int[] keys=mData.currentEquipMap.getKeys();
				IntIntMap[] values=mData.currentEquipMap.getValues();
				IntIntMap v;
				int k;
				IntIntMap v1U;
				int k1;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						k1=k;
						
						if(v!=null)
						{
							v1U=new IntIntMap(v.size());
							if(!v.isEmpty())
							{
								int defV1=v.getFreeValue();
								int[] keys1=v.getKeys();
								int[] values1=v.getValues();
								int v11;
								int k11;
								int v2;
								int k2;
								
								for(int i1=keys1.Length-1;i1>=0;--i1)
								{
									if((k11=keys1[i1])!=defV1)
									{
										v11=values1[i1];
										
										k2=k11;
										v2=v11;
										
										v1U.put(k2,v2);
									}
								}
							}
						}
						else
						{
							v1U=null;
							nullObjError("currentEquipMapU");
						}
						v1Map.put(k1,v1U);
					}
				}
			}
		}
		else
		{
			// A null source map makes the target null as well, and the null is reported through
			// nullObjError.
			currentEquipMap=null;
			
			nullObjError("currentEquipMap");
		}
		if(mData.ownIDsMap!=null)
		{
			if(ownIDsMap!=null)
			{
				ownIDsMap.clear();
				ownIDsMap.ensureCapacity(mData.ownIDsMap.size());
			}
			else
			{
				ownIDsMap=new IntObjectMap<WardrobeItemData>(mData.ownIDsMap.size());
			}
			IntObjectMap<WardrobeItemData> v3Map=ownIDsMap;
			
			if(!mData.ownIDsMap.isEmpty())
			{
				int defV=mData.ownIDsMap.getFreeValue();
				int[] keys=mData.ownIDsMap.getKeys();
				WardrobeItemData[] values=mData.ownIDsMap.getValues();
				WardrobeItemData v;
				int k;
				WardrobeItemData v3U;
				int k3;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						
						k3=k;
						
						if(v!=null)
						{
							// Items are duplicated with clone(), so the copy does not share
							// WardrobeItemData instances with the source.
							v3U=(WardrobeItemData)v.clone();
						}
						else
						{
							v3U=null;
							nullObjError("ownIDsMapU");
						}
						v3Map.put(k3,v3U);
					}
				}
			}
		}
		else
		{
			ownIDsMap=null;
			
			nullObjError("ownIDsMap");
		}
		prosperityTransfer=mData.prosperityTransfer;
	}
	
	/** 数据是否相等 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so a caller passing a different BaseData subtype gets an
		// InvalidCastException.
		WardrobePartData mData=(WardrobePartData)data;
		
		if(mData.currentEquipMap!=null)
		{
			if(currentEquipMap==null)
				return false;
			// Different sizes end the comparison early. Equal sizes plus every own key matching in
			// the other map is what the loop below relies on.
			if(currentEquipMap.size()!=mData.currentEquipMap.size())
				return false;
			
			IntObjectMap<IntIntMap> v1Map=mData.currentEquipMap;
			
			if(!currentEquipMap.isEmpty())
			{
				int defV=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				IntIntMap v;
				IntIntMap v1;
				int k;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						v1=v1Map.get(k);
						
						if(v1!=null)
						{
							if(v==null)
								return false;
							if(v.size()!=v1.size())
								return false;
							
								IntIntMap v11=v1;
							if(!v.isEmpty())
							{
								int defV1=v.getFreeValue();
								int[] keys1=v.getKeys();
								int[] values1=v.getValues();
								int v11V;
								int v2;
								int k1;
								
								for(int i1=keys1.Length-1;i1>=0;--i1)
								{
									if((k1=keys1[i1])!=defV1)
									{
										v11V=values1[i1];
										v2=v11.get(k1);
										
										// get alone cannot tell an absent key from a stored value
										// that equals what get returns when the key is absent, so
										// contains is also checked. For example, own {5:x} against
										// other {6:x} at equal size fails on contains(5).
										if(v11V!=v2 || !v11.contains(k1))
											return false;
									}
								}
							}
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else
		{
			if(currentEquipMap!=null)
				return false;
		}
		if(mData.ownIDsMap!=null)
		{
			if(ownIDsMap==null)
				return false;
			if(ownIDsMap.size()!=mData.ownIDsMap.size())
				return false;
			
			IntObjectMap<WardrobeItemData> v3Map=mData.ownIDsMap;
			
			if(!ownIDsMap.isEmpty())
			{
				int defV=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				WardrobeItemData v;
				WardrobeItemData v3;
				int k;
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						v3=v3Map.get(k);
						
						if(v3!=null)
						{
							if(v==null)
								return false;
							if(!v.dataEquals(v3))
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
		else
		{
			if(ownIDsMap!=null)
				return false;
		}
		// The flag is compared last, after both maps match.
		if(prosperityTransfer!=mData.prosperityTransfer)
			return false;
		return true;
	}
	
	/** 写数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Produces text such as currentEquipMap:Map<int,IntIntMap>(2) followed by a braced block
		// of key:Map<int,int>(n) entries, or =null in place of the block when a map is null.
		writer.writeTabs();
		writer.sb.Append("currentEquipMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntIntMap>");
		if(currentEquipMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(currentEquipMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!currentEquipMap.isEmpty())
			{
				int defV=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				IntIntMap v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append("Map<int,int>");
						if(v!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(v.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							if(!v.isEmpty())
							{
								int defV1=v.getFreeValue();
								int[] keys1=v.getKeys();
								int[] values1=v.getValues();
								int v1;
								int k1;
								for(int i1=keys1.Length-1;i1>=0;--i1)
								{
									if((k1=keys1[i1])!=defV1)
									{
										v1=values1[i1];
										writer.writeTabs();
										writer.sb.Append(k1);
										writer.sb.Append(':');
										writer.sb.Append(v1);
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
		writer.sb.Append("ownIDsMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,WardrobeItemData>");
		if(ownIDsMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(ownIDsMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!ownIDsMap.isEmpty())
			{
				int defV=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				WardrobeItemData v;
				int k;
				for(int i=keys.Length-1;i>=0;--i)
				{
					if((k=keys[i])!=defV)
					{
						v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("WardrobeItemData=null");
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
		writer.sb.Append("prosperityTransfer");
		writer.sb.Append(':');
		writer.sb.Append(prosperityTransfer);
		writer.writeEnter();
	}
	
	/** 初始化初值 */
	public override void initDefault()
	{
		// Gives empty maps so that the writers and the deep copy take their non-null paths.
		// prosperityTransfer is left as it is.
		currentEquipMap=new IntObjectMap<IntIntMap>();
		ownIDsMap=new IntObjectMap<WardrobeItemData>();
	}
	
	/** 回归默认 */
	protected override void toRelease(DataPool pool)
	{
		// Nulls both maps and clears the flag. Before the next write, initDefault or a read has to
		// supply maps, or the writers report nullObjError.
		currentEquipMap=null;
		ownIDsMap=null;
		prosperityTransfer=false;
	}
}

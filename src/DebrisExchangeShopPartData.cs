/*
 * Holds two maps (a nested int-to-(int-to-int) map and an int-to-long map) and implements the
 * BaseData hooks that serialize, copy, compare, print, initialize and release them. Every reader
 * and writer handles the nested map first and then the long map, each as a length followed by its
 * entries, so the read and write halves of a pair must stay in the same order. The full variants
 * add start/end object framing around that layout, while the simple variants write the bare
 * fields. Writers, copy, equality and printing all walk the maps' raw key and value arrays and
 * skip any slot whose key equals the map's free value.
 */
using ShineEngine;

/// <summary>
/// 碎料兑换商店部分数据
/// </summary>
public class DebrisExchangeShopPartData:BaseData
{
	/// <summary>
	/// 功能碎料兑换数量字典(key:功能ID,k2:碎料ID，v2:碎料兑换数量)
	/// </summary>
	public IntObjectMap<IntIntMap> functionDebrisExchangeNumMap;
	/// <summary>
	/// 碎料可获得道具数量字典(key:物品当量类型ID,value:累计获得道具数量)
	/// </summary>
	public IntLongMap totalObtainCurrencyNumMap;
	
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13201;
	
	/// <summary>
	/// Stamps the base-class type id with the constant, so every instance reports 13201 from
	/// construction on.
	/// </summary>
	public DebrisExchangeShopPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		// Returned as a fixed literal, so renaming the class does not change this value.
		return "DebrisExchangeShopPartData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The version token from startReadObj must be handed back to endReadObj at the end, and
		// the fields in between must be read in exactly the order toWriteBytesFull writes them.
		int _version=stream.startReadObj();
		
		{
			// Entry count of the outer map; a length of zero leaves an empty, non-null map.
			int len=stream.readLen();
			
			// An existing map is cleared and refilled in place rather than replaced, so any object
			// that shares this instance through toShadowCopy also sees the new contents.
			if(functionDebrisExchangeNumMap!=null)
			{
				functionDebrisExchangeNumMap.clear();
				functionDebrisExchangeNumMap.ensureCapacity(len);
			}
			else
			{
				functionDebrisExchangeNumMap=new IntObjectMap<IntIntMap>(len);
			}
			
			IntObjectMap<IntIntMap> functionDebrisExchangeNumMapT=functionDebrisExchangeNumMap;
			
			// Counts down only to run exactly len times; for example, len 3 reads three
			// key/inner-map pairs, each consuming one int key and then a length-prefixed block of
			// int pairs.
			for(int i=len-1;i>=0;--i)
			{
				int k=stream.readInt();
				
				int len2=stream.readLen();
				
				// Inner maps are always freshly allocated and sized to their own length prefix,
				// unlike the outer map, which is reused.
				IntIntMap v=new IntIntMap(len2);
				IntIntMap vv=v;
				
				for(int i2=len2-1;i2>=0;--i2)
				{
					int k2=stream.readInt();
					// Each inner entry is two ints in key-then-value order, matching what the
					// writer emits.
					var v2=stream.readInt();
					
					vv.put(k2,v2);
				}
				
				functionDebrisExchangeNumMapT.put(k,v);
			}
		}
		
		{
			// Second field: a length followed by int keys paired with long values.
			int len=stream.readLen();
			
			if(totalObtainCurrencyNumMap!=null)
			{
				totalObtainCurrencyNumMap.clear();
				totalObtainCurrencyNumMap.ensureCapacity(len);
			}
			else
			{
				totalObtainCurrencyNumMap=new IntLongMap(len);
			}
			
			IntLongMap totalObtainCurrencyNumMapT=totalObtainCurrencyNumMap;
			
			for(int i=len-1;i>=0;--i)
			{
				int k=stream.readInt();
				var v=stream.readLong();
				
				totalObtainCurrencyNumMapT.put(k,v);
			}
		}
		
		// Closes the framing opened by startReadObj using the same version token.
		stream.endReadObj(_version);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The offset from startWriteObj must be passed to endWriteObj after both fields are
		// written.
		int _offset=stream.startWriteObj();
		
		// A null map is reported through nullObjError instead of being written.
		if(functionDebrisExchangeNumMap!=null)
		{
			// The size is written up front, and the loop below then emits one entry for each
			// occupied slot, so the count matches the entries that follow.
			stream.writeLen(functionDebrisExchangeNumMap.size());
			
			if(!functionDebrisExchangeNumMap.isEmpty())
			{
				int freeVal=functionDebrisExchangeNumMap.getFreeValue();
				
				// getKeys exposes the whole backing table, including empty slots, so the loop
				// covers table.Length and filters on freeVal; for example, a table of length 8
				// holding 3 keys writes 3 entries.
				int[] table=functionDebrisExchangeNumMap.getKeys();
				IntIntMap[] values=functionDebrisExchangeNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						IntIntMap v=values[i];
						
						stream.writeInt(k);
						
						// Each occupied key is written first and then its inner map as a length
						// plus key/value int pairs; a null inner map goes to nullObjError.
						if(v!=null)
						{
							stream.writeLen(v.size());
							
							if(!v.isEmpty())
							{
								int freeVal2=v.getFreeValue();
								
								int[] table2=v.getKeys();
								int[] values2=v.getValues();
								
								for(int i2=table2.Length - 1;i2 >= 0;--i2)
								{
									int k2=table2[i2];
									
									if(k2!=freeVal2)
									{
										int v2=values2[i2];
										
										stream.writeInt(k2);
										stream.writeInt(v2);
									}
								}
							}
						}
						else
						{
							nullObjError("functionDebrisExchangeNumMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDebrisExchangeNumMap");
		}
		
		// Same pattern as the first map, with values written through writeLong.
		if(totalObtainCurrencyNumMap!=null)
		{
			stream.writeLen(totalObtainCurrencyNumMap.size());
			
			if(!totalObtainCurrencyNumMap.isEmpty())
			{
				int freeVal=totalObtainCurrencyNumMap.getFreeValue();
				
				int[] table=totalObtainCurrencyNumMap.getKeys();
				long[] values=totalObtainCurrencyNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						long v=values[i];
						
						stream.writeInt(k);
						stream.writeLong(v);
					}
				}
			}
		}
		else
		{
			nullObjError("totalObtainCurrencyNumMap");
		}
		
		// Completes the object framing opened at the start of this method.
		stream.endWriteObj(_offset);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Same layout as toReadBytesFull but without startReadObj/endReadObj, so it only pairs
			// with toWriteBytesSimple.
			int len=stream.readLen();
			
			if(functionDebrisExchangeNumMap!=null)
			{
				functionDebrisExchangeNumMap.clear();
				functionDebrisExchangeNumMap.ensureCapacity(len);
			}
			else
			{
				functionDebrisExchangeNumMap=new IntObjectMap<IntIntMap>(len);
			}
			
			IntObjectMap<IntIntMap> functionDebrisExchangeNumMapT=functionDebrisExchangeNumMap;
			
			for(int i=len-1;i>=0;--i)
			{
				int k=stream.readInt();
				
				int len2=stream.readLen();
				
				IntIntMap v=new IntIntMap(len2);
				IntIntMap vv=v;
				
				for(int i2=len2-1;i2>=0;--i2)
				{
					int k2=stream.readInt();
					var v2=stream.readInt();
					
					vv.put(k2,v2);
				}
				
				functionDebrisExchangeNumMapT.put(k,v);
			}
		}
		
		{
			int len=stream.readLen();
			
			if(totalObtainCurrencyNumMap!=null)
			{
				totalObtainCurrencyNumMap.clear();
				totalObtainCurrencyNumMap.ensureCapacity(len);
			}
			else
			{
				totalObtainCurrencyNumMap=new IntLongMap(len);
			}
			
			IntLongMap totalObtainCurrencyNumMapT=totalObtainCurrencyNumMap;
			
			for(int i=len-1;i>=0;--i)
			{
				int k=stream.readInt();
				var v=stream.readLong();
				
				totalObtainCurrencyNumMapT.put(k,v);
			}
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull field by field but without object framing; its output is only
		// readable by toReadBytesSimple.
		if(functionDebrisExchangeNumMap!=null)
		{
			stream.writeLen(functionDebrisExchangeNumMap.size());
			
			if(!functionDebrisExchangeNumMap.isEmpty())
			{
				int freeVal=functionDebrisExchangeNumMap.getFreeValue();
				
				int[] table=functionDebrisExchangeNumMap.getKeys();
				IntIntMap[] values=functionDebrisExchangeNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						IntIntMap v=values[i];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeLen(v.size());
							
							if(!v.isEmpty())
							{
								int freeVal2=v.getFreeValue();
								
								int[] table2=v.getKeys();
								int[] values2=v.getValues();
								
								for(int i2=table2.Length - 1;i2 >= 0;--i2)
								{
									int k2=table2[i2];
									
									if(k2!=freeVal2)
									{
										int v2=values2[i2];
										
										stream.writeInt(k2);
										stream.writeInt(v2);
									}
								}
							}
						}
						else
						{
							nullObjError("functionDebrisExchangeNumMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDebrisExchangeNumMap");
		}
		
		if(totalObtainCurrencyNumMap!=null)
		{
			stream.writeLen(totalObtainCurrencyNumMap.size());
			
			if(!totalObtainCurrencyNumMap.isEmpty())
			{
				int freeVal=totalObtainCurrencyNumMap.getFreeValue();
				
				int[] table=totalObtainCurrencyNumMap.getKeys();
				long[] values=totalObtainCurrencyNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						long v=values[i];
						
						stream.writeInt(k);
						stream.writeLong(v);
					}
				}
			}
		}
		else
		{
			nullObjError("totalObtainCurrencyNumMap");
		}
	}
	
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type is silently ignored and leaves this object unchanged.
		if(!(data is DebrisExchangeShopPartData))
			return;
		
		DebrisExchangeShopPartData dataT=(DebrisExchangeShopPartData)data;
		
		// Shares the source's map instances instead of copying them, so later mutations through
		// either object, including a read that clears and refills a map, affect both.
		functionDebrisExchangeNumMap=dataT.functionDebrisExchangeNumMap;
		totalObtainCurrencyNumMap=dataT.totalObtainCurrencyNumMap;
	}
	
	/// <summary>
	/// 复制
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DebrisExchangeShopPartData))
			return;
		
		DebrisExchangeShopPartData dataT=(DebrisExchangeShopPartData)data;
		
		// Deep copy: the outer map and every inner map are rebuilt entry by entry, so the result
		// shares no map instance with the source.
		if(dataT.functionDebrisExchangeNumMap!=null)
		{
			// Reuses this object's own map when present, clearing it and growing it to the source
			// size, otherwise allocates one of that size.
			if(functionDebrisExchangeNumMap!=null)
			{
				functionDebrisExchangeNumMap.clear();
				functionDebrisExchangeNumMap.ensureCapacity(dataT.functionDebrisExchangeNumMap.size());
			}
			else
			{
				functionDebrisExchangeNumMap=new IntObjectMap<IntIntMap>(dataT.functionDebrisExchangeNumMap.size());
			}
			
			IntObjectMap<IntIntMap> functionDebrisExchangeNumMapT=functionDebrisExchangeNumMap;
			
			if(!dataT.functionDebrisExchangeNumMap.isEmpty())
			{
				int freeVal=dataT.functionDebrisExchangeNumMap.getFreeValue();
				
				int[] table=dataT.functionDebrisExchangeNumMap.getKeys();
				IntIntMap[] values=dataT.functionDebrisExchangeNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						IntIntMap v=values[i];
						int kT=k;
						IntIntMap vT;
					
						if(v!=null)
						{
							// Each inner map is newly allocated at the source inner size before
							// its entries are copied over.
							vT=new IntIntMap(v.size());
							
							IntIntMap vTT=vT;
							
							if(!v.isEmpty())
							{
								int freeVal2=v.getFreeValue();
								
								int[] table2=v.getKeys();
								int[] values2=v.getValues();
								
								for(int i2=table2.Length - 1;i2 >= 0;--i2)
								{
									int k2=table2[i2];
									
									if(k2!=freeVal2)
									{
										int v2=values2[i2];
										int kT2=k2;
										int vT2=v2;
									
										vTT.put(kT2,vT2);
									}
								}
							}
						}
						else
						{
							// A null inner value in the source is stored as null here and also
							// reported through nullObjError.
							vT=null;
							nullObjError("functionDebrisExchangeNumMapU");
						}
						
						functionDebrisExchangeNumMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too, in addition to the error report.
			functionDebrisExchangeNumMap=null;
			nullObjError("functionDebrisExchangeNumMap");
		}
		
		if(dataT.totalObtainCurrencyNumMap!=null)
		{
			if(totalObtainCurrencyNumMap!=null)
			{
				totalObtainCurrencyNumMap.clear();
				totalObtainCurrencyNumMap.ensureCapacity(dataT.totalObtainCurrencyNumMap.size());
			}
			else
			{
				totalObtainCurrencyNumMap=new IntLongMap(dataT.totalObtainCurrencyNumMap.size());
			}
			
			IntLongMap totalObtainCurrencyNumMapT=totalObtainCurrencyNumMap;
			
			if(!dataT.totalObtainCurrencyNumMap.isEmpty())
			{
				int freeVal=dataT.totalObtainCurrencyNumMap.getFreeValue();
				
				int[] table=dataT.totalObtainCurrencyNumMap.getKeys();
				long[] values=dataT.totalObtainCurrencyNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						long v=values[i];
						int kT=k;
						long vT=v;
					
						totalObtainCurrencyNumMapT.put(kT,vT);
					}
				}
			}
		}
		else
		{
			totalObtainCurrencyNumMap=null;
			nullObjError("totalObtainCurrencyNumMap");
		}
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast, so passing data of another type throws InvalidCastException.
		DebrisExchangeShopPartData dataT=(DebrisExchangeShopPartData)data;
		
		if(dataT.functionDebrisExchangeNumMap!=null)
		{
			if(functionDebrisExchangeNumMap==null)
				return false;
			
			// Comparing sizes first lets a one-directional walk suffice: with equal sizes, every
			// own key being present in the other map with an equal value means the key sets are
			// identical.
			if(functionDebrisExchangeNumMap.size()!=dataT.functionDebrisExchangeNumMap.size())
				return false;
			
			IntObjectMap<IntIntMap> data2Map=dataT.functionDebrisExchangeNumMap;
			
			if(!functionDebrisExchangeNumMap.isEmpty())
			{
				int freeVal=functionDebrisExchangeNumMap.getFreeValue();
				
				int[] table=functionDebrisExchangeNumMap.getKeys();
				IntIntMap[] values=functionDebrisExchangeNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						IntIntMap v=values[i];
						
						// When the other map yields a non-null inner map, this key's own inner map
						// must be non-null, of equal size and equal entry by entry; when it yields
						// null, the own value must be null as well.
						IntIntMap data2V=data2Map.get(k);
						if(data2V!=null)
						{
							if(v==null)
								return false;
							
							if(v.size()!=data2V.size())
								return false;
							
							IntIntMap data2Map2=data2V;
							
							if(!v.isEmpty())
							{
								int freeVal2=v.getFreeValue();
								
								int[] table2=v.getKeys();
								int[] values2=v.getValues();
								
								for(int i2=table2.Length - 1;i2 >= 0;--i2)
								{
									int k2=table2[i2];
									
									if(k2!=freeVal2)
									{
										int v2=values2[i2];
										
										// The contains check is needed because get alone cannot
										// tell a missing key from one whose stored value happens
										// to equal v2.
										if(v2!=data2Map2.get(k2) || !data2Map2.contains(k2))
											return false;
									}
								}
							}
						}
						else
						{
							if(v!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(functionDebrisExchangeNumMap!=null)
				return false;
		}
		
		if(dataT.totalObtainCurrencyNumMap!=null)
		{
			if(totalObtainCurrencyNumMap==null)
				return false;
			
			if(totalObtainCurrencyNumMap.size()!=dataT.totalObtainCurrencyNumMap.size())
				return false;
			
			IntLongMap data2Map=dataT.totalObtainCurrencyNumMap;
			
			if(!totalObtainCurrencyNumMap.isEmpty())
			{
				int freeVal=totalObtainCurrencyNumMap.getFreeValue();
				
				int[] table=totalObtainCurrencyNumMap.getKeys();
				long[] values=totalObtainCurrencyNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						long v=values[i];
						
						// Same value-then-presence test as for the inner maps, applied to the long
						// values.
						if(v!=data2Map.get(k) || !data2Map.contains(k))
							return false;
					}
				}
			}
		}
		else
		{
			if(totalObtainCurrencyNumMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints each field as name, colon and type tag, then either the size in parentheses
		// followed by a braced block with one entry per line, or "=null".
		writer.writeTabs();
		writer.sb.Append("functionDebrisExchangeNumMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntIntMap>");
		
		if(functionDebrisExchangeNumMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDebrisExchangeNumMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!functionDebrisExchangeNumMap.isEmpty())
			{
				int freeVal=functionDebrisExchangeNumMap.getFreeValue();
				
				int[] table=functionDebrisExchangeNumMap.getKeys();
				IntIntMap[] values=functionDebrisExchangeNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						IntIntMap v=values[i];
						
						writer.writeTabs();
						// Each outer entry is printed as its key with the inner type tag, followed
						// by the inner map's own nested block at deeper indentation.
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
								int freeVal2=v.getFreeValue();
								
								int[] table2=v.getKeys();
								int[] values2=v.getValues();
								
								for(int i2=table2.Length - 1;i2 >= 0;--i2)
								{
									int k2=table2[i2];
									
									if(k2!=freeVal2)
									{
										int v2=values2[i2];
										
										writer.writeTabs();
										writer.sb.Append(k2);
										writer.sb.Append(':');
										writer.sb.Append(v2);
										
										writer.writeEnter();
									}
								}
							}
							
							writer.writeRightBrace();
						}
						else
						{
							// A null inner map prints inline as "=null" instead of a braced block.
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
		
		// Ends the first field's line before the second field starts at the current indentation.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("totalObtainCurrencyNumMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,long>");
		
		if(totalObtainCurrencyNumMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(totalObtainCurrencyNumMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!totalObtainCurrencyNumMap.isEmpty())
			{
				int freeVal=totalObtainCurrencyNumMap.getFreeValue();
				
				int[] table=totalObtainCurrencyNumMap.getKeys();
				long[] values=totalObtainCurrencyNumMap.getValues();
				
				for(int i=table.Length - 1;i >= 0;--i)
				{
					int k=table[i];
					
					if(k!=freeVal)
					{
						long v=values[i];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append(v);
						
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
	/// 构造组
	/// </summary>
	public override void initDefault()
	{
		// Gives a new object empty, non-null maps, so writing it does not hit the nullObjError
		// branches.
		functionDebrisExchangeNumMap=new IntObjectMap<IntIntMap>();
		totalObtainCurrencyNumMap=new IntLongMap();
	}
	
	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops both references rather than clearing the maps, so an object that shares them
		// through toShadowCopy keeps its contents.
		functionDebrisExchangeNumMap=null;
		totalObtainCurrencyNumMap=null;
	}
}

/*
 * Holds two integer-keyed maps, one from a key to a single BuffActivityData and one from a key to
 * an ordered SList of BuffActivityItemData, and implements the BaseData hooks for them: full and
 * simple binary read and write, shallow and deep copy, equality, a readable text dump, defaults
 * and release. Every hook handles funcMap first and buffMap second, and each map is written as a
 * count followed by key and value pairs, so readers and writers must keep that order. The full
 * format wraps the payload in start/end object markers and checks the runtime type of nested data.
 * The simple format has the same layout without the markers and casts nested data directly.
 */
using ShineEngine;using System;using System.Collections.Generic;using System.IO;using System.Reflection;using System.Runtime.CompilerServices;using System.Text;

/// <summary>
/// 活动数据
/// </summary>
public class BuffActivityPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13235;

	/** 活动映射 */
	public IntObjectMap<SList<BuffActivityItemData>> buffMap;
	/** 活动功能组 */
	public IntObjectMap<BuffActivityData> funcMap;
	
	/// <summary>
	/// Sets the inherited _dataID to the same value as the dataID constant.
	/// </summary>
	public BuffActivityPartData()
	{
		_dataID=13235;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "BuffActivityPartData";
	}
	
	/** 读取字节流(完整)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		
		// Opens the object block that endReadObj closes at the end; this pair must match
		// startWriteObj and endWriteObj in toWriteBytesFull.
		int _off1=stream.startReadObj();
		
		int funcMapLen=stream.readLen();
		
		// An existing map is cleared and reused rather than replaced, so any other holder of the
		// same map reference, for example after toShadowCopy, sees the newly read content.
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapLen);
		}
		else
		{
			funcMap=new IntObjectMap<BuffActivityData>(funcMapLen);
		}
		
		IntObjectMap<BuffActivityData> funcMapT=funcMap;
		
		// The loop only counts down funcMapLen entries, and each entry is an int key followed by a
		// full data object, matching what toWriteBytesFull emits.
		for(int funcMapI=funcMapLen-1;funcMapI>=0;--funcMapI)
		{
			BuffActivityData funcMapV;
			int funcMapK=stream.readInt();
			
			// The runtime type of the object is known only after reading, so the branches below
			// adapt it to BuffActivityData.
			BaseData funcMapV1=stream.readDataFullNotNull();
			if(funcMapV1!=null)
			{
				if(funcMapV1 is BuffActivityData)
				{
					funcMapV=(BuffActivityData)funcMapV1;
				}
				else
				{
					// At this point the object read is not a BuffActivityData. A fresh
					// BuffActivityData is built and its fields are shallow-copied from the read
					// object. If the read type is not a base type of BuffActivityData, it is first
					// passed to throwTypeReadError.
					funcMapV=new BuffActivityData();
					if(!funcMapV1.GetType().IsAssignableFrom(typeof(BuffActivityData)))
					stream.throwTypeReadError(typeof(BuffActivityData),funcMapV1.GetType());
					funcMapV.shadowCopy(funcMapV1);
				}
			}
			else
			{
				// A null result is stored as a null value under its key.
				funcMapV=null;
			}
			
			funcMapT.put(funcMapK,funcMapV);
		}
		
		// buffMap follows immediately, in the same shape: a length, then entries.
		int buffMapLen=stream.readLen();
		
		if(buffMap!=null)
		{
			buffMap.clear();
			buffMap.ensureCapacity(buffMapLen);
		}
		else
		{
			buffMap=new IntObjectMap<SList<BuffActivityItemData>>(buffMapLen);
		}
		
		IntObjectMap<SList<BuffActivityItemData>> buffMapT=buffMap;
		
		for(int buffMapI=buffMapLen-1;buffMapI>=0;--buffMapI)
		{
			int buffMapK=stream.readInt();
			
			// A new list is created for each key and never reused, so lists held before the read
			// are left untouched.
			SList<BuffActivityItemData> buffMapV1=new SList<BuffActivityItemData>();
			SList<BuffActivityItemData> buffMapV1T=buffMapV1;
			int buffMapV1Len=stream.readLen();
			
			// Elements are appended in stream order, so although this loop counts down, the list
			// is rebuilt in the order toWriteBytesFull wrote it, index 0 first.
			for(int buffMapV1I=buffMapV1Len-1;buffMapV1I>=0;--buffMapV1I)
			{
				BuffActivityItemData buffMapV1V;
				BaseData buffMapV1V1=stream.readDataFullNotNull();
				if(buffMapV1V1!=null)
				{
					if(buffMapV1V1 is BuffActivityItemData)
					{
						buffMapV1V=(BuffActivityItemData)buffMapV1V1;
					}
					else
					{
						buffMapV1V=new BuffActivityItemData();
						if(!buffMapV1V1.GetType().IsAssignableFrom(typeof(BuffActivityItemData)))
						stream.throwTypeReadError(typeof(BuffActivityItemData),buffMapV1V1.GetType());
						buffMapV1V.shadowCopy(buffMapV1V1);
					}
				}
				else
				{
					buffMapV1V=null;
				}
				
				buffMapV1T.add(buffMapV1V);
			}
			
			buffMapT.put(buffMapK,buffMapV1);
		}
		
		// Closes the object block opened at the start, and must run only after both maps are read.
		stream.endReadObj(_off1);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		
		// Opens the object block that toReadBytesFull closes with endReadObj.
		int _off1=stream.startWriteObj();
		
		if(funcMap!=null)
		{
			// size() is written as the entry count, and the reader reads exactly that many key and
			// value pairs.
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				// getKeys and getValues are walked as parallel arrays by slot index. Slots whose
				// key equals the free value are skipped as unused, so only live entries are
				// emitted.
				int funcMapFreeVal=funcMap.getFreeValue();
				int[] funcMapKeys=funcMap.getKeys();
				BuffActivityData[] funcMapValues=funcMap.getValues();
				for(int funcMapI=funcMapKeys.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapKey=funcMapKeys[funcMapI];
					
					if(funcMapKey!=funcMapFreeVal)
					{
						BuffActivityData funcMapValue=funcMapValues[funcMapI];
						
						// The key is written before the value is checked, and nullObjError is
						// called with a label naming the field when the value is null.
						stream.writeInt(funcMapKey);
						if(funcMapValue!=null)
						{
							stream.writeDataFullNotNull(funcMapValue);
						}
						else
						{
							nullObjError("funcMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
		
		if(buffMap!=null)
		{
			stream.writeLen(buffMap.size());
			
			if(!buffMap.isEmpty())
			{
				int buffMapFreeVal=buffMap.getFreeValue();
				int[] buffMapKeys=buffMap.getKeys();
				SList<BuffActivityItemData>[] buffMapValues=buffMap.getValues();
				for(int buffMapI=buffMapKeys.Length-1;buffMapI >= 0;--buffMapI)
				{
					int buffMapKey=buffMapKeys[buffMapI];
					
					if(buffMapKey!=buffMapFreeVal)
					{
						SList<BuffActivityItemData> buffMapValue=buffMapValues[buffMapI];
						
						stream.writeInt(buffMapKey);
						if(buffMapValue!=null)
						{
							SList<BuffActivityItemData> buffMapValueT=buffMapValue;
							int buffMapValueLen=buffMapValueT.size();
							stream.writeLen(buffMapValueLen);
							if(!buffMapValueT.isEmpty())
							{
								BuffActivityItemData[] buffMapValueDatas=buffMapValueT.getValues();
								
								// Elements are written from index 0 upward, which lets the reader
								// rebuild the list in the same order.
								for(int buffMapValueI=0,buffMapValueLenT=buffMapValueT.length();buffMapValueI<buffMapValueLenT;++buffMapValueI)
								{
									BuffActivityItemData buffMapValueV=buffMapValueDatas[buffMapValueI];
									
									if(buffMapValueV!=null)
									{
										stream.writeDataFullNotNull(buffMapValueV);
									}
									else
									{
										nullObjError("buffMapVV");
									}
								}
							}
						}
						else
						{
							nullObjError("buffMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buffMap");
		}
		
		stream.endWriteObj(_off1);
	}

	/** 读取字节流(简版)*/
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same layout as toReadBytesFull, but without the startReadObj and endReadObj wrapper.
		int funcMapLen=stream.readLen();
		
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapLen);
		}
		else
		{
			funcMap=new IntObjectMap<BuffActivityData>(funcMapLen);
		}
		
		IntObjectMap<BuffActivityData> funcMapT=funcMap;
		
		for(int funcMapI=funcMapLen-1;funcMapI>=0;--funcMapI)
		{
			BuffActivityData funcMapV;
			int funcMapK=stream.readInt();
			
			// The simple format casts directly. A value of another type raises
			// InvalidCastException from the cast instead of going through throwTypeReadError.
			funcMapV=(BuffActivityData)stream.readDataSimpleNotNull();
			
			funcMapT.put(funcMapK,funcMapV);
		}
		
		int buffMapLen=stream.readLen();
		
		if(buffMap!=null)
		{
			buffMap.clear();
			buffMap.ensureCapacity(buffMapLen);
		}
		else
		{
			buffMap=new IntObjectMap<SList<BuffActivityItemData>>(buffMapLen);
		}
		
		IntObjectMap<SList<BuffActivityItemData>> buffMapT=buffMap;
		
		for(int buffMapI=buffMapLen-1;buffMapI>=0;--buffMapI)
		{
			int buffMapK=stream.readInt();
			
			SList<BuffActivityItemData> buffMapV1=new SList<BuffActivityItemData>();
			SList<BuffActivityItemData> buffMapV1T=buffMapV1;
			int buffMapV1Len=stream.readLen();
			
			for(int buffMapV1I=buffMapV1Len-1;buffMapV1I>=0;--buffMapV1I)
			{
				BuffActivityItemData buffMapV1V;
				// Elements are appended in stream order with the same direct cast as the map
				// values.
				buffMapV1V=(BuffActivityItemData)stream.readDataSimpleNotNull();
				
				buffMapV1T.add(buffMapV1V);
			}
			
			buffMapT.put(buffMapK,buffMapV1);
		}
		
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		// Mirrors toWriteBytesFull field by field and entry by entry, using writeDataSimpleNotNull
		// and no object markers, so it must stay in step with toReadBytesSimple.
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				int funcMapFreeVal=funcMap.getFreeValue();
				int[] funcMapKeys=funcMap.getKeys();
				BuffActivityData[] funcMapValues=funcMap.getValues();
				for(int funcMapI=funcMapKeys.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapKey=funcMapKeys[funcMapI];
					
					if(funcMapKey!=funcMapFreeVal)
					{
						BuffActivityData funcMapValue=funcMapValues[funcMapI];
						
						stream.writeInt(funcMapKey);
						if(funcMapValue!=null)
						{
							stream.writeDataSimpleNotNull(funcMapValue);
						}
						else
						{
							nullObjError("funcMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
		
		if(buffMap!=null)
		{
			stream.writeLen(buffMap.size());
			
			if(!buffMap.isEmpty())
			{
				int buffMapFreeVal=buffMap.getFreeValue();
				int[] buffMapKeys=buffMap.getKeys();
				SList<BuffActivityItemData>[] buffMapValues=buffMap.getValues();
				for(int buffMapI=buffMapKeys.Length-1;buffMapI >= 0;--buffMapI)
				{
					int buffMapKey=buffMapKeys[buffMapI];
					
					if(buffMapKey!=buffMapFreeVal)
					{
						SList<BuffActivityItemData> buffMapValue=buffMapValues[buffMapI];
						
						stream.writeInt(buffMapKey);
						if(buffMapValue!=null)
						{
							SList<BuffActivityItemData> buffMapValueT=buffMapValue;
							int buffMapValueLen=buffMapValueT.size();
							stream.writeLen(buffMapValueLen);
							if(!buffMapValueT.isEmpty())
							{
								BuffActivityItemData[] buffMapValueDatas=buffMapValueT.getValues();
								
								for(int buffMapValueI=0,buffMapValueLenT=buffMapValueT.length();buffMapValueI<buffMapValueLenT;++buffMapValueI)
								{
									BuffActivityItemData buffMapValueV=buffMapValueDatas[buffMapValueI];
									
									if(buffMapValueV!=null)
									{
										stream.writeDataSimpleNotNull(buffMapValueV);
									}
									else
									{
										nullObjError("buffMapVV");
									}
								}
							}
						}
						else
						{
							nullObjError("buffMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buffMap");
		}
	}

	/** 复制(潜拷贝)*/
	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type is ignored, and this object is left unchanged.
		if(!(data is BuffActivityPartData))
			return;
		
		BuffActivityPartData mData=(BuffActivityPartData)data;
		
		// Only references are copied, so both objects share the same maps. A later change to
		// either, including the clear-and-refill done by a read or by toCopy, shows in both.
		funcMap=mData.funcMap;
		buffMap=mData.buffMap;
	}
	
	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// Data of any other type is ignored. Otherwise the maps here are cleared and refilled, or
		// created if null, and every value is rebuilt with clone(), so only the int keys are
		// carried over by value.
		if(!(data is BuffActivityPartData))
			return;
		
		BuffActivityPartData mData=(BuffActivityPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(funcMap!=null)
			{
				funcMap.clear();
				// Reserves room for the source count before the puts; for example, a source with 5
				// entries reserves 5 slots here.
				funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<BuffActivityData>(mData.funcMap.size());
			}
			
			IntObjectMap<BuffActivityData> funcMapT=funcMap;
			
			if(!mData.funcMap.isEmpty())
			{
				int funcMapFreeVal=mData.funcMap.getFreeValue();
				int[] funcMapKeys=mData.funcMap.getKeys();
				BuffActivityData[] funcMapValues=mData.funcMap.getValues();
				for(int funcMapI=funcMapKeys.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapKey=funcMapKeys[funcMapI];
					
					if(funcMapKey!=funcMapFreeVal)
					{
						BuffActivityData funcMapValue=funcMapValues[funcMapI];
						
						int funcMapKeyU=funcMapKey;
						BuffActivityData funcMapValueU;
						
						if(funcMapValue!=null)
						{
							// clone() builds a separate value object, which is cast back to
							// BuffActivityData.
							funcMapValueU=(BuffActivityData)funcMapValue.clone();
						}
						else
						{
							// A null source value stays null in the copy, after nullObjError is
							// called with the field label.
							funcMapValueU=null;
							nullObjError("funcMapU");
						}
						
						funcMapT.put(funcMapKeyU,funcMapValueU);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too, so the copy mirrors the source's shape.
			funcMap=null;
			nullObjError("funcMap");
		}
		
		if(mData.buffMap!=null)
		{
			if(buffMap!=null)
			{
				buffMap.clear();
				buffMap.ensureCapacity(mData.buffMap.size());
			}
			else
			{
				buffMap=new IntObjectMap<SList<BuffActivityItemData>>(mData.buffMap.size());
			}
			
			IntObjectMap<SList<BuffActivityItemData>> buffMapT=buffMap;
			
			if(!mData.buffMap.isEmpty())
			{
				int buffMapFreeVal=mData.buffMap.getFreeValue();
				int[] buffMapKeys=mData.buffMap.getKeys();
				SList<BuffActivityItemData>[] buffMapValues=mData.buffMap.getValues();
				for(int buffMapI=buffMapKeys.Length-1;buffMapI >= 0;--buffMapI)
				{
					int buffMapKey=buffMapKeys[buffMapI];
					
					if(buffMapKey!=buffMapFreeVal)
					{
						SList<BuffActivityItemData> buffMapValue=buffMapValues[buffMapI];
						
						int buffMapKeyU=buffMapKey;
						SList<BuffActivityItemData> buffMapValueU;
						
						if(buffMapValue!=null)
						{
							// Each list is rebuilt element by element in index order, cloning each
							// item and keeping the source's ordering.
							buffMapValueU=new SList<BuffActivityItemData>();
							SList<BuffActivityItemData> buffMapValueUT=buffMapValueU;
							
							if(!buffMapValue.isEmpty())
							{
								BuffActivityItemData[] buffMapValueDatas=buffMapValue.getValues();
								for(int buffMapValueI=0,buffMapValueLen=buffMapValue.length();buffMapValueI<buffMapValueLen;++buffMapValueI)
								{
									BuffActivityItemData buffMapValueE=buffMapValueDatas[buffMapValueI];
									
									BuffActivityItemData buffMapValueEU;
									if(buffMapValueE!=null)
									{
										buffMapValueEU=(BuffActivityItemData)buffMapValueE.clone();
									}
									else
									{
										buffMapValueEU=null;
										nullObjError("buffMapUU");
									}
									
									buffMapValueUT.add(buffMapValueEU);
								}
							}
						}
						else
						{
							buffMapValueU=null;
							nullObjError("buffMapU");
						}
						
						buffMapT.put(buffMapKeyU,buffMapValueU);
					}
				}
			}
		}
		else
		{
			buffMap=null;
			nullObjError("buffMap");
		}
	}
	
	/// <summary>
	/// 数据比较
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so data must be a BuffActivityPartData; any other type throws
		// InvalidCastException here.
		BuffActivityPartData mData=(BuffActivityPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(funcMap==null)
				return false;
			
			// Equal sizes are needed first. For {1:a,2:b} against {1:a,3:b} the size check passes,
			// so the per-key lookup below decides.
			if(funcMap.size()!=mData.funcMap.size())
				return false;
			
			IntObjectMap<BuffActivityData> funcMap2=mData.funcMap;
			if(!funcMap.isEmpty())
			{
				int funcMapFreeVal=funcMap.getFreeValue();
				int[] funcMapKeys=funcMap.getKeys();
				BuffActivityData[] funcMapValues=funcMap.getValues();
				for(int funcMapI=funcMapKeys.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapKey=funcMapKeys[funcMapI];
					
					if(funcMapKey!=funcMapFreeVal)
					{
						BuffActivityData funcMapValue=funcMapValues[funcMapI];
						// Each live key of this map is looked up in the other map with get. Null
						// on both sides counts as equal, null on only one side as different.
						BuffActivityData funcMapValue2=funcMap2.get(funcMapKey);
						if(funcMapValue2!=null)
						{
							if(funcMapValue==null)
								return false;
							
							if(!funcMapValue.dataEquals(funcMapValue2))
								return false;
						}
						else
						{
							if(funcMapValue!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(funcMap!=null)
				return false;
		}
		
		if(mData.buffMap!=null)
		{
			if(buffMap==null)
				return false;
			
			if(buffMap.size()!=mData.buffMap.size())
				return false;
			
			IntObjectMap<SList<BuffActivityItemData>> buffMap2=mData.buffMap;
			if(!buffMap.isEmpty())
			{
				int buffMapFreeVal=buffMap.getFreeValue();
				int[] buffMapKeys=buffMap.getKeys();
				SList<BuffActivityItemData>[] buffMapValues=buffMap.getValues();
				for(int buffMapI=buffMapKeys.Length-1;buffMapI >= 0;--buffMapI)
				{
					int buffMapKey=buffMapKeys[buffMapI];
					
					if(buffMapKey!=buffMapFreeVal)
					{
						SList<BuffActivityItemData> buffMapValue=buffMapValues[buffMapI];
						// List values use the same null rules as funcMap before their elements are
						// compared.
						SList<BuffActivityItemData> buffMapValue2=buffMap2.get(buffMapKey);
						if(buffMapValue2!=null)
						{
							if(buffMapValue==null)
								return false;
							
							// Lists compare by length, then element by element at the same index,
							// so the same items in a different order are unequal.
							if(buffMapValue.size()!=buffMapValue2.size())
								return false;
							
							SList<BuffActivityItemData> _tb1=buffMapValue;
							SList<BuffActivityItemData> _tb2=buffMapValue2;
							
							for(int _ti1=0,_tlen1=_tb1.size();_ti1<_tlen1;++_ti1)
							{
								BuffActivityItemData _te1=_tb1.get(_ti1);
								BuffActivityItemData _te2=_tb2.get(_ti1);
								if(_te2!=null)
								{
									if(_te1==null)
										return false;
									
									if(!_te1.dataEquals(_te2))
										return false;
								}
								else
								{
									if(_te1!=null)
										return false;
								}
							}
						}
						else
						{
							if(buffMapValue!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(buffMap!=null)
				return false;
		}
		
		return true;
	}

	/** 写入数据字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Appends a readable dump. For a two-entry map the header reads
		// funcMap:Map<int,BuffActivityData>(2), followed by one indented key:value line per live
		// entry between braces.
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BuffActivityData>");
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcMap.isEmpty())
			{
				int funcMapFreeVal=funcMap.getFreeValue();
				int[] funcMapKeys=funcMap.getKeys();
				BuffActivityData[] funcMapValues=funcMap.getValues();
				for(int funcMapI=funcMapKeys.Length-1;funcMapI >= 0;--funcMapI)
				{
					int funcMapKey=funcMapKeys[funcMapI];
					
					if(funcMapKey!=funcMapFreeVal)
					{
						BuffActivityData funcMapValue=funcMapValues[funcMapI];
						
						writer.writeTabs();
						writer.sb.Append(funcMapKey);
						writer.sb.Append(':');
						if(funcMapValue!=null)
						{
							funcMapValue.writeDataString(writer);
						}
						else
						{
							// A null value is printed as BuffActivityData=null, so the dump still
							// covers every live key.
							writer.sb.Append("BuffActivityData=null");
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
		writer.sb.Append("buffMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,SList<BuffActivityItemData>>");
		if(buffMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(buffMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!buffMap.isEmpty())
			{
				int buffMapFreeVal=buffMap.getFreeValue();
				int[] buffMapKeys=buffMap.getKeys();
				SList<BuffActivityItemData>[] buffMapValues=buffMap.getValues();
				for(int buffMapI=buffMapKeys.Length-1;buffMapI >= 0;--buffMapI)
				{
					int buffMapKey=buffMapKeys[buffMapI];
					
					if(buffMapKey!=buffMapFreeVal)
					{
						SList<BuffActivityItemData> buffMapValue=buffMapValues[buffMapI];
						
						writer.writeTabs();
						writer.sb.Append(buffMapKey);
						writer.sb.Append(':');
						// Each list prints its count, then one line per element labelled by its
						// index, which nests a second brace level inside the map.
						writer.sb.Append("List<BuffActivityItemData>");
						if(buffMapValue!=null)
						{
							SList<BuffActivityItemData> buffMapValueT=buffMapValue;
							int buffMapValueLen=buffMapValueT.size();
							writer.sb.Append('(');
							writer.sb.Append(buffMapValueLen);
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							for(int buffMapValueI=0;buffMapValueI<buffMapValueLen;++buffMapValueI)
							{
								BuffActivityItemData buffMapValueV=buffMapValueT.get(buffMapValueI);
								
								writer.writeTabs();
								writer.sb.Append(buffMapValueI);
								writer.sb.Append(':');
								if(buffMapValueV!=null)
								{
									buffMapValueV.writeDataString(writer);
								}
								else
								{
									writer.sb.Append("BuffActivityItemData=null");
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
					}
				}
			}
			
			writer.writeRightBrace();
		}
		else
		{
			// A null map is shown as =null after its type text instead of a count and braces.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// The defaults are fresh empty maps, so a default object writes two zero counts and no
		// entries.
		funcMap=new IntObjectMap<BuffActivityData>();
		buffMap=new IntObjectMap<SList<BuffActivityItemData>>();
	}
	
	
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		
		// Only the references are dropped and the maps are not cleared, so another object sharing
		// them through toShadowCopy keeps its content. Until initDefault or a read runs again, the
		// write methods take their null-map paths.
		funcMap=null;
		buffMap=null;
	}
	
	
}

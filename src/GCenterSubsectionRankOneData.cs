/*
 * Holds a segmented rank entry's robot data as a two-level int-keyed map of RobotRankData lists,
 * plus robotIndex and two refresh times, and carries all of it through the BaseData hooks. The
 * full and simple readers rebuild the nested map from a length-prefixed layout produced by the
 * matching writers: an outer count, then for each outer key its inner count, then for each inner
 * key the list count and every RobotRankData, followed by robotIndex, lastRefreshTime and
 * createRefreshTime. toShadowCopy shares the map reference, while toCopy rebuilds every map and
 * list and clones each element. Equality and the text dump walk the same three levels.
 */
using ShineEngine;

/// <summary>
/// GCenter分段排行版一条数据(6248)
/// </summary>
public class GCenterSubsectionRankOneData:BaseData
{
	/// <summary>
	/// Type number for this data, also assigned to _dataID in the constructor.
	/// </summary>
	public const int dataID=6248;

	///<summary>机器人列表2级数组</summary>
	public IntObjectMap<IntObjectMap<SList<RobotRankData>>> robotListMap;
	///<summary>当前应该使用第几份机器人数据</summary>
	public int robotIndex;
	///<summary>创建刷新时间</summary>
	public long createRefreshTime;
	///<summary>上次刷新时间</summary>
	public long lastRefreshTime;

	public GCenterSubsectionRankOneData()
	{
		_dataID=6248;
	}

	public override string getDataClassName()
	{
		return "GCenterSubsectionRankOneData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// For example, a map {3:{1:[a,b]}} arrives as outer len 1, key 3, inner len 1, key 1, list
		// len 2, then a and b in full form, then robotIndex, lastRefreshTime and
		// createRefreshTime, all inside the startReadObj/endReadObj pair.
		int startPos=stream.startReadObj();
		int len=stream.readLen();
		
		// An existing outer map is cleared and reused with room for len entries; inner maps and
		// lists are always newly allocated.
		if(robotListMap!=null)
		{
			robotListMap.clear();
			robotListMap.ensureCapacity(len);
		}
		else
		{
			robotListMap=new IntObjectMap<IntObjectMap<SList<RobotRankData>>>(len);
		}
		
		IntObjectMap<IntObjectMap<SList<RobotRankData>>> robotListMapT=robotListMap;
		
		// The loops count down only to run the given number of times. Map entries are keyed, and
		// list elements are appended in the order read, so each list keeps its stream order.
		for(int i=len - 1;i >= 0;--i)
		{
			int key=stream.readInt();
			int len2=stream.readLen();
			
			IntObjectMap<SList<RobotRankData>> v2=new IntObjectMap<SList<RobotRankData>>(len2);
			
			IntObjectMap<SList<RobotRankData>> v2T=v2;
			
			for(int j=len2 - 1;j >= 0;--j)
			{
				int key2=stream.readInt();
				int len3=stream.readLen();
				
				SList<RobotRankData> v3=new SList<RobotRankData>();
				
				SList<RobotRankData> v3T=v3;
				
				for(int k=len3 - 1;k >= 0;--k)
				{
					RobotRankData v4;
					// Each element is a full-form object; one that is already a RobotRankData is
					// stored as is.
					BaseData baseDataProto4=stream.readDataFullNotNull();
					
					if(baseDataProto4!=null)
					{
						if(baseDataProto4 is RobotRankData)
						{
							v4=(RobotRankData)baseDataProto4;
						}
						else
						{
							// Any other type gets a new RobotRankData filled by shadowCopy from
							// the read object. Before that, throwTypeReadError is called when the
							// read type is neither RobotRankData nor one of its base types.
							v4=new RobotRankData();
							
							if(!(baseDataProto4.GetType().IsAssignableFrom(typeof(RobotRankData))))
							{
								stream.throwTypeReadError(typeof(RobotRankData),baseDataProto4.GetType());
							}
							
							v4.shadowCopy(baseDataProto4);
						}
					}
					else
					{
						// A null read result is stored as a null entry in the list.
						v4=null;
					}
					
					v3T.add(v4);
				}
				
				v2T.put(key2,v3);
			}
			
			robotListMapT.put(key,v2);
		}
		
		// The scalar fields follow the map, with lastRefreshTime before createRefreshTime, which
		// is not their declaration order; both writers use this same order.
		robotIndex=stream.readInt();
		
		lastRefreshTime=stream.readLong();
		
		createRefreshTime=stream.readLong();
		
		stream.endReadObj(startPos);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Mirrors toReadBytesFull: each level writes its size() before its entries, and each
		// RobotRankData goes through writeDataFullNotNull.
		int startPos=stream.startWriteObj();
		
		if(robotListMap!=null)
		{
			stream.writeLen(robotListMap.size());
			if(!robotListMap.isEmpty())
			{
				// Keys equal to getFreeValue() mark unused slots in the key array and are skipped;
				// each value is taken from the same index of getValues().
				int k_nullV=robotListMap.getFreeValue();
				int[] keys=robotListMap.getKeys();
				IntObjectMap<SList<RobotRankData>>[] values=robotListMap.getValues();
				
				for(int i_=keys.Length - 1;i_ >= 0;--i_)
				{
					int mapKey=keys[i_];
					
					if(mapKey!=k_nullV)
					{
						IntObjectMap<SList<RobotRankData>> mapValue=values[i_];
						stream.writeInt(mapKey);
						// A null inner map, list or element is not written; it is reported to
						// nullObjError under a name whose count of V letters gives its depth.
						if(mapValue!=null)
						{
							stream.writeLen(mapValue.size());
							if(!mapValue.isEmpty())
							{
								int k_nullVV=mapValue.getFreeValue();
								int[] keysV=mapValue.getKeys();
								SList<RobotRankData>[] valuesV=mapValue.getValues();
								for(int i_k_nullVV=keysV.Length - 1;i_k_nullVV >= 0;--i_k_nullVV)
								{
									int mapKeyV=keysV[i_k_nullVV];
									
									if(mapKeyV!=k_nullVV)
									{
										SList<RobotRankData> mapValueV=valuesV[i_k_nullVV];
										stream.writeInt(mapKeyV);
										if(mapValueV!=null)
										{
											stream.writeLen(mapValueV.size());
											if(!mapValueV.isEmpty())
											{
												RobotRankData v13T;
												RobotRankData[] valuesVVVV;
												// Elements are written by position from 0 to
												// length()-1, so the reader's appends rebuild the
												// list in the same order.
												for(int w13=0,avlen13=mapValueV.length();w13 < avlen13;++w13)
												{
													v13T=(valuesVVVV=mapValueV.getValues())[w13];
													
													if(v13T!=null)
													{
														stream.writeDataFullNotNull(v13T);
													}
													else
													{
														nullObjError("robotListMapVVV");
													}
												}
											}
										}
										else
										{
											nullObjError("robotListMapVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("robotListMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("robotListMap");
		}
		
		// Scalars are written in the order toReadBytesFull reads them.
		stream.writeInt(robotIndex);
		
		stream.writeLong(lastRefreshTime);
		
		stream.writeLong(createRefreshTime);
		
		stream.endWriteObj(startPos);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same nested layout as the full read, but without the object wrapper and with elements in
		// simple form.
		int len=stream.readLen();
		
		if(robotListMap!=null)
		{
			robotListMap.clear();
			robotListMap.ensureCapacity(len);
		}
		else
		{
			robotListMap=new IntObjectMap<IntObjectMap<SList<RobotRankData>>>(len);
		}
		
		IntObjectMap<IntObjectMap<SList<RobotRankData>>> robotListMapT=robotListMap;
		
		for(int i=len - 1;i >= 0;--i)
		{
			int key=stream.readInt();
			int len2=stream.readLen();
			
			IntObjectMap<SList<RobotRankData>> v2=new IntObjectMap<SList<RobotRankData>>(len2);
			
			IntObjectMap<SList<RobotRankData>> v2T=v2;
			
			for(int j=len2 - 1;j >= 0;--j)
			{
				int key2=stream.readInt();
				int len3=stream.readLen();
				
				SList<RobotRankData> v3=new SList<RobotRankData>();
				
				SList<RobotRankData> v3T=v3;
				
				for(int k=len3 - 1;k >= 0;--k)
				{
					// Simple-form elements are cast straight to RobotRankData; there is no
					// fallback copy for other types as in the full read.
					RobotRankData v4=(RobotRankData)stream.readDataSimpleNotNull();
					
					v3T.add(v4);
				}
				
				v2T.put(key2,v3);
			}
			
			robotListMapT.put(key,v2);
		}
		
		robotIndex=stream.readInt();
		
		lastRefreshTime=stream.readLong();
		
		createRefreshTime=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	/// <param name="stream">字节流</param>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same traversal and null reporting as toWriteBytesFull; only the element writer,
		// writeDataSimpleNotNull, and the absent object wrapper differ.
		if(robotListMap!=null)
		{
			stream.writeLen(robotListMap.size());
			if(!robotListMap.isEmpty())
			{
				int k_nullV=robotListMap.getFreeValue();
				int[] keys=robotListMap.getKeys();
				IntObjectMap<SList<RobotRankData>>[] values=robotListMap.getValues();
				
				for(int i_=keys.Length - 1;i_ >= 0;--i_)
				{
					int mapKey=keys[i_];
					
					if(mapKey!=k_nullV)
					{
						IntObjectMap<SList<RobotRankData>> mapValue=values[i_];
						stream.writeInt(mapKey);
						if(mapValue!=null)
						{
							stream.writeLen(mapValue.size());
							if(!mapValue.isEmpty())
							{
								int k_nullVV=mapValue.getFreeValue();
								int[] keysV=mapValue.getKeys();
								SList<RobotRankData>[] valuesV=mapValue.getValues();
								for(int i_k_nullVV=keysV.Length - 1;i_k_nullVV >= 0;--i_k_nullVV)
								{
									int mapKeyV=keysV[i_k_nullVV];
									
									if(mapKeyV!=k_nullVV)
									{
										SList<RobotRankData> mapValueV=valuesV[i_k_nullVV];
										stream.writeInt(mapKeyV);
										if(mapValueV!=null)
										{
											stream.writeLen(mapValueV.size());
											if(!mapValueV.isEmpty())
											{
												RobotRankData v13T;
												RobotRankData[] valuesVVVV;
												for(int w13=0,avlen13=mapValueV.length();w13 < avlen13;++w13)
												{
													v13T=(valuesVVVV=mapValueV.getValues())[w13];
													
													if(v13T!=null)
													{
														stream.writeDataSimpleNotNull(v13T);
													}
													else
													{
														nullObjError("robotListMapVVV");
													}
												}
											}
										}
										else
										{
											nullObjError("robotListMapVV");
										}
									}
								}
							}
						}
						else
						{
							nullObjError("robotListMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("robotListMap");
		}
		
		stream.writeInt(robotIndex);
		
		stream.writeLong(lastRefreshTime);
		
		stream.writeLong(createRefreshTime);
	}

	/// <summary>
	/// 复制数据(潜拷贝)(非强制协议使用)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GCenterSubsectionRankOneData))
			return;
		
		GCenterSubsectionRankOneData mData=(GCenterSubsectionRankOneData)data;
		
		// Assigns the map reference, so both objects then share the same nested maps and lists,
		// and a change made through either one shows in both.
		robotListMap=mData.robotListMap;
		
		robotIndex=mData.robotIndex;
		
		lastRefreshTime=mData.lastRefreshTime;
		
		createRefreshTime=mData.createRefreshTime;
		
	}

	/// <summary>
	/// 复制数据(深拷贝)(非强制协议使用)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is GCenterSubsectionRankOneData))
			return;
		
		GCenterSubsectionRankOneData mData=(GCenterSubsectionRankOneData)data;
		
		// The target's outer map is reused after clear when present, each inner map and list is
		// newly allocated, and each element is cloned.
		if(mData.robotListMap!=null)
		{
			if(robotListMap!=null)
			{
				robotListMap.clear();
				robotListMap.ensureCapacity(mData.robotListMap.size());
			}
			else
			{
				robotListMap=new IntObjectMap<IntObjectMap<SList<RobotRankData>>>(mData.robotListMap.size());
			}
			
			IntObjectMap<IntObjectMap<SList<RobotRankData>>> robotListMapT=robotListMap;
			
			if(!mData.robotListMap.isEmpty())
			{
				int k_nullV=mData.robotListMap.getFreeValue();
				int[] keys=mData.robotListMap.getKeys();
				IntObjectMap<SList<RobotRankData>>[] values=mData.robotListMap.getValues();
				
				for(int i_=keys.Length - 1;i_ >= 0;--i_)
				{
					int mapKey=keys[i_];
					
					if(mapKey!=k_nullV)
					{
						IntObjectMap<SList<RobotRankData>> mapValue=values[i_];
						// A null inner map in the source stays null under the same key and is
						// reported as robotListMapU.
						IntObjectMap<SList<RobotRankData>> v25=mapValue!=null ? new IntObjectMap<SList<RobotRankData>>(mapValue.size()) : null;
						robotListMapT.put(mapKey,v25);
						IntObjectMap<SList<RobotRankData>> v25T=v25;
						if(mapValue!=null)
						{
							if(!mapValue.isEmpty())
							{
								int k_nullVV=mapValue.getFreeValue();
								int[] keysV=mapValue.getKeys();
								SList<RobotRankData>[] valuesV=mapValue.getValues();
								for(int i_k_nullVV=keysV.Length - 1;i_k_nullVV >= 0;--i_k_nullVV)
								{
									int mapKeyV=keysV[i_k_nullVV];
									
									if(mapKeyV!=k_nullVV)
									{
										SList<RobotRankData> mapValueV=valuesV[i_k_nullVV];
										// A null list is stored as null under its key after
										// nullObjError; a non-null list is put into the inner map
										// before its elements are cloned into it.
										SList<RobotRankData> v29=mapValueV!=null ? new SList<RobotRankData>() : null;
										
										SList<RobotRankData> v29T=v29;
										
										if(mapValueV!=null)
										{
											v25T.put(mapKeyV,v29);
											if(!mapValueV.isEmpty())
											{
												RobotRankData v34T;
												RobotRankData[] valuesVVVV;
												for(int w31=0,avlen31=mapValueV.length();w31 < avlen31;++w31)
												{
													v34T=(valuesVVVV=mapValueV.getValues())[w31];
													
													RobotRankData v34;
													
													if(v34T!=null)
													{
														// clone makes a separate element, so later changes
														// to a copied robot do not reach the source; a null
														// element is added as null.
														v34=(RobotRankData)v34T.clone();
													}
													else
													{
														v34=null;
														nullObjError("robotListMapUUU");
													}
													
													v29T.add(v34);
												}
											}
										}
										else
										{
											nullObjError("robotListMapUU");
											v25T.put(mapKeyV,null);
										}
									}
								}
							}
						}
						else
						{
							nullObjError("robotListMapU");
						}
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null too, and the scalars below are still copied.
			robotListMap=null;
			nullObjError("robotListMap");
		}
		
		robotIndex=mData.robotIndex;
		
		lastRefreshTime=mData.lastRefreshTime;
		
		createRefreshTime=mData.createRefreshTime;
		
	}

	/// <summary>
	/// 判断数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		GCenterSubsectionRankOneData mData=(GCenterSubsectionRankOneData)data;
		
		// Maps are equal when both are null, or when their sizes match and every key of this map
		// finds an equal value in the other, checked level by level. For example, {1:{2:[a]}}
		// against {1:{2:[b]}} is equal only if a.dataEquals(b).
		if(mData.robotListMap!=null)
		{
			if(robotListMap==null)
				return false;
			
			if(robotListMap.size()!=mData.robotListMap.size())
				return false;
			
			IntObjectMap<IntObjectMap<SList<RobotRankData>>> v42=mData.robotListMap;
			
			if(!robotListMap.isEmpty())
			{
				int k_nullV=robotListMap.getFreeValue();
				int[] keys=robotListMap.getKeys();
				IntObjectMap<SList<RobotRankData>>[] values=robotListMap.getValues();
				
				for(int i_=keys.Length - 1;i_ >= 0;--i_)
				{
					int mapKey=keys[i_];
					
					if(mapKey!=k_nullV)
					{
						IntObjectMap<SList<RobotRankData>> mapValue=values[i_];
						// A key missing from the other map gives null from get, which matches only
						// a null value here.
						IntObjectMap<SList<RobotRankData>> v44=v42.get(mapKey);
						if(v44!=null)
						{
							if(mapValue==null)
								return false;
							
							if(mapValue.size()!=v44.size())
								return false;
							
							IntObjectMap<SList<RobotRankData>> v41=v44;
							
							if(!mapValue.isEmpty())
							{
								int k_nullVV=mapValue.getFreeValue();
								int[] keysV=mapValue.getKeys();
								SList<RobotRankData>[] valuesV=mapValue.getValues();
								for(int i_k_nullVV=keysV.Length - 1;i_k_nullVV >= 0;--i_k_nullVV)
								{
									int mapKeyV=keysV[i_k_nullVV];
									
									if(mapKeyV!=k_nullVV)
									{
										SList<RobotRankData> mapValueV=valuesV[i_k_nullVV];
										SList<RobotRankData> v39=v41.get(mapKeyV);
										if(v39!=null)
										{
											if(mapValueV==null)
												return false;
											
											if(mapValueV.size()!=v39.size())
												return false;
											
											SList<RobotRankData> v36=mapValueV;
											SList<RobotRankData> v37=v39;
											
											// Lists are compared position by position; a null
											// element matches only a null element.
											for(int i36=v36.size(),fp36=0;fp36 < i36;++fp36)
											{
												//val
												RobotRankData v40=v36.get(fp36);
												//val
												RobotRankData v41_=v37.get(fp36);
												//判断非空
												if(v41_!=null)
												{
													if(v40==null)
													{
														return false;
													}
													
													if(!v40.dataEquals(v41_))
														return false;
												}
												else if(v40!=null)
												{
													return false;
												}
											}
										}
										else
										{
											if(mapValueV!=null)
												return false;
										}
									}
								}
							}
						}
						else
						{
							if(mapValue!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(robotListMap!=null)
				return false;
		}
		
		// The scalar fields are checked only after the whole map has matched.
		if(robotIndex!=mData.robotIndex)
			return false;
		
		if(lastRefreshTime!=mData.lastRefreshTime)
			return false;
		
		if(createRefreshTime!=mData.createRefreshTime)
			return false;
		
		return true;
	}

	/// <summary>
	/// 构造data字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints the map as its type label followed by (size) and a braced block per level, or as
		// =null. List elements are printed by index, each through its own writeDataString.
		writer.writeTabs();
		writer.sb.Append("robotListMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntObjectMap<SList<RobotRankData>>>");
		
		if(robotListMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(robotListMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!robotListMap.isEmpty())
			{
				int k_nullV=robotListMap.getFreeValue();
				int[] keys=robotListMap.getKeys();
				IntObjectMap<SList<RobotRankData>>[] values=robotListMap.getValues();
				
				for(int i_=keys.Length - 1;i_ >= 0;--i_)
				{
					int mapKey=keys[i_];
					
					if(mapKey!=k_nullV)
					{
						IntObjectMap<SList<RobotRankData>> mapValue=values[i_];
						writer.writeTabs();
						writer.sb.Append(mapKey);
						writer.sb.Append(':');
						writer.sb.Append("Map<int,SList<RobotRankData>>");
						
						if(mapValue!=null)
						{writer.sb.Append('(');
						writer.sb.Append(mapValue.size());
						writer.sb.Append(')');
						writer.writeEnter();
						writer.writeLeftBrace();
						if(!mapValue.isEmpty())
						{
							int k_nullVV=mapValue.getFreeValue();
							int[] keysV=mapValue.getKeys();
							SList<RobotRankData>[] valuesV=mapValue.getValues();
							for(int i_k_nullVV=keysV.Length - 1;i_k_nullVV >= 0;--i_k_nullVV)
							{
								int mapKeyV=keysV[i_k_nullVV];
								
								if(mapKeyV!=k_nullVV)
								{
									SList<RobotRankData> mapValueV=valuesV[i_k_nullVV];
									writer.writeTabs();
									writer.sb.Append(mapKeyV);
									writer.sb.Append(':');
									writer.sb.Append("List<RobotRankData>");
									
									if(mapValueV!=null)
									{
										SList<RobotRankData> vWriteVv=mapValueV;
										int lenVv=vWriteVv.size();
										writer.sb.Append('(');
										writer.sb.Append(lenVv);
										writer.sb.Append(')');
										writer.writeEnter();
										writer.writeLeftBrace();
										//遍历写
										for(int aWriteVvi=0;aWriteVvi < lenVv;++aWriteVvi)
										{
											RobotRankData aWriteVv=vWriteVv.@get(aWriteVvi);
											
											writer.writeTabs();
											writer.sb.Append(aWriteVvi);
											writer.sb.Append(':');
											if(aWriteVv!=null)
											{
												aWriteVv.writeDataString(writer);
											}
											else
											{
												writer.sb.Append("RobotRankData=null");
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
		writer.sb.Append("robotIndex");
		writer.sb.Append(':');
		writer.sb.Append(robotIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lastRefreshTime");
		writer.sb.Append(':');
		writer.sb.Append(lastRefreshTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("createRefreshTime");
		writer.sb.Append(':');
		writer.sb.Append(createRefreshTime);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives a new object an empty outer map, so a fresh object is written as an empty map and
		// not through the nullObjError path.
		robotListMap=new IntObjectMap<IntObjectMap<SList<RobotRankData>>>();
	}

	/// <summary>
	/// 回归到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// The map reference is dropped rather than cleared, so after release the field stays null
		// until initDefault, a read or a copy assigns it.
		robotListMap=null;
		
		robotIndex=0;
		
		lastRefreshTime=0L;
		
		createRefreshTime=0L;
		
	}
}

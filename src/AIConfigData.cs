/*
 * Holds a cache expiry time and a map from string keys to lists of string-to-string maps, and
 * implements the engine's BaseData contract for it: binary read and write, shallow and deep copy,
 * structural equality, an indented text dump, and default and release resets for pooling. The
 * binary form comes in two variants, a full one wrapped in startReadObj/endReadObj framing and a
 * simple one without it, and each read method must stay in step with its write counterpart. The
 * stream carries only values and lengths, with no field names. Shadow copy shares the nested map
 * with the source, while toCopy rebuilds every map and list level.
 */
using System;
using ShineEngine;

/// <summary>
/// AI配置数据(auto create)
/// </summary>
[Serializable]
public class AIConfigData:BaseData
{
	/** 数据ID */
	public const int dataID=6308;
	
	/** 缓存过期时间 */
	public long cacheTime;
	
	/** 配置列表 */
	public SMap<string,SList<SMap<string,string>>> configMap;
	
	/// <summary>
	/// Copies the type's dataID into the base-class _dataID field.
	/// </summary>
	public AIConfigData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "AIConfigData";
	}
	
	/// <summary>
	/// Reads the layout toWriteBytesFull produces, between startReadObj and endReadObj on the same
	/// start position. Example: cacheTime, then length 1, key "a", list length 2, a first map of
	/// length 1 with one key and one value, and a second map of length 0. This yields one entry
	/// whose list holds a one-pair map followed by an empty map.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		cacheTime=stream.readLong();
		
		// An existing map is cleared and grown rather than replaced, so a reused instance keeps
		// the same map object.
		int len=stream.readLen();
		
		if(configMap!=null)
		{
			configMap.clear();
			configMap.ensureCapacity(len);
		}
		else
		{
			configMap=new SMap<string,SList<SMap<string,string>>>(len);
		}
		SMap<string,SList<SMap<string,string>>> configMapT=configMap;
		
		// Counting down only repeats the body len times; entries are stored by key, so the read
		// order does not matter for the map.
		for(int configMapI=len-1;configMapI >= 0;--configMapI)
		{
			string k;k=stream.readUTF();
			SList<SMap<string,string>> v;
			
			int len_1=stream.readLen();
			
			// Each list and inner map is a new object, so nothing below the outer map is reused
			// from an earlier read.
			v=new SList<SMap<string,string>>();
			SList<SMap<string,string>> vT=v;
			
			for(int vI=len_1-1;vI >= 0;--vI)
			{
				SMap<string,string> vv;
				
				int len_2=stream.readLen();
				
				vv=new SMap<string,string>(len_2);
				SMap<string,string> vvT=vv;
				
				for(int vvI=len_2-1;vvI >= 0;--vvI)
				{
					string vv_k;vv_k=stream.readUTF();
					string vv_v;vv_v=stream.readUTF();
					
					vvT.put(vv_k,vv_v);
				}
				
				// Items are appended in stream order, which matches the writer's loop from index 0
				// upward, so list order survives a round trip.
				vT.add(vv);
			}
			
			configMapT.put(k,v);
		}
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// Writes cacheTime, then the entry count, then for each entry the key, the list length, and
	/// each inner map as a length plus key/value pairs.
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		stream.writeLong(cacheTime);
		
		if(configMap!=null)
		{
			// The count comes from size(), while the loop below emits only slots with a non-null
			// key; the reader consumes exactly this many entries, so the two numbers have to
			// agree.
			stream.writeLen(configMap.size());
			
			if(!configMap.isEmpty())
			{
				// getKeys and getValues are used as parallel arrays: slot i of one pairs with slot
				// i of the other, and a null key marks a slot without an entry.
				string[] kSet=configMap.getKeys();
				string k;
				SList<SMap<string,string>> v;
				
				for(int i=kSet.Length-1;i >= 0;--i)
				{
					if((k=kSet[i])!=null)
					{
						v=configMap.getValues()[i];
						
						stream.writeUTF(k);
						
						if(v!=null)
						{
							stream.writeLen(v.size());
							
							if(!v.isEmpty())
							{
								SMap<string,string>[] vValues=v.getValues();
								SMap<string,string> vv;
								
								// List items go out from index 0 upward, the order in which the
								// reader appends them.
								for(int vI=0,vL=v.length();vI < vL;++vI)
								{
									vv=vValues[vI];
									
									if(vv!=null)
									{
										stream.writeLen(vv.size());
										
										if(!vv.isEmpty())
										{
											string[] vv_kSet=vv.getKeys();
											string vv_k;
											string[] vv_vValues=vv.getValues();
											string vv_v;
											
											for(int vv_i=vv_kSet.Length-1;vv_i >= 0;--vv_i)
											{
												if((vv_k=vv_kSet[vv_i])!=null)
												{
													vv_v=vv_vValues[vv_i];
													
													stream.writeUTF(vv_k);
													stream.writeUTF(vv_v);
												}
											}
										}
									}
									else
									{
										// A null inner map is reported through nullObjError and
										// nothing is written for it.
										nullObjError("configMapVV");
									}
								}
							}
						}
						else
						{
							nullObjError("configMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("configMap");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// Same field layout as toReadBytesFull but without the startReadObj/endReadObj framing, so it
	/// must be paired with toWriteBytesSimple.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		cacheTime=stream.readLong();
		
		int len=stream.readLen();
		
		if(configMap!=null)
		{
			configMap.clear();
			configMap.ensureCapacity(len);
		}
		else
		{
			configMap=new SMap<string,SList<SMap<string,string>>>(len);
		}
		SMap<string,SList<SMap<string,string>>> configMapT=configMap;
		
		for(int configMapI=len-1;configMapI >= 0;--configMapI)
		{
			string k;k=stream.readUTF();
			SList<SMap<string,string>> v;
			
			int len_1=stream.readLen();
			
			v=new SList<SMap<string,string>>();
			SList<SMap<string,string>> vT=v;
			
			for(int vI=len_1-1;vI >= 0;--vI)
			{
				SMap<string,string> vv;
				
				int len_2=stream.readLen();
				
				vv=new SMap<string,string>(len_2);
				SMap<string,string> vvT=vv;
				
				for(int vvI=len_2-1;vvI >= 0;--vvI)
				{
					string vv_k;vv_k=stream.readUTF();
					string vv_v;vv_v=stream.readUTF();
					
					vvT.put(vv_k,vv_v);
				}
				
				vT.add(vv);
			}
			
			configMapT.put(k,v);
		}
	}
	
	/// <summary>
	/// Mirrors toWriteBytesFull without the object framing; must be paired with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(cacheTime);
		
		if(configMap!=null)
		{
			stream.writeLen(configMap.size());
			
			if(!configMap.isEmpty())
			{
				string[] kSet=configMap.getKeys();
				string k;
				SList<SMap<string,string>> v;
				
				for(int i=kSet.Length-1;i >= 0;--i)
				{
					if((k=kSet[i])!=null)
					{
						v=configMap.getValues()[i];
						
						stream.writeUTF(k);
						
						if(v!=null)
						{
							stream.writeLen(v.size());
							
							if(!v.isEmpty())
							{
								SMap<string,string>[] vValues=v.getValues();
								SMap<string,string> vv;
								
								for(int vI=0,vL=v.length();vI < vL;++vI)
								{
									vv=vValues[vI];
									
									if(vv!=null)
									{
										stream.writeLen(vv.size());
										
										if(!vv.isEmpty())
										{
											string[] vv_kSet=vv.getKeys();
											string vv_k;
											string[] vv_vValues=vv.getValues();
											string vv_v;
											
											for(int vv_i=vv_kSet.Length-1;vv_i >= 0;--vv_i)
											{
												if((vv_k=vv_kSet[vv_i])!=null)
												{
													vv_v=vv_vValues[vv_i];
													
													stream.writeUTF(vv_k);
													stream.writeUTF(vv_v);
												}
											}
										}
									}
									else
									{
										nullObjError("configMapVV");
									}
								}
							}
						}
						else
						{
							nullObjError("configMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("configMap");
		}
	}
	
	/// <summary>
	/// Copies cacheTime and takes the very same configMap reference, so later changes to the nested
	/// map show in both objects. Input of another type is ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is AIConfigData))
			return;
		
		AIConfigData mData=(AIConfigData)data;
		
		cacheTime=mData.cacheTime;
		configMap=mData.configMap;
	}
	
	/// <summary>
	/// Deep copy: a new list per key and a new inner map per list item, while the strings
	/// themselves are shared because .NET strings are immutable. Input of another type is ignored.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is AIConfigData))
			return;
		
		AIConfigData mData=(AIConfigData)data;
		
		cacheTime=mData.cacheTime;
		
		//configMap
		if(mData.configMap!=null)
		{
			// An existing map of this object is cleared and reused, sized to the source's entry
			// count.
			if(configMap!=null)
			{
				configMap.clear();
				configMap.ensureCapacity(mData.configMap.size());
			}
			else
			{
				configMap=new SMap<string,SList<SMap<string,string>>>(mData.configMap.size());
			}
			SMap<string,SList<SMap<string,string>>> configMapT=configMap;
			
			if(!mData.configMap.isEmpty())
			{
				string[] k1Set=mData.configMap.getKeys();
				string k1;
				SList<SMap<string,string>>[] v1Values=mData.configMap.getValues();
				SList<SMap<string,string>> v1;
				
				for(int i=k1Set.Length-1;i >= 0;--i)
				{
					if((k1=k1Set[i])!=null)
					{
						v1=v1Values[i];
						
						//key
						string k0=k1;
						//value
						SList<SMap<string,string>> v0=v1!=null ? new SList<SMap<string,string>>() : null;
						
						// A null list in the source stays null in the copy and is reported through
						// nullObjError.
						if(v1!=null)
						{
							SMap<string,string>[] v0_1Values=v1.getValues();
							SMap<string,string> v0_1;
							
							if(!v1.isEmpty())
							{
								for(int v0_1I=0,v0_1L=v1.length();v0_1I < v0_1L;++v0_1I)
								{
									v0_1=v0_1Values[v0_1I];
									
									// Each new inner map is pre-sized to its source map's size.
									SMap<string,string> v0_0=v0_1!=null ? new SMap<string,string>(v0_1.size()) : null;
									
									if(v0_1!=null)
									{
										string[] k0_1_k1Set=v0_1.getKeys();
										string k0_1_k1;
										string[] k0_1_v1Values=v0_1.getValues();
										string k0_1_v1;
										
										if(!v0_1.isEmpty())
										{
											for(int k0_1_i=k0_1_k1Set.Length-1;k0_1_i >= 0;--k0_1_i)
											{
												if((k0_1_k1=k0_1_k1Set[k0_1_i])!=null)
												{
													k0_1_v1=k0_1_v1Values[k0_1_i];
													
													//key
													string k0_1_k0=k0_1_k1;
													//value
													string k0_1_v0=k0_1_v1;
													
													v0_0.put(k0_1_k0,k0_1_v0);
												}
											}
										}
									}
									else
									{
										v0_0=null;
										nullObjError("configMapUU");
									}
									
									// The item is appended even when it is null, so list positions
									// stay aligned with the source.
									v0.add(v0_0);
								}
							}
						}
						else
						{
							v0=null;
							nullObjError("configMapU");
						}
						
						configMapT.put(k0,v0);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null too, besides being reported.
			configMap=null;
			nullObjError("configMap");
		}
	}
	
	/// <summary>
	/// Casts without a type check, so data must be an AIConfigData. Compares cacheTime first, then
	/// configMap by entry count, then each of this map's entries against the other map's value for
	/// the same key.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		AIConfigData mData=(AIConfigData)data;
		
		if(cacheTime!=mData.cacheTime)
			return false;
		
		//configMap
		if(mData.configMap!=null)
		{
			if(configMap==null)
				return false;
			
			if(configMap.size()!=mData.configMap.size())
				return false;
			
			SMap<string,SList<SMap<string,string>>> v0T=configMap;
			SMap<string,SList<SMap<string,string>>> v1T=mData.configMap;
			
			if(!v0T.isEmpty())
			{
				string[] k0Set=v0T.getKeys();
				string k0_1;
				SList<SMap<string,string>>[] v0Values=v0T.getValues();
				SList<SMap<string,string>> v0_1;
				SList<SMap<string,string>> v1_1;
				
				for(int k0I=k0Set.Length-1;k0I >= 0;--k0I)
				{
					if((k0_1=k0Set[k0I])!=null)
					{
						v0_1=v0Values[k0I];
						
						// The other map's value is looked up by key, not by slot position.
						v1_1=v1T.get(k0_1);
						
						if(v1_1!=null)
						{
							if(v0_1==null)
								return false;
							
							if(v0_1.size()!=v1_1.size())
								return false;
							
							SList<SMap<string,string>> v0_1T=v0_1;
							SList<SMap<string,string>> v1_1T=v1_1;
							
							SMap<string,string> v0_1_1v;
							SMap<string,string> v1_1_1v;
							
							// List items are compared position by position, so the same maps in a
							// different order count as unequal.
							for(int v0_1_1i=v0_1T.size()-1;v0_1_1i>=0;--v0_1_1i)
							{
								v0_1_1v=v0_1T.get(v0_1_1i);
								v1_1_1v=v1_1T.get(v0_1_1i);
								
								if(v1_1_1v!=null)
								{
									if(v0_1_1v==null)
										return false;
									
									if(v0_1_1v.size()!=v1_1_1v.size())
										return false;
									
									SMap<string,string> v0_1_1vT=v0_1_1v;
									SMap<string,string> v1_1_1vT=v1_1_1v;
									
									if(!v0_1_1vT.isEmpty())
									{
										string[] k0_1_1_k0Set=v0_1_1vT.getKeys();
										string k0_1_1_k0_1;
										string[] v0_1_1_1v0Values=v0_1_1vT.getValues();
										string v0_1_1_1v0_1;
										string v1_1_1_1v0_1;
										
										for(int k0_1_1_k0I=k0_1_1_k0Set.Length-1;k0_1_1_k0I >= 0;--k0_1_1_k0I)
										{
											if((k0_1_1_k0_1=k0_1_1_k0Set[k0_1_1_k0I])!=null)
											{
												v0_1_1_1v0_1=v0_1_1_1v0Values[k0_1_1_k0I];
												v1_1_1_1v0_1=v1_1_1vT.get(k0_1_1_k0_1);
												
												// In C#, != on strings compares their contents, not
												// references.
												if(v0_1_1_1v0_1!=v1_1_1_1v0_1)
												{
													return false;
												}
											}
										}
									}
								}
								else
								{
									if(v0_1_1v!=null)
										return false;
								}
							}
						}
						else
						{
							if(v0_1!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(configMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Builds an indented dump in which each field appears as name:value, each collection as a type
	/// name plus (count) followed by a brace block, and null as =null. Example: one key a holding
	/// an empty list prints (1) after the map type, then inside braces
	/// a:List&lt;SMap&lt;string,string&gt;&gt;(0) followed by an empty brace block.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("cacheTime");
		writer.sb.Append(':');
		writer.sb.Append(cacheTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("configMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<string,SList<SMap<string,string>>>");
		
		if(configMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(configMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!configMap.isEmpty())
			{
				string[] v0KeysT=configMap.getKeys();
				string v0Key;
				SList<SMap<string,string>>[] v0ValuesT=configMap.getValues();
				SList<SMap<string,string>> v0Value;
				
				for(int v0I=v0KeysT.Length-1;v0I >= 0;--v0I)
				{
					if((v0Key=v0KeysT[v0I])!=null)
					{
						v0Value=v0ValuesT[v0I];
						
						writer.writeTabs();
						writer.sb.Append(v0Key);
						writer.sb.Append(':');
						writer.sb.Append("List<SMap<string,string>>");
						
						if(v0Value!=null)
						{
							SList<SMap<string,string>> v1=v0Value;
							int v1Len=v1.size();
							
							writer.sb.Append('(');
							writer.sb.Append(v1Len);
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							
							SMap<string,string> v2;
							
							// List items are labelled with their index i.
							for(int i=0;i<v1Len;++i)
							{
								v2=v1.get(i);
								
								writer.writeTabs();
								writer.sb.Append(i);
								writer.sb.Append(':');
								writer.sb.Append("Map<string,string>");
								
								if(v2!=null)
								{
									writer.sb.Append('(');
									writer.sb.Append(v2.size());
									writer.sb.Append(')');
									writer.writeEnter();
									writer.writeLeftBrace();
									
									if(!v2.isEmpty())
									{
										string[] v3K0sT=v2.getKeys();
										string v3K0;
										string[] v3V1sT=v2.getValues();
										string v3V1;
										
										for(int i1=v3K0sT.Length-1;i1 >= 0;--i1)
										{
											if((v3K0=v3K0sT[i1])!=null)
											{
												v3V1=v3V1sT[i1];
												
													writer.writeTabs();
													writer.sb.Append(v3K0);
													writer.sb.Append(':');
													writer.sb.Append(v3V1);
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
	
	/// <summary>
	/// Installs a fresh empty map; cacheTime keeps whatever value it had.
	/// </summary>
	public override void initDefault()
	{
		configMap=new SMap<string,SList<SMap<string,string>>>();
	}
	
	/// <summary>
	/// Resets both fields for reuse through the DataPool; the map is dropped rather than cleared,
	/// so any other holder of it keeps its contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		cacheTime=0L;
		configMap=null;
	}
}

/*
 * Keeps one int-to-int map, which the field comment describes as like counts per calendar function
 * ID, and implements reading, writing, copying, equality, printing and pool reset for it. Both
 * encodings write the entry count followed by that many key/value int pairs; the full form wraps
 * them in object start/end markers and the simple form does not. Reads reuse an existing map by
 * clearing it, shallow copy shares the map, deep copy fills a separate one, and pool release sets
 * it to null. initDefault supplies an empty map, since both write methods report nullObjError when
 * the map is null.
 */
using System;
using ShineEngine;

public class OtherCenterData:BaseData
{
	public new const int dataID=6342;

	/** 日历系统活动点赞数量 */
	public IntIntMap calendarFuncIdLikeNumMap;

	public OtherCenterData()
	{
		_dataID=6342;
	}

	public override String getDataClassName() {return "OtherCenterData";}

	///<summary>
	///读开头(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		{
			// Count of pairs that follow; for example 2 here is followed by four ints: k1, v1, k2,
			// v2.
			int _len=stream.readLen();
			// A non-null map is reused and keeps its identity; a null one is replaced with a map
			// sized for _len entries.
			if(calendarFuncIdLikeNumMap!=null)
			{
				calendarFuncIdLikeNumMap.clear();
				calendarFuncIdLikeNumMap.ensureCapacity(_len);
			}
			else
			{
				calendarFuncIdLikeNumMap=new IntIntMap(_len);
			}
			
			var calendarFuncIdLikeNumMap_tempT=calendarFuncIdLikeNumMap;
			
			// Runs _len times; with a count of 0 the map ends up empty.
			for(int _i1=_len-1;_i1>=0;--_i1)
			{
				int _key;
				int _value;
				
				_key=stream.readInt();
				
				_value=stream.readInt();
				
				calendarFuncIdLikeNumMap_tempT.put(_key,_value);
			}
			
		}
		
		stream.endReadObj(_off1);
	}
	
	///<summary>
	///写开头(完整版)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(calendarFuncIdLikeNumMap!=null)
		{
			// The count comes from size(), while the loop below walks the whole backing key array.
			stream.writeLen(calendarFuncIdLikeNumMap.size());
			
			if(!calendarFuncIdLikeNumMap.isEmpty())
			{
				int _freeVal=calendarFuncIdLikeNumMap.getFreeValue();
				int[] _keys=calendarFuncIdLikeNumMap.getKeys();
				int[] _values=calendarFuncIdLikeNumMap.getValues();
				
				for(int _i1=_keys.Length - 1;_i1>=0;--_i1)
				{
					int _k=_keys[_i1];
					// Keys equal to the free value mark unused slots and are not written.
					if(_k!=_freeVal)
					{
						int _v=_values[_i1];
						
						stream.writeInt(_k);
						
						stream.writeInt(_v);
					}
				}
			}
		}
		else
		{
			// With a null map neither a count nor any entries are written.
			nullObjError("calendarFuncIdLikeNumMap");
		}
		
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读开头(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// No object start marker here: the simple read expects exactly what toWriteBytesSimple
			// emits.
			int _len=stream.readLen();
			if(calendarFuncIdLikeNumMap!=null)
			{
				calendarFuncIdLikeNumMap.clear();
				calendarFuncIdLikeNumMap.ensureCapacity(_len);
			}
			else
			{
				calendarFuncIdLikeNumMap=new IntIntMap(_len);
			}
			
			var calendarFuncIdLikeNumMap_tempT=calendarFuncIdLikeNumMap;
			
			for(int _i1=_len-1;_i1>=0;--_i1)
			{
				int _key;
				int _value;
				
				_key=stream.readInt();
				
				_value=stream.readInt();
				
				calendarFuncIdLikeNumMap_tempT.put(_key,_value);
			}
			
		}
		
	}
	
	///<summary>
	///写开头(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(calendarFuncIdLikeNumMap!=null)
		{
			stream.writeLen(calendarFuncIdLikeNumMap.size());
			
			if(!calendarFuncIdLikeNumMap.isEmpty())
			{
				int _freeVal=calendarFuncIdLikeNumMap.getFreeValue();
				int[] _keys=calendarFuncIdLikeNumMap.getKeys();
				int[] _values=calendarFuncIdLikeNumMap.getValues();
				
				for(int _i1=_keys.Length - 1;_i1>=0;--_i1)
				{
					int _k=_keys[_i1];
					if(_k!=_freeVal)
					{
						int _v=_values[_i1];
						
						stream.writeInt(_k);
						
						stream.writeInt(_v);
					}
				}
			}
		}
		else
		{
			nullObjError("calendarFuncIdLikeNumMap");
		}
	}
	
	///<summary>
	///复制(潜拷贝)(数据必须是同类型，下同)(不虚调父类)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OtherCenterData))
			return;
		
		OtherCenterData mData=(OtherCenterData)data;
		
		// Shares the source's map instance, so changes through one object show up in the other.
		calendarFuncIdLikeNumMap=mData.calendarFuncIdLikeNumMap;
		
	}
	
	///<summary>
	///复制(深拷贝)(不虚调父类)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OtherCenterData))
			return;
		
		OtherCenterData mData=(OtherCenterData)data;
		
		// Deep copy fills this object's own map, reusing and clearing it if present, so later
		// edits to either map stay separate.
		if(mData.calendarFuncIdLikeNumMap!=null)
		{
			if(calendarFuncIdLikeNumMap!=null)
			{
				calendarFuncIdLikeNumMap.clear();
				calendarFuncIdLikeNumMap.ensureCapacity(mData.calendarFuncIdLikeNumMap.size());
			}
			else
			{
				calendarFuncIdLikeNumMap=new IntIntMap(mData.calendarFuncIdLikeNumMap.size());
			}
			
			var calendarFuncIdLikeNumMap_tempU=calendarFuncIdLikeNumMap;
			
			if(!mData.calendarFuncIdLikeNumMap.isEmpty())
			{
				int _freeValV=mData.calendarFuncIdLikeNumMap.getFreeValue();
				int[] _kArrV=mData.calendarFuncIdLikeNumMap.getKeys();
				int[] _vArrV=mData.calendarFuncIdLikeNumMap.getValues();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						int _vV=_vArrV[_indexV];
						
						int _keyV=_kV;
						int _valueV=_vV;
						
						calendarFuncIdLikeNumMap_tempU.put(_keyV,_valueV);
					}
				}
			}
		}
		else
		{
			// Mirrors a null source by nulling this map, then reports the null field.
			calendarFuncIdLikeNumMap=null;
			nullObjError("calendarFuncIdLikeNumMap");
		}
		
	}
	
	///<summary>
	///数据是否相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		OtherCenterData mData=(OtherCenterData)data;
		
		if(mData.calendarFuncIdLikeNumMap!=null)
		{
			if(calendarFuncIdLikeNumMap==null)
				return false;
			
			// Different sizes end the comparison early; with equal sizes, finding each entry of
			// this map with the same value in the other is enough.
			if(calendarFuncIdLikeNumMap.size()!=mData.calendarFuncIdLikeNumMap.size())
				return false;
			
			var calendarFuncIdLikeNumMap_tempV=mData.calendarFuncIdLikeNumMap;
			
			if(!calendarFuncIdLikeNumMap.isEmpty())
			{
				int _freeValV=calendarFuncIdLikeNumMap.getFreeValue();
				int[] _kArrV=calendarFuncIdLikeNumMap.getKeys();
				int[] _vArrV=calendarFuncIdLikeNumMap.getValues();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						int _vV=_vArrV[_indexV];
						int _vX2=calendarFuncIdLikeNumMap_tempV.get(_kV);
						
						// For example {7:3} against {7:4} fails on the value, and {7:3} against
						// {8:3} fails on contains.
						if(_vV!=_vX2 || !calendarFuncIdLikeNumMap_tempV.contains(_kV))
							return false;
					}
				}
			}
		}
		else if(calendarFuncIdLikeNumMap!=null)
			return false;
		
		return true;
	}
	
	///<summary>
	///输出数据结构(ds:为了显示时瘦身，过滤了一些属性的显示:ds，pe，nd)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("calendarFuncIdLikeNumMap");
		writer.sb.Append(':');
		// Output looks like calendarFuncIdLikeNumMap:Map<int,int>(1), then a braced block with one
		// key:value line per entry.
		writer.sb.Append("Map<int,int>");
		if(calendarFuncIdLikeNumMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(calendarFuncIdLikeNumMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!calendarFuncIdLikeNumMap.isEmpty())
			{
				int _freeValV=calendarFuncIdLikeNumMap.getFreeValue();
				int[] _kArrV=calendarFuncIdLikeNumMap.getKeys();
				int[] _vArrV=calendarFuncIdLikeNumMap.getValues();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						int _vV=_vArrV[_indexV];
						
						writer.writeTabs();
						
						writer.sb.Append(_kV);
						
						writer.sb.Append(':');
						
						writer.sb.Append(_vV);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			// A null map prints as the type followed by =null, with no size or block.
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		calendarFuncIdLikeNumMap=new IntIntMap();
	}
	
	///<summary>
	///回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// The map is dropped, not cleared, so an object sharing it through a shallow copy keeps
		// its contents.
		calendarFuncIdLikeNumMap=null;
	}
}

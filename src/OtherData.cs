/*
 * Holds a set of int function IDs, which the field comment calls liked calendar functions, and
 * implements the framework's read, write, copy, equality, print and pool-reset hooks for it. Both
 * encodings write the set size followed by one int per member, and the full form adds object
 * start/end markers. Reads and deep copies clear and refill an existing set, shallow copy shares
 * it, and release sets it to null; initDefault gives an empty set so writes do not hit the
 * null-field error.
 */
using System;
using ShineEngine;

/// <summary>
/// 其他数据
/// </summary>
public class OtherData:BaseData
{
	public new const int dataID=6341;

	/** 点赞过的日历系统功能ID */
	public IntSet calendarLikedFuncIdSet;

	public OtherData()
	{
		_dataID=6341;
	}

	public override String getDataClassName() {return "OtherData";}

	///<summary>
	///读开头(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		{
			// Number of int members that follow, as written by the matching write.
			int _len=stream.readLen();
			if(calendarLikedFuncIdSet!=null)
			{
				calendarLikedFuncIdSet.clear();
				calendarLikedFuncIdSet.ensureCapacity(_len);
			}
			else
			{
				// A new set is created without a capacity hint; only a reused set gets
				// ensureCapacity.
				calendarLikedFuncIdSet=new IntSet();
			}
			
			var calendarLikedFuncIdSet_tempT=calendarLikedFuncIdSet;
			
			for(int _i1=_len-1;_i1>=0;--_i1)
			{
				int _key;
				
				_key=stream.readInt();
				
				// Each int read is added as a member; with a count of 0 the set ends up empty.
				calendarLikedFuncIdSet_tempT.add(_key);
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
		
		if(calendarLikedFuncIdSet!=null)
		{
			stream.writeLen(calendarLikedFuncIdSet.size());
			
			if(!calendarLikedFuncIdSet.isEmpty())
			{
				// Slots holding the free value are empty and skipped, so only actual members
				// follow the size.
				int _freeVal=calendarLikedFuncIdSet.getFreeValue();
				int[] _keys=calendarLikedFuncIdSet.getKeys();
				
				for(int _i1=_keys.Length - 1;_i1>=0;--_i1)
				{
					int _k=_keys[_i1];
					if(_k!=_freeVal)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			// A null set is reported and writes nothing for this field.
			nullObjError("calendarLikedFuncIdSet");
		}
		
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读开头(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// No object markers in the simple form; this must mirror toWriteBytesSimple exactly.
			int _len=stream.readLen();
			if(calendarLikedFuncIdSet!=null)
			{
				calendarLikedFuncIdSet.clear();
				calendarLikedFuncIdSet.ensureCapacity(_len);
			}
			else
			{
				calendarLikedFuncIdSet=new IntSet();
			}
			
			var calendarLikedFuncIdSet_tempT=calendarLikedFuncIdSet;
			
			for(int _i1=_len-1;_i1>=0;--_i1)
			{
				int _key;
				
				_key=stream.readInt();
				
				calendarLikedFuncIdSet_tempT.add(_key);
			}
			
		}
		
	}
	
	///<summary>
	///写开头(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(calendarLikedFuncIdSet!=null)
		{
			stream.writeLen(calendarLikedFuncIdSet.size());
			
			if(!calendarLikedFuncIdSet.isEmpty())
			{
				int _freeVal=calendarLikedFuncIdSet.getFreeValue();
				int[] _keys=calendarLikedFuncIdSet.getKeys();
				
				for(int _i1=_keys.Length - 1;_i1>=0;--_i1)
				{
					int _k=_keys[_i1];
					if(_k!=_freeVal)
					{
						stream.writeInt(_k);
					}
				}
			}
		}
		else
		{
			nullObjError("calendarLikedFuncIdSet");
		}
	}
	
	///<summary>
	///复制(潜拷贝)(数据必须是同类型，下同)(不虚调父类)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OtherData))
			return;
		
		OtherData mData=(OtherData)data;
		
		// Shares the same set instance with the source.
		calendarLikedFuncIdSet=mData.calendarLikedFuncIdSet;
		
	}
	
	///<summary>
	///复制(深拷贝)(不虚调父类)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OtherData))
			return;
		
		OtherData mData=(OtherData)data;
		
		// Deep copy gives this object its own set with the same members; a null source nulls the
		// set and reports it.
		if(mData.calendarLikedFuncIdSet!=null)
		{
			if(calendarLikedFuncIdSet!=null)
			{
				calendarLikedFuncIdSet.clear();
				calendarLikedFuncIdSet.ensureCapacity(mData.calendarLikedFuncIdSet.size());
			}
			else
			{
				calendarLikedFuncIdSet=new IntSet();
			}
			
			var calendarLikedFuncIdSet_tempU=calendarLikedFuncIdSet;
			
			if(!mData.calendarLikedFuncIdSet.isEmpty())
			{
				int _freeValV=mData.calendarLikedFuncIdSet.getFreeValue();
				int[] _kArrV=mData.calendarLikedFuncIdSet.getKeys();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						int _keyV=_kV;
						
						calendarLikedFuncIdSet_tempU.add(_keyV);
					}
				}
			}
		}
		else
		{
			calendarLikedFuncIdSet=null;
			nullObjError("calendarLikedFuncIdSet");
		}
		
	}
	
	///<summary>
	///数据是否相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		OtherData mData=(OtherData)data;
		
		if(mData.calendarLikedFuncIdSet!=null)
		{
			if(calendarLikedFuncIdSet==null)
				return false;
			
			// Equal size plus each member of this set present in the other is enough for equality;
			// e.g. {3,5} and {5,3} are equal, while {3,5} and {3,6} fail on 5.
			if(calendarLikedFuncIdSet.size()!=mData.calendarLikedFuncIdSet.size())
				return false;
			
			IntSet calendarLikedFuncIdSet_tempV=mData.calendarLikedFuncIdSet;
			
			if(!calendarLikedFuncIdSet.isEmpty())
			{
				int _freeValV=calendarLikedFuncIdSet.getFreeValue();
				int[] _kArrV=calendarLikedFuncIdSet.getKeys();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						if(!calendarLikedFuncIdSet_tempV.contains(_kV))
							return false;
					}
				}
			}
		}
		else if(calendarLikedFuncIdSet!=null)
			return false;
		
		return true;
	}
	
	///<summary>
	///输出数据结构(ds:为了显示时瘦身，过滤了一些属性的显示:ds，pe，nd)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("calendarLikedFuncIdSet");
		writer.sb.Append(':');
		// Prints e.g. calendarLikedFuncIdSet:Set<int>(2), then a braced block with one member per
		// line, or =null after the type when the set is null.
		writer.sb.Append("Set<int>");
		if(calendarLikedFuncIdSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(calendarLikedFuncIdSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!calendarLikedFuncIdSet.isEmpty())
			{
				int _freeValV=calendarLikedFuncIdSet.getFreeValue();
				int[] _kArrV=calendarLikedFuncIdSet.getKeys();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						writer.writeTabs();
						
						writer.sb.Append(_kV);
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
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		calendarLikedFuncIdSet=new IntSet();
	}
	
	///<summary>
	///回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Dropped rather than cleared, so a set shared through a shallow copy is left intact.
		calendarLikedFuncIdSet=null;
	}
}

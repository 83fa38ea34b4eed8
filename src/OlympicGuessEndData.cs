/*
 * Holds one edition's guessing result (an edition number, a champion ID and an int-to-int guess
 * table) and reads, writes, copies, compares and prints it for the data framework. The full and
 * simple read/write pairs must stay mirrored: both carry id, championId, the table's entry count
 * and then that many key/value int pairs, and the full form wraps them in object start/end
 * markers. The table is the only reference-type field, so shallow copy shares it, deep copy
 * refills a separate map, and pool release sets it to null.
 */
using System;
using ShineEngine;

/// <summary>
/// 奥运竞猜结果
/// </summary>
public class OlympicGuessEndData:BaseData
{
	/// <summary>
	/// Same value the constructor stores into _dataID.
	/// </summary>
	public new const int dataID=6457;

	/** 第几届 */
	public int id;

	/** 冠军ID */
	public int championId;

	/** 竞猜表 */
	public IntIntMap guessMap;

	public OlympicGuessEndData()
	{
		_dataID=6457;
	}

	public override String getDataClassName() {return "OlympicGuessEndData";}

	///<summary>
	///读开头(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here is handed to endReadObj below so the reader can close this
		// object's block.
		int _off1=stream.startReadObj();
		
		id=stream.readInt();
		
		championId=stream.readInt();
		
		{
			// Entry count written by the matching write; each entry that follows is two ints, key
			// then value.
			int _len=stream.readLen();
			// An existing map is cleared and reused rather than replaced, so anything holding the
			// old reference sees the new contents.
			if(guessMap!=null)
			{
				guessMap.clear();
				guessMap.ensureCapacity(_len);
			}
			else
			{
				guessMap=new IntIntMap(_len);
			}
			
			var guessMap_tempT=guessMap;
			
			// Counting down just reads exactly _len pairs; the order does not matter for a map,
			// and with _len 0 the loop is skipped and the map stays empty.
			for(int _i1=_len-1;_i1>=0;--_i1)
			{
				int _key;
				int _value;
				
				_key=stream.readInt();
				
				_value=stream.readInt();
				
				guessMap_tempT.put(_key,_value);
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
		
		stream.writeInt(id);
		
		stream.writeInt(championId);
		
		// A null table triggers nullObjError, and no count or entries are written for this field.
		if(guessMap!=null)
		{
			stream.writeLen(guessMap.size());
			
			if(!guessMap.isEmpty())
			{
				// Slots in the raw key array whose key equals the free value are unused and are
				// skipped, so the pairs written correspond to the entries counted by size() above.
				int _freeVal=guessMap.getFreeValue();
				int[] _keys=guessMap.getKeys();
				int[] _values=guessMap.getValues();
				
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
			nullObjError("guessMap");
		}
		
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读开头(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same layout as the full read minus the object start/end markers, so data written by
		// toWriteBytesSimple must be read here.
		id=stream.readInt();
		
		championId=stream.readInt();
		
		{
			int _len=stream.readLen();
			if(guessMap!=null)
			{
				guessMap.clear();
				guessMap.ensureCapacity(_len);
			}
			else
			{
				guessMap=new IntIntMap(_len);
			}
			
			var guessMap_tempT=guessMap;
			
			for(int _i1=_len-1;_i1>=0;--_i1)
			{
				int _key;
				int _value;
				
				_key=stream.readInt();
				
				_value=stream.readInt();
				
				guessMap_tempT.put(_key,_value);
			}
			
		}
		
	}
	
	///<summary>
	///写开头(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(id);
		
		stream.writeInt(championId);
		
		if(guessMap!=null)
		{
			stream.writeLen(guessMap.size());
			
			if(!guessMap.isEmpty())
			{
				int _freeVal=guessMap.getFreeValue();
				int[] _keys=guessMap.getKeys();
				int[] _values=guessMap.getValues();
				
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
			nullObjError("guessMap");
		}
	}
	
	///<summary>
	///复制(潜拷贝)(数据必须是同类型，下同)(不虚调父类)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of another type is ignored and this object is left unchanged.
		if(!(data is OlympicGuessEndData))
			return;
		
		OlympicGuessEndData mData=(OlympicGuessEndData)data;
		
		id=mData.id;
		
		championId=mData.championId;
		
		// Shares the same map instance, so later changes through either object are visible in
		// both.
		guessMap=mData.guessMap;
		
	}
	
	///<summary>
	///复制(深拷贝)(不虚调父类)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is OlympicGuessEndData))
			return;
		
		OlympicGuessEndData mData=(OlympicGuessEndData)data;
		
		id=mData.id;
		
		championId=mData.championId;
		
		// Deep copy reuses this object's map if present, clearing it and copying pair by pair, so
		// the two objects end up with separate maps.
		if(mData.guessMap!=null)
		{
			if(guessMap!=null)
			{
				guessMap.clear();
				guessMap.ensureCapacity(mData.guessMap.size());
			}
			else
			{
				guessMap=new IntIntMap(mData.guessMap.size());
			}
			
			var guessMap_tempU=guessMap;
			
			if(!mData.guessMap.isEmpty())
			{
				int _freeValV=mData.guessMap.getFreeValue();
				int[] _kArrV=mData.guessMap.getKeys();
				int[] _vArrV=mData.guessMap.getValues();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						int _vV=_vArrV[_indexV];
						
						int _keyV=_kV;
						int _valueV=_vV;
						
						guessMap_tempU.put(_keyV,_valueV);
					}
				}
			}
		}
		else
		{
			// A null source table nulls this one too, then reports it.
			guessMap=null;
			nullObjError("guessMap");
		}
		
	}
	
	///<summary>
	///数据是否相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast: the argument must be an OlympicGuessEndData.
		OlympicGuessEndData mData=(OlympicGuessEndData)data;
		
		if(id!=mData.id)
			return false;
		
		if(championId!=mData.championId)
			return false;
		
		if(mData.guessMap!=null)
		{
			if(guessMap==null)
				return false;
			
			// Equal sizes plus each entry here found with the same value in the other map is
			// enough for equality; e.g. {1:3,2:5} vs {2:5,1:3} passes, {1:3} vs {1:4} fails on the
			// value.
			if(guessMap.size()!=mData.guessMap.size())
				return false;
			
			var guessMap_tempV=mData.guessMap;
			
			if(!guessMap.isEmpty())
			{
				int _freeValV=guessMap.getFreeValue();
				int[] _kArrV=guessMap.getKeys();
				int[] _vArrV=guessMap.getValues();
				
				for(int _indexV=_kArrV.Length - 1;_indexV>=0;--_indexV)
				{
					int _kV=_kArrV[_indexV];
					if(_kV!=_freeValV)
					{
						int _vV=_vArrV[_indexV];
						int _vX2=guessMap_tempV.get(_kV);
						
						// The contains check keeps a key missing from the other map from passing
						// on the value alone.
						if(_vV!=_vX2 || !guessMap_tempV.contains(_kV))
							return false;
					}
				}
			}
		}
		else if(guessMap!=null)
			return false;
		
		return true;
	}
	
	///<summary>
	///输出数据结构(ds:为了显示时瘦身，过滤了一些属性的显示:ds，pe，nd)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		
		writer.sb.Append(':');
		
		writer.sb.Append(id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("championId");
		
		writer.sb.Append(':');
		
		writer.sb.Append(championId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("guessMap");
		writer.sb.Append(':');
		// Prints e.g. guessMap:Map<int,int>(2), then a braced block with one key:value line per
		// entry; a null map prints guessMap:Map<int,int>=null.
		writer.sb.Append("Map<int,int>");
		if(guessMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(guessMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!guessMap.isEmpty())
			{
				int _freeValV=guessMap.getFreeValue();
				int[] _kArrV=guessMap.getKeys();
				int[] _vArrV=guessMap.getValues();
				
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
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		// Starts with an empty map so a fresh object can be written without the null-field error.
		guessMap=new IntIntMap();
	}
	
	///<summary>
	///回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets every field for pooling; the map is dropped rather than cleared, so a shallow
		// copy still holding it keeps its contents.
		id=0;
		
		championId=0;
		
		guessMap=null;
	}
}

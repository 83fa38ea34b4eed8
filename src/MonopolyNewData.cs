/*
 * Holds a player's board position, a conversion count, a throw count and an int-to-int shop map,
 * and carries them through the same full and simple binary forms, shallow and deep copies,
 * equality check and text dump as the engine's other data classes. On the wire the order is
 * position, convertNum, map, numberOfThrows, which differs from declaration order, and every
 * reader and writer must keep it. initDefault creates the map, and toRelease drops it for pooling.
 */
using ShineEngine;


/// <summary>
/// 新版地图数据(userFomData)
///</summary>
public class MonopolyNewData:BaseData
{
	/** 数据ID */
	public const int dataID=6466;
	
	/** 兑换商店 */
	public IntIntMap exchangeShopMap;
	
	/** 转换值 */
	public int convertNum=0;
	
	/** 记录玩家投掷次数用于反作弊 */
	public int numberOfThrows=0;
	
	/** 玩家位置 */
	public int position=0;
	public MonopolyNewData()
	{
		// Sets the constant data ID so the base machinery can tell which type the instance holds.
		// The map stays null until initDefault or a read creates it.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名(反序列化用)
	///</summary>
	public override string getDataClassName()
	{ 
		return "MonopolyNewData";
	}

	/// <summary>
	/// 读取字节流
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_;
		
		// The offset returned here goes back to endReadObj after numberOfThrows, framing the
		// object as a whole.
		_off_=stream.startReadObj();
		
		position=stream.readInt();
		
		convertNum=stream.readInt();
		
		{
			// An existing map is cleared and reused, and a null one is created with the read
			// length as capacity. Then that many key/value int pairs follow: length 2 with pairs
			// (4,10) and (8,1) yields {4:10, 8:1}, and length 0 reads no pairs.
			int _len_=stream.readLen();
			if(exchangeShopMap!=null)
			{
				exchangeShopMap.clear();
				exchangeShopMap.ensureCapacity(_len_);
			}
			else
			{
				exchangeShopMap=new IntIntMap(_len_);
			}
			
			IntIntMap _tempMap1=exchangeShopMap;
			int _length_1=_len_ - 1;
			for(int _i_1=_length_1;_i_1 >= 0;--_i_1)
			{
				int _key;
				int _val;
				
				_key=stream.readInt();
				
				_val=stream.readInt();
				
				_tempMap1.put(_key,_val);
			}
		}
		
		numberOfThrows=stream.readInt();
		
		stream.endReadObj(_off_);
	}

	/// <summary>
	/// 写入字节流
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Writes fields in the same order the full reader expects. A null map calls nullObjError
		// and writes nothing for it, not even a length.
		int _off_=stream.startWriteObj();
		
		stream.writeInt(position);
		
		stream.writeInt(convertNum);
		
		if(exchangeShopMap!=null)
		{
			stream.writeLen(exchangeShopMap.size());
			
			if(!exchangeShopMap.isEmpty())
			{
				// Scans every slot from the end and writes only those whose key differs from the
				// free value, so the entry count matches the size written just before.
				int _freeVal=exchangeShopMap.getFreeValue();
				int[] _keys=exchangeShopMap.getKeys();
				int[] values=exchangeShopMap.getValues();
				int _k1;
				int _v1;
				for(int i=_keys.Length-1;i >= 0;--i)
				{
					if((_k1=_keys[i])!=_freeVal)
					{
						_v1=values[i];
						stream.writeInt(_k1);
						
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("exchangeShopMap");
		}
		
		stream.writeInt(numberOfThrows);
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same order as the full reader, but without the startReadObj/endReadObj framing.
		position=stream.readInt();
		
		convertNum=stream.readInt();
		
		{
			int _len_=stream.readLen();
			if(exchangeShopMap!=null)
			{
				exchangeShopMap.clear();
				exchangeShopMap.ensureCapacity(_len_);
			}
			else
			{
				exchangeShopMap=new IntIntMap(_len_);
			}
			
			IntIntMap _tempMap1=exchangeShopMap;
			int _length_=_len_ - 1;
			for(int _i_=_length_;_i_ >= 0;--_i_)
			{
				int _key;
				int _val;
				
				_key=stream.readInt();
				
				_val=stream.readInt();
				
				_tempMap1.put(_key,_val);
			}
		}
		
		numberOfThrows=stream.readInt();
	}

	/// <summary>
	/// 写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(position);
		
		stream.writeInt(convertNum);
		
		if(exchangeShopMap!=null)
		{
			stream.writeLen(exchangeShopMap.size());
			
			if(!exchangeShopMap.isEmpty())
			{
				int _freeVal=exchangeShopMap.getFreeValue();
				int[] _keys=exchangeShopMap.getKeys();
				int[] values=exchangeShopMap.getValues();
				int _k1;
				int _v1;
				for(int i=_keys.Length-1;i >= 0;--i)
				{
					if((_k1=_keys[i])!=_freeVal)
					{
						_v1=values[i];
						stream.writeInt(_k1);
						
						stream.writeInt(_v1);
					}
				}
			}
		}
		else
		{
			nullObjError("exchangeShopMap");
		}
		
		stream.writeInt(numberOfThrows);
	}

	/// <summary>
	/// 复制(潜拷贝)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Ignores a source of any other type. The map reference is shared, so later changes to it
		// through either object affect both.
		if(!(data is MonopolyNewData))
			return;
		
		MonopolyNewData mData=(MonopolyNewData)data;
		
		position=mData.position;
		
		convertNum=mData.convertNum;
		
		exchangeShopMap=mData.exchangeShopMap;
		
		numberOfThrows=mData.numberOfThrows;
		
	}

	/// <summary>
	/// 复制(深拷贝)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is MonopolyNewData))
			return;
		
		MonopolyNewData mData=(MonopolyNewData)data;
		
		position=mData.position;
		
		convertNum=mData.convertNum;
		
		// Refills this instance's own map, or a new one, from the source's occupied slots, so the
		// two maps are independent afterwards. A null source map makes this field null and reports
		// it through nullObjError.
		if(mData.exchangeShopMap!=null)
		{
			if(exchangeShopMap!=null)
			{
				exchangeShopMap.clear();
				exchangeShopMap.ensureCapacity(mData.exchangeShopMap.size());
			}
			else
			{
				exchangeShopMap=new IntIntMap(mData.exchangeShopMap.size());
			}
			
			IntIntMap _tempMap1=exchangeShopMap;
			
			if(!mData.exchangeShopMap.isEmpty())
			{
				int _freeVal=mData.exchangeShopMap.getFreeValue();
				int[] _keys=mData.exchangeShopMap.getKeys();
				int[] values=mData.exchangeShopMap.getValues();
				int _k1;
				int _v1;
				int _k2;
				int _v2;
				for(int i=_keys.Length-1;i >= 0;--i)
				{
					if((_k1=_keys[i])!=_freeVal)
					{
						_v1=values[i];
						
						_k2=_k1;
						_v2=_v1;
						_tempMap1.put(_k2,_v2);
					}
				}
			}
		}
		else
		{
			exchangeShopMap=null;
			nullObjError("exchangeShopMap");
		}
		
		numberOfThrows=mData.numberOfThrows;
		
	}

	/// <summary>
	/// 是否数据相同
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the caller must pass a MonopolyNewData. Maps match when
		// sizes agree and each key of this map is present in the other with the same value,
		// regardless of slot order.
		MonopolyNewData mData=(MonopolyNewData)data;
		
		if(this.position!=mData.position)
		{
			return false;
		}
		
		if(this.convertNum!=mData.convertNum)
		{
			return false;
		}
		
		if(mData.exchangeShopMap!=null)
		{
			if(exchangeShopMap==null)
			{
				return false;
			}
			if(exchangeShopMap.size()!=mData.exchangeShopMap.size())
			{
				return false;
			}
			IntIntMap v1=mData.exchangeShopMap;
			
			if(!exchangeShopMap.isEmpty())
			{
				int _freeVal1=exchangeShopMap.getFreeValue();
				int[] keys1=exchangeShopMap.getKeys();
				int[] values1=exchangeShopMap.getValues();
				
				int _k1;
				int _v1;
				int _v2;
				
				for(int i1=keys1.Length-1;i1 >= 0;--i1)
				{
					if((_k1=keys1[i1])!=_freeVal1)
					{
						_v1=values1[i1];
						_v2=v1.get(_k1);
						if(_v1!=_v2 || !v1.contains(_k1))
						{
							return false;
						}
					}
				}
			}
		}
		else if(exchangeShopMap!=null)
		{
			return false;
		}
		
		if(this.numberOfThrows!=mData.numberOfThrows)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes "name:value" lines in wire order, with the map shown as a sized, braced block of
		// "key:value" lines, or "=null".
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("convertNum");
		writer.sb.Append(':');
		writer.sb.Append(convertNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("exchangeShopMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(exchangeShopMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(exchangeShopMap.size());
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!exchangeShopMap.isEmpty())
			{
				int _freeVal1=exchangeShopMap.getFreeValue();
				int[] keys1=exchangeShopMap.getKeys();
				int[] values1=exchangeShopMap.getValues();
				int k1;
				int v1;
				for(int i1=keys1.Length-1;i1 >= 0;--i1)
				{
					if((k1=keys1[i1])!=_freeVal1)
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
		
		writer.writeTabs();
		writer.sb.Append("numberOfThrows");
		writer.sb.Append(':');
		writer.sb.Append(numberOfThrows);
		writer.writeEnter();
		
	}

	/// <summary>
	/// 初始化初值
	///</summary>
	public override void initDefault()
	{
		// Only the map needs creating here; the int fields already default to zero.
		exchangeShopMap=new IntIntMap();
		
	}

	/// <summary>
	/// 重置数据(减少对象创建开销)
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the map instead of clearing it, so a pooled instance must be reinitialised or read
		// into before it is written.
		position=0;
		
		convertNum=0;
		
		exchangeShopMap=null;
		
		numberOfThrows=0;
		
	}
}

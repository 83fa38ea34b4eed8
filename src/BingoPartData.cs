/*
 * Holds one int-keyed map of BingoData records and implements the BaseData hooks for it: full and
 * simple binary read and write, shallow and deep copy, equality, a text dump, default setup and
 * release. The full form wraps the map in an object frame and nests records in full form, while
 * the simple form writes the bare map with simple records, so each reader must match the writer
 * that produced the stream. The map is reused in place on read and on deep copy, but shared by
 * reference on shallow copy.
 */
using ShineEngine;

/// <summary>
/// Bingo存储数据(file:13214)
/// </summary>
[Hotfix]
public class BingoPartData:BaseData
{
	/// <summary>
	/// 功能判断实例数据集
	/// </summary>
	public IntObjectMap<BingoData> functionDataMap;

	/// <summary>
	/// Stored into _dataID by the constructor; it equals the file number in the class summary.
	/// </summary>
	public const int dataID=13214;

	public BingoPartData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BingoPartData";
	}

	/// <summary>
	/// Reads a frame holding the map's length and that many key/record pairs, clearing and reusing
	/// any existing map.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _ccd00=stream.startReadObj();
		var _len0=stream.readLen();

		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(_len0);
		}
		else
		{
			functionDataMap=new IntObjectMap<BingoData>(_len0);
		}
		
		var v0Map=functionDataMap;

		for(int _i0=_len0-1;_i0 >= 0;--_i0)
		{
			int k0;
			 k0=stream.readInt();
			
			BingoData v0;
			BaseData v0_1=stream.readDataFullNotNull();
			// A BingoData or a subtype is kept as is. A base type of BingoData is shallow-copied
			// into a new BingoData. Any other type goes to throwTypeReadError.
			if(v0_1!=null) {if(v0_1 is BingoData) v0=(BingoData)v0_1; else { v0=new BingoData(); if(!v0_1.GetType().IsAssignableFrom(typeof(BingoData))) stream.throwTypeReadError(typeof(BingoData),v0_1.GetType()); v0.shadowCopy(v0_1); } } else {v0=null;}
			v0Map.put(k0,v0);
		}

		stream.endReadObj(_ccd00);
	}

	/// <summary>
	/// Writes only live entries: slots whose key equals the map's free value are skipped, so the
	/// pairs follow the length taken from size().
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _ccd00=stream.startWriteObj();

		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());

			if(!functionDataMap.isEmpty())
			{
				int _freeValV0=functionDataMap.getFreeValue();

				int[] k0Keys=functionDataMap.getKeys();
				BingoData[] v0Values=functionDataMap.getValues();
				
				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0 != _freeValV0)
					{
						BingoData v0=v0Values[_kv0];
						
						stream.writeInt(k0);
						
						if(v0!=null)
						{
							stream.writeDataFullNotNull(v0);
						}
						else
						{
							// A null record is reported after its key has already been written.
							nullObjError("functionDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDataMap");
		}

		stream.endWriteObj(_ccd00);
	}

	/// <summary>
	/// Simple-form reader with no frame; each record is cast straight to BingoData, so a record of
	/// another type raises InvalidCastException.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		var _len0=stream.readLen();

		if(functionDataMap!=null)
		{
			functionDataMap.clear();
			functionDataMap.ensureCapacity(_len0);
		}
		else
		{
			functionDataMap=new IntObjectMap<BingoData>(_len0);
		}
		
		var v0Map=functionDataMap;

		for(int _i0=_len0-1;_i0 >= 0;--_i0)
		{
			int k0;
			 k0=stream.readInt();
			
			BingoData v0=(BingoData)stream.readDataSimpleNotNull();
			v0Map.put(k0,v0);
		}
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(functionDataMap!=null)
		{
			stream.writeLen(functionDataMap.size());

			if(!functionDataMap.isEmpty())
			{
				int _freeValV0=functionDataMap.getFreeValue();

				int[] k0Keys=functionDataMap.getKeys();
				BingoData[] v0Values=functionDataMap.getValues();
				
				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0 != _freeValV0)
					{
						BingoData v0=v0Values[_kv0];
						
						stream.writeInt(k0);
						
						if(v0!=null)
						{
							stream.writeDataSimpleNotNull(v0);
						}
						else
						{
							nullObjError("functionDataMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("functionDataMap");
		}
	}

	/// <summary>
	/// Shares the source map by reference, so a change made through either object shows in both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BingoPartData))
			return;
		
		BingoPartData mData=(BingoPartData)data;
		
		functionDataMap=mData.functionDataMap;
	}

	/// <summary>
	/// Deep copy: each record is cloned into this object's map, which is cleared and reused if
	/// present. A null source map sets the field here to null and is reported through nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BingoPartData))
			return;
		
		BingoPartData mData=(BingoPartData)data;

		if(mData.functionDataMap!=null)
		{
			if(functionDataMap!=null)
			{
				functionDataMap.clear();
				functionDataMap.ensureCapacity(mData.functionDataMap.size());
			}
			else
			{
				functionDataMap=new IntObjectMap<BingoData>(mData.functionDataMap.size());
			}
			
			IntObjectMap<BingoData> v0Map=functionDataMap;

			if(!mData.functionDataMap.isEmpty())
			{
				int[] k0Keys=mData.functionDataMap.getKeys();
				BingoData[] v0Values=mData.functionDataMap.getValues();
				int _freeVal0=mData.functionDataMap.getFreeValue();

				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0!=_freeVal0)
					{
						BingoData v0=v0Values[_kv0];
						
						int k0_2=k0;
						BingoData v0_2;
						
						if(v0!=null)
						{
							v0_2=(BingoData)v0.clone();
						}
						else
						{
							v0_2=null;
							nullObjError("functionDataMapU");
						}
						
						v0Map.put(k0_2,v0_2);
					}
				}
			}
		}
		else
		{
			functionDataMap=null;
			nullObjError("functionDataMap");
		}
	}

	/// <summary>
	/// The cast is unchecked, so another type raises InvalidCastException. The maps are equal when
	/// both are null, or when both have the same size and each key here maps in the other to a
	/// record that passes dataEquals. A null from get matches only a null here.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		BingoPartData mData=(BingoPartData)data;

		if(mData.functionDataMap!=null)
		{
			if(functionDataMap==null)
			{
				return false;
			}
			
			if(functionDataMap.size()!=mData.functionDataMap.size())
			{
				return false;
			}
			
			IntObjectMap<BingoData> v0Map=mData.functionDataMap;

			if(!functionDataMap.isEmpty())
			{
				int[] k0Keys=functionDataMap.getKeys();
				BingoData[] v0Values=functionDataMap.getValues();
				int _freeVal0=functionDataMap.getFreeValue();

				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0!=_freeVal0)
					{
						BingoData v0=v0Values[_kv0];
						
						BingoData v0_1=v0Map.get(k0);
						
						if(v0_1!=null)
						{
							if(v0==null)
							{
								return false;
							}

							if(!v0.dataEquals(v0_1))
							{
								return false;
							}
						}
						else if(v0!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(functionDataMap!=null)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Dumps 'functionDataMap:Map&lt;int,BingoData&gt;(size)' followed by a brace block of
	/// 'key:record' lines, or '=null' when the map is null.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("functionDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BingoData>");
		if(functionDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(functionDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!functionDataMap.isEmpty())
			{
				int _freeVal0=functionDataMap.getFreeValue();

				int[] k0Keys=functionDataMap.getKeys();
				BingoData[] v0Values=functionDataMap.getValues();
				
				for(int _kv0=k0Keys.Length-1;_kv0 >= 0;--_kv0)
				{
					int k0=k0Keys[_kv0];
					
					if(k0 != _freeVal0)
					{
						BingoData v0=v0Values[_kv0];
						
						writer.writeTabs();
						writer.sb.Append(k0);
						writer.sb.Append(':');
						if(v0!=null)
						{
							v0.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BingoData=null");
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
	/// Starts with an empty map so the writers do not report a null map.
	/// </summary>
	public override void initDefault()
	{
		functionDataMap=new IntObjectMap<BingoData>();
	}

	/// <summary>
	/// Drops the map reference without using the pool; initDefault or a read must run before the
	/// map is used again.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
	functionDataMap=null;

	}
}

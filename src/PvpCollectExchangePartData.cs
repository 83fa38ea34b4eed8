/*
 * Stores a map from int keys to PvpCollectExchangeData values and implements the BaseData hooks
 * that serialize, copy, compare, print and reset it. The full byte form writes the pair count and
 * pairs inside a startWriteObj/endWriteObj span and converts each read object to
 * PvpCollectExchangeData. The simple form writes the same pairs without the span and casts them.
 * Readers reuse an existing map by clearing it. The shallow copy shares the map, while the deep
 * copy clones each value.
 */
using System;
using ShineEngine;

/// <summary>
/// pvp收集道具兑换部件(client:auto)
/// </summary>
public class PvpCollectExchangePartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13185;
	
	/** 已兑换列表 */
	public IntObjectMap<PvpCollectExchangeData> funcDataMap;
	
	/** 构造函数 */
	public PvpCollectExchangePartData()
	{
		// The inherited _dataID is set to the same value as dataID.
		_dataID=13185;
	}
	
	public override String getDataClassName(){return "PvpCollectExchangePartData";}
	/** 读取字节流(完整)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_;
		int _len_;
		// startReadObj returns the offset that endReadObj needs at the end.
		_off_=stream.startReadObj();
		//funcDataMap
		_len_=stream.readLen();
		// Clearing and growing the existing map keeps the same map object on a reused instance. A
		// new map sized to the read length is made only when the field is null.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(_len_);
		}
		else
		{
			funcDataMap=new IntObjectMap<PvpCollectExchangeData>(_len_);
		}
		IntObjectMap<PvpCollectExchangeData> funcDataMapT=funcDataMap;
		
		// The loop body runs once per pair. For example, a read length of 2 reads two keys, each
		// followed by its value.
		for(int funcDataMapI=_len_-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			PvpCollectExchangeData funcDataMapV;
			funcDataMapK=stream.readInt();
			BaseData funcDataMapU0;
			funcDataMapU0=stream.readDataFullNotNull();
			if(funcDataMapU0!=null)
			{
				// A value read as PvpCollectExchangeData is stored without conversion.
				if(funcDataMapU0 is PvpCollectExchangeData)
				{
					funcDataMapV=(PvpCollectExchangeData)funcDataMapU0;
				}
				else
				{
					// Any other type is shadow-copied into a new PvpCollectExchangeData.
					// throwTypeReadError is called first when the read type is not a base of
					// PvpCollectExchangeData.
					funcDataMapV=new PvpCollectExchangeData();
					if(!(funcDataMapU0).GetType().IsAssignableFrom(typeof(PvpCollectExchangeData)))
					{
						stream.throwTypeReadError(typeof(PvpCollectExchangeData),(funcDataMapU0).GetType());
					}
					funcDataMapV.shadowCopy(funcDataMapU0);
				}
			}
			else
			{
				funcDataMapV=null;
			}
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		stream.endReadObj(_off_);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_;
		_off_=stream.startWriteObj();
		
		{
			if(funcDataMap!=null)
			{
				// The reader loops size() times, so exactly that many pairs must follow this
				// length.
				stream.writeLen(funcDataMap.size());
				if(!funcDataMap.isEmpty())
				{
					// Keys equal to the free value mark empty slots in the backing arrays, and
					// skipping them leaves only the stored entries. For example, a map holding
					// keys 3 and 7 writes two pairs however long its key array is.
					int funcDataMapF=funcDataMap.getFreeValue();
					int[] funcDataMapK=funcDataMap.getKeys();
					PvpCollectExchangeData[] funcDataMapV=funcDataMap.getValues();
					for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
					{
						int funcDataMapK2=funcDataMapK[funcDataMapI];
						if(funcDataMapK2!=funcDataMapF)
						{
							PvpCollectExchangeData funcDataMapV2=funcDataMapV[funcDataMapI];
							stream.writeInt(funcDataMapK2);
							if(funcDataMapV2!=null)
							{
								stream.writeDataFullNotNull(funcDataMapV2);
							}
							else
							{
								// The key is already written when a null value is found. The value
								// itself is not written, and nullObjError is called.
								nullObjError("funcDataMapV");
							}
						}
					}
				}
			}
			else
			{
				// Nothing is written for a null map, and nullObjError reports it.
				nullObjError("funcDataMap");
			}
		}
		
		stream.endWriteObj(_off_);
	}

	/** 读取字节流(简版)*/
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len_;
		_len_=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(_len_);
		}
		else
		{
			funcDataMap=new IntObjectMap<PvpCollectExchangeData>(_len_);
		}
		IntObjectMap<PvpCollectExchangeData> funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=_len_-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			PvpCollectExchangeData funcDataMapV;
			funcDataMapK=stream.readInt();
			// The unchecked cast means a value of another type raises InvalidCastException.
			funcDataMapV=(PvpCollectExchangeData)stream.readDataSimpleNotNull();
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		{
			// The pair layout matches toWriteBytesFull minus the object span.
			if(funcDataMap!=null)
			{
				stream.writeLen(funcDataMap.size());
				if(!funcDataMap.isEmpty())
				{
					int funcDataMapF=funcDataMap.getFreeValue();
					int[] funcDataMapK=funcDataMap.getKeys();
					PvpCollectExchangeData[] funcDataMapV=funcDataMap.getValues();
					for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
					{
						int funcDataMapK2=funcDataMapK[funcDataMapI];
						if(funcDataMapK2!=funcDataMapF)
						{
							PvpCollectExchangeData funcDataMapV2=funcDataMapV[funcDataMapI];
							stream.writeInt(funcDataMapK2);
							if(funcDataMapV2!=null)
							{
								stream.writeDataSimpleNotNull(funcDataMapV2);
							}
							else
							{
								nullObjError("funcDataMapV");
							}
						}
					}
				}
			}
			else
			{
				nullObjError("funcDataMap");
			}
		}
	}
	
	/** 复制(潜克隆)*/
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PvpCollectExchangePartData))
			return;
		PvpCollectExchangePartData mData=(PvpCollectExchangePartData)data;
		// Both instances then refer to the same map object.
		funcDataMap=mData.funcDataMap;
	}
	
	/** 复制(深克隆)*/
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpCollectExchangePartData))
			return;
		PvpCollectExchangePartData mData=(PvpCollectExchangePartData)data;
		// The target map is cleared or created with the source size. Each value is cloned into it
		// under the same key.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<PvpCollectExchangeData>(mData.funcDataMap.size());
			}
			IntObjectMap<PvpCollectExchangeData> funcDataMapT=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
				int funcDataMapF=mData.funcDataMap.getFreeValue();
				int[] funcDataMapK=mData.funcDataMap.getKeys();
				PvpCollectExchangeData[] funcDataMapV=mData.funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK2=funcDataMapK[funcDataMapI];
					if(funcDataMapK2!=funcDataMapF)
					{
						PvpCollectExchangeData funcDataMapV2=funcDataMapV[funcDataMapI];
						int funcDataMapK3=funcDataMapK2;
						PvpCollectExchangeData funcDataMapV3;
						
						if(funcDataMapV2!=null)
						{
							funcDataMapV3=(PvpCollectExchangeData)funcDataMapV2.clone();
						}
						else
						{
							funcDataMapV3=null;
							// A null source value becomes null in the copy and is reported through
							// nullObjError.
							nullObjError("funcDataMapU");
						}
						funcDataMapT.put(funcDataMapK3,funcDataMapV3);
					}
				}
			}
		}
		else
		{
			// A null source map sets this map to null and is reported through nullObjError.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
		
	}

	/** 比较是否相同 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked, so the argument must be a PvpCollectExchangePartData.
		PvpCollectExchangePartData mData=(PvpCollectExchangePartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			// Maps of different size are unequal. At equal size, each own key is looked up in the
			// other map.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			IntObjectMap<PvpCollectExchangeData> funcDataMapT1=mData.funcDataMap;
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				PvpCollectExchangeData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK2=funcDataMapK[funcDataMapI];
					if(funcDataMapK2!=funcDataMapF)
					{
						PvpCollectExchangeData funcDataMapV2=funcDataMapV[funcDataMapI];
						// A null from get equals only a null value here; otherwise the values'
						// dataEquals decides.
						var target=funcDataMapT1.get(funcDataMapK2);
						if(target!=null)
						{
							if(funcDataMapV2==null)
								return false;
							if(!funcDataMapV2.dataEquals(target))
								return false;
						}
						else 
						{
							if(funcDataMapV2!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// A null map equals only another null map.
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}

	/** 转换到字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		//funcDataMap
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		// Prints the type text, then either the size and a braced list of "key:" lines, or "=null"
		// for a null map.
		writer.sb.Append("Map<int,PvpCollectExchangeData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				PvpCollectExchangeData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK2=funcDataMapK[funcDataMapI];
					if(funcDataMapK2!=funcDataMapF)
					{
						PvpCollectExchangeData funcDataMapV2=funcDataMapV[funcDataMapI];
						writer.writeTabs();
						writer.sb.Append(funcDataMapK2);
						writer.sb.Append(':');
						if(funcDataMapV2!=null)
						{
							funcDataMapV2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PvpCollectExchangeData=null");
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
	
	public override void initDefault()
	{
		// Defaults to an empty map, which writes a length of 0.
		funcDataMap=new IntObjectMap<PvpCollectExchangeData>();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		// The map reference is dropped, leaving the instance empty for reuse.
		funcDataMap=null;
	}
}

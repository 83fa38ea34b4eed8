/*
 * Holds a map from int keys to PVESubmitPropOneData values, one extra PVESubmitPropOneData and an
 * int score, and implements the BaseData hooks that serialize, copy, compare, print and reset
 * them. Both byte forms put the fields in the same order: funcDataMap first, then oneData, then
 * score, which is not the declaration order. Each reader must mirror its writer step for step. The
 * full form wraps the fields between startWriteObj and endWriteObj and converts each read object
 * to the expected type, while the simple form writes the same fields bare and casts directly.
 */
using System;
using ShineEngine;

/// <summary>
/// PVE提交道具部件(client:auto)
/// </summary>
public class PVESubmitPropPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13158;
	
	/** pve提交道具一个的数据 */
	public PVESubmitPropOneData oneData;
	
	/** 星数 */
	public int score;
	
	/** 单个归属一个道具数据 */
	public IntObjectMap<PVESubmitPropOneData> funcDataMap;
	
	/** 构造函数 */
	public PVESubmitPropPartData()
	{
		// The inherited _dataID is set to the same value as the public dataID constant.
		_dataID=13158;
	}
	
	public override String getDataClassName(){return "PVESubmitPropPartData";}
	/** 读取字节流(完整)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_;
		int _len_;
		// The offset returned here is kept so endReadObj can close the same object after all three
		// fields are read.
		_off_=stream.startReadObj();
		//funcDataMap
		_len_=stream.readLen();
		// An existing map is cleared and grown, not replaced, so a reused instance keeps its map
		// object; only a null map is newly allocated, with the read length as its capacity.
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(_len_);
		}
		else
		{
			funcDataMap=new IntObjectMap<PVESubmitPropOneData>(_len_);
		}
		IntObjectMap<PVESubmitPropOneData> funcDataMapT=funcDataMap;
		
		// The countdown only sets how many pairs are read. For example, a length of 3 runs the
		// body with indices 2, 1 and 0, which reads three key/value pairs.
		for(int funcDataMapI=_len_-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			PVESubmitPropOneData funcDataMapV;
			funcDataMapK=stream.readInt();
			BaseData funcDataMapU0;
			// A full read returns a BaseData. An object that already is a PVESubmitPropOneData is
			// stored as it is.
			funcDataMapU0=stream.readDataFullNotNull();
			if(funcDataMapU0!=null)
			{
				if(funcDataMapU0 is PVESubmitPropOneData)
				{
					funcDataMapV=(PVESubmitPropOneData)funcDataMapU0;
				}
				else
				{
					// Any other type is copied field by field into a fresh PVESubmitPropOneData.
					// If the read type is not a base of PVESubmitPropOneData, throwTypeReadError
					// is called with both types before the copy.
					funcDataMapV=new PVESubmitPropOneData();
					if(!(funcDataMapU0).GetType().IsAssignableFrom(typeof(PVESubmitPropOneData)))
					{
						stream.throwTypeReadError(typeof(PVESubmitPropOneData),(funcDataMapU0).GetType());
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
		
		// oneData is read after the whole map and goes through the same type conversion as each
		// map value.
		BaseData oneDataT=stream.readDataFullNotNull();
		
		if(oneDataT!=null)
		{
			if(oneDataT is PVESubmitPropOneData)
			{
				oneData=(PVESubmitPropOneData)oneDataT;
			}
			else
			{
				oneData=new PVESubmitPropOneData();
				if(!(oneDataT).GetType().IsAssignableFrom(typeof(PVESubmitPropOneData)))
				{
					stream.throwTypeReadError(typeof(PVESubmitPropOneData),(oneDataT).GetType());
				}
				oneData.shadowCopy(oneDataT);
			}
		}
		else
		{
			oneData=null;
		}
		// score is read last, matching its position in toWriteBytesFull.
		score=stream.readInt();
		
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
				// The written length is the map's size, and the reader uses it as its loop count,
				// so the loop below must emit exactly size() pairs.
				stream.writeLen(funcDataMap.size());
				if(!funcDataMap.isEmpty())
				{
					// The key and value arrays include empty slots, which are marked by the free
					// value in the key array. Skipping those slots writes only occupied entries.
					// For example, keys [5, free, 9] with size 2 write pairs for 5 and 9 only.
					int funcDataMapF=funcDataMap.getFreeValue();
					int[] funcDataMapK=funcDataMap.getKeys();
					PVESubmitPropOneData[] funcDataMapV=funcDataMap.getValues();
					for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
					{
						int funcDataMapK2=funcDataMapK[funcDataMapI];
						if(funcDataMapK2!=funcDataMapF)
						{
							PVESubmitPropOneData funcDataMapV2=funcDataMapV[funcDataMapI];
							stream.writeInt(funcDataMapK2);
							if(funcDataMapV2!=null)
							{
								stream.writeDataFullNotNull(funcDataMapV2);
							}
							else
							{
								// A null value is not written; nullObjError is called with the
								// given name.
								nullObjError("funcDataMapV");
							}
						}
					}
				}
			}
			else
			{
				// A null map writes no length at all and is reported through nullObjError.
				nullObjError("funcDataMap");
			}
		}
		
		if(oneData!=null)
		{
			stream.writeDataFullNotNull(oneData);
		}
		else
		{
			nullObjError("oneData");
		}
		stream.writeInt(score);
		stream.endWriteObj(_off_);
	}

	/** 读取字节流(简版)*/
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int _len_;
		// The simple form has no object wrapper. It reads the fields in the order
		// toWriteBytesSimple writes them.
		_len_=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(_len_);
		}
		else
		{
			funcDataMap=new IntObjectMap<PVESubmitPropOneData>(_len_);
		}
		IntObjectMap<PVESubmitPropOneData> funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=_len_-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			PVESubmitPropOneData funcDataMapV;
			funcDataMapK=stream.readInt();
			// The value is cast straight to PVESubmitPropOneData without a type check, so an
			// object of another type raises InvalidCastException here.
			funcDataMapV=(PVESubmitPropOneData)stream.readDataSimpleNotNull();
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}
		
		oneData=(PVESubmitPropOneData)stream.readDataSimpleNotNull();
		score=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		{
			// This is the same layout as the full writer without the object wrapper: the length,
			// each occupied key with its value, then oneData and score.
			if(funcDataMap!=null)
			{
				stream.writeLen(funcDataMap.size());
				if(!funcDataMap.isEmpty())
				{
					int funcDataMapF=funcDataMap.getFreeValue();
					int[] funcDataMapK=funcDataMap.getKeys();
					PVESubmitPropOneData[] funcDataMapV=funcDataMap.getValues();
					for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
					{
						int funcDataMapK2=funcDataMapK[funcDataMapI];
						if(funcDataMapK2!=funcDataMapF)
						{
							PVESubmitPropOneData funcDataMapV2=funcDataMapV[funcDataMapI];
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
		
		if(oneData!=null)
		{
			stream.writeDataSimpleNotNull(oneData);
		}
		else
		{
			nullObjError("oneData");
		}
		stream.writeInt(score);
	}
	
	/** 复制(潜克隆)*/
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type leaves this instance unchanged.
		if(!(data is PVESubmitPropPartData))
			return;
		PVESubmitPropPartData mData=(PVESubmitPropPartData)data;
		// References are shared, not duplicated. Afterwards both instances point at the same map
		// and the same oneData, so a change through one shows in the other.
		funcDataMap=mData.funcDataMap;
		oneData=mData.oneData;
		score=mData.score;
	}
	
	/** 复制(深克隆)*/
	protected override void toCopy(BaseData data)
	{
		if(!(data is PVESubmitPropPartData))
			return;
		PVESubmitPropPartData mData=(PVESubmitPropPartData)data;
		// The existing map is reused when present. Each value is copied with clone so the two
		// instances share no elements, and the keys are copied as plain ints.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<PVESubmitPropOneData>(mData.funcDataMap.size());
			}
			IntObjectMap<PVESubmitPropOneData> funcDataMapT=funcDataMap;
			if(!mData.funcDataMap.isEmpty())
			{
				int funcDataMapF=mData.funcDataMap.getFreeValue();
				int[] funcDataMapK=mData.funcDataMap.getKeys();
				PVESubmitPropOneData[] funcDataMapV=mData.funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK2=funcDataMapK[funcDataMapI];
					if(funcDataMapK2!=funcDataMapF)
					{
						PVESubmitPropOneData funcDataMapV2=funcDataMapV[funcDataMapI];
						int funcDataMapK3=funcDataMapK2;
						PVESubmitPropOneData funcDataMapV3;
						
						if(funcDataMapV2!=null)
						{
							funcDataMapV3=(PVESubmitPropOneData)funcDataMapV2.clone();
						}
						else
						{
							funcDataMapV3=null;
							// A null source value stays null in the copy and is reported through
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
			// A null source map makes this map null too, reported through nullObjError.
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
		if(mData.oneData!=null)
		{
			oneData=(PVESubmitPropOneData)mData.oneData.clone();
		}
		else
		{
			oneData=null;
			nullObjError("oneData");
		}
		score=mData.score;
	}

	/** 比较是否相同 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so the argument must be a PVESubmitPropPartData.
		PVESubmitPropPartData mData=(PVESubmitPropPartData)data;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			// With equal sizes, each of this map's keys is looked up in the other map. A null from
			// get matches only a null value on this side. For example, {1:A, 2:B} equals {1:A2,
			// 2:B} when A.dataEquals(A2) is true.
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			IntObjectMap<PVESubmitPropOneData> funcDataMapT1=mData.funcDataMap;
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapF=funcDataMap.getFreeValue();
				int[] funcDataMapK=funcDataMap.getKeys();
				PVESubmitPropOneData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK2=funcDataMapK[funcDataMapI];
					if(funcDataMapK2!=funcDataMapF)
					{
						PVESubmitPropOneData funcDataMapV2=funcDataMapV[funcDataMapI];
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
			// One map null and the other non-null counts as unequal.
			if(funcDataMap!=null)
				return false;
		}
		
		if(mData.oneData!=null)
		{
			if(oneData==null)
				return false;
			if(!oneData.dataEquals(mData.oneData))
				return false;
		}
		else
		{
			if(oneData!=null)
				return false;
		}
		if(score!=mData.score)
			return false;
		return true;
	}

	/** 转换到字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		//funcDataMap
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		// For a two-entry map the text is funcDataMap:Map<int,PVESubmitPropOneData>(2), a line
		// break, a left brace, one "key:" line per entry holding the value's own text, then a
		// right brace. A null map prints "=null" right after the type text.
		writer.sb.Append("Map<int,PVESubmitPropOneData>");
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
				PVESubmitPropOneData[] funcDataMapV=funcDataMap.getValues();
				for(int funcDataMapI=funcDataMapK.Length-1;funcDataMapI>=0;--funcDataMapI)
				{
					int funcDataMapK2=funcDataMapK[funcDataMapI];
					if(funcDataMapK2!=funcDataMapF)
					{
						PVESubmitPropOneData funcDataMapV2=funcDataMapV[funcDataMapI];
						writer.writeTabs();
						writer.sb.Append(funcDataMapK2);
						writer.sb.Append(':');
						if(funcDataMapV2!=null)
						{
							funcDataMapV2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("PVESubmitPropOneData=null");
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
		//oneData
		writer.writeTabs();
		writer.sb.Append("oneData");
		writer.sb.Append(':');
		//类型
		if(oneData!=null)
		{
			oneData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PVESubmitPropOneData=null");
		}
		writer.writeEnter();
		//score
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// Defaults are an empty map and a new oneData with its own defaults applied; score is not
		// touched here.
		funcDataMap=new IntObjectMap<PVESubmitPropOneData>();
		//创建新项
		oneData=new PVESubmitPropOneData();
		oneData.initDefault();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		// Both references are dropped and score is zeroed, so the instance holds no data before it
		// is reused.
		funcDataMap=null;
		oneData=null;
		score=0;
	}
}

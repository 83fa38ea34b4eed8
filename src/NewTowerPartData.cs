/*
 * Keeps an integer tower index and a map from integer keys to NewTowerFunOneData, and supplies the
 * serialization, copy, equality, text and pooling hooks that the BaseData base class calls. Every
 * binary writer puts newTowerIndex first and the map second, the map as a count followed by
 * key/value pairs. The matching reader takes them back in the same order. Reads and deep copies
 * refill the existing map, while a shallow copy shares the source's map.
 */
using ShineEngine;

public class NewTowerPartData:BaseData
{
	/// <summary>
	/// 玩法2所在塔位置下标
	/// </summary>
	public int newTowerIndex;
	/// <summary>
	/// 各功能特有字段
	/// </summary>
	public IntObjectMap<NewTowerFunOneData> funcDataMap;
	
	public const int dataID=13169;
	
	public NewTowerPartData()
	{
		_dataID = dataID;
	}
	
	public override string getDataClassName() {
		return "NewTowerPartData";
	}
	
	/// <summary>
	/// 参数完整读取
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The fields inside the startReadObj/endReadObj pair are read in the order
		// toWriteBytesFull writes them: newTowerIndex, then the map.
		int _off_=stream.startReadObj();
		
		newTowerIndex=stream.readInt();
		
		// Length prefix that the writers take from size(); a reused map is cleared first, so no
		// earlier entries survive.
		int funcDataMapLen=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<NewTowerFunOneData>(funcDataMapLen);
		}
		IntObjectMap<NewTowerFunOneData> funcDataMap_395=funcDataMap;
		for(int funcDataMap_vi395=funcDataMapLen-1;funcDataMap_vi395 >= 0;--funcDataMap_vi395)
		{
			int funcDataMap_k395=stream.readInt();
			NewTowerFunOneData funcDataMap_v395;
			BaseData funcDataMap_v_arr395=stream.readDataFullNotNull();
			if(funcDataMap_v_arr395!=null)
			{
				if(funcDataMap_v_arr395 is NewTowerFunOneData)
				{
					funcDataMap_v395=(NewTowerFunOneData)funcDataMap_v_arr395;
				}
				else
				{
					funcDataMap_v395=new NewTowerFunOneData();
					// IsAssignableFrom here asks whether NewTowerFunOneData is a subtype of the
					// read object's type; if it is, the data of that base-type object is
					// shadow-copied into a new NewTowerFunOneData.
					if(!funcDataMap_v_arr395.GetType().IsAssignableFrom(typeof(NewTowerFunOneData)))
						stream.throwTypeReadError(typeof(NewTowerFunOneData),funcDataMap_v_arr395.GetType());
					
					funcDataMap_v395.shadowCopy(funcDataMap_v_arr395);
				}
			}
			else
			{
				funcDataMap_v395=null;
			}
			funcDataMap_395.put(funcDataMap_k395,funcDataMap_v395);
		}
		
		stream.endReadObj(_off_);
	}
	
	/// <summary>
	/// 参数完整写入
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		// The index goes out first because both readers read it first.
		stream.writeInt(this.newTowerIndex);
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!this.funcDataMap.isEmpty())
			{
				// Slot arrays are walked from the last index down; slots whose key is the free
				// value are skipped, so only live entries are written.
				int _freeVal=funcDataMap.getFreeValue();
				int[] funcDataMapK395=funcDataMap.getKeys();
				NewTowerFunOneData[] funcDataMapV395=funcDataMap.getValues();
				for(int funcDataMapI395=funcDataMapK395.Length-1;funcDataMapI395 >= 0;--funcDataMapI395)
				{
					int funcDataMapK395I395=funcDataMapK395[funcDataMapI395];
					
					if(funcDataMapK395I395!=_freeVal)
					{
						NewTowerFunOneData funcDataMapV395I395=funcDataMapV395[funcDataMapI395];
						stream.writeInt(funcDataMapK395I395);
						if(funcDataMapV395I395!=null)
						{
							stream.writeDataFullNotNull(funcDataMapV395I395);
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
			// With a null map no count is written; only the error is reported.
			nullObjError("funcDataMap");
		}
		
		stream.endWriteObj(_off_);
	}
	
	/// <summary>
	/// The simple form carries the same two fields in the same order, without the object bracket of
	/// the full form.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		newTowerIndex=stream.readInt();
		
		int funcDataMapLen=stream.readLen();
		if(funcDataMap!=null)
		{
			funcDataMap.clear();
			funcDataMap.ensureCapacity(funcDataMapLen);
		}
		else
		{
			funcDataMap=new IntObjectMap<NewTowerFunOneData>(funcDataMapLen);
		}
		IntObjectMap<NewTowerFunOneData> funcDataMap_396=funcDataMap;
		for(int funcDataMap_vi396=funcDataMapLen-1;funcDataMap_vi396 >= 0;--funcDataMap_vi396)
		{
			int funcDataMap_k396=stream.readInt();
			// Direct cast; a stored value of another type raises InvalidCastException.
			NewTowerFunOneData funcDataMap_v396=(NewTowerFunOneData)stream.readDataSimpleNotNull();
			funcDataMap_396.put(funcDataMap_k396,funcDataMap_v396);
		}
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		stream.writeInt(this.newTowerIndex);
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!this.funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] funcDataMapK396=funcDataMap.getKeys();
				NewTowerFunOneData[] funcDataMapV396=funcDataMap.getValues();
				for(int funcDataMapI396=funcDataMapK396.Length-1;funcDataMapI396 >= 0;--funcDataMapI396)
				{
					int funcDataMapK396I396=funcDataMapK396[funcDataMapI396];
					
					if(funcDataMapK396I396!=_freeVal)
					{
						NewTowerFunOneData funcDataMapV396I396=funcDataMapV396[funcDataMapI396];
						stream.writeInt(funcDataMapK396I396);
						if(funcDataMapV396I396!=null)
						{
							stream.writeDataSimpleNotNull(funcDataMapV396I396);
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
	
	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NewTowerPartData))
			return;
		
		NewTowerPartData mData=(NewTowerPartData)data;
		
		// The index is copied by value and the map by reference.
		this.newTowerIndex=mData.newTowerIndex;
		this.funcDataMap=mData.funcDataMap;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NewTowerPartData))
			return;
		
		NewTowerPartData mData=(NewTowerPartData)data;
		
		this.newTowerIndex=mData.newTowerIndex;
		// For a source map holding keys 1 and 4, the target ends with keys 1 and 4 bound to clones
		// of the source values, and its own earlier entries are gone.
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				funcDataMap=new IntObjectMap<NewTowerFunOneData>(mData.funcDataMap.size());
			}
			IntObjectMap<NewTowerFunOneData> funcDataMapT396=this.funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int _freeVal=mData.funcDataMap.getFreeValue();
				int[] funcDataMapSK396=mData.funcDataMap.getKeys();
				NewTowerFunOneData[] funcDataMapSV396=mData.funcDataMap.getValues();
				for(int funcDataMapI396=funcDataMapSK396.Length-1;funcDataMapI396 >= 0;--funcDataMapI396)
				{
					int funcDataMapSK396I396=funcDataMapSK396[funcDataMapI396];
					if(funcDataMapSK396I396!=_freeVal)
					{
						NewTowerFunOneData funcDataMapSV396I396=funcDataMapSV396[funcDataMapI396];
					
						int funcDataMapKT396I396=funcDataMapSK396I396;
					
						NewTowerFunOneData funcDataMapVT396I396;
						if(funcDataMapSV396I396!=null)
						{
							funcDataMapVT396I396=(NewTowerFunOneData)funcDataMapSV396I396.clone();
						}
						else
						{
							funcDataMapVT396I396=null;
							// A null source value is reported, yet its key is still stored with
							// null.
							nullObjError("funcDataMapU");
							
						}
						funcDataMapT396.put(funcDataMapKT396I396,funcDataMapVT396I396);
					
					}
				}
			}
		}
		else
		{
			this.funcDataMap=null;
			nullObjError("funcDataMap");
		}
		
	}
	
	/// <summary>
	/// 字段相等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		
		NewTowerPartData mData=(NewTowerPartData)data;
		
		// The index is compared first, so unequal indexes return false without touching the maps.
		if(newTowerIndex!=mData.newTowerIndex) return false;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			IntObjectMap<NewTowerFunOneData> funcDataMapS396=mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int _freeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKT396=funcDataMap.getKeys();
				NewTowerFunOneData[] funcDataMapVT396=funcDataMap.getValues();
				for(int funcDataMapI396=funcDataMapKT396.Length-1;funcDataMapI396 >= 0;--funcDataMapI396)
				{
					int funcDataMapKT396I396=funcDataMapKT396[funcDataMapI396];
					if(funcDataMapKT396I396!=_freeVal)
					{
						NewTowerFunOneData funcDataMapVT396I396=funcDataMapVT396[funcDataMapI396];
						// Lookup in the other map by this entry's key; the result decides the null
						// and dataEquals branches below.
						NewTowerFunOneData funcDataMapVS396I396=funcDataMapS396.get(funcDataMapKT396I396);
						if(funcDataMapVS396I396!=null)
						{
							if(funcDataMapVT396I396==null)
								return false;
							
							if(!funcDataMapVT396I396.dataEquals(funcDataMapVS396I396))
								return false;
						}
						else
						{
							if(funcDataMapVT396I396!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// The other map is null here, so only a null map on this side passes.
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写自身数据结构文本
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Text form: newTowerIndex:value on its own line, then the map's name, type, count in
		// parentheses and a braced block of key: lines.
		writer.writeTabs();
		writer.sb.Append("newTowerIndex");
		writer.sb.Append(':');
		writer.sb.Append(newTowerIndex);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,NewTowerFunOneData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty())
			{
				int _funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapK396=funcDataMap.getKeys();
				NewTowerFunOneData[] funcDataMapV396=funcDataMap.getValues();
				for(int funcDataMapI396=funcDataMapK396.Length-1;funcDataMapI396 >= 0;--funcDataMapI396)
				{
					int funcDataMapK396I396=funcDataMapK396[funcDataMapI396];
					if(funcDataMapK396I396!=_funcDataMapFreeVal)
					{
						NewTowerFunOneData funcDataMapV396I396=funcDataMapV396[funcDataMapI396];
						
						writer.writeTabs();
						writer.sb.Append(funcDataMapK396I396);
						writer.sb.Append(':');
						if(funcDataMapV396I396!=null)
						{
							funcDataMapV396I396.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("NewTowerFunOneData=null");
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
	/// 初始化默认值
	/// </summary>
	public override void initDefault()
	{
		// newTowerIndex keeps its default of 0; only the map is created.
		funcDataMap=new IntObjectMap<NewTowerFunOneData>();
		
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Restores the constructed state of index 0 and no map.
		newTowerIndex=0;
		funcDataMap=null;
	}
}

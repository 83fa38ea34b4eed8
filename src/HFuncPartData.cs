/*
 * Extends the function part data with a map from int keys to FuncOpenData and a set of ints, and
 * supplies the per-field hooks the BaseData machinery calls: full and simple stream read and
 * write, shallow and deep copy, equality, text dump, default initialisation and release. Every
 * hook runs the base implementation first and then handles the map followed by the set, so each
 * reader must consume fields in the same order its matching writer produced them. The read and
 * copy hooks reuse existing collections and recreate them when release has nulled them.
 */
using ShineEngine;

/// <summary>
/// 功能区块数据(生成类)(Hotfix)
/// </summary>
public class HFuncPartData:FuncPartData
{
	/// <summary>
	/// 功能开启情况
	/// </summary>
	public IntObjectMap<FuncOpenData> funcOpenDataMap;
	/// <summary>
	/// 加入的功能组
	/// </summary>
	public IntSet joinFuncSets;
	/** 数据类型ID */
	public const int dataID=13120;
	
	/// <summary>
	/// Stores the constant 13120 in the inherited _dataID so instances report this type's data ID.
	/// </summary>
	public HFuncPartData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		// Returns a fixed literal rather than reflecting on the type, so renaming the class does
		// not change it.
		return "HFuncPartData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields come first in the stream; toWriteBytesFull writes them in the same position.
		base.toReadBytesFull(stream);
		
		// The position returned here is handed to endReadObj after both collections, bracketing
		// this class's fields in the full format just as startWriteObj and endWriteObj do on the
		// write side.
		int _startPos=stream.startReadObj();
		
		int funcOpenDataMapLen=stream.readLen();
		
		// An existing map is cleared and grown to the incoming count rather than replaced; after
		// toRelease has set it to null, a new map sized to that count is built instead.
		if(funcOpenDataMap!=null)
		{
			funcOpenDataMap.clear();
			funcOpenDataMap.ensureCapacity(funcOpenDataMapLen);
		}
		else
		{
			funcOpenDataMap=new IntObjectMap<FuncOpenData>(funcOpenDataMapLen);
		}
		
		IntObjectMap<FuncOpenData> funcOpenDataMapT=funcOpenDataMap;
		
		// Counts down from len-1 to 0 so the body runs exactly len times; with len 3 it runs for
		// 2, 1 and 0, and the index itself is never used.
		for(int funcOpenDataMapI=funcOpenDataMapLen - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
		{
			int funcOpenDataMapK=stream.readInt();
			
			FuncOpenData funcOpenDataMapV;
			BaseData funcOpenDataMapVT=stream.readDataFullNotNull();
			
			// A null value is stored as-is under its key, and a FuncOpenData or subclass instance
			// is used directly.
			if(funcOpenDataMapVT!=null)
			{
				if(funcOpenDataMapVT is FuncOpenData)
				{
					funcOpenDataMapV=(FuncOpenData)funcOpenDataMapVT;
				}
				else
				{
					// IsAssignableFrom is true only when the read type is a base type of
					// FuncOpenData; for any other type throwTypeReadError is called. The read
					// object's fields are then shallow-copied into this fresh FuncOpenData.
					funcOpenDataMapV=new FuncOpenData();
					
					if(!(funcOpenDataMapVT.GetType().IsAssignableFrom(typeof(FuncOpenData))))
					{
						stream.throwTypeReadError(typeof(FuncOpenData),funcOpenDataMapVT.GetType());
					}
					
					funcOpenDataMapV.shadowCopy(funcOpenDataMapVT);
				}
			}
			else
			{
				funcOpenDataMapV=null;
			}
			
			funcOpenDataMapT.put(funcOpenDataMapK,funcOpenDataMapV);
		}
		
		// The set's count and values follow the map's entries, matching the write order.
		int joinFuncSetsLen=stream.readLen();
		
		if(joinFuncSets!=null)
		{
			joinFuncSets.clear();
			joinFuncSets.ensureCapacity(joinFuncSetsLen);
		}
		else
		{
			joinFuncSets=new IntSet();
		}
		
		IntSet joinFuncSetsT=joinFuncSets;
		
		for(int joinFuncSetsI=joinFuncSetsLen - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
		{
			int joinFuncSetsV=stream.readInt();
			joinFuncSetsT.add(joinFuncSetsV);
		}
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Writes base fields, then this class's map and set inside a startWriteObj/endWriteObj
		// bracket that toReadBytesFull mirrors.
		base.toWriteBytesFull(stream);
		
		int _startPos=stream.startWriteObj();
		
		if(funcOpenDataMap!=null)
		{
			// The count goes out first because the reader uses it as its loop bound.
			stream.writeLen(funcOpenDataMap.size());
			
			if(!funcOpenDataMap.isEmpty())
			{
				// Keys equal to the free value mark unused slots in the backing arrays and are
				// skipped, so only the size() live entries follow the count.
				int funcOpenDataMapFreeValue=funcOpenDataMap.getFreeValue();
				
				int[] funcOpenDataMapKeys=funcOpenDataMap.getKeys();
				FuncOpenData[] funcOpenDataMapValues=funcOpenDataMap.getValues();
				
				// Entries go out in reverse slot order; the reader puts each by key, so it does
				// not depend on that order.
				for(int funcOpenDataMapI=funcOpenDataMapKeys.Length - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
				{
					int funcOpenDataMapK=funcOpenDataMapKeys[funcOpenDataMapI];
					
					if(funcOpenDataMapK==funcOpenDataMapFreeValue)
						continue;
					
					FuncOpenData funcOpenDataMapV=funcOpenDataMapValues[funcOpenDataMapI];
					stream.writeInt(funcOpenDataMapK);
					
					if(funcOpenDataMapV!=null)
					{
						stream.writeDataFullNotNull(funcOpenDataMapV);
					}
					else
					{
						// A null value is reported through nullObjError instead of being written,
						// after its key has already gone out.
						nullObjError("funcOpenDataMapV");
					}
				}
			}
		}
		else
		{
			// A null map is reported through nullObjError and no count is written for it here.
			nullObjError("funcOpenDataMap");
		}
		
		if(joinFuncSets!=null)
		{
			stream.writeLen(joinFuncSets.size());
			
			if(!joinFuncSets.isEmpty())
			{
				int[] joinFuncSetsKeys=joinFuncSets.getKeys();
				int joinFuncSetsFreeValue=joinFuncSets.getFreeValue();
				
				for(int joinFuncSetsI=joinFuncSetsKeys.Length - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
				{
					int joinFuncSetsK=joinFuncSetsKeys[joinFuncSetsI];
					
					if(joinFuncSetsK!=joinFuncSetsFreeValue)
						stream.writeInt(joinFuncSetsK);
				}
			}
		}
		else
		{
			nullObjError("joinFuncSets");
		}
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same layout as the full read but without the object bracket, and each value is read with
		// readDataSimpleNotNull and cast straight to FuncOpenData, which throws
		// InvalidCastException for any other type.
		base.toReadBytesSimple(stream);
		
		int funcOpenDataMapLen=stream.readLen();
		
		if(funcOpenDataMap!=null)
		{
			funcOpenDataMap.clear();
			funcOpenDataMap.ensureCapacity(funcOpenDataMapLen);
		}
		else
		{
			funcOpenDataMap=new IntObjectMap<FuncOpenData>(funcOpenDataMapLen);
		}
		
		IntObjectMap<FuncOpenData> funcOpenDataMapT=funcOpenDataMap;
		
		for(int funcOpenDataMapI=funcOpenDataMapLen - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
		{
			int funcOpenDataMapK=stream.readInt();
			
			FuncOpenData funcOpenDataMapV=(FuncOpenData)stream.readDataSimpleNotNull();
			funcOpenDataMapT.put(funcOpenDataMapK,funcOpenDataMapV);
		}
		
		int joinFuncSetsLen=stream.readLen();
		
		if(joinFuncSets!=null)
		{
			joinFuncSets.clear();
			joinFuncSets.ensureCapacity(joinFuncSetsLen);
		}
		else
		{
			joinFuncSets=new IntSet();
		}
		
		IntSet joinFuncSetsT=joinFuncSets;
		
		for(int joinFuncSetsI=joinFuncSetsLen - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
		{
			int joinFuncSetsV=stream.readInt();
			joinFuncSetsT.add(joinFuncSetsV);
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Simple-format counterpart of toWriteBytesFull: same count-then-entries layout with
		// writeDataSimpleNotNull for values and no object bracket, so it pairs only with
		// toReadBytesSimple.
		base.toWriteBytesSimple(stream);
		
		if(funcOpenDataMap!=null)
		{
			stream.writeLen(funcOpenDataMap.size());
			
			if(!funcOpenDataMap.isEmpty())
			{
				int funcOpenDataMapFreeValue=funcOpenDataMap.getFreeValue();
				
				int[] funcOpenDataMapKeys=funcOpenDataMap.getKeys();
				FuncOpenData[] funcOpenDataMapValues=funcOpenDataMap.getValues();
				
				for(int funcOpenDataMapI=funcOpenDataMapKeys.Length - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
				{
					int funcOpenDataMapK=funcOpenDataMapKeys[funcOpenDataMapI];
					
					if(funcOpenDataMapK==funcOpenDataMapFreeValue)
						continue;
					
					FuncOpenData funcOpenDataMapV=funcOpenDataMapValues[funcOpenDataMapI];
					stream.writeInt(funcOpenDataMapK);
					
					if(funcOpenDataMapV!=null)
					{
						stream.writeDataSimpleNotNull(funcOpenDataMapV);
					}
					else
					{
						nullObjError("funcOpenDataMapV");
					}
				}
			}
		}
		else
		{
			nullObjError("funcOpenDataMap");
		}
		
		if(joinFuncSets!=null)
		{
			stream.writeLen(joinFuncSets.size());
			
			if(!joinFuncSets.isEmpty())
			{
				int[] joinFuncSetsKeys=joinFuncSets.getKeys();
				int joinFuncSetsFreeValue=joinFuncSets.getFreeValue();
				
				for(int joinFuncSetsI=joinFuncSetsKeys.Length - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
				{
					int joinFuncSetsK=joinFuncSetsKeys[joinFuncSetsI];
					
					if(joinFuncSetsK!=joinFuncSetsFreeValue)
						stream.writeInt(joinFuncSetsK);
				}
			}
		}
		else
		{
			nullObjError("joinFuncSets");
		}
	}
	
	/// <summary>
	/// 浅拷贝
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// After the base copy, this object and the source share the same map and set instances, so
		// changing either collection through one object changes it for both.
		base.toShadowCopy(data);
		
		// For a source that is not an HFuncPartData, only the base copy applies and these fields
		// are left as they were.
		if(!(data is HFuncPartData))
			return;
		
		HFuncPartData mData=(HFuncPartData)data;
		
		funcOpenDataMap=mData.funcOpenDataMap;
		joinFuncSets=mData.joinFuncSets;
	}
	
	/// <summary>
	/// 深拷贝
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		// This object's own collections are cleared and refilled, or created, from the source's,
		// and each FuncOpenData is cloned, so the two objects end up with distinct collections and
		// distinct value objects.
		base.toCopy(data);
		
		if(!(data is HFuncPartData))
			return;
		
		HFuncPartData mData=(HFuncPartData)data;
		
		//funcOpenDataMap
		if(mData.funcOpenDataMap!=null)
		{
			if(funcOpenDataMap!=null)
			{
				funcOpenDataMap.clear();
				funcOpenDataMap.ensureCapacity(mData.funcOpenDataMap.size());
			}
			else
			{
				funcOpenDataMap=new IntObjectMap<FuncOpenData>(mData.funcOpenDataMap.size());
			}
			
			IntObjectMap<FuncOpenData> funcOpenDataMapT=funcOpenDataMap;
			
			if(!mData.funcOpenDataMap.isEmpty())
			{
				int funcOpenDataMapFreeValue=mData.funcOpenDataMap.getFreeValue();
				
				int[] funcOpenDataMapKeys=mData.funcOpenDataMap.getKeys();
				FuncOpenData[] funcOpenDataMapValues=mData.funcOpenDataMap.getValues();
				
				for(int funcOpenDataMapI=funcOpenDataMapKeys.Length - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
				{
					int funcOpenDataMapK=funcOpenDataMapKeys[funcOpenDataMapI];
					
					if(funcOpenDataMapK==funcOpenDataMapFreeValue)
						continue;
					
					FuncOpenData funcOpenDataMapV=funcOpenDataMapValues[funcOpenDataMapI];
					
					int t_funcOpenDataMapK;
					FuncOpenData t_funcOpenDataMapV;
					t_funcOpenDataMapK=funcOpenDataMapK;
					
					if(funcOpenDataMapV!=null)
					{
						// clone() gives each entry its own FuncOpenData; the key is copied as a
						// plain int.
						t_funcOpenDataMapV=(FuncOpenData)funcOpenDataMapV.clone();
					}
					else
					{
						// A null source value is still put under its key as null, after being
						// reported through nullObjError.
						t_funcOpenDataMapV=null;
						nullObjError("funcOpenDataMapU");
					}
					
					funcOpenDataMapT.put(t_funcOpenDataMapK,t_funcOpenDataMapV);
				}
			}
		}
		else
		{
			// A null source map makes this map null as well, and the case is reported.
			funcOpenDataMap=null;
			nullObjError("funcOpenDataMap");
		}
		
		//joinFuncSets
		if(mData.joinFuncSets!=null)
		{
			if(joinFuncSets!=null)
			{
				joinFuncSets.clear();
				joinFuncSets.ensureCapacity(mData.joinFuncSets.size());
			}
			else
			{
				joinFuncSets=new IntSet();
			}
			
			IntSet joinFuncSetsT=joinFuncSets;
			
			if(!mData.joinFuncSets.isEmpty())
			{
				int joinFuncSetsFreeValue=mData.joinFuncSets.getFreeValue();
				
				int[] joinFuncSetsKeys=mData.joinFuncSets.getKeys();
				
				for(int joinFuncSetsI=joinFuncSetsKeys.Length - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
				{
					int joinFuncSetsK=joinFuncSetsKeys[joinFuncSetsI];
					
					if(joinFuncSetsK==joinFuncSetsFreeValue)
						continue;
					
					int t_joinFuncSetsV;
					t_joinFuncSetsV=joinFuncSetsK;
					joinFuncSetsT.add(t_joinFuncSetsV);
				}
			}
		}
		else
		{
			joinFuncSets=null;
			nullObjError("joinFuncSets");
		}
		
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Returns false as soon as the base fields, null-ness, sizes or any entry differ; the cast
		// below has no type check of its own.
		if(!base.toDataEquals(data))
			return false;
		
		HFuncPartData mData=(HFuncPartData)data;
		
		if(mData.funcOpenDataMap!=null)
		{
			if(funcOpenDataMap==null)
				return false;
			
			// With equal sizes, every key of this map matching in the other map is enough; the
			// other map is never iterated.
			if(funcOpenDataMap.size()!=mData.funcOpenDataMap.size())
				return false;
			
			IntObjectMap<FuncOpenData> funcOpenDataMapT=mData.funcOpenDataMap;
			
			if(!funcOpenDataMap.isEmpty())
			{
				int funcOpenDataMapFreeValue=funcOpenDataMap.getFreeValue();
				
				int[] funcOpenDataMapKeys=funcOpenDataMap.getKeys();
				FuncOpenData[] funcOpenDataMapValues=funcOpenDataMap.getValues();
				
				for(int funcOpenDataMapI=funcOpenDataMapKeys.Length - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
				{
					int funcOpenDataMapK=funcOpenDataMapKeys[funcOpenDataMapI];
					
					if(funcOpenDataMapK==funcOpenDataMapFreeValue)
						continue;
					
					FuncOpenData funcOpenDataMapV=funcOpenDataMapValues[funcOpenDataMapI];
					// Entries are matched by key via get on the other map and compared with
					// dataEquals; a null on one side only makes the result false.
					FuncOpenData t_funcOpenDataMapV=funcOpenDataMapT.get(funcOpenDataMapK);
					
					if(t_funcOpenDataMapV!=null)
					{
						if(funcOpenDataMapV==null)
							return false;
						
						if(!funcOpenDataMapV.dataEquals(t_funcOpenDataMapV))
							return false;
					}
					else
					{
						if(funcOpenDataMapV!=null)
							return false;
					}
				}
			}
		}
		else
		{
			if(funcOpenDataMap!=null)
				return false;
		}
		
		if(mData.joinFuncSets!=null)
		{
			if(joinFuncSets==null)
				return false;
			
			if(joinFuncSets.size()!=mData.joinFuncSets.size())
				return false;
			
			IntSet joinFuncSetsT=mData.joinFuncSets;
			
			if(!joinFuncSets.isEmpty())
			{
				int[] joinFuncSetsKeys=joinFuncSets.getKeys();
				int joinFuncSetsFreeValue=joinFuncSets.getFreeValue();
				
				for(int joinFuncSetsI=joinFuncSetsKeys.Length - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
				{
					int joinFuncSetsK=joinFuncSetsKeys[joinFuncSetsI];
					
					if(joinFuncSetsK==joinFuncSetsFreeValue)
						continue;
					
					int joinFuncSetsV=joinFuncSetsK;
					
					// Sets of equal size are equal when every element of this set is contained in
					// the other.
					if(!joinFuncSetsT.contains(joinFuncSetsV))
						return false;
				}
			}
		}
		else
		{
			if(joinFuncSets!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// For a map holding keys 1 and 2 the dump starts with
		// funcOpenDataMap:Map<int,FuncOpenData>(2), then a braced block with one key:value line
		// per entry; a null collection prints =null after its type name.
		base.toWriteDataString(writer);
		writer.writeTabs();
		
		writer.sb.Append("funcOpenDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,FuncOpenData>");
		
		if(funcOpenDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcOpenDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcOpenDataMap.isEmpty())
			{
				int funcOpenDataMapFreeValue=funcOpenDataMap.getFreeValue();
				
				int[] funcOpenDataMapKeys=funcOpenDataMap.getKeys();
				FuncOpenData[] funcOpenDataMapValues=funcOpenDataMap.getValues();
				
				for(int funcOpenDataMapI=funcOpenDataMapKeys.Length - 1;funcOpenDataMapI >= 0;--funcOpenDataMapI)
				{
					int funcOpenDataMapK=funcOpenDataMapKeys[funcOpenDataMapI];
					
					if(funcOpenDataMapK==funcOpenDataMapFreeValue)
						continue;
					
					FuncOpenData funcOpenDataMapV=funcOpenDataMapValues[funcOpenDataMapI];
					writer.writeTabs();
					writer.sb.Append(funcOpenDataMapK);
					writer.sb.Append(':');
					
					if(funcOpenDataMapV!=null)
					{
						funcOpenDataMapV.writeDataString(writer);
					}
					else
					{
						writer.sb.Append("FuncOpenData=null");
					}
					writer.writeEnter();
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
		
		writer.sb.Append("joinFuncSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		
		if(joinFuncSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(joinFuncSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!joinFuncSets.isEmpty())
			{
				int joinFuncSetsFreeValue=joinFuncSets.getFreeValue();
				int[] joinFuncSetsKeys=joinFuncSets.getKeys();
				
				for(int joinFuncSetsI=joinFuncSetsKeys.Length - 1;joinFuncSetsI >= 0;--joinFuncSetsI)
				{
					int joinFuncSetsK=joinFuncSetsKeys[joinFuncSetsI];
					
					if(joinFuncSetsK==joinFuncSetsFreeValue)
						continue;
					writer.writeTabs();
					writer.sb.Append(joinFuncSetsK);
					writer.writeEnter();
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
		// Gives the object fresh, empty collections, unlike toRelease, which nulls them.
		base.initDefault();
		funcOpenDataMap=new IntObjectMap<FuncOpenData>();
		joinFuncSets=new IntSet();
	}
	
	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Drops the collection references so a pooled instance holds no data; the next read or
		// deep copy recreates them because those paths handle a null field.
		funcOpenDataMap=null;
		joinFuncSets=null;
	}
}

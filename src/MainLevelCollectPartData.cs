/*
 * Holds an int-keyed map of MainLevelCollectData values and moves it between object and byte
 * stream in two layouts. The full layout wraps the field in startReadObj/endReadObj markers and
 * can turn another BaseData value into a MainLevelCollectData by shadow copy; the simple layout
 * has no wrapper and casts values directly. Both writers emit the entry count and then a key/value
 * pair for each occupied slot, and the matching readers rebuild the map in stream order. Copy,
 * equality and text output walk the same key and value arrays, skipping free slots.
 */
using ShineEngine;

/// <summary>
/// 服务器传输结构
/// </summary>
public class MainLevelCollectPartData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13222;

	/// <summary>
	/// 功能数据组
	/// </summary>
	public IntObjectMap<MainLevelCollectData> funcDataMap;

	/// <summary>
	/// Sets the inherited type id to the same number as the dataID constant.
	/// </summary>
	public MainLevelCollectPartData()
	{
		_dataID=13222;
	}

	public override string getDataClassName()
	{
		return "MainLevelCollectPartData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Opens the object frame that endReadObj closes after the last entry, pairing with
		// startWriteObj/endWriteObj in toWriteBytesFull.
		int _startPos=stream.startReadObj();
		var funcDataMapLen= stream.readLen();
		// An existing map is cleared and resized rather than replaced, so any object sharing this
		// instance through toShadowCopy sees the new contents; otherwise a map presized to the
		// entry count is created.
		if(funcDataMap!=null)
		{ funcDataMap.clear();funcDataMap.ensureCapacity(funcDataMapLen); }
		else
		{ funcDataMap=new IntObjectMap<MainLevelCollectData>(funcDataMapLen); }
		var funcDataMapT=funcDataMap;
		
		// Counting down only repeats the body funcDataMapLen times; a length of 0 leaves the map
		// empty.
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			MainLevelCollectData funcDataMapV;
			var funcDataMapV__nullable=stream.readDataFullNotNull();
			// A value of exactly this type is stored as is; other non-null data is checked with
			// IsAssignableFrom, reported through throwTypeReadError on mismatch, then
			// shadow-copied into a fresh MainLevelCollectData; null is stored as null.
			if(funcDataMapV__nullable is MainLevelCollectData)
			{ funcDataMapV=(MainLevelCollectData)funcDataMapV__nullable; }
			else if(funcDataMapV__nullable!=null)
			{
				funcDataMapV=new MainLevelCollectData();
				if(!funcDataMapV__nullable.GetType().IsAssignableFrom(typeof(MainLevelCollectData)))
				{ stream.throwTypeReadError(typeof(MainLevelCollectData),funcDataMapV__nullable.GetType()); }
				funcDataMapV.shadowCopy(funcDataMapV__nullable);
			}
			else
			{ funcDataMapV=null; }
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}

		stream.endReadObj(_startPos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		// A null map writes no length at all and is passed to nullObjError.
		if(funcDataMap!=null)
		{
			// The count comes from size(), but the loop walks the whole key array from its end and
			// skips slots whose key equals getFreeValue(), so only occupied entries follow. For
			// example, keys 3 and 7 write the length 2 and then two key/value pairs.
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MainLevelCollectData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MainLevelCollectData funcDataMapV=funcDataMapValues[funcDataMapI];
					stream.writeInt(funcDataMapK);
					// A null value still has its key written before nullObjError is called, but no
					// value follows that key.
					if(funcDataMapV!=null)
					{
						stream.writeDataFullNotNull(funcDataMapV);
					}
					else
					{
						nullObjError("funcDataMapV");
					}
				}}
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
		stream.endWriteObj(_startPos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same layout as the full read minus the object frame; each value is cast straight to
		// MainLevelCollectData, so data of another type raises InvalidCastException.
		var funcDataMapLen= stream.readLen();
		if(funcDataMap!=null)
		{ funcDataMap.clear();funcDataMap.ensureCapacity(funcDataMapLen); }
		else
		{ funcDataMap=new IntObjectMap<MainLevelCollectData>(funcDataMapLen); }
		var funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			MainLevelCollectData funcDataMapV;
			funcDataMapV=(MainLevelCollectData)stream.readDataSimpleNotNull();
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}

	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the frame and with the simple value writer; bytes from
		// this method must be read back with toReadBytesSimple.
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MainLevelCollectData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MainLevelCollectData funcDataMapV=funcDataMapValues[funcDataMapI];
					stream.writeInt(funcDataMapK);
					if(funcDataMapV!=null)
					{
						stream.writeDataSimpleNotNull(funcDataMapV);
					}
					else
					{
						nullObjError("funcDataMapV");
					}
				}}
			}
		}
		else
		{
			nullObjError("funcDataMap");
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type is ignored; otherwise the source's map instance is shared, so
		// later changes through either object show in both.
		if(!(data is MainLevelCollectPartData))
			return;

		MainLevelCollectPartData mainLevelCollectPartData=(MainLevelCollectPartData)data;

		funcDataMap=mainLevelCollectPartData.funcDataMap;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is MainLevelCollectPartData))
			return;

		MainLevelCollectPartData mainLevelCollectPartData=(MainLevelCollectPartData)data;

		// Deep copy: each value is cloned into this object's own map, which is reused when
		// present. A null source map leaves this map null and calls nullObjError; a null value is
		// stored as null after nullObjError.
		if(mainLevelCollectPartData.funcDataMap!=null) {
			if(funcDataMap!=null) { funcDataMap.clear(); funcDataMap.ensureCapacity(mainLevelCollectPartData.funcDataMap.size()); }
			else { funcDataMap=new IntObjectMap<MainLevelCollectData>(mainLevelCollectPartData.funcDataMap.size()); }
			var funcDataMapT=funcDataMap;
			if(!mainLevelCollectPartData.funcDataMap.isEmpty()) {
				int funcDataMapFreeVal=mainLevelCollectPartData.funcDataMap.getFreeValue();
				int[] funcDataMapKeys=mainLevelCollectPartData.funcDataMap.getKeys();MainLevelCollectData[] funcDataMapValues=mainLevelCollectPartData.funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MainLevelCollectData funcDataMapV=funcDataMapValues[funcDataMapI];int funcDataMapU=funcDataMapK;MainLevelCollectData funcDataMapS;if(funcDataMapV!=null) { funcDataMapS=(MainLevelCollectData)funcDataMapV.clone(); } else {funcDataMapS=null; nullObjError("funcDataMapU");}funcDataMapT.put(funcDataMapU,funcDataMapS);
				}}
			}
		} else {
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be a MainLevelCollectPartData. Both
		// maps null counts as equal; otherwise sizes must match and, for each key here, the value
		// fetched from the other map must equal it by dataEquals, with two nulls equal.
		MainLevelCollectPartData mainLevelCollectPartData=(MainLevelCollectPartData)data;

		if(mainLevelCollectPartData.funcDataMap!=null) {
			if(funcDataMap==null) return false; if(funcDataMap.size()!=mainLevelCollectPartData.funcDataMap.size()) return false;
			IntObjectMap<MainLevelCollectData> funcDataMap_ro=mainLevelCollectPartData.funcDataMap;
			if(!funcDataMap.isEmpty()) {
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MainLevelCollectData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MainLevelCollectData funcDataMapV=funcDataMapValues[funcDataMapI];MainLevelCollectData funcDataMapV2=funcDataMap_ro.get(funcDataMapK);if(funcDataMapV2!=null) { if(funcDataMapV==null || !funcDataMapV.dataEquals(funcDataMapV2)) return false; } else if(funcDataMapV!=null) return false;
				}}
			}
		} else if(funcDataMap!=null) return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		// Produces text such as funcDataMap:Map<int,MainLevelCollectData>(2), then a braced block
		// with one key:value line per entry, or =null right after the type name when the map is
		// null.
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,MainLevelCollectData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty()) {
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MainLevelCollectData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MainLevelCollectData funcDataMapV=funcDataMapValues[funcDataMapI];
				writer.writeTabs();writer.sb.Append(funcDataMapK);
				writer.sb.Append(':');
				if(funcDataMapV!=null)
				{
					funcDataMapV.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MainLevelCollectData=null");
				}
				writer.writeEnter();
				}}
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
		// Gives a fresh object an empty map so the writers do not take the nullObjError path.
		funcDataMap=new IntObjectMap<MainLevelCollectData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// Drops the reference instead of clearing, so an object sharing the map through
		// toShadowCopy keeps its entries; initDefault or a read is needed before the next write to
		// avoid the null-map path.
		funcDataMap=null;
	}
}

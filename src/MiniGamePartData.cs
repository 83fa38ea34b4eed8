/*
 * Holds an int-keyed map of MiniGameData values and converts it to and from bytes in a framed full
 * layout and an unframed simple layout. Each writer sends the count, then for every occupied slot
 * an int key followed by the nested value; each reader fills the map in stream order, reusing an
 * existing map instance when there is one. The full reader can turn another BaseData value into
 * MiniGameData by shadow copy, while the simple reader only casts. Copy, equality and text output
 * iterate the raw key and value arrays and skip slots holding the map's free value.
 */
using ShineEngine;

/// <summary>
/// 服务器传输结构
/// </summary>
public class MiniGamePartData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13215;

	/// <summary>
	/// 功能数据组
	/// </summary>
	public IntObjectMap<MiniGameData> funcDataMap;

	public MiniGamePartData()
	{
		// Sets the inherited type id to the same number as the dataID constant.
		_dataID=13215;
	}

	public override string getDataClassName()
	{
		return "MiniGamePartData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Starts the object frame that endReadObj finishes, pairing with startWriteObj/endWriteObj
		// in toWriteBytesFull.
		int _startPos=stream.startReadObj();
		var funcDataMapLen= stream.readLen();
		// Clearing and resizing keeps the same map instance, so objects sharing it via
		// toShadowCopy see the reloaded entries; a missing map is created presized to the count.
		if(funcDataMap!=null)
		{ funcDataMap.clear();funcDataMap.ensureCapacity(funcDataMapLen); }
		else
		{ funcDataMap=new IntObjectMap<MiniGameData>(funcDataMapLen); }
		var funcDataMapT=funcDataMap;
		
		// The descending counter only sets the number of iterations; keys and values are consumed
		// strictly in stream order.
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			MiniGameData funcDataMapV;
			var funcDataMapV__nullable=stream.readDataFullNotNull();
			// A value of exactly this type is kept; other non-null data is checked with
			// IsAssignableFrom, reported through throwTypeReadError on mismatch, and shadow-copied
			// into a new MiniGameData; null is stored as null under its key.
			if(funcDataMapV__nullable is MiniGameData)
			{ funcDataMapV=(MiniGameData)funcDataMapV__nullable; }
			else if(funcDataMapV__nullable!=null)
			{
				funcDataMapV=new MiniGameData();
				if(!funcDataMapV__nullable.GetType().IsAssignableFrom(typeof(MiniGameData)))
				{ stream.throwTypeReadError(typeof(MiniGameData),funcDataMapV__nullable.GetType()); }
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
		// A null map writes neither a length nor entries and goes to nullObjError.
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				// Slots whose key equals this free value are unused and skipped, so a map of size
				// 3 writes 3 followed by three key/value pairs however large its key array is.
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MiniGameData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MiniGameData funcDataMapV=funcDataMapValues[funcDataMapI];
					stream.writeInt(funcDataMapK);
					// A null value has already had its key written; nullObjError is called and no
					// value bytes follow.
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
		var funcDataMapLen= stream.readLen();
		if(funcDataMap!=null)
		{ funcDataMap.clear();funcDataMap.ensureCapacity(funcDataMapLen); }
		else
		{ funcDataMap=new IntObjectMap<MiniGameData>(funcDataMapLen); }
		var funcDataMapT=funcDataMap;
		
		for(int funcDataMapI=funcDataMapLen-1;funcDataMapI>=0;--funcDataMapI)
		{
			int funcDataMapK;
			funcDataMapK=stream.readInt();
			MiniGameData funcDataMapV;
			// Direct cast with no shadow-copy fallback, so data of another type raises
			// InvalidCastException.
			funcDataMapV=(MiniGameData)stream.readDataSimpleNotNull();
			funcDataMapT.put(funcDataMapK,funcDataMapV);
		}

	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same entry layout as toWriteBytesFull but without the frame and with the simple value
		// writer; read it back only with toReadBytesSimple.
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			if(!funcDataMap.isEmpty())
			{
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MiniGameData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MiniGameData funcDataMapV=funcDataMapValues[funcDataMapI];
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
		// Ignores data of other types; otherwise takes the source's map instance, so both objects
		// change together.
		if(!(data is MiniGamePartData))
			return;

		MiniGamePartData miniGamePartData=(MiniGamePartData)data;

		funcDataMap=miniGamePartData.funcDataMap;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is MiniGamePartData))
			return;

		MiniGamePartData miniGamePartData=(MiniGamePartData)data;

		// Builds an independent map by cloning each value, reusing this object's map when present.
		// A null source map leaves this map null after nullObjError; a null value is stored as
		// null after nullObjError.
		if(miniGamePartData.funcDataMap!=null) {
			if(funcDataMap!=null) { funcDataMap.clear(); funcDataMap.ensureCapacity(miniGamePartData.funcDataMap.size()); }
			else { funcDataMap=new IntObjectMap<MiniGameData>(miniGamePartData.funcDataMap.size()); }
			var funcDataMapT=funcDataMap;
			if(!miniGamePartData.funcDataMap.isEmpty()) {
				int funcDataMapFreeVal=miniGamePartData.funcDataMap.getFreeValue();
				int[] funcDataMapKeys=miniGamePartData.funcDataMap.getKeys();MiniGameData[] funcDataMapValues=miniGamePartData.funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MiniGameData funcDataMapV=funcDataMapValues[funcDataMapI];int funcDataMapU=funcDataMapK;MiniGameData funcDataMapS;if(funcDataMapV!=null) { funcDataMapS=(MiniGameData)funcDataMapV.clone(); } else {funcDataMapS=null; nullObjError("funcDataMapU");}funcDataMapT.put(funcDataMapU,funcDataMapS);
				}}
			}
		} else {
			funcDataMap=null;
			nullObjError("funcDataMap");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be a MiniGamePartData.
		MiniGamePartData miniGamePartData=(MiniGamePartData)data;

		// Equal when both maps are null, or when sizes match and each key here finds a value in
		// the other map that is equal by dataEquals, two nulls counting as equal.
		if(miniGamePartData.funcDataMap!=null) {
			if(funcDataMap==null) return false; if(funcDataMap.size()!=miniGamePartData.funcDataMap.size()) return false;
			IntObjectMap<MiniGameData> funcDataMap_ro=miniGamePartData.funcDataMap;
			if(!funcDataMap.isEmpty()) {
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MiniGameData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MiniGameData funcDataMapV=funcDataMapValues[funcDataMapI];MiniGameData funcDataMapV2=funcDataMap_ro.get(funcDataMapK);if(funcDataMapV2!=null) { if(funcDataMapV==null || !funcDataMapV.dataEquals(funcDataMapV2)) return false; } else if(funcDataMapV!=null) return false;
				}}
			}
		} else if(funcDataMap!=null) return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		// Emits funcDataMap:Map<int,MiniGameData>(n) and a braced block of key:value lines, or
		// =null after the type name for a null map.
		writer.sb.Append("funcDataMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,MiniGameData>");
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcDataMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!funcDataMap.isEmpty()) {
				int funcDataMapFreeVal=funcDataMap.getFreeValue();
				int[] funcDataMapKeys=funcDataMap.getKeys();MiniGameData[] funcDataMapValues=funcDataMap.getValues();for(int funcDataMapI=funcDataMapKeys.Length - 1;funcDataMapI >= 0;--funcDataMapI){int funcDataMapK=funcDataMapKeys[funcDataMapI];if(funcDataMapK!=funcDataMapFreeVal){MiniGameData funcDataMapV=funcDataMapValues[funcDataMapI];
				writer.writeTabs();writer.sb.Append(funcDataMapK);
				writer.sb.Append(':');
				if(funcDataMapV!=null)
				{
					funcDataMapV.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MiniGameData=null");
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
		// Starts a new object with an empty map so the writers avoid the null-map path.
		funcDataMap=new IntObjectMap<MiniGameData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// Drops the reference rather than clearing, leaving any shadow-copy sharer intact;
		// initDefault or a read should follow before the next write.
		funcDataMap=null;
	}
}

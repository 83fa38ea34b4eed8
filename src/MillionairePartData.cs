/*
 * Holds six int counters and a list of MillionaireCubeData and moves them between object and byte
 * stream in a fixed field order. The full layout wraps the fields in startReadObj/endReadObj
 * markers and can convert another BaseData list item by shadow copy; the simple layout has no
 * wrapper and casts items directly. Readers and writers must agree on that order, because the
 * stream carries values only, never field names. Shallow copy shares the list, deep copy clones
 * each item, equality compares fields and items in index order, and toRelease returns every field
 * to its starting value.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 服务器传输结构
/// </summary>
public class MillionairePartData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=13151;

	/// <summary>
	/// 今日使用色值数量
	/// </summary>
	public int throwDiceToday;
	/// <summary>
	/// 使用总数量
	/// </summary>
	public int throwDiceTotal;
	/// <summary>
	/// 可用色值数量
	/// </summary>
	public int restDiceToday;
	/// <summary>
	/// 位置编码
	/// </summary>
	public int position;
	/// <summary>
	/// 格子功能数组
	/// </summary>
	public SList<MillionaireCubeData> cubeList;
	/// <summary>
	/// 购买骰子的次数
	/// </summary>
	public int buyDiceNum;
	/// <summary>
	/// 当前使用的地图
	/// </summary>
	public int mapId;

	public MillionairePartData()
	{
		// Sets the inherited type id to the same number as the dataID constant.
		_dataID=13151;
	}

	public override string getDataClassName()
	{
		return "MillionairePartData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Opens the object frame closed by endReadObj after mapId, pairing with
		// startWriteObj/endWriteObj in toWriteBytesFull.
		int _startPos=stream.startReadObj();
		// Order here is throwDiceToday, throwDiceTotal, restDiceToday, position, the list,
		// buyDiceNum, mapId, exactly as toWriteBytesFull writes them.
		throwDiceToday=stream.readInt();
		throwDiceTotal=stream.readInt();
		restDiceToday=stream.readInt();
		position=stream.readInt();
		var cubeListLen= stream.readLen();
		// An existing list is cleared and reused, so any object sharing it through toShadowCopy
		// sees the new items; otherwise a new list is created and grows as items are added.
		if(cubeList!=null)
		{ cubeList.clear();cubeList.ensureCapacity(cubeListLen); }
		else
		{ cubeList=new SList<MillionaireCubeData>(); }
		var cubeListT=cubeList;
		
		// Runs cubeListLen times and add appends, so items keep their written order: a stream
		// holding length 2 then A and B yields [A, B].
		for(int cubeListI=cubeListLen-1;cubeListI>=0;--cubeListI)
		{
			MillionaireCubeData cubeListV;
			var cubeListV__nullable=stream.readDataFullNotNull();
			// An item of exactly this type is kept; other non-null data is checked with
			// IsAssignableFrom, reported through throwTypeReadError on mismatch, and shadow-copied
			// into a new MillionaireCubeData; null is added as null.
			if(cubeListV__nullable is MillionaireCubeData)
			{ cubeListV=(MillionaireCubeData)cubeListV__nullable; }
			else if(cubeListV__nullable!=null)
			{
				cubeListV=new MillionaireCubeData();
				if(!cubeListV__nullable.GetType().IsAssignableFrom(typeof(MillionaireCubeData)))
				{ stream.throwTypeReadError(typeof(MillionaireCubeData),cubeListV__nullable.GetType()); }
				cubeListV.shadowCopy(cubeListV__nullable);
			}
			else
			{ cubeListV=null; }
			cubeListT.add(cubeListV);
		}
		// These two ints come after every list item, so they line up only when the list length and
		// items match what was written.
		buyDiceNum=stream.readInt();
		mapId=stream.readInt();
		stream.endReadObj(_startPos);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		stream.writeInt(throwDiceToday);
		stream.writeInt(throwDiceTotal);
		stream.writeInt(restDiceToday);
		stream.writeInt(position);
		// A null list writes no length and calls nullObjError, yet buyDiceNum and mapId are still
		// written after it.
		if(cubeList!=null)
		{
			stream.writeLen(cubeList.size());
			if(!cubeList.isEmpty())
			{
				// Only the first length() slots of the array from getValues are visited, front to
				// back, so the reader rebuilds the same order; a null item writes nothing and
				// calls nullObjError.
				MillionaireCubeData[] cubeListDataArr=cubeList.getValues();for(int cubeListI=0,cubeListLen=cubeList.length();cubeListI<cubeListLen;++cubeListI){MillionaireCubeData cubeListV=cubeListDataArr[cubeListI];
					if(cubeListV!=null)
					{
						stream.writeDataFullNotNull(cubeListV);
					}
					else
					{
						nullObjError("cubeListV");
					}
				}
			}
		}
		else
		{
			nullObjError("cubeList");
		}
		stream.writeInt(buyDiceNum);
		stream.writeInt(mapId);
		stream.endWriteObj(_startPos);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full read, without the object frame.
		throwDiceToday=stream.readInt();
		throwDiceTotal=stream.readInt();
		restDiceToday=stream.readInt();
		position=stream.readInt();
		var cubeListLen= stream.readLen();
		if(cubeList!=null)
		{ cubeList.clear();cubeList.ensureCapacity(cubeListLen); }
		else
		{ cubeList=new SList<MillionaireCubeData>(); }
		var cubeListT=cubeList;
		
		for(int cubeListI=cubeListLen-1;cubeListI>=0;--cubeListI)
		{
			MillionaireCubeData cubeListV;
			// Cast straight to MillionaireCubeData, so data of another type raises
			// InvalidCastException instead of being converted.
			cubeListV=(MillionaireCubeData)stream.readDataSimpleNotNull();
			cubeListT.add(cubeListV);
		}
		buyDiceNum=stream.readInt();
		mapId=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without the frame and with the simple item writer; its output
		// must be read by toReadBytesSimple.
		stream.writeInt(throwDiceToday);
		stream.writeInt(throwDiceTotal);
		stream.writeInt(restDiceToday);
		stream.writeInt(position);
		if(cubeList!=null)
		{
			stream.writeLen(cubeList.size());
			if(!cubeList.isEmpty())
			{
				MillionaireCubeData[] cubeListDataArr=cubeList.getValues();for(int cubeListI=0,cubeListLen=cubeList.length();cubeListI<cubeListLen;++cubeListI){MillionaireCubeData cubeListV=cubeListDataArr[cubeListI];
					if(cubeListV!=null)
					{
						stream.writeDataSimpleNotNull(cubeListV);
					}
					else
					{
						nullObjError("cubeListV");
					}
				}
			}
		}
		else
		{
			nullObjError("cubeList");
		}
		stream.writeInt(buyDiceNum);
		stream.writeInt(mapId);
	}

	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type is ignored. The ints are copied by value but cubeList is the
		// source's own instance, so item changes show in both objects.
		if(!(data is MillionairePartData))
			return;

		MillionairePartData millionairePartData=(MillionairePartData)data;

		throwDiceToday=millionairePartData.throwDiceToday;
		throwDiceTotal=millionairePartData.throwDiceTotal;
		restDiceToday=millionairePartData.restDiceToday;
		position=millionairePartData.position;
		cubeList=millionairePartData.cubeList;
		buyDiceNum=millionairePartData.buyDiceNum;
		mapId=millionairePartData.mapId;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is MillionairePartData))
			return;

		MillionairePartData millionairePartData=(MillionairePartData)data;

		throwDiceToday=millionairePartData.throwDiceToday;
		throwDiceTotal=millionairePartData.throwDiceTotal;
		restDiceToday=millionairePartData.restDiceToday;
		position=millionairePartData.position;
		// Deep copy: each item is cloned into this object's list, reused when present. A null
		// source list leaves cubeList null and calls nullObjError; a null item is added as null
		// after nullObjError.
		if(millionairePartData.cubeList!=null) {
			if(cubeList!=null) { cubeList.clear(); cubeList.ensureCapacity(millionairePartData.cubeList.size()); }
			else { cubeList=new SList<MillionaireCubeData>(); }
			var cubeListT=cubeList;
			if(!millionairePartData.cubeList.isEmpty()) {
				MillionaireCubeData[] cubeListU_dataArr=millionairePartData.cubeList.getValues();for(int cubeListI=0,cubeListU_len=millionairePartData.cubeList.length();cubeListI<cubeListU_len;++cubeListI){MillionaireCubeData cubeListU=cubeListU_dataArr[cubeListI];MillionaireCubeData cubeListV;if(cubeListU!=null) { cubeListV=(MillionaireCubeData)cubeListU.clone(); } else {cubeListV=null; nullObjError("cubeListU");}cubeListT.add(cubeListV);
				}
			}
		} else {
			cubeList=null;
			nullObjError("cubeList");
		}
		buyDiceNum=millionairePartData.buyDiceNum;
		mapId=millionairePartData.mapId;
	}

	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be a MillionairePartData. Returns false
		// at the first differing field, checking in serialization order.
		MillionairePartData millionairePartData=(MillionairePartData)data;

		if(throwDiceToday!=millionairePartData.throwDiceToday) return false;
		if(throwDiceTotal!=millionairePartData.throwDiceTotal) return false;
		if(restDiceToday!=millionairePartData.restDiceToday) return false;
		if(position!=millionairePartData.position) return false;
		// Lists are compared index by index: both null is equal, one null is not, sizes must
		// match, and items must agree by dataEquals or both be null. For example [A, null] equals
		// [A, null], while [A] and [A, B] fail on size.
		if(millionairePartData.cubeList!=null) {
			if(cubeList==null) return false; if(cubeList.size()!=millionairePartData.cubeList.size()) return false;
			SList<MillionaireCubeData> cubeList_ro=cubeList; SList<MillionaireCubeData> cubeList2=millionairePartData.cubeList; for(int cubeListI=0,cubeListLen=cubeList_ro.size();cubeListI<cubeListLen;++cubeListI){MillionaireCubeData cubeListV=cubeList_ro.get(cubeListI); MillionaireCubeData cubeListV2=cubeList2.get(cubeListI);if(cubeListV2!=null) { if(cubeListV==null || !cubeListV.dataEquals(cubeListV2)) return false; } else if(cubeListV!=null) return false;
			}
		} else if(cubeList!=null) return false;
		if(buyDiceNum!=millionairePartData.buyDiceNum) return false;
		if(mapId!=millionairePartData.mapId) return false;
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		// Each int becomes its own tab-indented line such as throwDiceToday:3.
		writer.writeTabs();
		writer.sb.Append("throwDiceToday");
		writer.sb.Append(':');
		writer.sb.Append(throwDiceToday);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("throwDiceTotal");
		writer.sb.Append(':');
		writer.sb.Append(throwDiceTotal);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("restDiceToday");
		writer.sb.Append(':');
		writer.sb.Append(restDiceToday);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("position");
		writer.sb.Append(':');
		writer.sb.Append(position);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cubeList");
		writer.sb.Append(':');
		// The list prints as List<MillionaireCubeData>(2) followed by a braced block of index:item
		// lines, or =null when the list itself is null.
		writer.sb.Append("List<MillionaireCubeData>");
		if(cubeList!=null)
		{
			SList<MillionaireCubeData> cubeListV=cubeList;int cubeListLen=cubeListV.size();
			writer.sb.Append('(');
			writer.sb.Append(cubeListLen);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int cubeListI=0;cubeListI<cubeListLen;++cubeListI) { MillionaireCubeData cubeListV2=cubeListV.get(cubeListI);
				writer.writeTabs();
				writer.sb.Append(cubeListI);
				writer.sb.Append(':');
				if(cubeListV2!=null)
				{
					cubeListV2.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("MillionaireCubeData=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("buyDiceNum");
		writer.sb.Append(':');
		writer.sb.Append(buyDiceNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("mapId");
		writer.sb.Append(':');
		writer.sb.Append(mapId);
		writer.writeEnter();
	}

	public override void initDefault()
	{
		// Only the list needs creating; the int fields already start at 0.
		cubeList=new SList<MillionaireCubeData>();
	}

	protected override void toRelease(DataPool pool)
	{
		// Returns every int to 0 and drops the list, matching a newly constructed object;
		// initDefault or a read must run before writing again to avoid the null-list path.
		throwDiceToday=0;
		throwDiceTotal=0;
		restDiceToday=0;
		position=0;
		cubeList=null;
		buyDiceNum=0;
		mapId=0;
	}
}

/*
 * Holds one player's state for this mode as plain fields: an int score, task progress, maps from
 * int keys to nested data objects, several int sets, a jagged int grid and a list of IntIntData
 * entries. It moves that state between objects, a binary stream and a readable text dump. All four
 * stream methods walk the fields in one fixed order, which differs from the declaration order, so
 * adding or moving a field means changing all four alike. The full and simple forms differ in
 * object framing and in how nested values are read. toCopy builds independent containers,
 * toShadowCopy shares them, and initDefault and toRelease create and drop them.
 */
using System;
using ShineEngine;

/// <summary>
/// 玩家数据
/// </summary>
public class DinnerPartyMergeData:BaseData
{
	///<summary>
	///数据类型ID
	///</summary>
	public const int dataID=6396;

	///<summary>
	///当前积分
	///</summary>
	public int score;

	///<summary>
	///当前任务需求 key:pos / value:needNum 
	///</summary>
	public IntIntMap currTaskNeedMap;

	///<summary>
	///当前任务下标
	///</summary>
	public int currTaskIndex;

	///<summary>
	///当前任务ID
	///</summary>
	public int currTaskId;

	///<summary>
	///当前已完成的任务id集合 key:taskId / value:taskId 已完成id
	///</summary>
	public IntSet completeSets;

	///<summary>
	///建筑
	///</summary>
	public int curBuildID;

	///<summary>
	///建筑ID:建筑数据
	///</summary>
	public IntObjectMap<BuildingData> buildingMap;

	///<summary>
	///解锁的物品sets，key:道具ID
	///</summary>
	public IntSet unlockItemSets;

	///<summary>
	///已穿戴的物品,key:宾客id,value:key身体部位 value物品id
	///</summary>
	public IntObjectMap<IntIntMap> currentEquipMap;

	///<summary>
	///拥有的服饰ID，key:道具ID
	///</summary>
	public IntObjectMap<WardrobeItemData> ownIDsMap;

	///<summary>
	///化妆map，k: 化妆台ID, v:化妆台数据
	///</summary>
	public IntObjectMap<MakeupData> makeupMap;

	///<summary>
	///拥有的化妆品，key:化妆品ID
	///</summary>
	public IntSet makeupItemSets;

	///<summary>
	///积分奖励已领取，key:积分奖励index
	///</summary>
	public IntSet gainScoreRewardIndexSet;

	///<summary>
	///棋盘矩阵
	///</summary>
	public int[][] checkerboard;

	///<summary>
	///蜘蛛网点阵列
	///</summary>
	public SList<IntIntData> spiderWebXY;

	public DinnerPartyMergeData()
	{
		// Copies the class constant into the inherited _dataID field, so every instance carries
		// the same type ID from construction onward, before any read or initDefault runs.
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		// Returns a fixed literal rather than reflecting on the type, so renaming the class leaves
		// this string unchanged unless it is edited as well.
		return "DinnerPartyMergeData";
	}

	///<summary>
	///读取字节流(完整)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full form brackets the fields with startReadObj and endReadObj, handing the returned
		// start position back at the end; the simple reader calls neither, so bytes written by one
		// form must be read back by the same form.
		int _startPos=stream.startReadObj();

		// Fields come off the stream in write order: score, completeSets, currTaskId,
		// currTaskIndex, currTaskNeedMap, curBuildID, then the remaining containers.
		// currTaskNeedMap moves after currTaskIndex compared with the declarations, so match the
		// writer against this method, not against the field list.
		score=stream.readInt();
		{
			// Each container is a length prefix followed by that many elements; a length of 0
			// leaves the container present but empty rather than null.
			int len=stream.readLen();
			// An existing set is cleared and grown in place instead of being replaced, so any
			// other reference to the same IntSet object sees the newly read contents.
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(len);
			}
			else
			{
				// Sets are created without a capacity hint, unlike the maps below, which are sized
				// from len.
				completeSets=new IntSet();
			}
			IntSet v=completeSets;
			// The pre-decrement loop runs exactly len times: with len=3 the test sees 2, 1 and 0
			// and stops at -1; with len=0 it never enters. A value repeated in the stream ends up
			// as a single set member.
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		// currTaskId is read before currTaskIndex, in the same order toWriteBytesFull writes them;
		// swapping these two reads would silently exchange their values.
		currTaskId=stream.readInt();
		currTaskIndex=stream.readInt();
		{
			int len=stream.readLen();
			if(currTaskNeedMap!=null)
			{
				currTaskNeedMap.clear();
				currTaskNeedMap.ensureCapacity(len);
			}
			else
			{
				// Same reuse rule as the set above; a new map gets len as its initial capacity, so
				// reading 5 pairs allocates room for 5 up front.
				currTaskNeedMap=new IntIntMap(len);
			}
			IntIntMap v=currTaskNeedMap;
			for(;(--len)>=0;)
			{
				int v1;
				int v2;
				v1=stream.readInt();
				v2=stream.readInt();
				v.put(v1,v2);
			}
		}
		// curBuildID sits between the task map and buildingMap on the wire as a single int with no
		// container framing.
		curBuildID=stream.readInt();
		{
			int len=stream.readLen();
			if(buildingMap!=null)
			{
				buildingMap.clear();
				buildingMap.ensureCapacity(len);
			}
			else
			{
				buildingMap=new IntObjectMap<BuildingData>(len);
			}
			IntObjectMap<BuildingData> v=buildingMap;
			for(;(--len)>=0;)
			{
				int v1;
				BuildingData v2;
				v1=stream.readInt();
				// Each value is read as a full object and then narrowed. A BuildingData is used as
				// is; any other non-null result must be of a base type of BuildingData, otherwise
				// throwTypeReadError is called, and its fields are shadow-copied into a fresh
				// BuildingData. A null result is stored as a null value under the key.
				BaseData v22=stream.readDataFullNotNull();if(v22!=null) {if(v22 is BuildingData){ v2=(BuildingData)v22; } else { v2=new BuildingData();if(!v22.GetType().IsAssignableFrom(typeof(BuildingData))){stream.throwTypeReadError(typeof(BuildingData),v22.GetType());}v2.shadowCopy(v22);}}else{v2=null;}
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(len);
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			IntSet v=unlockItemSets;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		{
			int len=stream.readLen();
			// The outer map follows the reuse rule, but the previous inner maps held as values are
			// discarded by clear and never reused.
			if(currentEquipMap!=null)
			{
				currentEquipMap.clear();
				currentEquipMap.ensureCapacity(len);
			}
			else
			{
				// A new outer map gets len as capacity; each of its values is a separate inner
				// IntIntMap built below.
				currentEquipMap=new IntObjectMap<IntIntMap>(len);
			}
			IntObjectMap<IntIntMap> v=currentEquipMap;
			for(;(--len)>=0;)
			{
				int v1;
				IntIntMap v2;
				{
				v1=stream.readInt();
				// Each outer entry carries its key, then its own length-prefixed run of int pairs;
				// with an inner length of 0 the key still maps to an empty, non-null IntIntMap.
				int len2=stream.readLen();
				v2=new IntIntMap(len2);
				IntIntMap v3=v2;
				for(;(--len2)>=0;)
				{
					int v5;
					int v6;
					v5=stream.readInt();
					v6=stream.readInt();
					v3.put(v5,v6);
				}
				}
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(ownIDsMap!=null)
			{
				ownIDsMap.clear();
				ownIDsMap.ensureCapacity(len);
			}
			else
			{
				ownIDsMap=new IntObjectMap<WardrobeItemData>(len);
			}
			IntObjectMap<WardrobeItemData> v=ownIDsMap;
			for(;(--len)>=0;)
			{
				int v1;
				WardrobeItemData v2;
				v1=stream.readInt();
				// Same narrowing as buildingMap: a WardrobeItemData is kept, a base-type object is
				// shadow-copied into a new WardrobeItemData, and any other type goes to
				// throwTypeReadError.
				BaseData v22=stream.readDataFullNotNull();if(v22!=null) {if(v22 is WardrobeItemData){ v2=(WardrobeItemData)v22; } else { v2=new WardrobeItemData();if(!v22.GetType().IsAssignableFrom(typeof(WardrobeItemData))){stream.throwTypeReadError(typeof(WardrobeItemData),v22.GetType());}v2.shadowCopy(v22);}}else{v2=null;}
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(makeupMap!=null)
			{
				makeupMap.clear();
				makeupMap.ensureCapacity(len);
			}
			else
			{
				makeupMap=new IntObjectMap<MakeupData>(len);
			}
			IntObjectMap<MakeupData> v=makeupMap;
			for(;(--len)>=0;)
			{
				int v1;
				MakeupData v2;
				v1=stream.readInt();
				// Same narrowing again, this time producing MakeupData values.
				BaseData v22=stream.readDataFullNotNull();if(v22!=null) {if(v22 is MakeupData){ v2=(MakeupData)v22; } else { v2=new MakeupData();if(!v22.GetType().IsAssignableFrom(typeof(MakeupData))){stream.throwTypeReadError(typeof(MakeupData),v22.GetType());}v2.shadowCopy(v22);}}else{v2=null;}
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(makeupItemSets!=null)
			{
				makeupItemSets.clear();
				makeupItemSets.ensureCapacity(len);
			}
			else
			{
				makeupItemSets=new IntSet();
			}
			IntSet v=makeupItemSets;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		{
			int len=stream.readLen();
			if(gainScoreRewardIndexSet!=null)
			{
				gainScoreRewardIndexSet.clear();
				gainScoreRewardIndexSet.ensureCapacity(len);
			}
			else
			{
				gainScoreRewardIndexSet=new IntSet();
			}
			IntSet v=gainScoreRewardIndexSet;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		{
			int len=stream.readLen();
			// The outer array is reused only when its length already equals the incoming row
			// count: with 8 existing rows and len 8 the array object stays and its rows are
			// replaced; with len 9 a new array is allocated.
			if(checkerboard==null || checkerboard.Length!=len)
			{
				checkerboard=new int[len][];
			}
			int[][] v=checkerboard;
			for(int ii=0;ii<len;++ii)
			{
				int[] v1;
				{
				// Rows are always newly allocated from their own length prefix, so rows may differ
				// in length and no row array from before the read survives.
				int len2=stream.readLen();
				v1=new int[len2];
				int[] v2=v1;
				for(int ij=0;ij<len2;++ij)
				{
					int v4;
					v4=stream.readInt();
					v2[ij]=v4;
				}
				}
				v[ii]=v1;
			}
		}
		{
			int len=stream.readLen();
			if(spiderWebXY!=null)
			{
				spiderWebXY.clear();
				spiderWebXY.ensureCapacity(len);
			}
			else
			{
				spiderWebXY=new SList<IntIntData>();
			}
			SList<IntIntData> v=spiderWebXY;
			for(;(--len)>=0;)
			{
				IntIntData v1;
				// List entries use the same narrowing as the map values; a null result is appended
				// as a null entry, keeping positions aligned with the writer's order.
				BaseData v2=stream.readDataFullNotNull();if(v2!=null) {if(v2 is IntIntData){ v1=(IntIntData)v2; } else { v1=new IntIntData();if(!v2.GetType().IsAssignableFrom(typeof(IntIntData))){stream.throwTypeReadError(typeof(IntIntData),v2.GetType());}v1.shadowCopy(v2);}}else{v1=null;}
				v.add(v1);
			}
		}
		// Closes the object framing opened at the top, using the position startReadObj returned.
		stream.endReadObj(_startPos);
	}

	///<summary>
	///写入字节流(完整)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the full-form framing; the matching endWriteObj at the bottom takes the same
		// position, and fields must be written in exactly the order toReadBytesFull reads them.
		int _startPos=stream.startWriteObj();

		stream.writeInt(score);
		// A null container writes no length; nullObjError is called with the field name instead.
		// The precondition is that each container is non-null, as initDefault and every read leave
		// it.
		if(completeSets!=null)
		{
			stream.writeLen(completeSets.size());
			// The isEmpty guard skips the slot scan; the length 0 already written tells the reader
			// to expect no elements.
			if(!completeSets.isEmpty())
			{
				// Hash containers expose raw slot arrays, and a slot whose key equals
				// getFreeValue() is empty. For a set with 8 slots holding 3 keys, writeLen gets 3
				// and only the 3 occupied slots are written.
				int v1=completeSets.getFreeValue();
				int[] keys=completeSets.getKeys();
				// Slots are walked from the end of the array, so elements go out in reverse slot
				// order rather than insertion or sorted order; the reader rebuilds the set from
				// the values, so their order carries no meaning.
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("completeSets");
		}
		stream.writeInt(currTaskId);
		stream.writeInt(currTaskIndex);
		if(currTaskNeedMap!=null)
		{
			stream.writeLen(currTaskNeedMap.size());
			if(!currTaskNeedMap.isEmpty())
			{
				// Keys and values are paired by the same slot index i, so the key and value at
				// index 2 are written together as two ints.
				int v2=currTaskNeedMap.getFreeValue();
				int[] keys=currTaskNeedMap.getKeys();
				int[] values=currTaskNeedMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v2)
					{
						int v=values[i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("currTaskNeedMap");
		}
		stream.writeInt(curBuildID);
		if(buildingMap!=null)
		{
			stream.writeLen(buildingMap.size());
			if(!buildingMap.isEmpty())
			{
				int v3=buildingMap.getFreeValue();
				int[] keys=buildingMap.getKeys();
				BuildingData[] values=buildingMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v3)
					{
						BuildingData v=values[i];
						stream.writeInt(k);
						// The key is written before its value is checked; a null value writes
						// nothing further and calls nullObjError with the V-suffixed name.
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("buildingMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buildingMap");
		}
		if(unlockItemSets!=null)
		{
			stream.writeLen(unlockItemSets.size());
			if(!unlockItemSets.isEmpty())
			{
				int v4=unlockItemSets.getFreeValue();
				int[] keys=unlockItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v4)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockItemSets");
		}
		if(currentEquipMap!=null)
		{
			stream.writeLen(currentEquipMap.size());
			if(!currentEquipMap.isEmpty())
			{
				int v5=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v5)
					{
						IntIntMap v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							// Nested maps repeat the outer pattern: key, inner length, then the
							// non-free inner pairs, each inner map scanned against its own free
							// value.
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int v6=v.getFreeValue();
								int[] keys2=v.getKeys();
								int[] values2=v.getValues();
								for(int i2=keys2.Length-1;i2>=0;--i2)
								{
									int k2=keys2[i2];
									if(k2!=v6)
									{
										int v2=values2[i2];
										stream.writeInt(k2);
										stream.writeInt(v2);
									}
								}
							}
						}
						else
						{
							nullObjError("currentEquipMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("currentEquipMap");
		}
		if(ownIDsMap!=null)
		{
			stream.writeLen(ownIDsMap.size());
			if(!ownIDsMap.isEmpty())
			{
				int v7=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v7)
					{
						WardrobeItemData v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("ownIDsMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("ownIDsMap");
		}
		if(makeupMap!=null)
		{
			stream.writeLen(makeupMap.size());
			if(!makeupMap.isEmpty())
			{
				int v8=makeupMap.getFreeValue();
				int[] keys=makeupMap.getKeys();
				MakeupData[] values=makeupMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v8)
					{
						MakeupData v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("makeupMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("makeupMap");
		}
		if(makeupItemSets!=null)
		{
			stream.writeLen(makeupItemSets.size());
			if(!makeupItemSets.isEmpty())
			{
				int v9=makeupItemSets.getFreeValue();
				int[] keys=makeupItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v9)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("makeupItemSets");
		}
		if(gainScoreRewardIndexSet!=null)
		{
			stream.writeLen(gainScoreRewardIndexSet.size());
			if(!gainScoreRewardIndexSet.isEmpty())
			{
				int v10=gainScoreRewardIndexSet.getFreeValue();
				int[] keys=gainScoreRewardIndexSet.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v10)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("gainScoreRewardIndexSet");
		}
		if(checkerboard!=null)
		{
			int[][] values3=checkerboard;
			// The grid is written as its row count, then each row's length and values: rows [1,2]
			// and [3] become 2, then 2,1,2, then 1,3.
			stream.writeLen(values3.Length);
			for(int i3=0,len3=values3.Length;i3<len3;++i3)
			{
				int[] v=values3[i3];
				// A null row writes no length and calls nullObjError; the loop continues with the
				// next row.
				if(v!=null)
				{
					int[] values2=v;
					stream.writeLen(values2.Length);
					for(int i2=0,len2=values2.Length;i2<len2;++i2)
					{
						int v2=values2[i2];
						stream.writeInt(v2);
					}
				}
				else
				{
					nullObjError("checkerboardV");
				}
			}
		}
		else
		{
			nullObjError("checkerboard");
		}
		if(spiderWebXY!=null)
		{
			stream.writeLen(spiderWebXY.size());
			if(!spiderWebXY.isEmpty())
			{
				IntIntData[] values=spiderWebXY.getValues();
				// The list is walked forward by index, bounded by length() rather than the backing
				// array from getValues, which keeps list order on the wire, unlike the hash
				// containers above.
				for(int i=0,len=spiderWebXY.length();i<len;++i)
				{
					IntIntData v=values[i];
					if(v!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("spiderWebXYV");
					}
				}
			}
		}
		else
		{
			nullObjError("spiderWebXY");
		}
		// Closes the framing with the position returned by startWriteObj.
		stream.endWriteObj(_startPos);
	}

	///<summary>
	///读取字节流(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Simple form: same field order as toReadBytesFull, but no object framing, and nested
		// values arrive through readDataSimpleNotNull.
		score=stream.readInt();
		{
			int len=stream.readLen();
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(len);
			}
			else
			{
				completeSets=new IntSet();
			}
			IntSet v=completeSets;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		currTaskId=stream.readInt();
		currTaskIndex=stream.readInt();
		{
			int len=stream.readLen();
			if(currTaskNeedMap!=null)
			{
				currTaskNeedMap.clear();
				currTaskNeedMap.ensureCapacity(len);
			}
			else
			{
				currTaskNeedMap=new IntIntMap(len);
			}
			IntIntMap v=currTaskNeedMap;
			for(;(--len)>=0;)
			{
				int v1;
				int v2;
				v1=stream.readInt();
				v2=stream.readInt();
				v.put(v1,v2);
			}
		}
		curBuildID=stream.readInt();
		{
			int len=stream.readLen();
			if(buildingMap!=null)
			{
				buildingMap.clear();
				buildingMap.ensureCapacity(len);
			}
			else
			{
				buildingMap=new IntObjectMap<BuildingData>(len);
			}
			IntObjectMap<BuildingData> v=buildingMap;
			for(;(--len)>=0;)
			{
				int v1;
				BuildingData v2;
				v1=stream.readInt();
				// Values are cast straight to BuildingData with no narrowing step; an object of
				// another type throws InvalidCastException, while a null result is stored as null.
				v2=(BuildingData)stream.readDataSimpleNotNull();
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(len);
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			IntSet v=unlockItemSets;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		{
			int len=stream.readLen();
			if(currentEquipMap!=null)
			{
				currentEquipMap.clear();
				currentEquipMap.ensureCapacity(len);
			}
			else
			{
				currentEquipMap=new IntObjectMap<IntIntMap>(len);
			}
			IntObjectMap<IntIntMap> v=currentEquipMap;
			for(;(--len)>=0;)
			{
				int v1;
				IntIntMap v2;
				{
				v1=stream.readInt();
				int len2=stream.readLen();
				// Inner maps are rebuilt fresh, sized from their own length prefix, exactly as in
				// the full reader.
				v2=new IntIntMap(len2);
				IntIntMap v3=v2;
				for(;(--len2)>=0;)
				{
					int v5;
					int v6;
					v5=stream.readInt();
					v6=stream.readInt();
					v3.put(v5,v6);
				}
				}
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(ownIDsMap!=null)
			{
				ownIDsMap.clear();
				ownIDsMap.ensureCapacity(len);
			}
			else
			{
				ownIDsMap=new IntObjectMap<WardrobeItemData>(len);
			}
			IntObjectMap<WardrobeItemData> v=ownIDsMap;
			for(;(--len)>=0;)
			{
				int v1;
				WardrobeItemData v2;
				v1=stream.readInt();
				v2=(WardrobeItemData)stream.readDataSimpleNotNull();
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(makeupMap!=null)
			{
				makeupMap.clear();
				makeupMap.ensureCapacity(len);
			}
			else
			{
				makeupMap=new IntObjectMap<MakeupData>(len);
			}
			IntObjectMap<MakeupData> v=makeupMap;
			for(;(--len)>=0;)
			{
				int v1;
				MakeupData v2;
				v1=stream.readInt();
				v2=(MakeupData)stream.readDataSimpleNotNull();
				v.put(v1,v2);
			}
		}
		{
			int len=stream.readLen();
			if(makeupItemSets!=null)
			{
				makeupItemSets.clear();
				makeupItemSets.ensureCapacity(len);
			}
			else
			{
				makeupItemSets=new IntSet();
			}
			IntSet v=makeupItemSets;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		{
			int len=stream.readLen();
			if(gainScoreRewardIndexSet!=null)
			{
				gainScoreRewardIndexSet.clear();
				gainScoreRewardIndexSet.ensureCapacity(len);
			}
			else
			{
				gainScoreRewardIndexSet=new IntSet();
			}
			IntSet v=gainScoreRewardIndexSet;
			for(;(--len)>=0;)
			{
				int v1;
				v1=stream.readInt();
				v.add(v1);
			}
		}
		{
			int len=stream.readLen();
			// Same grid rule as the full reader: the outer array survives only if its length
			// equals the incoming row count.
			if(checkerboard==null || checkerboard.Length!=len)
			{
				checkerboard=new int[len][];
			}
			int[][] v=checkerboard;
			for(int ii=0;ii<len;++ii)
			{
				int[] v1;
				{
				int len2=stream.readLen();
				v1=new int[len2];
				int[] v2=v1;
				for(int ij=0;ij<len2;++ij)
				{
					int v4;
					v4=stream.readInt();
					v2[ij]=v4;
				}
				}
				v[ii]=v1;
			}
		}
		{
			int len=stream.readLen();
			if(spiderWebXY!=null)
			{
				spiderWebXY.clear();
				spiderWebXY.ensureCapacity(len);
			}
			else
			{
				spiderWebXY=new SList<IntIntData>();
			}
			SList<IntIntData> v=spiderWebXY;
			for(;(--len)>=0;)
			{
				IntIntData v1;
				// A straight cast, so only IntIntData or a subclass is accepted; null is appended
				// as a null entry.
				v1=(IntIntData)stream.readDataSimpleNotNull();
				v.add(v1);
			}
		}
	}

	///<summary>
	///写入字节流(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirror of toWriteBytesFull without startWriteObj and endWriteObj; both writers and both
		// readers must keep the same field order.
		stream.writeInt(score);
		if(completeSets!=null)
		{
			stream.writeLen(completeSets.size());
			if(!completeSets.isEmpty())
			{
				int v1=completeSets.getFreeValue();
				int[] keys=completeSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("completeSets");
		}
		stream.writeInt(currTaskId);
		stream.writeInt(currTaskIndex);
		if(currTaskNeedMap!=null)
		{
			stream.writeLen(currTaskNeedMap.size());
			if(!currTaskNeedMap.isEmpty())
			{
				int v2=currTaskNeedMap.getFreeValue();
				int[] keys=currTaskNeedMap.getKeys();
				int[] values=currTaskNeedMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v2)
					{
						int v=values[i];
						stream.writeInt(k);
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("currTaskNeedMap");
		}
		stream.writeInt(curBuildID);
		if(buildingMap!=null)
		{
			stream.writeLen(buildingMap.size());
			if(!buildingMap.isEmpty())
			{
				int v3=buildingMap.getFreeValue();
				int[] keys=buildingMap.getKeys();
				BuildingData[] values=buildingMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v3)
					{
						BuildingData v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							// Nested values go through writeDataSimpleNotNull here so they pair
							// with readDataSimpleNotNull in toReadBytesSimple.
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("buildingMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buildingMap");
		}
		if(unlockItemSets!=null)
		{
			stream.writeLen(unlockItemSets.size());
			if(!unlockItemSets.isEmpty())
			{
				int v4=unlockItemSets.getFreeValue();
				int[] keys=unlockItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v4)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("unlockItemSets");
		}
		if(currentEquipMap!=null)
		{
			stream.writeLen(currentEquipMap.size());
			if(!currentEquipMap.isEmpty())
			{
				int v5=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v5)
					{
						IntIntMap v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeLen(v.size());
							if(!v.isEmpty())
							{
								int v6=v.getFreeValue();
								int[] keys2=v.getKeys();
								int[] values2=v.getValues();
								for(int i2=keys2.Length-1;i2>=0;--i2)
								{
									int k2=keys2[i2];
									if(k2!=v6)
									{
										int v2=values2[i2];
										stream.writeInt(k2);
										stream.writeInt(v2);
									}
								}
							}
						}
						else
						{
							nullObjError("currentEquipMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("currentEquipMap");
		}
		if(ownIDsMap!=null)
		{
			stream.writeLen(ownIDsMap.size());
			if(!ownIDsMap.isEmpty())
			{
				int v7=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v7)
					{
						WardrobeItemData v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("ownIDsMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("ownIDsMap");
		}
		if(makeupMap!=null)
		{
			stream.writeLen(makeupMap.size());
			if(!makeupMap.isEmpty())
			{
				int v8=makeupMap.getFreeValue();
				int[] keys=makeupMap.getKeys();
				MakeupData[] values=makeupMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v8)
					{
						MakeupData v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("makeupMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("makeupMap");
		}
		if(makeupItemSets!=null)
		{
			stream.writeLen(makeupItemSets.size());
			if(!makeupItemSets.isEmpty())
			{
				int v9=makeupItemSets.getFreeValue();
				int[] keys=makeupItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v9)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("makeupItemSets");
		}
		if(gainScoreRewardIndexSet!=null)
		{
			stream.writeLen(gainScoreRewardIndexSet.size());
			if(!gainScoreRewardIndexSet.isEmpty())
			{
				int v10=gainScoreRewardIndexSet.getFreeValue();
				int[] keys=gainScoreRewardIndexSet.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v10)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("gainScoreRewardIndexSet");
		}
		if(checkerboard!=null)
		{
			int[][] values3=checkerboard;
			stream.writeLen(values3.Length);
			for(int i3=0,len3=values3.Length;i3<len3;++i3)
			{
				int[] v=values3[i3];
				if(v!=null)
				{
					int[] values2=v;
					stream.writeLen(values2.Length);
					for(int i2=0,len2=values2.Length;i2<len2;++i2)
					{
						int v2=values2[i2];
						stream.writeInt(v2);
					}
				}
				else
				{
					nullObjError("checkerboardV");
				}
			}
		}
		else
		{
			nullObjError("checkerboard");
		}
		if(spiderWebXY!=null)
		{
			stream.writeLen(spiderWebXY.size());
			if(!spiderWebXY.isEmpty())
			{
				IntIntData[] values=spiderWebXY.getValues();
				for(int i=0,len=spiderWebXY.length();i<len;++i)
				{
					IntIntData v=values[i];
					if(v!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("spiderWebXYV");
					}
				}
			}
		}
		else
		{
			nullObjError("spiderWebXY");
		}
	}

	///<summary>
	///复制数据(标准复制,反射调用,高层,不要重写,不要调用)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Any other type leaves this object untouched without error, unlike toDataEquals, which
		// casts without checking.
		if(!(data is DinnerPartyMergeData))
		{
			return;
		}
		DinnerPartyMergeData mData=(DinnerPartyMergeData)data;
		score=mData.score;
		// Containers are shared, not copied: afterwards both objects point at the same sets, maps,
		// grid and list. A later read or toCopy into either one clears those containers in place,
		// so it changes the other as well.
		completeSets=mData.completeSets;
		currTaskId=mData.currTaskId;
		currTaskIndex=mData.currTaskIndex;
		currTaskNeedMap=mData.currTaskNeedMap;
		curBuildID=mData.curBuildID;
		buildingMap=mData.buildingMap;
		unlockItemSets=mData.unlockItemSets;
		currentEquipMap=mData.currentEquipMap;
		ownIDsMap=mData.ownIDsMap;
		makeupMap=mData.makeupMap;
		makeupItemSets=mData.makeupItemSets;
		gainScoreRewardIndexSet=mData.gainScoreRewardIndexSet;
		// The grid array itself is shared, and with it every row array.
		checkerboard=mData.checkerboard;
		spiderWebXY=mData.spiderWebXY;
	}

	///<summary>
	///复制数据(直接复制,反射调用,高层,不要重写,不要调用)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		// Returns silently for a foreign type; otherwise every container is rebuilt so that no
		// container or nested object is shared with the source.
		if(!(data is DinnerPartyMergeData))
		{
			return;
		}
		DinnerPartyMergeData mData=(DinnerPartyMergeData)data;
		score=mData.score;
		// Destination sets are reused: cleared, sized to the source's size, then refilled from the
		// source's occupied slots.
		if(mData.completeSets!=null)
		{
			if(completeSets!=null)
			{
				completeSets.clear();
				completeSets.ensureCapacity(mData.completeSets.size());
			}
			else
			{
				completeSets=new IntSet();
			}
			IntSet v=completeSets;
			if(!mData.completeSets.isEmpty())
			{
				int v1=mData.completeSets.getFreeValue();
				int[] keys=mData.completeSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						int k2=(int)k;
						v.add(k2);
					}
				}
			}
		}
		else
		{
			// A null source container makes this field null too and reports it through
			// nullObjError; the remaining fields are still copied.
			completeSets=null;
			nullObjError("completeSets");
		}
		currTaskId=mData.currTaskId;
		currTaskIndex=mData.currTaskIndex;
		if(mData.currTaskNeedMap!=null)
		{
			if(currTaskNeedMap!=null)
			{
				currTaskNeedMap.clear();
				currTaskNeedMap.ensureCapacity(mData.currTaskNeedMap.size());
			}
			else
			{
				// A new destination map is sized to the source's size, for example 4 for a 4-entry
				// source.
				currTaskNeedMap=new IntIntMap(mData.currTaskNeedMap.size());
			}
			IntIntMap v=currTaskNeedMap;
			if(!mData.currTaskNeedMap.isEmpty())
			{
				int v1=mData.currTaskNeedMap.getFreeValue();
				int[] keys=mData.currTaskNeedMap.getKeys();
				int[] values=mData.currTaskNeedMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						int v2=values[i];
						int k2=(int)k;
						int v22=(int)v2;
						v.put(k2,v22);
					}
				}
			}
		}
		else
		{
			currTaskNeedMap=null;
			nullObjError("currTaskNeedMap");
		}
		curBuildID=mData.curBuildID;
		if(mData.buildingMap!=null)
		{
			if(buildingMap!=null)
			{
				buildingMap.clear();
				buildingMap.ensureCapacity(mData.buildingMap.size());
			}
			else
			{
				buildingMap=new IntObjectMap<BuildingData>(mData.buildingMap.size());
			}
			IntObjectMap<BuildingData> v=buildingMap;
			if(!mData.buildingMap.isEmpty())
			{
				int v1=mData.buildingMap.getFreeValue();
				int[] keys=mData.buildingMap.getKeys();
				BuildingData[] values=mData.buildingMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						BuildingData v2=values[i];
						int k2=(int)k;
						BuildingData v22;
						// Nested values are cloned, so editing a building in one object does not
						// affect the other; a null value stays null and is reported with the
						// U-suffixed name.
						if(v2!=null) { v22=(BuildingData)v2.clone(); } else {v22=null;nullObjError("buildingMapU");}
						v.put(k2,v22);
					}
				}
			}
		}
		else
		{
			buildingMap=null;
			nullObjError("buildingMap");
		}
		if(mData.unlockItemSets!=null)
		{
			if(unlockItemSets!=null)
			{
				unlockItemSets.clear();
				unlockItemSets.ensureCapacity(mData.unlockItemSets.size());
			}
			else
			{
				unlockItemSets=new IntSet();
			}
			IntSet v=unlockItemSets;
			if(!mData.unlockItemSets.isEmpty())
			{
				int v1=mData.unlockItemSets.getFreeValue();
				int[] keys=mData.unlockItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						int k2=(int)k;
						v.add(k2);
					}
				}
			}
		}
		else
		{
			unlockItemSets=null;
			nullObjError("unlockItemSets");
		}
		if(mData.currentEquipMap!=null)
		{
			if(currentEquipMap!=null)
			{
				currentEquipMap.clear();
				currentEquipMap.ensureCapacity(mData.currentEquipMap.size());
			}
			else
			{
				currentEquipMap=new IntObjectMap<IntIntMap>(mData.currentEquipMap.size());
			}
			IntObjectMap<IntIntMap> v=currentEquipMap;
			if(!mData.currentEquipMap.isEmpty())
			{
				// Outer keys skip the source's free-value slots, just as the writers do.
				int v1=mData.currentEquipMap.getFreeValue();
				int[] keys=mData.currentEquipMap.getKeys();
				IntIntMap[] values=mData.currentEquipMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						IntIntMap v2=values[i];
						int k2=(int)k;
						IntIntMap v22;
						if(v2!=null)
						{
							// Inner equip maps are always rebuilt, never cloned or reused, so both
							// the outer and inner levels are independent of the source.
							v22=new IntIntMap(v2.size());
							IntIntMap v3=v22;
							if(!v2.isEmpty())
							{
								int v12=v2.getFreeValue();
								int[] keys2=v2.getKeys();
								int[] values2=v2.getValues();
								for(int i2=keys2.Length-1;i2>=0;--i2)
								{
									int k22=keys2[i2];
									if(k22!=v12)
									{
										int v23=values2[i2];
										int k23=(int)k22;
										int v32=(int)v23;
										v3.put(k23,v32);
									}
								}
							}
						} 
						else 
						{
							v22=null;
							nullObjError("currentEquipMapU");
						}
						v.put(k2,v22);
					}
				}
			}
		}
		else
		{
			currentEquipMap=null;
			nullObjError("currentEquipMap");
		}
		if(mData.ownIDsMap!=null)
		{
			if(ownIDsMap!=null)
			{
				ownIDsMap.clear();
				ownIDsMap.ensureCapacity(mData.ownIDsMap.size());
			}
			else
			{
				ownIDsMap=new IntObjectMap<WardrobeItemData>(mData.ownIDsMap.size());
			}
			IntObjectMap<WardrobeItemData> v=ownIDsMap;
			if(!mData.ownIDsMap.isEmpty())
			{
				int v1=mData.ownIDsMap.getFreeValue();
				int[] keys=mData.ownIDsMap.getKeys();
				WardrobeItemData[] values=mData.ownIDsMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						WardrobeItemData v2=values[i];
						int k2=(int)k;
						WardrobeItemData v22;
						if(v2!=null) { v22=(WardrobeItemData)v2.clone(); } else {v22=null;nullObjError("ownIDsMapU");}
						v.put(k2,v22);
					}
				}
			}
		}
		else
		{
			ownIDsMap=null;
			nullObjError("ownIDsMap");
		}
		if(mData.makeupMap!=null)
		{
			if(makeupMap!=null)
			{
				makeupMap.clear();
				makeupMap.ensureCapacity(mData.makeupMap.size());
			}
			else
			{
				makeupMap=new IntObjectMap<MakeupData>(mData.makeupMap.size());
			}
			IntObjectMap<MakeupData> v=makeupMap;
			if(!mData.makeupMap.isEmpty())
			{
				int v1=mData.makeupMap.getFreeValue();
				int[] keys=mData.makeupMap.getKeys();
				MakeupData[] values=mData.makeupMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						MakeupData v2=values[i];
						int k2=(int)k;
						MakeupData v22;
						if(v2!=null) { v22=(MakeupData)v2.clone(); } else {v22=null;nullObjError("makeupMapU");}
						v.put(k2,v22);
					}
				}
			}
		}
		else
		{
			makeupMap=null;
			nullObjError("makeupMap");
		}
		if(mData.makeupItemSets!=null)
		{
			if(makeupItemSets!=null)
			{
				makeupItemSets.clear();
				makeupItemSets.ensureCapacity(mData.makeupItemSets.size());
			}
			else
			{
				makeupItemSets=new IntSet();
			}
			IntSet v=makeupItemSets;
			if(!mData.makeupItemSets.isEmpty())
			{
				int v1=mData.makeupItemSets.getFreeValue();
				int[] keys=mData.makeupItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						int k2=(int)k;
						v.add(k2);
					}
				}
			}
		}
		else
		{
			makeupItemSets=null;
			nullObjError("makeupItemSets");
		}
		if(mData.gainScoreRewardIndexSet!=null)
		{
			if(gainScoreRewardIndexSet!=null)
			{
				gainScoreRewardIndexSet.clear();
				gainScoreRewardIndexSet.ensureCapacity(mData.gainScoreRewardIndexSet.size());
			}
			else
			{
				gainScoreRewardIndexSet=new IntSet();
			}
			IntSet v=gainScoreRewardIndexSet;
			if(!mData.gainScoreRewardIndexSet.isEmpty())
			{
				int v1=mData.gainScoreRewardIndexSet.getFreeValue();
				int[] keys=mData.gainScoreRewardIndexSet.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						int k2=(int)k;
						v.add(k2);
					}
				}
			}
		}
		else
		{
			gainScoreRewardIndexSet=null;
			nullObjError("gainScoreRewardIndexSet");
		}
		if(mData.checkerboard!=null)
		{
			int[][] values=mData.checkerboard;
			int length=values.Length;
			// The outer grid array is reused only at equal length, as in the readers.
			if(checkerboard==null || checkerboard.Length!=length)
			{
				checkerboard=new int[length][];
			}
			int[][] v=checkerboard;
			for(int i=0;i<length;++i)
			{
				int[] value=values[i];
				if(value!=null)
				{
					int foLength=value.Length;
					int[] value2=new int[foLength];
					// Each row is copied element by element into a fresh array of the same length,
					// so no row array is shared with the source.
					BytesControl.arrayCopy(value,value2,foLength);
					v[i]=value2;
				} 
				else 
				{
					// A null source row leaves a null row here and is reported; copying continues
					// with the next row.
					v[i]=null;
					nullObjError("checkerboardU");
				}
			}
		}
		else
		{
			checkerboard=null;
			nullObjError("checkerboard");
		}
		if(mData.spiderWebXY!=null)
		{
			if(spiderWebXY!=null)
			{
				spiderWebXY.clear();
				spiderWebXY.ensureCapacity(mData.spiderWebXY.size());
			}
			else
			{
				spiderWebXY=new SList<IntIntData>();
			}
			SList<IntIntData> v=spiderWebXY;
			if(!mData.spiderWebXY.isEmpty())
			{
				IntIntData[] values=mData.spiderWebXY.getValues();
				// Bounded by the source's length(), not by its backing array.
				for(int i=0,len=mData.spiderWebXY.length();i<len;++i)
				{
					IntIntData v1=values[i];
					IntIntData v2;
					// Entries are cloned in order, and a null entry is appended as null, so
					// indexes line up with the source.
					if(v1!=null) { v2=(IntIntData)v1.clone(); } else {v2=null;nullObjError("spiderWebXYU");}
					v.add(v2);
				}
			}
		}
		else
		{
			spiderWebXY=null;
			nullObjError("spiderWebXY");
		}
	}

	///<summary>
	///是否数据相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check: data must be a non-null DinnerPartyMergeData, otherwise the
		// cast throws InvalidCastException or the first field access throws
		// NullReferenceException.
		DinnerPartyMergeData mData=(DinnerPartyMergeData)data;
		if(score!=mData.score)
		{
			return false;
		}
		// A null container against a non-null one is unequal; two null containers count as equal
		// and comparison moves on.
		if(mData.completeSets!=null)
		{
			if(completeSets==null)
			{
				return false;
			}
			// Size is checked first. With equal sizes, finding every key of this set in the other
			// proves equality, since a set holds each value once. {1,2} against {2,3} passes the
			// size test and fails on 1.
			if(completeSets.size()!=mData.completeSets.size())
			{
				return false;
			}
			IntSet v=mData.completeSets;
			if(!completeSets.isEmpty())
			{
				int v1=completeSets.getFreeValue();
				int[] keys=completeSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						if(!v.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(completeSets!=null)
		{
			return false;
		}
		if(currTaskId!=mData.currTaskId)
		{
			return false;
		}
		if(currTaskIndex!=mData.currTaskIndex)
		{
			return false;
		}
		if(mData.currTaskNeedMap!=null)
		{
			if(currTaskNeedMap==null)
			{
				return false;
			}
			if(currTaskNeedMap.size()!=mData.currTaskNeedMap.size())
			{
				return false;
			}
			IntIntMap v=mData.currTaskNeedMap;
			if(!currTaskNeedMap.isEmpty())
			{
				int v1=currTaskNeedMap.getFreeValue();
				int[] keys=currTaskNeedMap.getKeys();
				int[] values=currTaskNeedMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						int v2=values[i];
						// get alone cannot tell a missing key from a stored value that happens to
						// match what get returns for a missing key, so contains is also checked
						// before a match is accepted.
						int v3=v.get(k);
						if(v2!=v3 || !v.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(currTaskNeedMap!=null)
		{
			return false;
		}
		if(curBuildID!=mData.curBuildID)
		{
			return false;
		}
		if(mData.buildingMap!=null)
		{
			if(buildingMap==null)
			{
				return false;
			}
			if(buildingMap.size()!=mData.buildingMap.size())
			{
				return false;
			}
			IntObjectMap<BuildingData> v=mData.buildingMap;
			if(!buildingMap.isEmpty())
			{
				int v1=buildingMap.getFreeValue();
				int[] keys=buildingMap.getKeys();
				BuildingData[] values=buildingMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						BuildingData v2=values[i];
						BuildingData v3=v.get(k);
						// Nested values compare through dataEquals; a pair of nulls matches, and a
						// null against a non-null does not.
						if(v3!=null)
						{
							if(v2==null)
							{
								return false;
							}
							if(!v2.dataEquals(v3))
							{
								return false;
							}
						}
						else if(v2!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(buildingMap!=null)
		{
			return false;
		}
		if(mData.unlockItemSets!=null)
		{
			if(unlockItemSets==null)
			{
				return false;
			}
			if(unlockItemSets.size()!=mData.unlockItemSets.size())
			{
				return false;
			}
			IntSet v=mData.unlockItemSets;
			if(!unlockItemSets.isEmpty())
			{
				int v1=unlockItemSets.getFreeValue();
				int[] keys=unlockItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						if(!v.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(unlockItemSets!=null)
		{
			return false;
		}
		if(mData.currentEquipMap!=null)
		{
			if(currentEquipMap==null)
			{
				return false;
			}
			if(currentEquipMap.size()!=mData.currentEquipMap.size())
			{
				return false;
			}
			IntObjectMap<IntIntMap> v=mData.currentEquipMap;
			if(!currentEquipMap.isEmpty())
			{
				int v1=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						IntIntMap v2=values[i];
						IntIntMap v3=v.get(k);
						if(v3!=null)
						{
							if(v2==null)
							{
								return false;
							}
							// Inner equip maps are compared like currTaskNeedMap: size first, then
							// each pair by value and by presence.
							if(v2.size()!=v3.size())
							{
								return false;
							}
							IntIntMap v4=v3;
							if(!v2.isEmpty())
							{
								int v12=v2.getFreeValue();
								int[] keys2=v2.getKeys();
								int[] values2=v2.getValues();
								for(int i2=keys2.Length-1;i2>=0;--i2)
								{
									int k2=keys2[i2];
									if(k2!=v12)
									{
										int v22=values2[i2];
										int v32=v4.get(k2);
										if(v22!=v32 || !v4.contains(k2))
										{
											return false;
										}
									}
								}
							}
						}
						else if(v2!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(currentEquipMap!=null)
		{
			return false;
		}
		if(mData.ownIDsMap!=null)
		{
			if(ownIDsMap==null)
			{
				return false;
			}
			if(ownIDsMap.size()!=mData.ownIDsMap.size())
			{
				return false;
			}
			IntObjectMap<WardrobeItemData> v=mData.ownIDsMap;
			if(!ownIDsMap.isEmpty())
			{
				int v1=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						WardrobeItemData v2=values[i];
						WardrobeItemData v3=v.get(k);
						if(v3!=null)
						{
							if(v2==null)
							{
								return false;
							}
							if(!v2.dataEquals(v3))
							{
								return false;
							}
						}
						else if(v2!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(ownIDsMap!=null)
		{
			return false;
		}
		if(mData.makeupMap!=null)
		{
			if(makeupMap==null)
			{
				return false;
			}
			if(makeupMap.size()!=mData.makeupMap.size())
			{
				return false;
			}
			IntObjectMap<MakeupData> v=mData.makeupMap;
			if(!makeupMap.isEmpty())
			{
				int v1=makeupMap.getFreeValue();
				int[] keys=makeupMap.getKeys();
				MakeupData[] values=makeupMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						MakeupData v2=values[i];
						MakeupData v3=v.get(k);
						if(v3!=null)
						{
							if(v2==null)
							{
								return false;
							}
							if(!v2.dataEquals(v3))
							{
								return false;
							}
						}
						else if(v2!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(makeupMap!=null)
		{
			return false;
		}
		if(mData.makeupItemSets!=null)
		{
			if(makeupItemSets==null)
			{
				return false;
			}
			if(makeupItemSets.size()!=mData.makeupItemSets.size())
			{
				return false;
			}
			IntSet v=mData.makeupItemSets;
			if(!makeupItemSets.isEmpty())
			{
				int v1=makeupItemSets.getFreeValue();
				int[] keys=makeupItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						if(!v.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(makeupItemSets!=null)
		{
			return false;
		}
		if(mData.gainScoreRewardIndexSet!=null)
		{
			if(gainScoreRewardIndexSet==null)
			{
				return false;
			}
			if(gainScoreRewardIndexSet.size()!=mData.gainScoreRewardIndexSet.size())
			{
				return false;
			}
			IntSet v=mData.gainScoreRewardIndexSet;
			if(!gainScoreRewardIndexSet.isEmpty())
			{
				int v1=gainScoreRewardIndexSet.getFreeValue();
				int[] keys=gainScoreRewardIndexSet.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						if(!v.contains(k))
						{
							return false;
						}
					}
				}
			}
		}
		else if(gainScoreRewardIndexSet!=null)
		{
			return false;
		}
		if(mData.checkerboard!=null)
		{
			if(checkerboard==null)
			{
				return false;
			}
			// Grid rows must match in count, then each row in length and in every element.
			if(checkerboard.Length!=mData.checkerboard.Length)
			{
				return false;
			}
			int[][] values=checkerboard;
			int[][] values2=mData.checkerboard;
			for(int i=0,len=values.Length;i<len;++i)
			{
				int[] value1=values[i];
				int[] value2=values2[i];
				// A null row matches only a null row in the same position.
				if(value2!=null)
				{
					if(value1==null)
					{
						return false;
					}
					if(value1.Length!=value2.Length)
					{
						return false;
					}
					int[] value1s=value1;
					int[] value2s=value2;
					for(int i2=0,len2=value1s.Length;i2<len2;++i2)
					{
						int v1=value1s[i2];
						int v2=value2s[i2];
						if(v1!=v2)
						{
							return false;
						}
					}
				}
				else if(value1!=null)
				{
					return false;
				}
			}
		}
		else if(checkerboard!=null)
		{
			return false;
		}
		if(mData.spiderWebXY!=null)
		{
			if(spiderWebXY==null)
			{
				return false;
			}
			// Unequal list lengths fail before any element is compared.
			if(spiderWebXY.size()!=mData.spiderWebXY.size())
			{
				return false;
			}
			SList<IntIntData> v=spiderWebXY;
			SList<IntIntData> toV=mData.spiderWebXY;
			// Entries compare by position, so the same entries in a different order are unequal:
			// [a,b] against [b,a] fails at index 1.
			for(int i=v.size()-1;i>=0;--i)
			{
				IntIntData v1=v.get(i);
				IntIntData v2=toV.get(i);
				if(v2!=null)
				{
					if(v1==null)
					{
						return false;
					}
					if(!v1.dataEquals(v2))
					{
						return false;
					}
				}
				else if(v1!=null)
				{
					return false;
				}
			}
		}
		else if(spiderWebXY!=null)
		{
			return false;
		}
		// Reached only when every field matched.
		return true;
	}

	///<summary>
	///写入数据字符串
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Writes each field on its own line as name, colon and value, indented by writeTabs.
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("completeSets");
		writer.sb.Append(':');
		// Containers print a type label, their size in parentheses and one braced line per
		// element. For completeSets {4,7} this gives completeSets:Set<int>(2) and a braced block
		// holding 4 and 7 in reverse slot order, so not necessarily 4 first.
		writer.sb.Append("Set<int>");
		if(completeSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(completeSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!completeSets.isEmpty())
			{
				int v1=completeSets.getFreeValue();
				int[] keys=completeSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v1)
					{
						writer.writeTabs();
						writer.sb.Append(k);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			// A null container prints =null right after its label, with no size or braces.
			writer.sb.Append("=null");
		}
		// Each field ends with writeEnter, so the next field starts on a new indented line.
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currTaskId");
		writer.sb.Append(':');
		writer.sb.Append(currTaskId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currTaskIndex");
		writer.sb.Append(':');
		writer.sb.Append(currTaskIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("currTaskNeedMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(currTaskNeedMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(currTaskNeedMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!currTaskNeedMap.isEmpty())
			{
				int v2=currTaskNeedMap.getFreeValue();
				int[] keys=currTaskNeedMap.getKeys();
				int[] values=currTaskNeedMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v2)
					{
						int v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						writer.sb.Append(v);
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
		writer.sb.Append("curBuildID");
		writer.sb.Append(':');
		writer.sb.Append(curBuildID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("buildingMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BuildingData>");
		if(buildingMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(buildingMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!buildingMap.isEmpty())
			{
				int v3=buildingMap.getFreeValue();
				int[] keys=buildingMap.getKeys();
				BuildingData[] values=buildingMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v3)
					{
						BuildingData v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							// Nested objects write themselves into the same writer, keeping the
							// current indentation.
							v.writeDataString(writer);
						}
						else
						{
							// A null value prints its type name followed by =null, so the key
							// still appears in the dump.
							writer.sb.Append("BuildingData=null");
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
		writer.writeTabs();
		writer.sb.Append("unlockItemSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(unlockItemSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(unlockItemSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!unlockItemSets.isEmpty())
			{
				int v4=unlockItemSets.getFreeValue();
				int[] keys=unlockItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v4)
					{
						writer.writeTabs();
						writer.sb.Append(k);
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
		writer.sb.Append("currentEquipMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,IntIntMap>");
		if(currentEquipMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(currentEquipMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!currentEquipMap.isEmpty())
			{
				int v5=currentEquipMap.getFreeValue();
				int[] keys=currentEquipMap.getKeys();
				IntIntMap[] values=currentEquipMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v5)
					{
						IntIntMap v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						// Each inner equip map is printed as a nested Map<int,int> block under its
						// outer key.
						writer.sb.Append("Map<int,int>");
						if(v!=null)
						{
							writer.sb.Append('(');
							writer.sb.Append(v.size());
							writer.sb.Append(')');
							writer.writeEnter();
							writer.writeLeftBrace();
							if(!v.isEmpty())
							{
								int v6=v.getFreeValue();
								int[] keys2=v.getKeys();
								int[] values2=v.getValues();
								for(int i2=keys2.Length-1;i2>=0;--i2)
								{
									int k2=keys2[i2];
									if(k2!=v6)
									{
										int v2=values2[i2];
										writer.writeTabs();
										writer.sb.Append(k2);
										writer.sb.Append(':');
										writer.sb.Append(v2);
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
		writer.sb.Append("ownIDsMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,WardrobeItemData>");
		if(ownIDsMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(ownIDsMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!ownIDsMap.isEmpty())
			{
				int v7=ownIDsMap.getFreeValue();
				int[] keys=ownIDsMap.getKeys();
				WardrobeItemData[] values=ownIDsMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v7)
					{
						WardrobeItemData v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("WardrobeItemData=null");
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
		writer.writeTabs();
		writer.sb.Append("makeupMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,MakeupData>");
		if(makeupMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(makeupMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!makeupMap.isEmpty())
			{
				int v8=makeupMap.getFreeValue();
				int[] keys=makeupMap.getKeys();
				MakeupData[] values=makeupMap.getValues();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v8)
					{
						MakeupData v=values[i];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("MakeupData=null");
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
		writer.writeTabs();
		writer.sb.Append("makeupItemSets");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(makeupItemSets!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(makeupItemSets.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!makeupItemSets.isEmpty())
			{
				int v9=makeupItemSets.getFreeValue();
				int[] keys=makeupItemSets.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v9)
					{
						writer.writeTabs();
						writer.sb.Append(k);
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
		writer.sb.Append("gainScoreRewardIndexSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(gainScoreRewardIndexSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gainScoreRewardIndexSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gainScoreRewardIndexSet.isEmpty())
			{
				int v10=gainScoreRewardIndexSet.getFreeValue();
				int[] keys=gainScoreRewardIndexSet.getKeys();
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					if(k!=v10)
					{
						writer.writeTabs();
						writer.sb.Append(k);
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
		writer.sb.Append("checkerboard");
		writer.sb.Append(':');
		writer.sb.Append("Array<int[]>");
		if(checkerboard!=null)
		{
			int[][] values=checkerboard;
			int length=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<length;++i)
			{
				int[] value1s=values[i];
				writer.writeTabs();
				// Grid rows and list entries are labelled by index rather than by key, so the dump
				// shows their positions.
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<int>");
				if(value1s!=null)
				{
					int[] values2=value1s;
					int length2=values2.Length;
					writer.sb.Append('(');
					writer.sb.Append(length2);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					for(int i2=0;i2<length2;++i2)
					{
						int v2=values2[i2];
						writer.writeTabs();
						writer.sb.Append(i2);
						writer.sb.Append(':');
						writer.sb.Append(v2);
						writer.writeEnter();
					}
					writer.writeRightBrace();
				}
				else
				{
					writer.sb.Append("=null");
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
		writer.sb.Append("spiderWebXY");
		writer.sb.Append(':');
		writer.sb.Append("List<IntIntData>");
		if(spiderWebXY!=null)
		{
			SList<IntIntData> values=spiderWebXY;
			// The list dump uses size() and get(i), walking entries in list order.
			int length=values.size();
			writer.sb.Append('(');
			writer.sb.Append(length);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<length;++i)
			{
				IntIntData v=values.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntIntData=null");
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
	}

	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		// Gives every container an empty, non-null instance, so writes and copies find no nulls;
		// the int fields keep whatever values they already hold.
		completeSets=new IntSet();
		currTaskNeedMap=new IntIntMap();
		buildingMap=new IntObjectMap<BuildingData>();
		unlockItemSets=new IntSet();
		currentEquipMap=new IntObjectMap<IntIntMap>();
		ownIDsMap=new IntObjectMap<WardrobeItemData>();
		makeupMap=new IntObjectMap<MakeupData>();
		makeupItemSets=new IntSet();
		gainScoreRewardIndexSet=new IntSet();
		// A zero-row grid, which writes as length 0 and reads back as zero rows.
		checkerboard=new int[0][];
		spiderWebXY=new SList<IntIntData>();
	}

	///<summary>
	///回收(归还到对象池或GC)
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets the ints to 0 and drops every container reference rather than clearing it, so
		// containers shared through toShadowCopy stay intact for the other object.
		score=0;
		// Once released, writes reach nullObjError for each container until initDefault, a read or
		// toCopy fills them again; readers and toCopy allocate fresh containers whenever a field
		// is null.
		completeSets=null;
		currTaskId=0;
		currTaskIndex=0;
		currTaskNeedMap=null;
		curBuildID=0;
		buildingMap=null;
		unlockItemSets=null;
		currentEquipMap=null;
		ownIDsMap=null;
		makeupMap=null;
		makeupItemSets=null;
		gainScoreRewardIndexSet=null;
		checkerboard=null;
		spiderWebXY=null;
	}
}

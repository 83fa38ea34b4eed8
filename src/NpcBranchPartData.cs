/*
 * Holds per-NPC branch state as two int-keyed maps, npcs to NpcBranchData and scores to
 * NpcAverageData, plus an int task id and a bool flag. It implements the BaseData operations on
 * them: full and simple binary reading and writing, shallow and deep copy, equality, text dumping,
 * default setup and release. Every operation walks the fields in one fixed order: npcs,
 * unlockTaskId, prosperityTransfer, scores. The binary readers depend on that order byte for byte,
 * so a field that is added or moved must be changed in all four stream methods together. Each map
 * is encoded as its occupied-entry count followed by key/value pairs.
 */
using ShineEngine;

/// <summary>
/// NpcBranchPartData
/// </summary>
public class NpcBranchPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13163;

	/// <summary>
	/// 公用的npc分支字典_Dic(key:Npc的ID)
	/// </summary>
	public IntObjectMap<NpcBranchData> npcs;

	/// <summary>
	/// 解锁强制分支-主线任务
	/// </summary>
	public int unlockTaskId;

	/// <summary>
	/// 降低繁荣度
	/// </summary>
	public bool prosperityTransfer;

	/// <summary>
	/// NPC分支请求的平均分_Dic(key:Npc的ID)
	/// </summary>
	public IntObjectMap<NpcAverageData> scores;

	/// <summary>
	/// Sets the instance's _dataID to the value of the dataID constant; the two must stay equal.
	/// </summary>
	public NpcBranchPartData()
	{
		_dataID=13163;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "NpcBranchPartData";
	}

	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// This offset is passed to endReadObj after scores, bracketing all four fields as one
		// object payload.
		int _off_=stream.startReadObj();
		
		// The count read here is the writer's size() for npcs, so the loop runs once per written
		// pair.
		int npcsLen=stream.readLen();
		
		// An existing map is cleared and grown rather than replaced, so no entries from before the
		// read remain.
		if(npcs!=null)
		{
			npcs.clear();
			npcs.ensureCapacity(npcsLen);
		}
		else
		{
			npcs=new IntObjectMap<NpcBranchData>(npcsLen);
		}
		
		IntObjectMap<NpcBranchData> npcsT=npcs;
		
		for(int npcsI=npcsLen-1;npcsI >= 0;--npcsI)
		{
			int npcsK;
			NpcBranchData npcsV;
			
			npcsK=stream.readInt();
			
			BaseData npcsV__=stream.readDataFullNotNull();
			if(npcsV__!=null)
			{
				// If the decoded object is not an NpcBranchData, a new NpcBranchData is filled by
				// shadowCopy from it. This is allowed only when the decoded type is a base of
				// NpcBranchData; otherwise throwTypeReadError is called.
				if(npcsV__ is NpcBranchData)
				{
					npcsV=(NpcBranchData)npcsV__;
				}
				else
				{
					npcsV=new NpcBranchData();
					if(!npcsV__.GetType().IsAssignableFrom(typeof(NpcBranchData)))
					{
						stream.throwTypeReadError(typeof(NpcBranchData),npcsV__.GetType());
					}
					npcsV.shadowCopy(npcsV__);
				}
			}
			else
			{
				npcsV=null;
			}
			
			npcsT.put(npcsK,npcsV);
		}
		
		// The scalars sit between the two maps, exactly where toWriteBytesFull writes them.
		// Reading them at any other point would misalign every value that follows.
		unlockTaskId=stream.readInt();
		
		prosperityTransfer=stream.readBoolean();
		
		// The scores map is decoded by the same rules as npcs: reuse or create the map, then read
		// one key and one value per counted entry.
		int scoresLen=stream.readLen();
		
		if(scores!=null)
		{
			scores.clear();
			scores.ensureCapacity(scoresLen);
		}
		else
		{
			scores=new IntObjectMap<NpcAverageData>(scoresLen);
		}
		
		IntObjectMap<NpcAverageData> scoresT=scores;
		
		for(int scoresI=scoresLen-1;scoresI >= 0;--scoresI)
		{
			int scoresK;
			NpcAverageData scoresV;
			
			scoresK=stream.readInt();
			
			BaseData scoresV__=stream.readDataFullNotNull();
			if(scoresV__!=null)
			{
				// Same conversion as for npcs: a base-typed object is shallow-copied into a new
				// NpcAverageData, and any other type goes to throwTypeReadError.
				if(scoresV__ is NpcAverageData)
				{
					scoresV=(NpcAverageData)scoresV__;
				}
				else
				{
					scoresV=new NpcAverageData();
					if(!scoresV__.GetType().IsAssignableFrom(typeof(NpcAverageData)))
					{
						stream.throwTypeReadError(typeof(NpcAverageData),scoresV__.GetType());
					}
					scoresV.shadowCopy(scoresV__);
				}
			}
			else
			{
				scoresV=null;
			}
			
			scoresT.put(scoresK,scoresV);
		}
		
		// Closes the bracket opened by startReadObj, using the offset recorded before npcs.
		stream.endReadObj(_off_);
	}

	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();
		
		if(npcs!=null)
		{
			// Example: 2 entries stored in a 16-slot key array write a length of 2. The loop then
			// scans all 16 slots and emits only the 2 whose key is not the free value.
			stream.writeLen(npcs.size());
			
			if(!npcs.isEmpty())
			{
				NpcBranchData npcsV;
				
				int npcsFreeVal=npcs.getFreeValue();
				int[] npcsKeys=npcs.getKeys();
				NpcBranchData[] npcsValues=npcs.getValues();
				
				for(int npcsI=npcsKeys.Length - 1;npcsI >= 0;--npcsI)
				{
					int npcsK=npcsKeys[npcsI];
					
					// A key equal to the free value marks an empty slot and is skipped.
					if(npcsK!=npcsFreeVal)
					{
						npcsV=npcsValues[npcsI];
					
						stream.writeInt(npcsK);
						
						if(npcsV!=null)
						{
							stream.writeDataFullNotNull(npcsV);
						}
						else
						{
							// A null value is reported through nullObjError instead of being
							// encoded.
							nullObjError("npcsV");
						}
					}
				}
			}
		}
		else
		{
			// A null npcs map writes no length and is reported through nullObjError.
			nullObjError("npcs");
		}
		
		// The scalars follow npcs and precede scores, matching the order in which toReadBytesFull
		// reads them.
		stream.writeInt(unlockTaskId);
		
		stream.writeBoolean(prosperityTransfer);
		
		if(scores!=null)
		{
			stream.writeLen(scores.size());
			
			if(!scores.isEmpty())
			{
				NpcAverageData scoresV;
				
				int scoresFreeVal=scores.getFreeValue();
				int[] scoresKeys=scores.getKeys();
				NpcAverageData[] scoresValues=scores.getValues();
				
				for(int scoresI=scoresKeys.Length - 1;scoresI >= 0;--scoresI)
				{
					int scoresK=scoresKeys[scoresI];
					
					if(scoresK!=scoresFreeVal)
					{
						scoresV=scoresValues[scoresI];
					
						stream.writeInt(scoresK);
						
						if(scoresV!=null)
						{
							stream.writeDataFullNotNull(scoresV);
						}
						else
						{
							nullObjError("scoresV");
						}
					}
				}
			}
		}
		else
		{
			// A null scores map is reported the same way as a null npcs map.
			nullObjError("scores");
		}
		
		stream.endWriteObj(_off_);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same field order as the full read, but with no object bracket and with the simple nested
		// encoding for values.
		int npcsLen=stream.readLen();
		
		if(npcs!=null)
		{
			npcs.clear();
			npcs.ensureCapacity(npcsLen);
		}
		else
		{
			npcs=new IntObjectMap<NpcBranchData>(npcsLen);
		}
		
		IntObjectMap<NpcBranchData> npcsT=npcs;
		
		for(int npcsI=npcsLen-1;npcsI >= 0;--npcsI)
		{
			int npcsK;
			NpcBranchData npcsV;
			
			npcsK=stream.readInt();
			// The direct cast turns a decoded object of another type into an InvalidCastException
			// instead of converting it.
			npcsV=(NpcBranchData)stream.readDataSimpleNotNull();
			
			npcsT.put(npcsK,npcsV);
		}
		
		// The scalar position must match toWriteBytesSimple, between the two maps.
		unlockTaskId=stream.readInt();
		
		prosperityTransfer=stream.readBoolean();
		
		int scoresLen=stream.readLen();
		
		if(scores!=null)
		{
			scores.clear();
			scores.ensureCapacity(scoresLen);
		}
		else
		{
			scores=new IntObjectMap<NpcAverageData>(scoresLen);
		}
		
		IntObjectMap<NpcAverageData> scoresT=scores;
		
		for(int scoresI=scoresLen-1;scoresI >= 0;--scoresI)
		{
			int scoresK;
			NpcAverageData scoresV;
			
			scoresK=stream.readInt();
			scoresV=(NpcAverageData)stream.readDataSimpleNotNull();
			
			scoresT.put(scoresK,scoresV);
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Must mirror toReadBytesSimple field by field: npcs, unlockTaskId, prosperityTransfer,
		// scores.
		if(npcs!=null)
		{
			stream.writeLen(npcs.size());
			
			if(!npcs.isEmpty())
			{
				NpcBranchData npcsV;
				
				int npcsFreeVal=npcs.getFreeValue();
				int[] npcsKeys=npcs.getKeys();
				NpcBranchData[] npcsValues=npcs.getValues();
				
				for(int npcsI=npcsKeys.Length - 1;npcsI >= 0;--npcsI)
				{
					int npcsK=npcsKeys[npcsI];
					
					if(npcsK!=npcsFreeVal)
					{
						npcsV=npcsValues[npcsI];
					
						stream.writeInt(npcsK);
						
						if(npcsV!=null)
						{
							stream.writeDataSimpleNotNull(npcsV);
						}
						else
						{
							nullObjError("npcsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("npcs");
		}
		
		// The scalars are written between the two maps, as the simple reader expects.
		stream.writeInt(unlockTaskId);
		
		stream.writeBoolean(prosperityTransfer);
		
		if(scores!=null)
		{
			stream.writeLen(scores.size());
			
			if(!scores.isEmpty())
			{
				NpcAverageData scoresV;
				
				int scoresFreeVal=scores.getFreeValue();
				int[] scoresKeys=scores.getKeys();
				NpcAverageData[] scoresValues=scores.getValues();
				
				for(int scoresI=scoresKeys.Length - 1;scoresI >= 0;--scoresI)
				{
					int scoresK=scoresKeys[scoresI];
					
					if(scoresK!=scoresFreeVal)
					{
						scoresV=scoresValues[scoresI];
					
						stream.writeInt(scoresK);
						
						if(scoresV!=null)
						{
							stream.writeDataSimpleNotNull(scoresV);
						}
						else
						{
							nullObjError("scoresV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("scores");
		}
	}

	/// <summary>
	/// 复制数据(潜拷贝)(cold USE,HOT MUST TO RELEASE)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// Data of any other type leaves every field unchanged.
		if(!(data is NpcBranchPartData))
			return;
		
		NpcBranchPartData dataT=(NpcBranchPartData)data;
		
		// Both maps are shared by reference with the source, while the two scalars are copied by
		// value.
		npcs=dataT.npcs;
		unlockTaskId=dataT.unlockTaskId;
		prosperityTransfer=dataT.prosperityTransfer;
		scores=dataT.scores;
	}

	/// <summary>
	/// 复制数据(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NpcBranchPartData))
			return;
		
		NpcBranchPartData dataT=(NpcBranchPartData)data;
		
		// npcs is deep-copied. An existing map is cleared and grown to the source size, and a new
		// one is created only when this object has none.
		if(dataT.npcs!=null)
		{
			if(npcs!=null)
			{
				npcs.clear();
				npcs.ensureCapacity(dataT.npcs.size());
			}
			else
			{
				npcs=new IntObjectMap<NpcBranchData>(dataT.npcs.size());
			}
			
			IntObjectMap<NpcBranchData> npcsT=npcs;
			
			if(!dataT.npcs.isEmpty())
			{
				NpcBranchData npcsV;
				
				int npcsFreeVal=dataT.npcs.getFreeValue();
				int[] npcsKeys=dataT.npcs.getKeys();
				NpcBranchData[] npcsValues=dataT.npcs.getValues();
				
				for(int npcsI=npcsKeys.Length - 1;npcsI >= 0;--npcsI)
				{
					int npcsK=npcsKeys[npcsI];
					
					if(npcsK!=npcsFreeVal)
					{
						npcsV=npcsValues[npcsI];
					
						int npcsK__=npcsK;
						NpcBranchData npcsV__;
						
						if(npcsV!=null)
						{
							// Each NpcBranchData is cloned, so the copy never shares entry objects
							// with the source.
							npcsV__=(NpcBranchData)npcsV.clone();
						}
						else
						{
							npcsV__=null;
							// A null source value stays null and is reported through nullObjError.
							nullObjError("npcsU");
						}
						npcsT.put(npcsK__,npcsV__);
					}
				}
			}
		}
		else
		{
			// A null source map leaves npcs null as well and reports it.
			npcs=null;
			nullObjError("npcs");
		}
		
		// The scalars hold no references, so plain assignment is already a full copy.
		unlockTaskId=dataT.unlockTaskId;
		
		prosperityTransfer=dataT.prosperityTransfer;
		
		// scores follows the same reuse-or-create and clone rules as npcs.
		if(dataT.scores!=null)
		{
			if(scores!=null)
			{
				scores.clear();
				scores.ensureCapacity(dataT.scores.size());
			}
			else
			{
				scores=new IntObjectMap<NpcAverageData>(dataT.scores.size());
			}
			
			IntObjectMap<NpcAverageData> scoresT=scores;
			
			if(!dataT.scores.isEmpty())
			{
				NpcAverageData scoresV;
				
				int scoresFreeVal=dataT.scores.getFreeValue();
				int[] scoresKeys=dataT.scores.getKeys();
				NpcAverageData[] scoresValues=dataT.scores.getValues();
				
				for(int scoresI=scoresKeys.Length - 1;scoresI >= 0;--scoresI)
				{
					int scoresK=scoresKeys[scoresI];
					
					if(scoresK!=scoresFreeVal)
					{
						scoresV=scoresValues[scoresI];
					
						int scoresK__=scoresK;
						NpcAverageData scoresV__;
						
						if(scoresV!=null)
						{
							// Each NpcAverageData is cloned for the same reason as the npcs
							// values.
							scoresV__=(NpcAverageData)scoresV.clone();
						}
						else
						{
							scoresV__=null;
							nullObjError("scoresU");
						}
						scoresT.put(scoresK__,scoresV__);
					}
				}
			}
		}
		else
		{
			// A null source scores map makes this one null and is reported.
			scores=null;
			nullObjError("scores");
		}
	}

	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes the argument is an NpcBranchPartData; no type check is made here.
		NpcBranchPartData dataT=(NpcBranchPartData)data;
		
		if(dataT.npcs!=null)
		{
			if(npcs==null)
				return false;
			
			// Maps of different sizes are unequal. Otherwise each own entry is checked against the
			// other map's value for the same key.
			if(npcs.size()!=dataT.npcs.size())
				return false;
			
			IntObjectMap<NpcBranchData> npcsT=dataT.npcs;
			
			if(!npcs.isEmpty())
			{
				int npcsFreeVal=npcs.getFreeValue();
				int[] npcsKeys=npcs.getKeys();
				NpcBranchData[] npcsValues=npcs.getValues();
				
				for(int npcsI=npcsKeys.Length - 1;npcsI >= 0;--npcsI)
				{
					int npcsK=npcsKeys[npcsI];
					
					if(npcsK!=npcsFreeVal)
					{
						NpcBranchData npcsV=npcsValues[npcsI];
						NpcBranchData npcsV2=npcsT.get(npcsK);
						
						// Matching rule: both values null, or both non-null and equal by
						// dataEquals; any other combination returns false.
						if(npcsV2!=null)
						{
							if(npcsV==null)
								return false;
							
							if(!npcsV.dataEquals(npcsV2))
								return false;
						}
						else
						{
							if(npcsV!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			// Two null maps are equal; a map that is null on only one side is not.
			if(npcs!=null)
				return false;
		}
		
		// The scalars are checked only after npcs matched, because any earlier mismatch has
		// already returned false.
		if(unlockTaskId!=dataT.unlockTaskId)
			return false;
		
		if(prosperityTransfer!=dataT.prosperityTransfer)
			return false;
		
		if(dataT.scores!=null)
		{
			if(scores==null)
				return false;
			
			// scores is compared by the same size-then-lookup rule as npcs.
			if(scores.size()!=dataT.scores.size())
				return false;
			
			IntObjectMap<NpcAverageData> scoresT=dataT.scores;
			
			if(!scores.isEmpty())
			{
				int scoresFreeVal=scores.getFreeValue();
				int[] scoresKeys=scores.getKeys();
				NpcAverageData[] scoresValues=scores.getValues();
				
				for(int scoresI=scoresKeys.Length - 1;scoresI >= 0;--scoresI)
				{
					int scoresK=scoresKeys[scoresI];
					
					if(scoresK!=scoresFreeVal)
					{
						NpcAverageData scoresV=scoresValues[scoresI];
						NpcAverageData scoresV2=scoresT.get(scoresK);
						
						// Same null and dataEquals rule as for npcs values.
						if(scoresV2!=null)
						{
							if(scoresV==null)
								return false;
							
							if(!scoresV.dataEquals(scoresV2))
								return false;
						}
						else
						{
							if(scoresV!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(scores!=null)
				return false;
		}
		
		return true;
	}

	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		//npcs
		writer.writeTabs();
		writer.sb.Append("npcs");
		writer.sb.Append(':');
		// Example: 3 entries print npcs:Map<int,NpcBranchData>(3), followed by a braced block of
		// key:value lines. A null map prints the header followed by =null.
		writer.sb.Append("Map<int,NpcBranchData>");
		
		if(npcs!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(npcs.size());
			writer.sb.Append(')');
		
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!npcs.isEmpty())
			{
				NpcBranchData npcsV2;
				
				int npcsFreeVal=npcs.getFreeValue();
				int[] npcsKeys=npcs.getKeys();
				NpcBranchData[] npcsValues=npcs.getValues();
				
				for(int npcsI=npcsKeys.Length - 1;npcsI >= 0;--npcsI)
				{
					int npcsK=npcsKeys[npcsI];
					
					if(npcsK!=npcsFreeVal)
					{
						npcsV2=npcsValues[npcsI];
						
						writer.writeTabs();
						
						//npcsK
						writer.sb.Append(npcsK);
						
						writer.sb.Append(':');
						
						//npcsV
						if(npcsV2!=null)
						{
							// The nested NpcBranchData appends its own text after the key and
							// colon.
							npcsV2.writeDataString(writer);
							writer.writeEnter();
						}
						else
						{
							writer.sb.Append("NpcBranchData=null");
							writer.writeEnter();
						}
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
		
		//unlockTaskId
		writer.writeTabs();
		writer.sb.Append("unlockTaskId");
		writer.sb.Append(':');
		// With default values this line reads unlockTaskId:0.
		writer.sb.Append(unlockTaskId);
		
		writer.writeEnter();
		
		//prosperityTransfer
		writer.writeTabs();
		writer.sb.Append("prosperityTransfer");
		writer.sb.Append(':');
		// StringBuilder.Append(bool) writes True or False, so a default object prints
		// prosperityTransfer:False.
		writer.sb.Append(prosperityTransfer);
		
		writer.writeEnter();
		
		//scores
		writer.writeTabs();
		writer.sb.Append("scores");
		writer.sb.Append(':');
		// scores uses the same header, count and brace layout as npcs.
		writer.sb.Append("Map<int,NpcAverageData>");
		
		if(scores!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(scores.size());
			writer.sb.Append(')');
		
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!scores.isEmpty())
			{
				NpcAverageData scoresV2;
				
				int scoresFreeVal=scores.getFreeValue();
				int[] scoresKeys=scores.getKeys();
				NpcAverageData[] scoresValues=scores.getValues();
				
				for(int scoresI=scoresKeys.Length - 1;scoresI >= 0;--scoresI)
				{
					int scoresK=scoresKeys[scoresI];
					
					if(scoresK!=scoresFreeVal)
					{
						scoresV2=scoresValues[scoresI];
						
						writer.writeTabs();
						
						//scoresK
						writer.sb.Append(scoresK);
						
						writer.sb.Append(':');
						
						//scoresV
						if(scoresV2!=null)
						{
							// The nested NpcAverageData appends its own text after the key and
							// colon.
							scoresV2.writeDataString(writer);
							writer.writeEnter();
						}
						else
						{
							writer.sb.Append("NpcAverageData=null");
							writer.writeEnter();
						}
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
		// Creates both maps empty so the writers encode zero lengths instead of reporting nulls.
		// The scalars keep their current values.
		npcs=new IntObjectMap<NpcBranchData>();
		scores=new IntObjectMap<NpcAverageData>();
	}

	/// <summary>
	/// 还原数据到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets every field to its type default. The maps are only dereferenced, not cleared, so
		// an object sharing them through toShadowCopy keeps their contents.
		npcs=null;
		unlockTaskId=0;
		prosperityTransfer=false;
		scores=null;
	}
}

/*
 * Holds one player's season progress (level, experience, two sets of claimed reward ids, two flags
 * and a map of per-key BattlePassData) and implements the BaseData contract for it. The byte
 * readers and writers must keep the same field order: level, exp, normalReward, battlePassReward,
 * hasBattlePass, hasBuyLevelSpeed, funcDataMap. The full form wraps the fields in a start/end
 * object marker and writes map values in full form, while the simple form does neither. Copying,
 * equality, text output, default setup and release each walk the same fields.
 */
using ShineEngine;


/// <summary>
/// 战令赛季数据
/// </summary>
public class BattlePassSeasonPartData:BaseData
{
	/// <summary>
	/// 等级
	/// </summary>
	public int level;
	/// <summary>
	/// 经验
	/// </summary>
	public int exp;
	/// <summary>
	/// 普通奖励
	/// </summary>
	public IntSet normalReward;
	/// <summary>
	/// 通行证奖励
	/// </summary>
	public IntSet battlePassReward;
	/// <summary>
	/// 是否拥有通行证
	/// </summary>
	public bool hasBattlePass;
	/// <summary>
	/// 加速
	/// </summary>
	public bool hasBuyLevelSpeed;

	
	/// <summary>
	/// Integer keys mapped to nested BattlePassData; the writers report a null value through
	/// nullObjError, so every stored value is expected to be non-null.
	/// </summary>
	public IntObjectMap<BattlePassData> funcDataMap;
	
	
	/** 数据类型ID(for DIC) */
	public new const int dataID=13141;
	
	
	/// <summary>
	/// Stamps each instance with this class's dataID through the inherited _dataID field; the `new`
	/// constant hides the base member of the same name.
	/// </summary>
	public BattlePassSeasonPartData()
	{
		_dataID=dataID;
		
	}
	
	public override string getDataClassName()
	{
		return "BattlePassSeasonPartData";
	}
	
	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here must be passed back to endReadObj at the end, so nothing may
		// return between the two calls.
		int _off1=stream.startReadObj();
		
		level=stream.readInt();
		
		exp=stream.readInt();
		
		{
			// Each collection is encoded as a length followed by that many entries; for example a
			// set {5, 9} arrives as 2, then two ints.
			int len=stream.readLen();
			
			// Reuses an existing set by clearing it and growing it to the incoming size, so an
			// instance read repeatedly keeps its allocation; after toRelease the field is null and
			// a new set is made.
			if(normalReward!=null)
			{
				normalReward.clear();
				normalReward.ensureCapacity(len);
			}
			else
			{
				normalReward=new IntSet();
			}
			
			var normalRewardT=normalReward;
			
			// Counts down only to read exactly len entries; the order of keys does not matter to a
			// set.
			for(int i=len-1;i>=0;--i)
			{
				int k;
				k=stream.readInt();
				
				normalRewardT.add(k);
				
			}
		}
		
		{
			int len=stream.readLen();
			
			if(battlePassReward!=null)
			{
				battlePassReward.clear();
				battlePassReward.ensureCapacity(len);
			}
			else
			{
				battlePassReward=new IntSet();
			}
			
			var battlePassRewardT=battlePassReward;
			
			for(int i=len-1;i>=0;--i)
			{
				int k;
				k=stream.readInt();
				
				battlePassRewardT.add(k);
				
			}
		}
		
		hasBattlePass=stream.readBoolean();
		
		hasBuyLevelSpeed=stream.readBoolean();
		
		{
			int len=stream.readLen();
			
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				// Unlike the sets, a new map is presized to the incoming length.
				funcDataMap=new IntObjectMap<BattlePassData>(len);
			}
			
			var funcDataMapT=funcDataMap;
			
			for(int i=len-1;i>=0;--i)
			{
				int k;
				k=stream.readInt();
				
				BattlePassData v;
				
				{
					// If the stored object is already a BattlePassData it is used as is; otherwise
					// a fresh BattlePassData is made and shallow-copied from it.
					BaseData _v=stream.readDataFullNotNull();
					
					if(_v!=null)
					{
						if(_v is BattlePassData)
						{
							v=(BattlePassData)_v;
						}
						else
						{
							v=new BattlePassData();
							// IsAssignableFrom is true when the read object's type is
							// BattlePassData or one of its base types; any other type is passed to
							// throwTypeReadError before the shallow copy.
							if(!_v.GetType().IsAssignableFrom(typeof(BattlePassData)))
							{
								stream.throwTypeReadError(typeof(BattlePassData),_v.GetType());
							}
							v.shadowCopy(_v);
						}
						
						
					}
					else
					{
						v=null;
					}
				}
				
				funcDataMapT.put(k,v);
			}
		}
		
		// Closes the object block opened by startReadObj using the saved offset.
		stream.endReadObj(_off1);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Opens the object block that toReadBytesFull expects; endWriteObj below takes the same
		// offset.
		int _off1=stream.startWriteObj();
		
		stream.writeInt(this.level);
		
		stream.writeInt(this.exp);
		
		if(normalReward!=null)
		{
			// size() counts only occupied slots, which is exactly how many ints the loop below
			// writes, so the length and the entry count agree.
			stream.writeLen(normalReward.size());
			
			if(!normalReward.isEmpty())
			{
				// The backing array from getKeys contains empty slots marked with the free value;
				// those slots are skipped so only real members are written.
				int freeVal=normalReward.getFreeValue();
				int[] keys=normalReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			// A null set writes no length at all and is reported through nullObjError instead.
			nullObjError("normalReward");
		}
		
		if(battlePassReward!=null)
		{
			stream.writeLen(battlePassReward.size());
			
			if(!battlePassReward.isEmpty())
			{
				int freeVal=battlePassReward.getFreeValue();
				int[] keys=battlePassReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("battlePassReward");
		}
		
		stream.writeBoolean(this.hasBattlePass);
		
		stream.writeBoolean(this.hasBuyLevelSpeed);
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int freeVal=funcDataMap.getFreeValue();
				int[] keys=funcDataMap.getKeys();
				// Keys and values share slot indexes, so values[i] is the value for keys[i].
				BattlePassData[] values=funcDataMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						BattlePassData v2=values[i];
						
						stream.writeInt(k);
						
						if(v2!=null)
						{
							// Nested values use the full form here, matching readDataFullNotNull
							// in toReadBytesFull.
							stream.writeDataFullNotNull(v2);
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
		
		// Must pair with startWriteObj above.
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full form but with no object markers, so data written by one
		// form cannot be read by the other.
		level=stream.readInt();
		
		exp=stream.readInt();
		
		{
			int len=stream.readLen();
			
			if(normalReward!=null)
			{
				normalReward.clear();
				normalReward.ensureCapacity(len);
			}
			else
			{
				normalReward=new IntSet();
			}
			
			var normalRewardT=normalReward;
			
			for(int i=len-1;i>=0;--i)
			{
				int k;
				k=stream.readInt();
				
				normalRewardT.add(k);
				
			}
		}
		
		{
			int len=stream.readLen();
			
			if(battlePassReward!=null)
			{
				battlePassReward.clear();
				battlePassReward.ensureCapacity(len);
			}
			else
			{
				battlePassReward=new IntSet();
			}
			
			var battlePassRewardT=battlePassReward;
			
			for(int i=len-1;i>=0;--i)
			{
				int k;
				k=stream.readInt();
				
				battlePassRewardT.add(k);
				
			}
		}
		
		hasBattlePass=stream.readBoolean();
		
		hasBuyLevelSpeed=stream.readBoolean();
		
		{
			int len=stream.readLen();
			
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(len);
			}
			else
			{
				funcDataMap=new IntObjectMap<BattlePassData>(len);
			}
			
			var funcDataMapT=funcDataMap;
			
			for(int i=len-1;i>=0;--i)
			{
				int k;
				k=stream.readInt();
				
				BattlePassData v;
				
				// A direct cast: a non-null object that is not BattlePassData throws
				// InvalidCastException instead of being shallow-copied as in the full reader.
				v=(BattlePassData)stream.readDataSimpleNotNull();
				funcDataMapT.put(k,v);
			}
		}
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull without object markers, and nested map values are written in
		// simple form to match toReadBytesSimple.
		stream.writeInt(this.level);
		
		stream.writeInt(this.exp);
		
		if(normalReward!=null)
		{
			stream.writeLen(normalReward.size());
			
			if(!normalReward.isEmpty())
			{
				int freeVal=normalReward.getFreeValue();
				int[] keys=normalReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("normalReward");
		}
		
		if(battlePassReward!=null)
		{
			stream.writeLen(battlePassReward.size());
			
			if(!battlePassReward.isEmpty())
			{
				int freeVal=battlePassReward.getFreeValue();
				int[] keys=battlePassReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("battlePassReward");
		}
		
		stream.writeBoolean(this.hasBattlePass);
		
		stream.writeBoolean(this.hasBuyLevelSpeed);
		
		if(funcDataMap!=null)
		{
			stream.writeLen(funcDataMap.size());
			
			if(!funcDataMap.isEmpty())
			{
				int freeVal=funcDataMap.getFreeValue();
				int[] keys=funcDataMap.getKeys();
				BattlePassData[] values=funcDataMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						BattlePassData v2=values[i];
						
						stream.writeInt(k);
						
						if(v2!=null)
						{
							stream.writeDataSimpleNotNull(v2);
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
	/// 复制数据(浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this object unchanged.
		if(!(data is BattlePassSeasonPartData))
			return;
		
		BattlePassSeasonPartData mData=(BattlePassSeasonPartData)data;
		
		this.level=mData.level;
		this.exp=mData.exp;
		// Only references are copied, so both objects share the same sets and map afterwards and a
		// change through either one is seen by both.
		this.normalReward=mData.normalReward;
		this.battlePassReward=mData.battlePassReward;
		this.hasBattlePass=mData.hasBattlePass;
		this.hasBuyLevelSpeed=mData.hasBuyLevelSpeed;
		this.funcDataMap=mData.funcDataMap;
	}
	
	/// <summary>
	/// 复制数据(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BattlePassSeasonPartData))
			return;
		
		BattlePassSeasonPartData mData=(BattlePassSeasonPartData)data;
		
		this.level=mData.level;
		this.exp=mData.exp;
		
		// The deep copy rebuilds this object's own collection, reusing it after a clear when
		// present, and adds each occupied key from the source.
		if(mData.normalReward!=null)
		{
			if(normalReward!=null)
			{
				normalReward.clear();
				normalReward.ensureCapacity(mData.normalReward.size());
			}
			else
			{
				normalReward=new IntSet();
			}
			
			var normalRewardT=normalReward;
			
			if(!mData.normalReward.isEmpty())
			{
				int freeVal=mData.normalReward.getFreeValue();
				int[] keys=mData.normalReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						int v=k;
						normalRewardT.add(v);
					}
				}
			}
		}
		else
		{
			// A null source collection makes this field null too and is reported through
			// nullObjError.
			this.normalReward=null;
			nullObjError("normalReward");
		}
		
		if(mData.battlePassReward!=null)
		{
			if(battlePassReward!=null)
			{
				battlePassReward.clear();
				battlePassReward.ensureCapacity(mData.battlePassReward.size());
			}
			else
			{
				battlePassReward=new IntSet();
			}
			
			var battlePassRewardT=battlePassReward;
			
			if(!mData.battlePassReward.isEmpty())
			{
				int freeVal=mData.battlePassReward.getFreeValue();
				int[] keys=mData.battlePassReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						int v=k;
						battlePassRewardT.add(v);
					}
				}
			}
		}
		else
		{
			this.battlePassReward=null;
			nullObjError("battlePassReward");
		}
		
		this.hasBattlePass=mData.hasBattlePass;
		this.hasBuyLevelSpeed=mData.hasBuyLevelSpeed;
		
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap!=null)
			{
				funcDataMap.clear();
				funcDataMap.ensureCapacity(mData.funcDataMap.size());
			}
			else
			{
				// Presized to the source map's count so the puts below do not need to grow it.
				funcDataMap=new IntObjectMap<BattlePassData>(mData.funcDataMap.size());
			}
			
			var funcDataMapT=funcDataMap;
			
			if(!mData.funcDataMap.isEmpty())
			{
				int freeVal=mData.funcDataMap.getFreeValue();
				int[] keys=mData.funcDataMap.getKeys();
				BattlePassData[] values=mData.funcDataMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						BattlePassData v=values[i];
						int k2=k;
						
						BattlePassData v2;
						
						if(v!=null)
						{
							// Each nested value is cloned, so the two maps share no BattlePassData
							// instances.
							v2=(BattlePassData)v.clone();
						}
						else
						{
							v2=null;
							// A null source value is stored as null in the copy after being
							// reported.
							nullObjError("funcDataMapU");
						}
						funcDataMapT.put(k2,v2);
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
	/// 与目标是否相等(完整版,请自行转换类型并判断)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without checking; the caller must pass a BattlePassSeasonPartData, as a non-null
		// object of another type throws InvalidCastException.
		BattlePassSeasonPartData mData=(BattlePassSeasonPartData)data;
		
		if(level!=mData.level)
			return false;
		if(exp!=mData.exp)
			return false;
		// Two null sets count as equal; a null on only one side makes the objects unequal.
		if(mData.normalReward!=null)
		{
			if(normalReward==null)
				return false;
			
			// Equal sizes plus every key of this set being present in the other proves the sets
			// equal regardless of order: {1,2} and {2,1} match, while {1,2} and {1,3} fail when 2
			// is not found.
			if(normalReward.size()!=mData.normalReward.size())
				return false;
			
			var normalRewardT2=mData.normalReward;
			
			if(!normalReward.isEmpty())
			{
				int freeVal=normalReward.getFreeValue();
				int[] keys=normalReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						if(!normalRewardT2.contains(k))
							return false;
					}
				}
			}
		}
		else
		{
			if(normalReward!=null)
				return false;
		}
		
		if(mData.battlePassReward!=null)
		{
			if(battlePassReward==null)
				return false;
			
			if(battlePassReward.size()!=mData.battlePassReward.size())
				return false;
			
			var battlePassRewardT2=mData.battlePassReward;
			
			if(!battlePassReward.isEmpty())
			{
				int freeVal=battlePassReward.getFreeValue();
				int[] keys=battlePassReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						if(!battlePassRewardT2.contains(k))
							return false;
					}
				}
			}
		}
		else
		{
			if(battlePassReward!=null)
				return false;
		}
		
		if(hasBattlePass!=mData.hasBattlePass)
			return false;
		if(hasBuyLevelSpeed!=mData.hasBuyLevelSpeed)
			return false;
		if(mData.funcDataMap!=null)
		{
			if(funcDataMap==null)
				return false;
			
			if(funcDataMap.size()!=mData.funcDataMap.size())
				return false;
			
			var funcDataMapT2=mData.funcDataMap;
			
			if(!funcDataMap.isEmpty())
			{
				int freeVal=funcDataMap.getFreeValue();
				int[] keys=funcDataMap.getKeys();
				BattlePassData[] values=funcDataMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						BattlePassData v=values[i];
						// Looks up the other map by key; since both maps have the same size and
						// this map holds no null values, a missing key gives null and the check
						// below returns false.
						BattlePassData v2=funcDataMapT2.get(k);
						
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							// Nested values are compared field by field through dataEquals, not by
							// reference.
							if(!v.dataEquals(v2))
								return false;
						}
						else
						{
							if(v!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(funcDataMap!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入字符串形式数据(数据文本化)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("level");writer.sb.Append(':');writer.sb.Append(level);writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("exp");writer.sb.Append(':');writer.sb.Append(exp);writer.writeEnter();
		writer.writeTabs();
		// Each field is written as a tabbed name:value line; collections add their type name,
		// their count in parentheses, then one tabbed line per entry between braces, or "=null".
		writer.sb.Append("normalReward");writer.sb.Append(':');writer.sb.Append("Set<int>");
		
		if(normalReward!=null)
		{
			writer.sb.Append('(');writer.sb.Append(normalReward.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!normalReward.isEmpty())
			{
				int freeVal=normalReward.getFreeValue();
				int[] keys=normalReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int v2=keys[i];
					
					if(v2!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v2);writer.writeEnter();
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
		writer.sb.Append("battlePassReward");writer.sb.Append(':');writer.sb.Append("Set<int>");
		
		if(battlePassReward!=null)
		{
			writer.sb.Append('(');writer.sb.Append(battlePassReward.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!battlePassReward.isEmpty())
			{
				int freeVal=battlePassReward.getFreeValue();
				int[] keys=battlePassReward.getKeys();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int v2=keys[i];
					
					if(v2!=freeVal)
					{
						writer.writeTabs();
						writer.sb.Append(v2);writer.writeEnter();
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
		writer.sb.Append("hasBattlePass");writer.sb.Append(':');writer.sb.Append(hasBattlePass);writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("hasBuyLevelSpeed");writer.sb.Append(':');writer.sb.Append(hasBuyLevelSpeed);writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("funcDataMap");writer.sb.Append(':');writer.sb.Append("Map<int,BattlePassData>");
		
		if(funcDataMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(funcDataMap.size());writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcDataMap.isEmpty())
			{
				int freeVal=funcDataMap.getFreeValue();
				int[] keys=funcDataMap.getKeys();
				BattlePassData[] values=funcDataMap.getValues();
				
				for(int i=keys.Length-1;i>=0;--i)
				{
					int k=keys[i];
					
					if(k!=freeVal)
					{
						BattlePassData v2=values[i];
						
						writer.writeTabs();
						// Map entries print as key: followed by the nested data's own text form.
						writer.sb.Append(k);writer.sb.Append(':');
						
						if(v2!=null)
						{
							v2.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BattlePassData=null");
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
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Only the collections are created; level, exp and both flags keep their zero and false
		// defaults.
		normalReward=new IntSet() ;
		battlePassReward=new IntSet() ;
		funcDataMap=new IntObjectMap<BattlePassData>() ;
	}
	
	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Returns the object to its zero state before pooling; the collections become null, so
		// initDefault or a read must run before the object is written again.
		this.level=0;
		this.exp=0;
		this.normalReward=null;
		this.battlePassReward=null;
		this.hasBattlePass=false;
		this.hasBuyLevelSpeed=false;
		this.funcDataMap=null;
	}
}

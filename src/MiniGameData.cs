/*
 * Holds a player's mini-game progress: current and highest level, ranking points, the last
 * energy-recovery time, charge total and flags, plus two IntSet collections of IDs. Both byte
 * formats write the fields in one fixed order and send each set as a length followed by its keys.
 * The readers rebuild each set in place when an instance already exists. Writing and copying
 * expect both sets to be non-null: initDefault creates them, but toRelease sets them to null, so a
 * released object needs fresh sets before it is serialized. Copying, equality and text output all
 * handle the sets key by key.
 */
using ShineEngine;

/// <summary>
/// 小游戏数据
/// </summary>
public class MiniGameData:BaseData
{
	public const int dataID=6402;
	
	/// <summary>
	/// 关卡结果(MiniGamePart.LevelEndRequest的operate,0是通关胜利)
	/// </summary>
	public enum GameResult
	{
		Win=0
	}
	
	/// <summary>
	/// 当前关卡
	/// </summary>
	public int currLevel;
	/// <summary>
	/// 档案积分(用于排行榜)
	/// </summary>
	public int archivePoint;
	/// <summary>
	/// 最后一次增加体力的时间
	/// </summary>
	public long lastRecoverEnergyTime;
	/// <summary>
	/// 领别boss奖励的集合
	/// </summary>
	public IntSet gotRewardSet;
	/// <summary>
	/// 历史最大等级
	/// </summary>
	public int historyMaxLevel;
	/// <summary>
	/// 充值总钱数
	/// </summary>
	public float allCharge;
	/// <summary>
	/// 是否拥有充值专属皮肤
	/// </summary>
	public bool hasChargeSkin;
	/// <summary>
	/// 是否领取充值礼包
	/// </summary>
	public bool isGotChargeGift;
	/// <summary>
	/// 是否进入过关卡
	/// </summary>
	public bool isEnterLevel;
	/// <summary>
	/// 首次通关集合
	/// </summary>
	public IntSet firstPassSet;
	
	/// <summary>
	/// Stamps each instance with dataID through the inherited _dataID field. The sets stay null
	/// until initDefault or a read fills them.
	/// </summary>
	public MiniGameData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "MiniGameData";
	}

	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Stream order is currLevel, archivePoint, lastRecoverEnergyTime, gotRewardSet,
		// firstPassSet, then historyMaxLevel, allCharge and the three flags. firstPassSet travels
		// before historyMaxLevel even though it is declared last, and the writers follow the same
		// sequence.
		int _off1=stream.startReadObj();

		currLevel=stream.readInt();

		archivePoint=stream.readInt();

		lastRecoverEnergyTime=stream.readLong();

		int len=stream.readLen();

		// An existing set is cleared and pre-sized to the incoming count so it is refilled in
		// place. A new set is created only when the field is null.
		if(gotRewardSet!=null)
		{
			gotRewardSet.clear();
			gotRewardSet.ensureCapacity(len);
		}
		else
		{
			gotRewardSet=new IntSet();
		}
		IntSet gotRewardSetT=gotRewardSet;

		// The index only counts off len iterations and is never used as a position, so keys are
		// added in stream order.
		for(int i=len-1;i >=0;--i)
		{
			int key;
			key=stream.readInt();
			
			gotRewardSetT.add(key);
		}

		// The second set follows at once with its own length prefix and is read the same way.
		int len1=stream.readLen();

		if(firstPassSet!=null)
		{
			firstPassSet.clear();
			firstPassSet.ensureCapacity(len1);
		}
		else
		{
			firstPassSet=new IntSet();
		}
		IntSet firstPassSetT=firstPassSet;

		for(int i=len1-1;i >=0;--i)
		{
			int key;
			key=stream.readInt();
			
			firstPassSetT.add(key);
		}

		historyMaxLevel=stream.readInt();

		allCharge=stream.readFloat();

		hasChargeSkin=stream.readBoolean();

		isGotChargeGift=stream.readBoolean();

		isEnterLevel=stream.readBoolean();

		stream.endReadObj(_off1);
	}

	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Mirrors toReadBytesFull. The offset from startWriteObj is handed to endWriteObj after
		// the last flag.
		int _off1=stream.startWriteObj();

		stream.writeInt(currLevel);

		stream.writeInt(archivePoint);

		stream.writeLong(lastRecoverEnergyTime);

		// The count comes from size(). The raw key array is then walked from its end, and entries
		// equal to getFreeValue() are skipped so that unused slots are not written. For a set
		// holding 3 and 7 this writes length 2 and then both ints in slot order from the end.
		if(gotRewardSet!=null)
		{
			stream.writeLen(gotRewardSet.size());
			if(!gotRewardSet.isEmpty())
			{
				int _val=gotRewardSet.getFreeValue();
				int[] _keys=gotRewardSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						stream.writeInt(key);
					}
				}
			}
		}
		else
		{
			// A null set writes no length at all and is reported through nullObjError instead, so
			// both sets must be set by initDefault or a prior read before writing.
			nullObjError("gotRewardSet");
		}

		if(firstPassSet!=null)
		{
			stream.writeLen(firstPassSet.size());
			if(!firstPassSet.isEmpty())
			{
				int _val=firstPassSet.getFreeValue();
				int[] _keys=firstPassSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						stream.writeInt(key);
					}
				}
			}
		}
		else
		{
			nullObjError("firstPassSet");
		}

		// The scalars come after the sets, and allCharge goes out as a float.
		stream.writeInt(historyMaxLevel);

		stream.writeFloat(allCharge);

		stream.writeBoolean(hasChargeSkin);

		stream.writeBoolean(isGotChargeGift);

		stream.writeBoolean(isEnterLevel);

		stream.endWriteObj(_off1);
	}

	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Same field order as the full form but without the startReadObj/endReadObj bracketing, so
		// it pairs only with toWriteBytesSimple.
		currLevel=stream.readInt();

		archivePoint=stream.readInt();

		lastRecoverEnergyTime=stream.readLong();

		// Reuses or creates the set exactly as the full reader does.
		int lenr=stream.readLen();

		if(gotRewardSet!=null)
		{
			gotRewardSet.clear();
			gotRewardSet.ensureCapacity(lenr);
		}
		else
		{
			gotRewardSet=new IntSet();
		}
		IntSet gotRewardSetT=gotRewardSet;

		for(int i=lenr-1;i >=0;--i)
		{
			int key;
			key=stream.readInt();
			
			gotRewardSetT.add(key);
		}

		int lenr1=stream.readLen();

		if(firstPassSet!=null)
		{
			firstPassSet.clear();
			firstPassSet.ensureCapacity(lenr1);
		}
		else
		{
			firstPassSet=new IntSet();
		}
		IntSet firstPassSetT=firstPassSet;

		for(int i=lenr1-1;i >=0;--i)
		{
			int key;
			key=stream.readInt();
			
			firstPassSetT.add(key);
		}

		historyMaxLevel=stream.readInt();

		allCharge=stream.readFloat();

		hasChargeSkin=stream.readBoolean();

		isGotChargeGift=stream.readBoolean();

		isEnterLevel=stream.readBoolean();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same order and same length-prefixed key lists as the full writer, minus the object
		// bracketing.
		stream.writeInt(currLevel);

		stream.writeInt(archivePoint);

		stream.writeLong(lastRecoverEnergyTime);

		if(gotRewardSet!=null)
		{
			stream.writeLen(gotRewardSet.size());
			if(!gotRewardSet.isEmpty())
			{
				int _val=gotRewardSet.getFreeValue();
				int[] _keys=gotRewardSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						stream.writeInt(key);
					}
				}
			}
		}
		else
		{
			nullObjError("gotRewardSet");
		}

		if(firstPassSet!=null)
		{
			stream.writeLen(firstPassSet.size());
			if(!firstPassSet.isEmpty())
			{
				int _val=firstPassSet.getFreeValue();
				int[] _keys=firstPassSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						stream.writeInt(key);
					}
				}
			}
		}
		else
		{
			nullObjError("firstPassSet");
		}

		stream.writeInt(historyMaxLevel);

		stream.writeFloat(allCharge);

		stream.writeBoolean(hasChargeSkin);

		stream.writeBoolean(isGotChargeGift);

		stream.writeBoolean(isEnterLevel);
	}

	/** 复制数据(引用复制) */
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type is ignored and leaves this object unchanged.
		if(!(data is MiniGameData))
			return;

		MiniGameData mData=(MiniGameData)data;

		this.currLevel=mData.currLevel;

		this.archivePoint=mData.archivePoint;

		this.lastRecoverEnergyTime=mData.lastRecoverEnergyTime;

		// Both sets are shared by reference, so adding a key to one object's set changes the
		// other's too.
		this.gotRewardSet=mData.gotRewardSet;

		this.firstPassSet=mData.firstPassSet;

		this.historyMaxLevel=mData.historyMaxLevel;

		this.allCharge=mData.allCharge;

		this.hasChargeSkin=mData.hasChargeSkin;

		this.isGotChargeGift=mData.isGotChargeGift;

		this.isEnterLevel=mData.isEnterLevel;
	}

	/** 复制数据(深拷贝) */
	protected override void toCopy(BaseData data)
	{
		// Scalars are copied by value and each set is rebuilt key by key, so afterwards no set is
		// shared with the source.
		if(!(data is MiniGameData))
			return;

		MiniGameData mData=(MiniGameData)data;

		this.currLevel=mData.currLevel;

		this.archivePoint=mData.archivePoint;

		this.lastRecoverEnergyTime=mData.lastRecoverEnergyTime;

		if(mData.gotRewardSet!=null)
		{
			// 检查容量
			if(this.gotRewardSet!=null)
			{
				// A destination set that already exists is cleared and reused. Its old contents
				// are discarded even when the source set is empty.
				this.gotRewardSet.clear();
				this.gotRewardSet.ensureCapacity(mData.gotRewardSet.size());
			}
			else
			{
				this.gotRewardSet=new IntSet();
			}
			IntSet dst=this.gotRewardSet;
			if(!mData.gotRewardSet.isEmpty())
			{
				IntSet src=mData.gotRewardSet;
				int _val=src.getFreeValue();
				int[] _keys=src.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						int v=key;
						dst.add(v);
					}
				}
			}
		}
		else
		{
			// A null source set leaves this field null as well and is reported through
			// nullObjError.
			this.gotRewardSet=null;
			nullObjError("gotRewardSet");
		}

		// firstPassSet is copied by the same steps as gotRewardSet.
		if(mData.firstPassSet!=null)
		{
			// 检查容量
			if(this.firstPassSet!=null)
			{
				this.firstPassSet.clear();
				this.firstPassSet.ensureCapacity(mData.firstPassSet.size());
			}
			else
			{
				this.firstPassSet=new IntSet();
			}
			IntSet dst=this.firstPassSet;
			if(!mData.firstPassSet.isEmpty())
			{
				IntSet src=mData.firstPassSet;
				int _val=src.getFreeValue();
				int[] _keys=src.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						int v=key;
						dst.add(v);
					}
				}
			}
		}
		else
		{
			this.firstPassSet=null;
			nullObjError("firstPassSet");
		}

		this.historyMaxLevel=mData.historyMaxLevel;

		this.allCharge=mData.allCharge;

		this.hasChargeSkin=mData.hasChargeSkin;

		this.isGotChargeGift=mData.isGotChargeGift;

		this.isEnterLevel=mData.isEnterLevel;
	}

	/** 数据是否相同 */
	protected override bool toDataEquals(BaseData data)
	{
		MiniGameData mData=(MiniGameData)data;

		if(currLevel!=mData.currLevel)
			return false;

		if(archivePoint!=mData.archivePoint)
			return false;

		if(lastRecoverEnergyTime!=mData.lastRecoverEnergyTime)
			return false;

		// Both null counts as equal, and a null on only one side returns false.
		if(mData.gotRewardSet!=null)
		{
			if(this.gotRewardSet==null)
				return false;
			// Equal sizes plus every key of this set being found in the source show the sets hold
			// the same keys. For example, {1,2} against {1,3} passes the size test but fails when
			// 2 is not found.
			if(this.gotRewardSet.size()!=mData.gotRewardSet.size())
				return false;
			IntSet source=mData.gotRewardSet;
			if(!this.gotRewardSet.isEmpty())
			{
				int _val=gotRewardSet.getFreeValue();
				int[] _keys=gotRewardSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						if(!source.contains(key))
						{
							return false;
						}
					}
				}
			}
		}
		else if(this.gotRewardSet!=null)
		{
			return false;
		}

		// firstPassSet is compared by the same rules.
		if(mData.firstPassSet!=null)
		{
			if(this.firstPassSet==null)
				return false;
			if(this.firstPassSet.size()!=mData.firstPassSet.size())
				return false;
			IntSet source=mData.firstPassSet;
			if(!this.firstPassSet.isEmpty())
			{
				int _val=firstPassSet.getFreeValue();
				int[] _keys=firstPassSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						if(!source.contains(key))
						{
							return false;
						}
					}
				}
			}
		}
		else if(this.firstPassSet!=null)
		{
			return false;
		}

		if(historyMaxLevel!=mData.historyMaxLevel)
			return false;

		// allCharge uses exact float equality, so values that differ only in their last bit count
		// as different.
		if(allCharge!=mData.allCharge)
			return false;

		if(hasChargeSkin!=mData.hasChargeSkin)
			return false;

		if(isGotChargeGift!=mData.isGotChargeGift)
			return false;

		if(isEnterLevel!=mData.isEnterLevel)
			return false;

		return true;
	}

	/** 写入字符串形式 */
	protected override void toWriteDataString(DataWriter writer)
	{
		// Scalars print as "name:value" lines. Each set prints as "Set<int>(n)" followed by a
		// braced block with one key per line, or as "Set<int>=null" when the field is null.
		writer.writeTabs();
		writer.sb.Append("currLevel");
		writer.sb.Append(':');
		writer.sb.Append(currLevel);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("archivePoint");
		writer.sb.Append(':');
		writer.sb.Append(archivePoint);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("lastRecoverEnergyTime");
		writer.sb.Append(':');
		writer.sb.Append(lastRecoverEnergyTime);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("gotRewardSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(gotRewardSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(gotRewardSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!gotRewardSet.isEmpty())
			{
				int _val=gotRewardSet.getFreeValue();
				int[] _keys=gotRewardSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						writer.writeTabs();
						writer.sb.Append(key);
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
		writer.sb.Append("firstPassSet");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(firstPassSet!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(firstPassSet.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!firstPassSet.isEmpty())
			{
				int _val=firstPassSet.getFreeValue();
				int[] _keys=firstPassSet.getKeys();
				for(int i=_keys.Length-1;i >=0;--i)
				{
					int key=_keys[i];
					if(key!=_val)
					{
						writer.writeTabs();
						writer.sb.Append(key);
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
		writer.sb.Append("historyMaxLevel");
		writer.sb.Append(':');
		writer.sb.Append(historyMaxLevel);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("allCharge");
		writer.sb.Append(':');
		writer.sb.Append(allCharge);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("hasChargeSkin");
		writer.sb.Append(':');
		writer.sb.Append(hasChargeSkin);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isGotChargeGift");
		writer.sb.Append(':');
		writer.sb.Append(isGotChargeGift);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isEnterLevel");
		writer.sb.Append(':');
		writer.sb.Append(isEnterLevel);
		writer.writeEnter();
	}

	/// <summary>
	/// Gives a fresh object two empty sets, so writing, copying and comparing find non-null sets.
	/// </summary>
	public override void initDefault()
	{
		/** 领别boss奖励的集合 */
		gotRewardSet=new IntSet();
		/** 首次通关集合 */
		firstPassSet=new IntSet();
	}

	/// <summary>
	/// Returns fields to zero, false or null for pool reuse. The sets are dropped, not cleared, so
	/// whoever reuses this object must create them again before writing it.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		currLevel=0;

		archivePoint=0;

		lastRecoverEnergyTime=0;

		gotRewardSet=null;

		firstPassSet=null;

		historyMaxLevel=0;

		allCharge=0f;

		hasChargeSkin=false;

		isGotChargeGift=false;

		isEnterLevel=false;
	}
}

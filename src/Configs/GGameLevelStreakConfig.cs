/*
 * Holds one row of the gameLevelStreak table, mixing int, int-array, float-array and boolean
 * fields. It also keeps two static lookups over all rows: a flat map keyed by abnType and id
 * packed into a long, and a per-abnType index from id to row. The flat map is filled through
 * setGDic or addGDic, and afterReadConfigAll, run after that, regroups its rows by abnType for
 * getGDic(abnType); getG reads the flat map directly. toReadBytesFull and toWriteBytesFull
 * serialize the fields in one matching order.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelStreak表配置
/// </summary>
public class GGameLevelStreakConfig:BaseConfig
{
	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// card remain ratio
	/// </summary>
	public float[] cardRemainRatio;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// difficulty real
	/// </summary>
	public int difficultyReal;

	/// <summary>
	/// first streak
	/// </summary>
	public bool firstStreak;

	/// <summary>
	/// fisrt pass
	/// </summary>
	public int fisrtPass;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// len start
	/// </summary>
	public int[] lenStart;

	/// <summary>
	/// login days
	/// </summary>
	public int[] loginDays;

	/// <summary>
	/// num back
	/// </summary>
	public int[] numBack;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// skill overall
	/// </summary>
	public int[] skillOverall;

	/// <summary>
	/// streak bonus id
	/// </summary>
	public int streakBonusID;

	/// <summary>
	/// ab测试类型->(id->配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GGameLevelStreakConfig>> _abnDic=new IntObjectMap<IntObjectMap<GGameLevelStreakConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelStreakConfig> _dic=new LongObjectMap<GGameLevelStreakConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelStreakConfig getG(int abnType,int id)
	{
		// The uint cast keeps id within the low 32 bits: abnType 0 and id -2 give 4294967294, not
		// -2, so the row stays under abnType 0.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelStreakConfig> dic)
	{
		// The index is not rebuilt here, so getGDic(abnType) still serves the previous grouping
		// until afterReadConfigAll is called.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelStreakConfig> dic)
	{
		_dic.putAll(dic);

		// Removal follows the merge, so listing a key here deletes it even if the merged map just
		// supplied it.
		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelStreak");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// Rebuilding from scratch drops index entries for rows no longer in the flat map.
		_abnDic=new IntObjectMap<IntObjectMap<GGameLevelStreakConfig>>();

		_dic.forEachValue(v=>
		{
			// Rows are grouped under their own abnType and id fields; for example, (abnType 4, id
			// 2) lands in the inner map for 4 under key 2.
			_abnDic.computeIfAbsent(v.abnType,k=>new IntObjectMap<GGameLevelStreakConfig>()).put(v.id,v);
		});
	}

	/// <summary>
	/// 获取ab测试类型的表(id->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GGameLevelStreakConfig> getGDic(int abnType)
	{
		IntObjectMap<GGameLevelStreakConfig> re=_abnDic.get(abnType);

		// A missing abnType returns a new empty map, not null, and nothing stored into it reaches
		// the index.
		if(re==null)
			return new IntObjectMap<GGameLevelStreakConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		abnType=stream.readInt();

		{
			int len1=stream.readLen();
			// Applies the same reuse rule as the int arrays, to a float array read with readFloat.
			if(cardRemainRatio==null || cardRemainRatio.Length!=len1)
				cardRemainRatio=new float[len1];
			float[] arr1=cardRemainRatio;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			// conSucCount follows cardRemainRatio here and in the writer; each field is identified
			// by its position, not its name.
			int len1=stream.readLen();
			if(conSucCount==null || conSucCount.Length!=len1)
				conSucCount=new int[len1];
			int[] arr1=conSucCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		difficultyReal=stream.readInt();

		// firstStreak is read as a boolean between two ints, so its position must match
		// writeBoolean on the write side.
		firstStreak=stream.readBoolean();

		fisrtPass=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(lenStart==null || lenStart.Length!=len1)
				lenStart=new int[len1];
			int[] arr1=lenStart;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(loginDays==null || loginDays.Length!=len1)
				loginDays=new int[len1];
			int[] arr1=loginDays;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(numBack==null || numBack.Length!=len1)
				numBack=new int[len1];
			int[] arr1=numBack;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		payLevel=stream.readInt();

		{
			int len1=stream.readLen();
			if(skillOverall==null || skillOverall.Length!=len1)
				skillOverall=new int[len1];
			int[] arr1=skillOverall;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// streakBonusID is the last field read, mirroring its last place on the write side.
		streakBonusID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(abnType);

		// Arrays are written length-first; a null array is reported through nullObjError in place
		// of being written.
		if(cardRemainRatio!=null)
		{
			float[] arr1=cardRemainRatio;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cardRemainRatio");
		}

		if(conSucCount!=null)
		{
			int[] arr1=conSucCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("conSucCount");
		}

		stream.writeInt(difficultyReal);

		stream.writeBoolean(firstStreak);

		stream.writeInt(fisrtPass);

		stream.writeInt(id);

		if(lenStart!=null)
		{
			int[] arr1=lenStart;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("lenStart");
		}

		if(loginDays!=null)
		{
			int[] arr1=loginDays;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("loginDays");
		}

		if(numBack!=null)
		{
			int[] arr1=numBack;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("numBack");
		}

		stream.writeInt(payLevel);

		if(skillOverall!=null)
		{
			int[] arr1=skillOverall;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("skillOverall");
		}

		stream.writeInt(streakBonusID);

		// endWriteObj takes the offset returned by startWriteObj, pairing the two around the
		// record.
		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// mapLevelGlobal表配置
/// </summary>
public class GMapLevelGlobalConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// after pay level easy
	/// </summary>
	public string afterPayLevelEasy;

	/// <summary>
	/// after pay level script
	/// </summary>
	public string afterPayLevelScript;

	/// <summary>
	/// after pay open level
	/// </summary>
	public int afterPayOpenLevel;

	/// <summary>
	/// difficulty dynamic3 cash
	/// </summary>
	public float[] difficultyDynamic3Cash;

	/// <summary>
	/// difficulty dynamic3 group jump
	/// </summary>
	public bool difficultyDynamic3GroupJump;

	/// <summary>
	/// difficulty dynamic3 level hard
	/// </summary>
	public int difficultyDynamic3LevelHard;

	/// <summary>
	/// difficulty dynamic3 level hard2
	/// </summary>
	public int difficultyDynamic3LevelHard2;

	/// <summary>
	/// difficulty dynamic3 level hard3
	/// </summary>
	public int difficultyDynamic3LevelHard3;

	/// <summary>
	/// difficulty dynamic3 level near easy
	/// </summary>
	public int difficultyDynamic3LevelNearEasy;

	/// <summary>
	/// difficulty dynamic3 level near hard
	/// </summary>
	public int difficultyDynamic3LevelNearHard;

	/// <summary>
	/// difficulty dynamic3 level normal
	/// </summary>
	public int difficultyDynamic3LevelNormal;

	/// <summary>
	/// difficulty dynamic3 level pass times
	/// </summary>
	public int difficultyDynamic3LevelPassTimes;

	/// <summary>
	/// difficulty dynamic3 pay
	/// </summary>
	public float difficultyDynamic3Pay;

	/// <summary>
	/// fake3 change step3
	/// </summary>
	public bool fake3ChangeStep3;

	/// <summary>
	/// fake3 desk step2
	/// </summary>
	public int fake3DeskStep2;

	/// <summary>
	/// fake3 fix gold bet
	/// </summary>
	public int fake3FixGoldBet;

	/// <summary>
	/// fake3 fix gold daily times
	/// </summary>
	public int fake3FixGoldDailyTimes;

	/// <summary>
	/// fake3 fix gold open
	/// </summary>
	public bool fake3FixGoldOpen;

	/// <summary>
	/// fake3 fix wild open
	/// </summary>
	public bool fake3FixWildOpen;

	/// <summary>
	/// fake kite open
	/// </summary>
	public bool fakeKiteOpen;

	/// <summary>
	/// fake stage4 open
	/// </summary>
	public bool fakeStage4Open;

	/// <summary>
	/// hand remove duplicate open
	/// </summary>
	public bool handRemoveDuplicateOpen;

	/// <summary>
	/// level difficulty change downgrade1
	/// </summary>
	public int levelDifficultyChange_downgrade1;

	/// <summary>
	/// level difficulty change downgrade2
	/// </summary>
	public int levelDifficultyChange_downgrade2;

	/// <summary>
	/// level difficulty change downgrade3
	/// </summary>
	public int levelDifficultyChange_downgrade3;

	/// <summary>
	/// level difficulty change last win times
	/// </summary>
	public int levelDifficultyChange_lastWinTimes;

	/// <summary>
	/// level difficulty change level num
	/// </summary>
	public int levelDifficultyChange_levelNum;

	/// <summary>
	/// level difficulty change lose times
	/// </summary>
	public int levelDifficultyChange_loseTimes;

	/// <summary>
	/// no match at all streak num
	/// </summary>
	public int noMatchAtAllStreakNum;

	/// <summary>
	/// remove duplicate open
	/// </summary>
	public bool removeDuplicateOpen;

	/// <summary>
	/// abnType->id最小的一条
	/// </summary>
	private static IntObjectMap<GMapLevelGlobalConfig> _firstDic=new IntObjectMap<GMapLevelGlobalConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMapLevelGlobalConfig> _dic=new LongObjectMap<GMapLevelGlobalConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMapLevelGlobalConfig getG(int abnType,int id)
	{
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMapLevelGlobalConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMapLevelGlobalConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMapLevelGlobal");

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
		_firstDic=new IntObjectMap<GMapLevelGlobalConfig>();

		_dic.forEachValue(v=>
		{
			GMapLevelGlobalConfig first=_firstDic.get(v.abnType);

			if(first==null || v.id<first.id)
				_firstDic.put(v.abnType,v);
		});
	}

	/// <summary>
	/// 获取abnType的第一条(id最小)
	/// </summary>
	public static GMapLevelGlobalConfig getG(int abnType)
	{
		return _firstDic.get(abnType);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		abnType=stream.readInt();

		afterPayLevelEasy=stream.readUTF();

		afterPayLevelScript=stream.readUTF();

		afterPayOpenLevel=stream.readInt();

		{
			int len1=stream.readLen();
			if(difficultyDynamic3Cash==null || difficultyDynamic3Cash.Length!=len1)
				difficultyDynamic3Cash=new float[len1];
			float[] arr1=difficultyDynamic3Cash;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		difficultyDynamic3GroupJump=stream.readBoolean();

		difficultyDynamic3LevelHard=stream.readInt();

		difficultyDynamic3LevelHard2=stream.readInt();

		difficultyDynamic3LevelHard3=stream.readInt();

		difficultyDynamic3LevelNearEasy=stream.readInt();

		difficultyDynamic3LevelNearHard=stream.readInt();

		difficultyDynamic3LevelNormal=stream.readInt();

		difficultyDynamic3LevelPassTimes=stream.readInt();

		difficultyDynamic3Pay=stream.readFloat();

		fake3ChangeStep3=stream.readBoolean();

		fake3DeskStep2=stream.readInt();

		fake3FixGoldBet=stream.readInt();

		fake3FixGoldDailyTimes=stream.readInt();

		fake3FixGoldOpen=stream.readBoolean();

		fake3FixWildOpen=stream.readBoolean();

		fakeKiteOpen=stream.readBoolean();

		fakeStage4Open=stream.readBoolean();

		handRemoveDuplicateOpen=stream.readBoolean();

		levelDifficultyChange_downgrade1=stream.readInt();

		levelDifficultyChange_downgrade2=stream.readInt();

		levelDifficultyChange_downgrade3=stream.readInt();

		levelDifficultyChange_lastWinTimes=stream.readInt();

		levelDifficultyChange_levelNum=stream.readInt();

		levelDifficultyChange_loseTimes=stream.readInt();

		noMatchAtAllStreakNum=stream.readInt();

		removeDuplicateOpen=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeInt(abnType);

		stream.writeUTF(afterPayLevelEasy);

		stream.writeUTF(afterPayLevelScript);

		stream.writeInt(afterPayOpenLevel);

		if(difficultyDynamic3Cash!=null)
		{
			float[] arr1=difficultyDynamic3Cash;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("difficultyDynamic3Cash");
		}

		stream.writeBoolean(difficultyDynamic3GroupJump);

		stream.writeInt(difficultyDynamic3LevelHard);

		stream.writeInt(difficultyDynamic3LevelHard2);

		stream.writeInt(difficultyDynamic3LevelHard3);

		stream.writeInt(difficultyDynamic3LevelNearEasy);

		stream.writeInt(difficultyDynamic3LevelNearHard);

		stream.writeInt(difficultyDynamic3LevelNormal);

		stream.writeInt(difficultyDynamic3LevelPassTimes);

		stream.writeFloat(difficultyDynamic3Pay);

		stream.writeBoolean(fake3ChangeStep3);

		stream.writeInt(fake3DeskStep2);

		stream.writeInt(fake3FixGoldBet);

		stream.writeInt(fake3FixGoldDailyTimes);

		stream.writeBoolean(fake3FixGoldOpen);

		stream.writeBoolean(fake3FixWildOpen);

		stream.writeBoolean(fakeKiteOpen);

		stream.writeBoolean(fakeStage4Open);

		stream.writeBoolean(handRemoveDuplicateOpen);

		stream.writeInt(levelDifficultyChange_downgrade1);

		stream.writeInt(levelDifficultyChange_downgrade2);

		stream.writeInt(levelDifficultyChange_downgrade3);

		stream.writeInt(levelDifficultyChange_lastWinTimes);

		stream.writeInt(levelDifficultyChange_levelNum);

		stream.writeInt(levelDifficultyChange_loseTimes);

		stream.writeInt(noMatchAtAllStreakNum);

		stream.writeBoolean(removeDuplicateOpen);

		stream.endWriteObj(_off);
	}
}

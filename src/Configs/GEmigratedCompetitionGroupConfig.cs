/*
 * Holds one row of the emigratedCompetitionGroup table: score arrays, animation and icon strings,
 * NPC ids, a string array of rank icons and a jagged rankRewards array. All rows sit in a static
 * lookup keyed by function id and group level packed into a long. setGDic swaps the lookup,
 * addGDic merges an increment and then removes listed keys, and getGDic exposes the live map.
 * toReadBytesFull and toWriteBytesFull walk the same field sequence, so adding or moving a field
 * means editing both at the same position.
 */
using System;
using ShineEngine;

/// <summary>
/// emigratedCompetitionGroup表配置
/// </summary>
public class GEmigratedCompetitionGroupConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// base score
	/// </summary>
	public int[] baseScore;

	/// <summary>
	/// cheer gift func id
	/// </summary>
	public int cheerGiftFuncId;

	/// <summary>
	/// console reward
	/// </summary>
	public int consoleReward;

	/// <summary>
	/// double rate score
	/// </summary>
	public int[] doubleRateScore;

	/// <summary>
	/// enhance show
	/// </summary>
	public bool enhanceShow;

	/// <summary>
	/// finish time limit
	/// </summary>
	public int[] finishTimeLimit;

	/// <summary>
	/// gift can receive anim
	/// </summary>
	public string giftCanReceiveAnim;

	/// <summary>
	/// gift idle anim
	/// </summary>
	public string giftIdleAnim;

	/// <summary>
	/// gift npc id
	/// </summary>
	public int[] giftNpcId;

	/// <summary>
	/// group lv
	/// </summary>
	public int groupLv;

	/// <summary>
	/// group type
	/// </summary>
	public int groupType;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// infinite icon
	/// </summary>
	public string infiniteIcon;

	/// <summary>
	/// max score
	/// </summary>
	public int maxScore;

	/// <summary>
	/// next presented reward id
	/// </summary>
	public int nextPresentedRewardId;

	/// <summary>
	/// player idle anim
	/// </summary>
	public string playerIdleAnim;

	/// <summary>
	/// player npc id
	/// </summary>
	public int playerNpcId;

	/// <summary>
	/// player run anim
	/// </summary>
	public string playerRunAnim;

	/// <summary>
	/// quattuor rate score
	/// </summary>
	public int[] quattuorRateScore;

	/// <summary>
	/// rank icon
	/// </summary>
	public string[] rankIcon;

	/// <summary>
	/// rank reard min rank
	/// </summary>
	public int rankReardMinRank;

	/// <summary>
	/// rank rewards
	/// </summary>
	public int[][] rankRewards;

	/// <summary>
	/// robot idle anim
	/// </summary>
	public string robotIdleAnim;

	/// <summary>
	/// robot npc id
	/// </summary>
	public int robotNpcId;

	/// <summary>
	/// robot run anim
	/// </summary>
	public string robotRunAnim;

	/// <summary>
	/// star to score rate
	/// </summary>
	public int starToScoreRate;

	/// <summary>
	/// triple rate score
	/// </summary>
	public int[] tripleRateScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GEmigratedCompetitionGroupConfig> _dic=new LongObjectMap<GEmigratedCompetitionGroupConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEmigratedCompetitionGroupConfig getG(int functionId,int groupLv)
	{
		// Only functionId and groupLv form the key, in the high and low 32 bits respectively. The
		// id field plays no part. The uint cast keeps a negative level from sign-extending into
		// the function half. Example: functionId 10, groupLv 3 gives 10*4294967296+3 =
		// 42949672963.
		return _dic.get((long)functionId<<32 | (uint)groupLv);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GEmigratedCompetitionGroupConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GEmigratedCompetitionGroupConfig> dic)
	{
		// The increment is merged before the removal list is applied, so listed keys are gone even
		// if the increment re-adds them.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEmigratedCompetitionGroup");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must be the packed long written in decimal. Non-numeric text makes
			// Convert.ToInt64 throw and stops the loop.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GEmigratedCompetitionGroupConfig> getGDic()
	{
		// Callers get the map itself, so anything they change shows up in getG. After setGDic, a
		// map reference they kept is no longer the one getG reads.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields are consumed first, and the subclass block begins right after them.
		base.toReadBytesFull(stream);

		// This offset is paired with endReadObj at the end of the method.
		int _off=stream.startReadObj();

		functionId=stream.readInt();

		{
			// Every int array in this row follows one pattern: a length prefix, then that many
			// ints. The existing array is reused only when the length is unchanged.
			int len1=stream.readLen();
			if(baseScore==null || baseScore.Length!=len1)
				baseScore=new int[len1];
			int[] arr1=baseScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		cheerGiftFuncId=stream.readInt();

		consoleReward=stream.readInt();

		{
			int len1=stream.readLen();
			if(doubleRateScore==null || doubleRateScore.Length!=len1)
				doubleRateScore=new int[len1];
			int[] arr1=doubleRateScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		enhanceShow=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(finishTimeLimit==null || finishTimeLimit.Length!=len1)
				finishTimeLimit=new int[len1];
			int[] arr1=finishTimeLimit;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		giftCanReceiveAnim=stream.readUTF();

		giftIdleAnim=stream.readUTF();

		{
			int len1=stream.readLen();
			if(giftNpcId==null || giftNpcId.Length!=len1)
				giftNpcId=new int[len1];
			int[] arr1=giftNpcId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// groupLv is read in the middle of the stream even though it is half of the lookup key.
		// The key is built from the field's value, not from its position.
		groupLv=stream.readInt();

		groupType=stream.readInt();

		id=stream.readInt();

		infiniteIcon=stream.readUTF();

		maxScore=stream.readInt();

		nextPresentedRewardId=stream.readInt();

		playerIdleAnim=stream.readUTF();

		playerNpcId=stream.readInt();

		playerRunAnim=stream.readUTF();

		{
			int len1=stream.readLen();
			if(quattuorRateScore==null || quattuorRateScore.Length!=len1)
				quattuorRateScore=new int[len1];
			int[] arr1=quattuorRateScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			// The string array follows the same pattern, with each element read by readUTF.
			int len1=stream.readLen();
			if(rankIcon==null || rankIcon.Length!=len1)
				rankIcon=new string[len1];
			string[] arr1=rankIcon;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		rankReardMinRank=stream.readInt();

		{
			// Each inner rankRewards row gets its own length prefix and a new array, so rows can
			// differ in size. Only the outer array may be reused.
			int len1=stream.readLen();
			if(rankRewards==null || rankRewards.Length!=len1)
				rankRewards=new int[len1][];
			int[][] arr1=rankRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		robotIdleAnim=stream.readUTF();

		robotNpcId=stream.readInt();

		robotRunAnim=stream.readUTF();

		starToScoreRate=stream.readInt();

		{
			int len1=stream.readLen();
			if(tripleRateScore==null || tripleRateScore.Length!=len1)
				tripleRateScore=new int[len1];
			int[] arr1=tripleRateScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Must close the block opened by startReadObj.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		// A null array or a null inner row goes to nullObjError and contributes no bytes, so the
		// written sequence then lacks that field's length.
		if(baseScore!=null)
		{
			int[] arr1=baseScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("baseScore");
		}

		stream.writeInt(cheerGiftFuncId);

		stream.writeInt(consoleReward);

		if(doubleRateScore!=null)
		{
			int[] arr1=doubleRateScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("doubleRateScore");
		}

		stream.writeBoolean(enhanceShow);

		if(finishTimeLimit!=null)
		{
			int[] arr1=finishTimeLimit;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("finishTimeLimit");
		}

		stream.writeUTF(giftCanReceiveAnim);

		stream.writeUTF(giftIdleAnim);

		if(giftNpcId!=null)
		{
			int[] arr1=giftNpcId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("giftNpcId");
		}

		// groupLv and functionId are written as plain ints, and the packed key is rebuilt only
		// when the map is keyed.
		stream.writeInt(groupLv);

		stream.writeInt(groupType);

		stream.writeInt(id);

		stream.writeUTF(infiniteIcon);

		stream.writeInt(maxScore);

		stream.writeInt(nextPresentedRewardId);

		stream.writeUTF(playerIdleAnim);

		stream.writeInt(playerNpcId);

		stream.writeUTF(playerRunAnim);

		if(quattuorRateScore!=null)
		{
			int[] arr1=quattuorRateScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("quattuorRateScore");
		}

		// rankIcon elements are written one by one through writeUTF after the length prefix.
		if(rankIcon!=null)
		{
			string[] arr1=rankIcon;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("rankIcon");
		}

		stream.writeInt(rankReardMinRank);

		// rankRewards is written as an outer length, then each row's length and values, mirroring
		// the read order.
		if(rankRewards!=null)
		{
			int[][] arr1=rankRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("rankRewards");
				}
			}
		}
		else
		{
			nullObjError("rankRewards");
		}

		stream.writeUTF(robotIdleAnim);

		stream.writeInt(robotNpcId);

		stream.writeUTF(robotRunAnim);

		stream.writeInt(starToScoreRate);

		if(tripleRateScore!=null)
		{
			int[] arr1=tripleRateScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("tripleRateScore");
		}

		// Closes the object block using the offset returned by startWriteObj.
		stream.endWriteObj(_off);
	}
}

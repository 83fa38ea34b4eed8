/*
 * Holds one newPveCommitPropsHard row in a static map keyed by id, plus a shared scoreSectionTool
 * built from every row's scoreSectionRewards. Rows come in through setGDic or addGDic.
 * afterReadConfigAll must run after that, because it reads the current map to build a new tool and
 * only then replaces the static one. toReadBytesFull and toWriteBytesFull visit the fields in one
 * fixed order that ends with scoreSectionRewards, and GetScore derives a per-row total from two of
 * the scalar fields.
 */
using System;
using ShineEngine;

/// <summary>
/// newPveCommitPropsHard表配置
/// </summary>
public class GNewPveCommitPropsHardConfig:BaseConfig
{
	/// <summary>
	/// activity open day
	/// </summary>
	public int[] activityOpenDay;

	/// <summary>
	/// coin count
	/// </summary>
	public long[] coinCount;

	/// <summary>
	/// commit props num
	/// </summary>
	public int commitPropsNum;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// daily pass count
	/// </summary>
	public int[] dailyPassCount;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// last npc finish time
	/// </summary>
	public int[] lastNpcFinishTime;

	/// <summary>
	/// likability num
	/// </summary>
	public int likabilityNum;

	/// <summary>
	/// login days
	/// </summary>
	public int[] loginDays;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// presented props info
	/// </summary>
	public DIntData[] presentedPropsInfo;

	/// <summary>
	/// props to score rate
	/// </summary>
	public int propsToScoreRate;

	/// <summary>
	/// star count
	/// </summary>
	public int[] starCount;

	/// <summary>
	/// ticket count
	/// </summary>
	public int[] ticketCount;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// score section rewards
	/// </summary>
	public int[][] scoreSectionRewards;

	/// <summary>
	/// 分数段工具(功能id->分数->等级段奖励)
	/// </summary>
	public static ScoreSectionTool scoreSectionTool=new ScoreSectionTool();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNewPveCommitPropsHardConfig> _dic=new IntObjectMap<GNewPveCommitPropsHardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNewPveCommitPropsHardConfig getG(int id)
	{
		// Reads the current map, which stays the initial empty map until setGDic or addGDic runs.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNewPveCommitPropsHardConfig> dic)
	{
		// Replaces the map by reference. scoreSectionTool is not rebuilt here, so
		// afterReadConfigAll has to run again for the tool to reflect the new rows.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNewPveCommitPropsHardConfig> dic)
	{
		// Merged rows overwrite rows with the same id, and then the listed keys are deleted, so
		// removal wins.
		_dic.putAll(dic);

		// This table looks up its removal keys under "gNewPveCommitPropsHard".
		string[] keys=BaseC.config.getRemoveKeyArr("gNewPveCommitPropsHard");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each key string is parsed with Convert.ToInt32. A non-numeric key throws
			// FormatException, and the keys after it stay in the map.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GNewPveCommitPropsHardConfig> getGDic()
	{
		// Returns the live map, not a copy.
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A new tool is filled and finished before it is published, so scoreSectionTool keeps
		// pointing at the previous complete tool while the rebuild runs.
		ScoreSectionTool tool=new ScoreSectionTool();

		_dic.forEachValue(v=>
		{
			// Each row is registered under its id together with its own scoreSectionRewards. If
			// the map is empty, nothing is registered.
			tool.InitOneConfig(v.id,v.scoreSectionRewards);
		});

		// Called once, after every row has been passed to InitOneConfig.
		tool.MakeSectionTool();
		// Because publishing comes last, an exception from InitOneConfig or MakeSectionTool leaves
		// the old tool in place.
		scoreSectionTool=tool;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The value from startReadObj goes back to endReadObj after scoreSectionRewards, the last
		// field.
		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// Flat arrays are reused when the incoming count equals their length and are
			// reallocated otherwise.
			if(activityOpenDay==null || activityOpenDay.Length!=len1)
				activityOpenDay=new int[len1];
			int[] arr1=activityOpenDay;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(coinCount==null || coinCount.Length!=len1)
				coinCount=new long[len1];
			long[] arr1=coinCount;
			for(int i1=0;i1<len1;++i1)
			{
				long val1;
				// coinCount is the only long array. It is read with readLong to match the
				// writeLong used on the write side.
				val1=stream.readLong();
				arr1[i1]=val1;
			}
		}

		commitPropsNum=stream.readInt();

		{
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

		{
			int len1=stream.readLen();
			if(dailyPassCount==null || dailyPassCount.Length!=len1)
				dailyPassCount=new int[len1];
			int[] arr1=dailyPassCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		functionId=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(lastNpcFinishTime==null || lastNpcFinishTime.Length!=len1)
				lastNpcFinishTime=new int[len1];
			int[] arr1=lastNpcFinishTime;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		likabilityNum=stream.readInt();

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

		payLevel=stream.readInt();

		{
			int len1=stream.readLen();
			if(presentedPropsInfo==null || presentedPropsInfo.Length!=len1)
				presentedPropsInfo=new DIntData[len1];
			DIntData[] arr1=presentedPropsInfo;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Each DIntData is newly created and reads its own bytes, even when the array
				// holding it is reused.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		propsToScoreRate=stream.readInt();

		{
			int len1=stream.readLen();
			if(starCount==null || starCount.Length!=len1)
				starCount=new int[len1];
			int[] arr1=starCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(ticketCount==null || ticketCount.Length!=len1)
				ticketCount=new int[len1];
			int[] arr1=ticketCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		userType=stream.readInt();

		{
			int len1=stream.readLen();
			if(scoreSectionRewards==null || scoreSectionRewards.Length!=len1)
				scoreSectionRewards=new int[len1][];
			int[][] arr1=scoreSectionRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				// Each inner array has its own count and is always newly allocated, so rows can
				// differ in length. For example, an outer count of 2 followed by inner counts of 3
				// and 1 gives one row of three ints and one row of one int.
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A null array goes to nullObjError and no count is written for it. An empty array writes
		// a count of 0.
		if(activityOpenDay!=null)
		{
			int[] arr1=activityOpenDay;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityOpenDay");
		}

		if(coinCount!=null)
		{
			long[] arr1=coinCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				long val1=arr1[i1];
				stream.writeLong(val1);
			}
		}
		else
		{
			nullObjError("coinCount");
		}

		stream.writeInt(commitPropsNum);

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

		if(dailyPassCount!=null)
		{
			int[] arr1=dailyPassCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dailyPassCount");
		}

		stream.writeInt(functionId);

		stream.writeInt(id);

		if(lastNpcFinishTime!=null)
		{
			int[] arr1=lastNpcFinishTime;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("lastNpcFinishTime");
		}

		stream.writeInt(likabilityNum);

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

		stream.writeInt(payLevel);

		if(presentedPropsInfo!=null)
		{
			DIntData[] arr1=presentedPropsInfo;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// A null entry goes to nullObjError instead of being written.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("presentedPropsInfo");
				}
			}
		}
		else
		{
			nullObjError("presentedPropsInfo");
		}

		stream.writeInt(propsToScoreRate);

		if(starCount!=null)
		{
			int[] arr1=starCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("starCount");
		}

		if(ticketCount!=null)
		{
			int[] arr1=ticketCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("ticketCount");
		}

		stream.writeInt(userType);

		if(scoreSectionRewards!=null)
		{
			int[][] arr1=scoreSectionRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// Each inner array is written as its own count followed by its ints, which mirrors
				// the nested read.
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
					nullObjError("scoreSectionRewards");
				}
			}
		}
		else
		{
			nullObjError("scoreSectionRewards");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 难度的满分(提交道具数*道具积分比)
	/// </summary>
	public int GetScore()
	{
		// Multiplies the two scalars: for example, commitPropsNum 20 and propsToScoreRate 5 give
		// 100. If either is 0, the result is 0.
		return commitPropsNum*propsToScoreRate;
	}
}

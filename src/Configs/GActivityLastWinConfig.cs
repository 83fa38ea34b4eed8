/*
 * Carries one activityLastWin row: an id and a mail id followed by seven length-prefixed arrays of
 * floats, ints and strings, indexed by id in a static map. The read and write methods handle the
 * fields in the same order, and each array's length is read and written on its own; nothing here
 * ties the lengths together. setGDic replaces the map, addGDic merges a delta and removes the keys
 * listed for "gActivityLastWin", and getGDic returns the map itself.
 */
using System;
using ShineEngine;

/// <summary>
/// activityLastWin表配置
/// </summary>
public class GActivityLastWinConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// mail id
	/// </summary>
	public int mailID;

	/// <summary>
	/// need last win times
	/// </summary>
	public float[] needLastWinTimes;

	/// <summary>
	/// need score
	/// </summary>
	public int[] needScore;

	/// <summary>
	/// reward icon
	/// </summary>
	public string[] rewardIcon;

	/// <summary>
	/// reward icon open
	/// </summary>
	public string[] rewardIconOpen;

	/// <summary>
	/// score reward id
	/// </summary>
	public int[] scoreRewardID;

	/// <summary>
	/// task reward id
	/// </summary>
	public int[] taskRewardID;

	/// <summary>
	/// task score
	/// </summary>
	public int[] taskScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityLastWinConfig> _dic=new IntObjectMap<GActivityLastWinConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityLastWinConfig getG(int id)
	{
		// The lookup goes to whichever map is current, so its result reflects the latest setGDic
		// or addGDic call.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityLastWinConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityLastWinConfig> dic)
	{
		// Delta entries overwrite existing ids before any removals run. Example: a map holding
		// {1,2}, a delta {2,3} and the removal key "1" leave {2 from the delta, 3}.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityLastWin");

		// A null removal array ends the call right after the merge. An empty array has the same
		// effect, because the loop then runs zero times.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GActivityLastWinConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset returned by startReadObj is held until endReadObj, and every field read
		// between the two belongs to this row.
		int _off=stream.startReadObj();

		id=stream.readInt();

		mailID=stream.readInt();

		{
			int len1=stream.readLen();
			// needLastWinTimes is declared as float[] and read with readFloat, so the write side
			// must keep writeFloat for the stream to stay aligned.
			if(needLastWinTimes==null || needLastWinTimes.Length!=len1)
				needLastWinTimes=new float[len1];
			float[] arr1=needLastWinTimes;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(needScore==null || needScore.Length!=len1)
				needScore=new int[len1];
			int[] arr1=needScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// String arrays follow the same reuse rule as numeric ones: when the length matches,
			// the old array is kept and every slot is overwritten with the result of readUTF.
			if(rewardIcon==null || rewardIcon.Length!=len1)
				rewardIcon=new string[len1];
			string[] arr1=rewardIcon;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(rewardIconOpen==null || rewardIconOpen.Length!=len1)
				rewardIconOpen=new string[len1];
			string[] arr1=rewardIconOpen;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreRewardID==null || scoreRewardID.Length!=len1)
				scoreRewardID=new int[len1];
			int[] arr1=scoreRewardID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(taskRewardID==null || taskRewardID.Length!=len1)
				taskRewardID=new int[len1];
			int[] arr1=taskRewardID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(taskScore==null || taskScore.Length!=len1)
				taskScore=new int[len1];
			int[] arr1=taskScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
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

		stream.writeInt(id);

		stream.writeInt(mailID);

		// Each array is written as its length followed by its elements, mirroring readLen and the
		// element reads above. A null array goes to nullObjError, tagged with its field name.
		if(needLastWinTimes!=null)
		{
			float[] arr1=needLastWinTimes;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("needLastWinTimes");
		}

		if(needScore!=null)
		{
			int[] arr1=needScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("needScore");
		}

		if(rewardIcon!=null)
		{
			string[] arr1=rewardIcon;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("rewardIcon");
		}

		if(rewardIconOpen!=null)
		{
			string[] arr1=rewardIconOpen;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("rewardIconOpen");
		}

		if(scoreRewardID!=null)
		{
			int[] arr1=scoreRewardID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("scoreRewardID");
		}

		if(taskRewardID!=null)
		{
			int[] arr1=taskRewardID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("taskRewardID");
		}

		if(taskScore!=null)
		{
			int[] arr1=taskScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("taskScore");
		}

		// endWriteObj takes the offset returned by startWriteObj, so the pair brackets exactly
		// this row's fields, which come after the base fields.
		stream.endWriteObj(_off);
	}
}

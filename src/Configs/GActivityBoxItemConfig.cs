/*
 * Holds one row of the activityBoxItem table, keyed by the pair funcId and id, with paths,
 * animations, an open-key requirement and nested reward id lists. Rows live in a static map that
 * setGDic replaces and addGDic merges into. getG packs both ids into one long key to look a row
 * up. toReadBytesFull and toWriteBytesFull handle the fields in the same fixed order, so a field
 * added to one must go at the same spot in the other.
 */
using System;
using ShineEngine;

/// <summary>
/// activityBoxItem表配置
/// </summary>
public class GActivityBoxItemConfig:BaseConfig
{
	/// <summary>
	/// close path
	/// </summary>
	public string closePath;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// idle animation
	/// </summary>
	public string idleAnimation;

	/// <summary>
	/// open animation
	/// </summary>
	public string openAnimation;

	/// <summary>
	/// open key id
	/// </summary>
	public int openKeyId;

	/// <summary>
	/// open key num
	/// </summary>
	public int openKeyNum;

	/// <summary>
	/// open path
	/// </summary>
	public string openPath;

	/// <summary>
	/// reward ids
	/// </summary>
	public int[][] rewardIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GActivityBoxItemConfig> _dic=new LongObjectMap<GActivityBoxItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityBoxItemConfig getG(int funcId,int id)
	{
		// Puts funcId in the high 32 bits and id in the low 32 bits; the uint cast keeps a
		// negative id from sign-extending over funcId. Example: funcId 3 and id 5 give 3<<32 | 5 =
		// 12884901893.
		return _dic.get((long)funcId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GActivityBoxItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GActivityBoxItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityBoxItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as Int64, so each must be the packed funcId/id value and not
			// the bare id. Because removal runs after putAll, a key that is both supplied and
			// listed here ends up absent.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GActivityBoxItemConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 获取宝箱按玩家等级的奖励id(rewardIds为[最低等级,奖励id];没有为-1)
	/// </summary>
	public static int getRewardId(int funcId,int id,int level)
	{
		GActivityBoxItemConfig config=getG(funcId,id);

		if(config==null)
			return -1;

		// When no row exists for the pair, the check above returns -1; otherwise the level lookup
		// over rewardIds is left to LevelSectionUtils.getValue.
		return LevelSectionUtils.getValue(config.rewardIds,level);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		closePath=stream.readUTF();

		funcId=stream.readInt();

		id=stream.readInt();

		idleAnimation=stream.readUTF();

		openAnimation=stream.readUTF();

		openKeyId=stream.readInt();

		openKeyNum=stream.readInt();

		openPath=stream.readUTF();

		{
			int len1=stream.readLen();
			// The outer array is reused only when its length matches, but each inner array is
			// always newly allocated below.
			if(rewardIds==null || rewardIds.Length!=len1)
				rewardIds=new int[len1][];
			int[][] arr1=rewardIds;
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(closePath);

		stream.writeInt(funcId);

		stream.writeInt(id);

		stream.writeUTF(idleAnimation);

		stream.writeUTF(openAnimation);

		stream.writeInt(openKeyId);

		stream.writeInt(openKeyNum);

		stream.writeUTF(openPath);

		if(rewardIds!=null)
		{
			int[][] arr1=rewardIds;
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
					nullObjError("rewardIds");
				}
			}
		}
		else
		{
			nullObjError("rewardIds");
		}

		stream.endWriteObj(_off);
	}
}

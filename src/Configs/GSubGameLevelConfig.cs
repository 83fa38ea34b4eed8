/*
 * Holds subGameLevel rows in a static map whose long key combines funcId and level id, reads and
 * writes every row field through the byte streams, and derives ChapterNodeRewardList for
 * node-reward lookups. The map is filled by setGDic or addGDic and read by getG, or whole by
 * getGDic. afterReadConfigAll must be called after loading, because the reward index reflects only
 * the rows in the map when it runs.
 */
using System;
using ShineEngine;

/// <summary>
/// subGameLevel表配置
/// </summary>
public class GSubGameLevelConfig:BaseConfig
{
	/// <summary>
	/// anim name
	/// </summary>
	public string animName;

	/// <summary>
	/// can skip
	/// </summary>
	public bool canSkip;

	/// <summary>
	/// chapter
	/// </summary>
	public int chapter;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// node reward
	/// </summary>
	public int nodeReward;

	/// <summary>
	/// open conditions
	/// </summary>
	public int[][] openConditions;

	/// <summary>
	/// outside level
	/// </summary>
	public int outsideLevel;

	/// <summary>
	/// pass reward
	/// </summary>
	public int passReward;

	/// <summary>
	/// test trigger dialog
	/// </summary>
	public int testTriggerDialog;

	/// <summary>
	/// 功能id->(章节->节点奖励,key为关卡id,value为奖励,按关卡排)
	/// </summary>
	public static IntObjectMap<IntObjectMap<SList<DIntData>>> ChapterNodeRewardList=new IntObjectMap<IntObjectMap<SList<DIntData>>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GSubGameLevelConfig> _dic=new LongObjectMap<GSubGameLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GSubGameLevelConfig getG(int funcId,int id)
	{
		// funcId fills the high 32 bits and id the low 32 bits. The uint cast keeps a negative id
		// from sign-extending over funcId. Example: funcId 2 and id 5 give 2×2^32+5 = 8589934597.
		return _dic.get((long)funcId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GSubGameLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GSubGameLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gSubGameLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as Int64, so each must be the combined funcId/id value in
			// decimal, such as 8589934597, not the bare level id.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GSubGameLevelConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// The index is rebuilt from scratch on each call, so rows removed since the last call do
		// not linger in it.
		ChapterNodeRewardList=new IntObjectMap<IntObjectMap<SList<DIntData>>>();

		_dic.forEachValue(v=>
		{
			// Levels with a nodeReward of 0 or below are left out of the index entirely.
			if(v.nodeReward<=0)
				return;

			ChapterNodeRewardList.computeIfAbsent(v.funcId,k=>new IntObjectMap<SList<DIntData>>()).computeIfAbsent(v.chapter,k=>new SList<DIntData>()).add(DIntData.create(v.id,v.nodeReward));
		});

		// Each chapter list is sorted ascending by key, which is the level id given to
		// DIntData.create. Example: funcId 1, chapter 2, with level 12 (reward 300) added before
		// level 10 (reward 100), ends as [(10,100),(12,300)].
		ChapterNodeRewardList.forEachValue(v=>v.forEachValue(list=>list.sort((a,b)=>a.key.CompareTo(b.key))));
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		animName=stream.readUTF();

		canSkip=stream.readBoolean();

		chapter=stream.readInt();

		funcId=stream.readInt();

		id=stream.readInt();

		nodeReward=stream.readInt();

		{
			int len1=stream.readLen();
			if(openConditions==null || openConditions.Length!=len1)
				openConditions=new int[len1][];
			int[][] arr1=openConditions;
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

		outsideLevel=stream.readInt();

		passReward=stream.readInt();

		testTriggerDialog=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(animName);

		stream.writeBoolean(canSkip);

		stream.writeInt(chapter);

		stream.writeInt(funcId);

		stream.writeInt(id);

		stream.writeInt(nodeReward);

		if(openConditions!=null)
		{
			int[][] arr1=openConditions;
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
					nullObjError("openConditions");
				}
			}
		}
		else
		{
			nullObjError("openConditions");
		}

		stream.writeInt(outsideLevel);

		stream.writeInt(passReward);

		stream.writeInt(testTriggerDialog);

		stream.endWriteObj(_off);
	}
}

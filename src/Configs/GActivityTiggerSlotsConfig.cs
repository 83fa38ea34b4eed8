/*
 * Holds one activityTiggerSlots row and keeps all rows in a static id-keyed map, plus a static
 * ScoreSectionTool built from every row's scoreSectionRewards. After rows are loaded through
 * setGDic or addGDic, afterReadConfigAll or afterReadConfigAllABNTest has to run to rebuild that
 * tool. Until then the tool still reflects the previous data, or is the empty tool created at
 * start-up. Reading and writing stream the five ints and then the three-level array in one fixed
 * order.
 */
using System;
using ShineEngine;

/// <summary>
/// activityTiggerSlots表配置
/// </summary>
public class GActivityTiggerSlotsConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// tigger slot base points
	/// </summary>
	public int tiggerSlotBasePoints;

	/// <summary>
	/// tigger slot base token
	/// </summary>
	public int tiggerSlotBaseToken;

	/// <summary>
	/// tigger slot rand id
	/// </summary>
	public int tiggerSlotRandId;

	/// <summary>
	/// tigger slot token item id
	/// </summary>
	public int tiggerSlotTokenItemId;

	/// <summary>
	/// score section rewards
	/// </summary>
	public int[][][] scoreSectionRewards;

	/// <summary>
	/// 分数段工具(功能id->分数->等级段奖励)
	/// </summary>
	public static ScoreSectionTool scoreSectionTool=new ScoreSectionTool();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityTiggerSlotsConfig> _dic=new IntObjectMap<GActivityTiggerSlotsConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityTiggerSlotsConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityTiggerSlotsConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityTiggerSlotsConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityTiggerSlots");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// Group 0 is the default variant used when no ab test type is given.
		afterReadConfigAllABNTest(0);
	}

	/// <summary>
	/// 按ab测试类型重建分数段工具(scoreSectionRewards按ab测试类型分组,超出取第一组;每行为[分数,最低等级,奖励id,...])
	/// </summary>
	public static void afterReadConfigAllABNTest(int abnType)
	{
		// The tool is built in a local and only assigned to the static field after
		// MakeSectionTool, so the previously published tool stays in use until the new one is
		// complete.
		ScoreSectionTool tool=new ScoreSectionTool();

		_dic.forEachValue(v=>
		{
			// Rows with no groups are skipped, which also keeps the index below from reading
			// position 0 of an empty array.
			if(v.scoreSectionRewards.Length==0)
				return;

			// Out-of-range types fall back to group 0. With 2 groups, abnType 1 picks group 1,
			// while 2 or -1 both pick group 0.
			tool.InitOneConfig(v.id,v.scoreSectionRewards[abnType>=0 && abnType<v.scoreSectionRewards.Length ? abnType : 0]);
		});

		tool.MakeSectionTool();
		scoreSectionTool=tool;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		tiggerSlotBasePoints=stream.readInt();

		tiggerSlotBaseToken=stream.readInt();

		tiggerSlotRandId=stream.readInt();

		tiggerSlotTokenItemId=stream.readInt();

		{
			int len1=stream.readLen();
			// Only the outermost array is reused on a length match. Every group and every row
			// inside it is allocated anew, so rows may differ in length.
			if(scoreSectionRewards==null || scoreSectionRewards.Length!=len1)
				scoreSectionRewards=new int[len1][][];
			int[][][] arr1=scoreSectionRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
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

		stream.writeInt(id);

		stream.writeInt(tiggerSlotBasePoints);

		stream.writeInt(tiggerSlotBaseToken);

		stream.writeInt(tiggerSlotRandId);

		stream.writeInt(tiggerSlotTokenItemId);

		if(scoreSectionRewards!=null)
		{
			int[][][] arr1=scoreSectionRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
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
			}
		}
		else
		{
			nullObjError("scoreSectionRewards");
		}

		stream.endWriteObj(_off);
	}
}

/*
 * Holds one row of the monthSign table in a static map keyed by id, and picks the row that fits a
 * sign-in type and player level. The map is filled through setGDic or addGDic. getMonthConfig
 * scans the whole map on each call.
 */
using System;
using ShineEngine;

/// <summary>
/// monthSign表配置
/// </summary>
public class GMonthSignConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward ids
	/// </summary>
	public int[] rewardIDs;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// min level
	/// </summary>
	public int minLevel;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMonthSignConfig> _dic=new IntObjectMap<GMonthSignConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMonthSignConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMonthSignConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonthSign");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按签到类型与玩家等级取配置(同类型里最低等级不超过玩家等级的最大一档)
	/// </summary>
	public static GMonthSignConfig getMonthConfig(int type,int level)
	{
		GMonthSignConfig re=null;

		// Keeps the matching row with the highest minLevel that is not above level. For example,
		// type 1 rows with minLevel 0, 10 and 20 at level 15 pick the 10 row, while level -1
		// matches none and returns null. On equal minLevel, the strict comparison keeps the row
		// seen first in map iteration.
		_dic.forEachValue(v=>
		{
			if(v.type==type && v.minLevel<=level && (re==null || v.minLevel>re.minLevel))
				re=v;
		});

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// rewardIDs is reused when the stored length matches and otherwise replaced with a new
			// array of that length.
			if(rewardIDs==null || rewardIDs.Length!=len1)
				rewardIDs=new int[len1];
			int[] arr1=rewardIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		type=stream.readInt();

		minLevel=stream.readInt();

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

		if(rewardIDs!=null)
		{
			int[] arr1=rewardIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rewardIDs");
		}

		stream.writeInt(type);

		stream.writeInt(minLevel);

		stream.endWriteObj(_off);
	}
}

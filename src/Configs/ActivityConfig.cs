using System;
using ShineEngine;

/// <summary>
/// activity表配置
/// </summary>
public class ActivityConfig:BaseConfig
{
	/// <summary>
	/// 金币活动
	/// </summary>
	public const int ID_GOLD=1;

	/// <summary>
	/// 每日活动
	/// </summary>
	public const int EVERY_DAY=2;

	/// <summary>
	/// 棋盘游戏
	/// </summary>
	public const int BOARD_GAME=3;

	/// <summary>
	/// 新棋盘游戏
	/// </summary>
	public const int BOARD_GAME_NEW=4;

	/// <summary>
	/// 新21点
	/// </summary>
	public const int BLACK_JACK_NEW=5;

	/// <summary>
	/// buff活动
	/// </summary>
	public const int BUFF_ACTIVITY=6;

	/// <summary>
	/// 城建物件预售
	/// </summary>
	public const int BUILD_ITEM_PRE_SALE=7;

	/// <summary>
	/// 金币浮标
	/// </summary>
	public const int COING_BUOY=8;

	/// <summary>
	/// 诅咒树礼包
	/// </summary>
	public const int CURSED_TREE_GIFT_PACK=9;

	/// <summary>
	/// 庆功宴
	/// </summary>
	public const int DINNER_PARTY=10;

	/// <summary>
	/// 合成庆功宴
	/// </summary>
	public const int DINNER_PARTY_MERGE_ROOM=11;

	/// <summary>
	/// 逃脱
	/// </summary>
	public const int ESCAPE=516;

	/// <summary>
	/// 挖掘地图
	/// </summary>
	public const int EXCAVATE_MAP=13;

	/// <summary>
	/// 大富翁
	/// </summary>
	public const int MONOPOLY=14;

	/// <summary>
	/// 新爬塔1
	/// </summary>
	public const int NEW_TOWER1=15;

	/// <summary>
	/// 新爬塔2
	/// </summary>
	public const int NEW_TOWER2=16;

	/// <summary>
	/// 星星消除
	/// </summary>
	public const int STAR_VANISH_ONE=17;

	/// <summary>
	/// 虫洞爬塔2
	/// </summary>
	public const int WORM_HOLE_NEW_TOWER2=18;

	/// <summary>
	/// 虫洞爬塔3
	/// </summary>
	public const int WORM_HOLE_NEW_TOWER3=19;

	/// <summary>
	/// 活动569礼包
	/// </summary>
	public const int ACTIVITY569_GIFT_PACK=569;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// cant see time
	/// </summary>
	public string cantSeeTime;

	/// <summary>
	/// cant see time t
	/// </summary>
	public TimeExpression cantSeeTimeT;

	/// <summary>
	/// end time
	/// </summary>
	public string endTime;

	/// <summary>
	/// end time t
	/// </summary>
	public TimeExpression endTimeT;

	/// <summary>
	/// join conditions
	/// </summary>
	public int[][] joinConditions;

	/// <summary>
	/// join count
	/// </summary>
	public int joinCount;

	/// <summary>
	/// start time
	/// </summary>
	public string startTime;

	/// <summary>
	/// start time t
	/// </summary>
	public TimeExpression startTimeT;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<ActivityConfig> _dic=new IntObjectMap<ActivityConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static ActivityConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<ActivityConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<ActivityConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("activity");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		cantSeeTime=stream.readUTF();

		endTime=stream.readUTF();

		{
			int len1=stream.readLen();
			if(joinConditions==null || joinConditions.Length!=len1)
				joinConditions=new int[len1][];
			int[][] arr1=joinConditions;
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

		joinCount=stream.readInt();

		startTime=stream.readUTF();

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

		stream.writeUTF(cantSeeTime);

		stream.writeUTF(endTime);

		if(joinConditions!=null)
		{
			int[][] arr1=joinConditions;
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
					nullObjError("joinConditions");
				}
			}
		}
		else
		{
			nullObjError("joinConditions");
		}

		stream.writeInt(joinCount);

		stream.writeUTF(startTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		cantSeeTimeT=new TimeExpression(cantSeeTime);
		endTimeT=new TimeExpression(endTime);
		startTimeT=new TimeExpression(startTime);
	}
}

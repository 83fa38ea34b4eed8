using System;
using ShineEngine;

/// <summary>
/// item表配置
/// </summary>
public class ItemConfig:BaseConfig
{
	/// <summary>
	/// 金币物品
	/// </summary>
	public const int Coin=1;

	/// <summary>
	/// 物品类型3
	/// </summary>
	public const int ITEM_TYPE3=3;

	/// <summary>
	/// 类型3的二级类型302
	/// </summary>
	public const int ITEM_TYPE302=302;

	/// <summary>
	/// 类型3的二级类型:奖励
	/// </summary>
	public const int TYPE_3_REWARD=301;

	/// <summary>
	/// 类型3的二级类型:角色皮肤
	/// </summary>
	public const int TYPE_3_8_ROLESKIN=308;

	/// <summary>
	/// 类型1的二级类型:钥匙
	/// </summary>
	public const int TYPE_101_KEY=101;

	/// <summary>
	/// 物品200060
	/// </summary>
	public const int Item_200060=200060;

	/// <summary>
	/// 使用动作:加货币([动作,货币id,数量])
	/// </summary>
	public const int TYPE_CURRENCY=1;

	/// <summary>
	/// 使用动作:执行奖励
	/// </summary>
	public const int TYPE_EXECUTE_REWARD=2;

	/// <summary>
	/// 使用动作:限时折扣卡
	/// </summary>
	public const int TYPE_ACTION_114_BUFF_DISCOUNT=114;

	/// <summary>
	/// 使用动作:城建物件
	/// </summary>
	public const int TYPE_ACTION_125_BUILD=125;

	/// <summary>
	/// 使用动作:城建物件2
	/// </summary>
	public const int TYPE_ACTION_127_BUILD=127;

	/// <summary>
	/// 使用动作128
	/// </summary>
	public const int TYPE_ACTION_128=128;

	/// <summary>
	/// 使用动作:衣柜(128)
	/// </summary>
	public const int TYPE_ACTION_WARDROBE_128=128;

	/// <summary>
	/// 使用动作:真玉米
	/// </summary>
	public const int TYPE_ACTION_130_RTRUE_CORN=130;

	/// <summary>
	/// 使用动作:事件符石
	/// </summary>
	public const int TYPE_ACTION_131_EVENT_STONE=131;

	/// <summary>
	/// 使用动作:寻宝双倍卡
	/// </summary>
	public const int TYPE_ACTION_145_TREASUREHUNT_BUFF=145;

	/// <summary>
	/// 使用动作:挖掘美元
	/// </summary>
	public const int TYPE_ACTION_147_EXCAVATE_USD=147;

	/// <summary>
	/// 类型3展示类型:城建
	/// </summary>
	public const int type3_Building_todo=1;

	/// <summary>
	/// 类型3展示类型:diy
	/// </summary>
	public const int type3_diy_todo=2;

	/// <summary>
	/// explain
	/// </summary>
	public string explain;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// icon t
	/// </summary>
	public string iconT;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// second type
	/// </summary>
	public int secondType;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// use actions
	/// </summary>
	public int[][] useActions;

	/// <summary>
	/// use conditions
	/// </summary>
	public int[][] useConditions;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<ItemConfig> _dic=new IntObjectMap<ItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static ItemConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<ItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<ItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("item");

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

		explain=stream.readUTF();

		icon=stream.readUTF();

		iconT=stream.readUTF();

		id=stream.readInt();

		name=stream.readUTF();

		secondType=stream.readInt();

		type=stream.readInt();

		{
			int len1=stream.readLen();
			if(useActions==null || useActions.Length!=len1)
				useActions=new int[len1][];
			int[][] arr1=useActions;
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

		{
			int len1=stream.readLen();
			if(useConditions==null || useConditions.Length!=len1)
				useConditions=new int[len1][];
			int[][] arr1=useConditions;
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

		stream.writeUTF(explain);

		stream.writeUTF(icon);

		stream.writeUTF(iconT);

		stream.writeInt(id);

		stream.writeUTF(name);

		stream.writeInt(secondType);

		stream.writeInt(type);

		if(useActions!=null)
		{
			int[][] arr1=useActions;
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
					nullObjError("useActions");
				}
			}
		}
		else
		{
			nullObjError("useActions");
		}

		if(useConditions!=null)
		{
			int[][] arr1=useConditions;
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
					nullObjError("useConditions");
				}
			}
		}
		else
		{
			nullObjError("useConditions");
		}

		stream.endWriteObj(_off);
	}
}

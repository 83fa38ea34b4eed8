/*
 * Holds one row of the dreamFloristOrder table and a static lookup of all rows keyed by function
 * id and order id packed into one long. Rows reach the lookup either through setGDic, which swaps
 * in a whole map, or through addGDic, which layers an increment on top and then drops keys listed
 * for removal. toReadBytesFull and toWriteBytesFull handle one row field by field in the same
 * fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// dreamFloristOrder表配置
/// </summary>
public class GDreamFloristOrderConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// need flower
	/// </summary>
	public DIntData[] needFlower;

	/// <summary>
	/// order type
	/// </summary>
	public int orderType;

	/// <summary>
	/// reward
	/// </summary>
	public int reward;

	/// <summary>
	/// robot rank id
	/// </summary>
	public int robotRankId;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GDreamFloristOrderConfig> _dic=new LongObjectMap<GDreamFloristOrderConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDreamFloristOrderConfig getG(int functionId,int id)
	{
		// The function id fills the high 32 bits and the order id the low 32. The uint cast stops
		// a negative id from sign-extending over the high half. Example: functionId 3, id 5 gives
		// 3*2^32+5 = 12884901893.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GDreamFloristOrderConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GDreamFloristOrderConfig> dic)
	{
		// The increment goes in before the removal list is applied, so a key that is both added
		// and listed for removal ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDreamFloristOrder");

		// With no removal list for this table, the merged map is kept as it is.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as the packed long, so they must be written as that combined
			// decimal value and not as a bare order id. Text that is not a valid Int64 makes
			// Convert.ToInt64 throw.
			_dic.remove(Convert.ToInt64(keys[i]));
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

		functionId=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is reused when its length matches the stream, but every element
			// is still a new DIntData.
			if(needFlower==null || needFlower.Length!=len1)
				needFlower=new DIntData[len1];
			DIntData[] arr1=needFlower;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		orderType=stream.readInt();

		reward=stream.readInt();

		robotRankId=stream.readInt();

		score=stream.readInt();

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

		stream.writeInt(functionId);

		// A null array is reported through nullObjError in place of its length and elements.
		if(needFlower!=null)
		{
			DIntData[] arr1=needFlower;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("needFlower");
				}
			}
		}
		else
		{
			nullObjError("needFlower");
		}

		stream.writeInt(orderType);

		stream.writeInt(reward);

		stream.writeInt(robotRankId);

		stream.writeInt(score);

		stream.endWriteObj(_off);
	}
}

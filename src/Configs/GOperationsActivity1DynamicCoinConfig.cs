/*
 * Keeps operationsActivity1DynamicCoin rows in a static map keyed by id and picks a row by level
 * through a linear scan of its values. The byte stream methods read and write id, coefficient and
 * levelRange in one shared order.
 */
using System;
using ShineEngine;

/// <summary>
/// operationsActivity1DynamicCoin表配置
/// </summary>
public class GOperationsActivity1DynamicCoinConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// coefficient
	/// </summary>
	public int coefficient;

	/// <summary>
	/// level range
	/// </summary>
	public int[] levelRange;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GOperationsActivity1DynamicCoinConfig> _dic=new IntObjectMap<GOperationsActivity1DynamicCoinConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GOperationsActivity1DynamicCoinConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GOperationsActivity1DynamicCoinConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gOperationsActivity1DynamicCoin");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按关卡等级取动态金币配置(levelRange为[最低,最高];没有为null)
	/// </summary>
	public static GOperationsActivity1DynamicCoinConfig getGOperationsActivity1DynamicCoinConfig(int level)
	{
		GOperationsActivity1DynamicCoinConfig re=null;

		_dic.forEachValue(v=>
		{
			// levelRange is treated as inclusive bounds: with {10,20}, levels 10 and 20 match but
			// 21 does not. Rows with fewer than two entries are skipped. When ranges overlap, the
			// first row in forEachValue order wins, and a null result means nothing matched.
			if(re==null && v.levelRange.Length>=2 && v.levelRange[0]<=level && level<=v.levelRange[1])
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

		coefficient=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is reused only when its length is unchanged; otherwise a new one is
			// allocated before the values are filled in.
			if(levelRange==null || levelRange.Length!=len1)
				levelRange=new int[len1];
			int[] arr1=levelRange;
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

		stream.writeInt(coefficient);

		// The length is written before the values so the reader can size the array. A null array
		// goes to nullObjError instead.
		if(levelRange!=null)
		{
			int[] arr1=levelRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelRange");
		}

		stream.endWriteObj(_off);
	}
}

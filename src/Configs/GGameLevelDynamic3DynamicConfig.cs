using System;
using ShineEngine;

/// <summary>
/// ggame level dynamic3 dynamic表配置
/// </summary>
public class GGameLevelDynamic3DynamicConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// dynamic order
	/// </summary>
	public int[] dynamicOrder;

	/// <summary>
	/// fail condition
	/// </summary>
	public string failCondition;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameLevelDynamic3DynamicConfig> _dic=new IntObjectMap<GGameLevelDynamic3DynamicConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelDynamic3DynamicConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameLevelDynamic3DynamicConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameLevelDynamic3DynamicConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelDynamic3Dynamic");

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

		{
			int len1=stream.readLen();
			if(dynamicOrder==null || dynamicOrder.Length!=len1)
				dynamicOrder=new int[len1];
			int[] arr1=dynamicOrder;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		failCondition=stream.readUTF();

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

		if(dynamicOrder!=null)
		{
			int[] arr1=dynamicOrder;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dynamicOrder");
		}

		stream.writeUTF(failCondition);

		stream.endWriteObj(_off);
	}
}

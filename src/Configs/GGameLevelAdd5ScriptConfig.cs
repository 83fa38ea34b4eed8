using System;
using ShineEngine;

/// <summary>
/// ggame level add5 script表配置
/// </summary>
public class GGameLevelAdd5ScriptConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// end step
	/// </summary>
	public int endStep;

	/// <summary>
	/// pass need tims
	/// </summary>
	public int passNeedTims;

	/// <summary>
	/// step id
	/// </summary>
	public int[] step_id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameLevelAdd5ScriptConfig> _dic=new IntObjectMap<GGameLevelAdd5ScriptConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelAdd5ScriptConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameLevelAdd5ScriptConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameLevelAdd5ScriptConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelAdd5Script");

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

		endStep=stream.readInt();

		passNeedTims=stream.readInt();

		{
			int len1=stream.readLen();
			if(step_id==null || step_id.Length!=len1)
				step_id=new int[len1];
			int[] arr1=step_id;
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

		stream.writeInt(endStep);

		stream.writeInt(passNeedTims);

		if(step_id!=null)
		{
			int[] arr1=step_id;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("step_id");
		}

		stream.endWriteObj(_off);
	}
}

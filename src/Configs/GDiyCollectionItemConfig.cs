using System;
using ShineEngine;

/// <summary>
/// diyCollectionItem表配置
/// </summary>
public class GDiyCollectionItemConfig:BaseConfig
{
	/// <summary>
	/// end time
	/// </summary>
	public string endTime;

	/// <summary>
	/// end time t
	/// </summary>
	public TimeExpression endTimeT;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// integral
	/// </summary>
	public int integral;

	/// <summary>
	/// is fin rward
	/// </summary>
	public bool isFinRward;

	/// <summary>
	/// jump uiargs
	/// </summary>
	public int[] jumpUIArgs;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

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
	private static IntObjectMap<GDiyCollectionItemConfig> _dic=new IntObjectMap<GDiyCollectionItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDiyCollectionItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDiyCollectionItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDiyCollectionItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDiyCollectionItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GDiyCollectionItemConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		endTime=stream.readUTF();

		id=stream.readInt();

		integral=stream.readInt();

		isFinRward=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(jumpUIArgs==null || jumpUIArgs.Length!=len1)
				jumpUIArgs=new int[len1];
			int[] arr1=jumpUIArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		priority=stream.readInt();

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

		stream.writeUTF(endTime);

		stream.writeInt(id);

		stream.writeInt(integral);

		stream.writeBoolean(isFinRward);

		if(jumpUIArgs!=null)
		{
			int[] arr1=jumpUIArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("jumpUIArgs");
		}

		stream.writeInt(priority);

		stream.writeUTF(startTime);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		endTimeT=new TimeExpression(endTime);
		startTimeT=new TimeExpression(startTime);
	}
}

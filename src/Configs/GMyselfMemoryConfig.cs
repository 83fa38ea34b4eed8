using System;
using ShineEngine;

/// <summary>
/// myselfMemory表配置
/// </summary>
public class GMyselfMemoryConfig:BaseConfig
{
	/// <summary>
	/// 主线解锁
	/// </summary>
	public const int UnlockTypeMain=1;

	/// <summary>
	/// 支线解锁
	/// </summary>
	public const int UnlockTypeBranch=2;

	/// <summary>
	/// 选项解锁
	/// </summary>
	public const int UnlockTypeOption=3;

	/// <summary>
	/// args
	/// </summary>
	public int[] args;

	/// <summary>
	/// branch npc des
	/// </summary>
	public string branchNpcDes;

	/// <summary>
	/// content
	/// </summary>
	public string content;

	/// <summary>
	/// detail path
	/// </summary>
	public string detailPath;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// people
	/// </summary>
	public string people;

	/// <summary>
	/// preview path
	/// </summary>
	public string previewPath;

	/// <summary>
	/// res type
	/// </summary>
	public int resType;

	/// <summary>
	/// reward
	/// </summary>
	public DIntData reward;

	/// <summary>
	/// show name
	/// </summary>
	public string showName;

	/// <summary>
	/// title
	/// </summary>
	public string title;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMyselfMemoryConfig> _dic=new IntObjectMap<GMyselfMemoryConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMyselfMemoryConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMyselfMemoryConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMyselfMemoryConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMyselfMemory");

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
	public static IntObjectMap<GMyselfMemoryConfig> getGDic()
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

		{
			int len1=stream.readLen();
			if(args==null || args.Length!=len1)
				args=new int[len1];
			int[] arr1=args;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		branchNpcDes=stream.readUTF();

		content=stream.readUTF();

		detailPath=stream.readUTF();

		id=stream.readInt();

		people=stream.readUTF();

		previewPath=stream.readUTF();

		resType=stream.readInt();

		reward=new DIntData();
		reward.readBytesFull(stream);

		showName=stream.readUTF();

		title=stream.readUTF();

		type=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(args!=null)
		{
			int[] arr1=args;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("args");
		}

		stream.writeUTF(branchNpcDes);

		stream.writeUTF(content);

		stream.writeUTF(detailPath);

		stream.writeInt(id);

		stream.writeUTF(people);

		stream.writeUTF(previewPath);

		stream.writeInt(resType);

		if(reward!=null)
		{
			reward.writeBytesFull(stream);
		}
		else
		{
			nullObjError("reward");
		}

		stream.writeUTF(showName);

		stream.writeUTF(title);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}

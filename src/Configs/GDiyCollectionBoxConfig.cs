using System;
using ShineEngine;

/// <summary>
/// diyCollectionBox表配置
/// </summary>
public class GDiyCollectionBoxConfig:BaseConfig
{
	/// <summary>
	/// consumables
	/// </summary>
	public DIntData consumables;

	/// <summary>
	/// free cd
	/// </summary>
	public int freeCD;

	/// <summary>
	/// free num
	/// </summary>
	public int freeNum;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// res path
	/// </summary>
	public string resPath;

	/// <summary>
	/// spine idle name
	/// </summary>
	public string spineIdleName;

	/// <summary>
	/// spine open name
	/// </summary>
	public string spineOpenName;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDiyCollectionBoxConfig> _dic=new IntObjectMap<GDiyCollectionBoxConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDiyCollectionBoxConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDiyCollectionBoxConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDiyCollectionBoxConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDiyCollectionBox");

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
	public static IntObjectMap<GDiyCollectionBoxConfig> getGDic()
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

		consumables=new DIntData();
		consumables.readBytesFull(stream);

		freeCD=stream.readInt();

		freeNum=stream.readInt();

		funcId=stream.readInt();

		id=stream.readInt();

		resPath=stream.readUTF();

		spineIdleName=stream.readUTF();

		spineOpenName=stream.readUTF();

		spinePath=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(consumables!=null)
		{
			consumables.writeBytesFull(stream);
		}
		else
		{
			nullObjError("consumables");
		}

		stream.writeInt(freeCD);

		stream.writeInt(freeNum);

		stream.writeInt(funcId);

		stream.writeInt(id);

		stream.writeUTF(resPath);

		stream.writeUTF(spineIdleName);

		stream.writeUTF(spineOpenName);

		stream.writeUTF(spinePath);

		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// npcCharaterAnim表配置
/// </summary>
public class GNPCCharaterAnimConfig:BaseConfig
{
	/// <summary>
	/// role type
	/// </summary>
	public int roleType;

	/// <summary>
	/// anim name
	/// </summary>
	public string animName;

	/// <summary>
	/// anim path
	/// </summary>
	public string animPath;

	/// <summary>
	/// anim time
	/// </summary>
	public int animTime;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is loop
	/// </summary>
	public bool isLoop;

	/// <summary>
	/// node anim id
	/// </summary>
	public int[] nodeAnimId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNPCCharaterAnimConfig> _dic=new LongObjectMap<GNPCCharaterAnimConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNPCCharaterAnimConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNPCCharaterAnimConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcCharaterAnim");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 按动画id与是否新角色获取(roleType:0旧角色,1新角色)
	/// </summary>
	public static GNPCCharaterAnimConfig getG(int id,bool isNewRole)
	{
		return _dic.get((long)id<<32 | (uint)(isNewRole ? 1 : 0));
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		roleType=stream.readInt();

		animName=stream.readUTF();

		animPath=stream.readUTF();

		animTime=stream.readInt();

		id=stream.readInt();

		isLoop=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(nodeAnimId==null || nodeAnimId.Length!=len1)
				nodeAnimId=new int[len1];
			int[] arr1=nodeAnimId;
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

		stream.writeInt(roleType);

		stream.writeUTF(animName);

		stream.writeUTF(animPath);

		stream.writeInt(animTime);

		stream.writeInt(id);

		stream.writeBoolean(isLoop);

		if(nodeAnimId!=null)
		{
			int[] arr1=nodeAnimId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nodeAnimId");
		}

		stream.endWriteObj(_off);
	}
}

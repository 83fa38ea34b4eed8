using System;
using ShineEngine;

/// <summary>
/// wardrobeKind表配置
/// </summary>
public class GWardrobeKindConfig:BaseConfig
{
	/// <summary>
	/// 头部
	/// </summary>
	public const int HEAD=1;

	/// <summary>
	/// 脸
	/// </summary>
	public const int FACE=2;

	/// <summary>
	/// 头发
	/// </summary>
	public const int HAIR=3;

	/// <summary>
	/// 衣服
	/// </summary>
	public const int CLOTHES=4;

	/// <summary>
	/// 鞋
	/// </summary>
	public const int SHOELACE=5;

	/// <summary>
	/// npc套装
	/// </summary>
	public const int NPC_SUIT=6;

	/// <summary>
	/// choose kind icon
	/// </summary>
	public string chooseKindIcon;

	/// <summary>
	/// default kind icon
	/// </summary>
	public string defaultKindIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is accessory
	/// </summary>
	public bool isAccessory;

	/// <summary>
	/// kind is show
	/// </summary>
	public bool kindIsShow;

	/// <summary>
	/// sort
	/// </summary>
	public int sort;

	/// <summary>
	/// sub kinds
	/// </summary>
	public int[] subKinds;

	/// <summary>
	/// woman choose kind icon
	/// </summary>
	public string womanChooseKindIcon;

	/// <summary>
	/// woman kind icon
	/// </summary>
	public string womanKindIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static GWardrobeKindConfig[] _dic=new GWardrobeKindConfig[0];

	/// <summary>
	/// 获取
	/// </summary>
	public static GWardrobeKindConfig getG(int id)
	{
		if(id<0 || id>=_dic.Length)
			return null;

		return _dic[id];
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(GWardrobeKindConfig[] dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(GWardrobeKindConfig[] dic)
	{
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWardrobeKind");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			int id=Convert.ToInt32(keys[i]);

			if(id>=0 && id<_dic.Length)
				_dic[id]=null;
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static GWardrobeKindConfig[] getGDic()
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

		chooseKindIcon=stream.readUTF();

		defaultKindIcon=stream.readUTF();

		id=stream.readInt();

		isAccessory=stream.readBoolean();

		kindIsShow=stream.readBoolean();

		sort=stream.readInt();

		{
			int len1=stream.readLen();
			if(subKinds==null || subKinds.Length!=len1)
				subKinds=new int[len1];
			int[] arr1=subKinds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		womanChooseKindIcon=stream.readUTF();

		womanKindIcon=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(chooseKindIcon);

		stream.writeUTF(defaultKindIcon);

		stream.writeInt(id);

		stream.writeBoolean(isAccessory);

		stream.writeBoolean(kindIsShow);

		stream.writeInt(sort);

		if(subKinds!=null)
		{
			int[] arr1=subKinds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("subKinds");
		}

		stream.writeUTF(womanChooseKindIcon);

		stream.writeUTF(womanKindIcon);

		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// wardrobeItem表配置
/// </summary>
public class GWardrobeItemConfig:BaseConfig
{
	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// cointransfer
	/// </summary>
	public DIntData cointransfer;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// include items
	/// </summary>
	public int[] includeItems;

	/// <summary>
	/// is show
	/// </summary>
	public bool isShow;

	/// <summary>
	/// mount id
	/// </summary>
	public int mountId;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// npc charater id
	/// </summary>
	public int npcCharaterID;

	/// <summary>
	/// prosperity
	/// </summary>
	public int prosperity;

	/// <summary>
	/// res path
	/// </summary>
	public string resPath;

	/// <summary>
	/// show
	/// </summary>
	public string show;

	/// <summary>
	/// to btest
	/// </summary>
	public int toBTest;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// valid second time
	/// </summary>
	public long validSecondTime;

	/// <summary>
	/// boy id
	/// </summary>
	public int boyId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GWardrobeItemConfig> _dic=new IntObjectMap<GWardrobeItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GWardrobeItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GWardrobeItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GWardrobeItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWardrobeItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按是否用新角色取衣柜物品(新角色且配了男版id时取男版)
	/// </summary>
	public static GWardrobeItemConfig GetGToB(int id,bool isNewRole)
	{
		GWardrobeItemConfig config=getG(id);

		if(isNewRole && config!=null && config.boyId>0)
			return getG(config.boyId);

		return config;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		bundleHotfixInfoID=stream.readInt();

		cointransfer=new DIntData();
		cointransfer.readBytesFull(stream);

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(includeItems==null || includeItems.Length!=len1)
				includeItems=new int[len1];
			int[] arr1=includeItems;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		isShow=stream.readBoolean();

		mountId=stream.readInt();

		name=stream.readUTF();

		npcCharaterID=stream.readInt();

		prosperity=stream.readInt();

		resPath=stream.readUTF();

		show=stream.readUTF();

		toBTest=stream.readInt();

		type=stream.readInt();

		validSecondTime=stream.readLong();

		boyId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(bundleHotfixInfoID);

		if(cointransfer!=null)
		{
			cointransfer.writeBytesFull(stream);
		}
		else
		{
			nullObjError("cointransfer");
		}

		stream.writeInt(id);

		if(includeItems!=null)
		{
			int[] arr1=includeItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("includeItems");
		}

		stream.writeBoolean(isShow);

		stream.writeInt(mountId);

		stream.writeUTF(name);

		stream.writeInt(npcCharaterID);

		stream.writeInt(prosperity);

		stream.writeUTF(resPath);

		stream.writeUTF(show);

		stream.writeInt(toBTest);

		stream.writeInt(type);

		stream.writeLong(validSecondTime);

		stream.writeInt(boyId);

		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// roleSkin表配置
/// </summary>
public class GRoleSkinConfig:BaseConfig
{
	/// <summary>
	/// 边框类型
	/// </summary>
	public const int TYPE_BORDER=1;

	/// <summary>
	/// 默认装饰id
	/// </summary>
	public const int defalutDecorationId=1;

	/// <summary>
	/// big name
	/// </summary>
	public string bigName;

	/// <summary>
	/// display eff
	/// </summary>
	public int displayEff;

	/// <summary>
	/// explain
	/// </summary>
	public string explain;

	/// <summary>
	/// icon path
	/// </summary>
	public string iconPath;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is re unlock
	/// </summary>
	public bool isReUnlock;

	/// <summary>
	/// is show
	/// </summary>
	public bool isShow;

	/// <summary>
	/// jump uiargs
	/// </summary>
	public int[] jumpUIArgs;

	/// <summary>
	/// lang name
	/// </summary>
	public string langName;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// num path
	/// </summary>
	public string numPath;

	/// <summary>
	/// num path2
	/// </summary>
	public string numPath2;

	/// <summary>
	/// prefab path
	/// </summary>
	public string prefabPath;

	/// <summary>
	/// sell coin
	/// </summary>
	public int sellCoin;

	/// <summary>
	/// skin tag type
	/// </summary>
	public int skinTagType;

	/// <summary>
	/// small name
	/// </summary>
	public string smallName;

	/// <summary>
	/// sort order
	/// </summary>
	public int sortOrder;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// unlock condition
	/// </summary>
	public int[] unlockCondition;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GRoleSkinConfig> _dic=new LongObjectMap<GRoleSkinConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GRoleSkinConfig getG(int type,int id)
	{
		return _dic.get((long)type<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GRoleSkinConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GRoleSkinConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gRoleSkin");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GRoleSkinConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 获取类型的皮肤(新组,按sortOrder与id排)
	/// </summary>
	public static SList<GRoleSkinConfig> getListByType(int type)
	{
		SList<GRoleSkinConfig> re=new SList<GRoleSkinConfig>();

		_dic.forEachValue(v=>
		{
			if(v.type==type)
				re.add(v);
		});

		re.sort((a,b)=>a.sortOrder!=b.sortOrder ? a.sortOrder.CompareTo(b.sortOrder) : a.id.CompareTo(b.id));
		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		bigName=stream.readUTF();

		displayEff=stream.readInt();

		explain=stream.readUTF();

		iconPath=stream.readUTF();

		id=stream.readInt();

		isReUnlock=stream.readBoolean();

		isShow=stream.readBoolean();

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

		langName=stream.readUTF();

		name=stream.readUTF();

		numPath=stream.readUTF();

		numPath2=stream.readUTF();

		prefabPath=stream.readUTF();

		sellCoin=stream.readInt();

		skinTagType=stream.readInt();

		smallName=stream.readUTF();

		sortOrder=stream.readInt();

		type=stream.readInt();

		{
			int len1=stream.readLen();
			if(unlockCondition==null || unlockCondition.Length!=len1)
				unlockCondition=new int[len1];
			int[] arr1=unlockCondition;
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

		stream.writeUTF(bigName);

		stream.writeInt(displayEff);

		stream.writeUTF(explain);

		stream.writeUTF(iconPath);

		stream.writeInt(id);

		stream.writeBoolean(isReUnlock);

		stream.writeBoolean(isShow);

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

		stream.writeUTF(langName);

		stream.writeUTF(name);

		stream.writeUTF(numPath);

		stream.writeUTF(numPath2);

		stream.writeUTF(prefabPath);

		stream.writeInt(sellCoin);

		stream.writeInt(skinTagType);

		stream.writeUTF(smallName);

		stream.writeInt(sortOrder);

		stream.writeInt(type);

		if(unlockCondition!=null)
		{
			int[] arr1=unlockCondition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("unlockCondition");
		}

		stream.endWriteObj(_off);
	}
}

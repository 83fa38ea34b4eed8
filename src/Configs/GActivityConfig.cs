using System;
using ShineEngine;

/// <summary>
/// activity表配置
/// </summary>
public class GActivityConfig:ActivityConfig
{
	/// <summary>
	/// 衣柜惊喜盒活动
	/// </summary>
	public const int SURPRISE_BOX_ACTIVITYID=20;

	/// <summary>
	/// 衣柜主题活动
	/// </summary>
	public const int THEME_ACTIVITYID=21;

	/// <summary>
	/// back ground tex
	/// </summary>
	public string backGroundTex;

	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// display name
	/// </summary>
	public string displayName;

	/// <summary>
	/// end action id
	/// </summary>
	public int endActionID;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// limit bg
	/// </summary>
	public string limitBg;

	/// <summary>
	/// limit count
	/// </summary>
	public int limitCount;

	/// <summary>
	/// limit currency
	/// </summary>
	public int limitCurrency;

	/// <summary>
	/// limit gift
	/// </summary>
	public int[] limitGift;

	/// <summary>
	/// limit icon
	/// </summary>
	public string limitIcon;

	/// <summary>
	/// limit interval
	/// </summary>
	public int limitInterval;

	/// <summary>
	/// min version
	/// </summary>
	public int[] minVersion;

	/// <summary>
	/// need close time
	/// </summary>
	public bool needCloseTime;

	/// <summary>
	/// need join
	/// </summary>
	public bool needJoin;

	/// <summary>
	/// notice bg
	/// </summary>
	public string noticeBg;

	/// <summary>
	/// notice time
	/// </summary>
	public string noticeTime;

	/// <summary>
	/// notice time t
	/// </summary>
	public TimeExpression noticeTimeT;

	/// <summary>
	/// open level
	/// </summary>
	public int openLevel;

	/// <summary>
	/// reset time
	/// </summary>
	public string resetTime;

	/// <summary>
	/// reset time t
	/// </summary>
	public TimeExpression resetTimeT;

	/// <summary>
	/// show in lobby
	/// </summary>
	public bool showInLobby;

	/// <summary>
	/// sort index
	/// </summary>
	public long sortIndex;

	/// <summary>
	/// start action id
	/// </summary>
	public int startActionID;

	/// <summary>
	/// 功能id->活动id
	/// </summary>
	private static IntIntMap _functionIDDic=new IntIntMap();

	/// <summary>
	/// 全部活动(按id顺序)
	/// </summary>
	private static SList<GActivityConfig> _list=new SList<GActivityConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityConfig> _dic=new IntObjectMap<GActivityConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivity");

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
	public static IntObjectMap<GActivityConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_functionIDDic=new IntIntMap();
		_list=new SList<GActivityConfig>();

		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GActivityConfig config=_dic.get(keys.get(i));
			_list.add(config);

			if(config.functionID>0 && !_functionIDDic.contains(config.functionID))
				_functionIDDic.put(config.functionID,config.id);
		}
	}

	/// <summary>
	/// 通过功能id获取活动id(没有为0)
	/// </summary>
	public static int getIDByFunctionID(int functionID)
	{
		return _functionIDDic.getOrDefault(functionID,0);
	}

	/// <summary>
	/// 获取全部活动(按id顺序)
	/// </summary>
	public static SList<GActivityConfig> getGList()
	{
		return _list;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		backGroundTex=stream.readUTF();

		bundleHotfixInfoID=stream.readInt();

		displayName=stream.readUTF();

		endActionID=stream.readInt();

		functionID=stream.readInt();

		limitBg=stream.readUTF();

		limitCount=stream.readInt();

		limitCurrency=stream.readInt();

		{
			int len1=stream.readLen();
			if(limitGift==null || limitGift.Length!=len1)
				limitGift=new int[len1];
			int[] arr1=limitGift;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		limitIcon=stream.readUTF();

		limitInterval=stream.readInt();

		{
			int len1=stream.readLen();
			if(minVersion==null || minVersion.Length!=len1)
				minVersion=new int[len1];
			int[] arr1=minVersion;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		needCloseTime=stream.readBoolean();

		needJoin=stream.readBoolean();

		noticeBg=stream.readUTF();

		noticeTime=stream.readUTF();

		openLevel=stream.readInt();

		resetTime=stream.readUTF();

		showInLobby=stream.readBoolean();

		sortIndex=stream.readLong();

		startActionID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(backGroundTex);

		stream.writeInt(bundleHotfixInfoID);

		stream.writeUTF(displayName);

		stream.writeInt(endActionID);

		stream.writeInt(functionID);

		stream.writeUTF(limitBg);

		stream.writeInt(limitCount);

		stream.writeInt(limitCurrency);

		if(limitGift!=null)
		{
			int[] arr1=limitGift;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("limitGift");
		}

		stream.writeUTF(limitIcon);

		stream.writeInt(limitInterval);

		if(minVersion!=null)
		{
			int[] arr1=minVersion;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("minVersion");
		}

		stream.writeBoolean(needCloseTime);

		stream.writeBoolean(needJoin);

		stream.writeUTF(noticeBg);

		stream.writeUTF(noticeTime);

		stream.writeInt(openLevel);

		stream.writeUTF(resetTime);

		stream.writeBoolean(showInLobby);

		stream.writeLong(sortIndex);

		stream.writeInt(startActionID);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		noticeTimeT=new TimeExpression(noticeTime);
		resetTimeT=new TimeExpression(resetTime);
	}

	/// <summary>
	/// 当前平台要求的最低app版本(minVersion为[平台,版本]对,没有为0)
	/// </summary>
	public int getMinVersion()
	{
		if(minVersion==null)
			return 0;

		int platform=ConfigPlatform.getPlatform();

		for(int i=0;i+1<minVersion.Length;i+=2)
		{
			if(minVersion[i]==platform)
				return minVersion[i+1];
		}

		return 0;
	}
}

using System;
using ShineEngine;

/// <summary>
/// operationsActivity1表配置
/// </summary>
public class GOperationsActivity1Config:BaseConfig
{
	/// <summary>
	/// anim name
	/// </summary>
	public string animName;

	/// <summary>
	/// buy cd
	/// </summary>
	public long buyCD;

	/// <summary>
	/// country type
	/// </summary>
	public int countryType;

	/// <summary>
	/// discount
	/// </summary>
	public float discount;

	/// <summary>
	/// function type
	/// </summary>
	public int functionType;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// level range
	/// </summary>
	public int[] levelRange;

	/// <summary>
	/// limit times
	/// </summary>
	public int limitTimes;

	/// <summary>
	/// need daily reset
	/// </summary>
	public bool needDailyReset;

	/// <summary>
	/// need dynamic coin
	/// </summary>
	public bool needDynamicCoin;

	/// <summary>
	/// need first enter level
	/// </summary>
	public bool needFirstEnterLevel;

	/// <summary>
	/// need show item
	/// </summary>
	public bool needShowItem;

	/// <summary>
	/// product id
	/// </summary>
	public int productId;

	/// <summary>
	/// shop currency type
	/// </summary>
	public int shopCurrencyType;

	/// <summary>
	/// show interval
	/// </summary>
	public int showInterval;

	/// <summary>
	/// sort index
	/// </summary>
	public int sortIndex;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// trigger show time cd
	/// </summary>
	public int triggerShowTimeCD;

	/// <summary>
	/// type id
	/// </summary>
	public int typeId;

	/// <summary>
	/// 功能id->按id排的礼包配置
	/// </summary>
	private static IntObjectMap<SList<GOperationsActivity1Config>> _funcDic=new IntObjectMap<SList<GOperationsActivity1Config>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GOperationsActivity1Config> _dic=new IntObjectMap<GOperationsActivity1Config>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GOperationsActivity1Config getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GOperationsActivity1Config> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GOperationsActivity1Config> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gOperationsActivity1");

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
	public static IntObjectMap<GOperationsActivity1Config> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_funcDic=new IntObjectMap<SList<GOperationsActivity1Config>>();

		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GOperationsActivity1Config config=_dic.get(keys.get(i));
			_funcDic.computeIfAbsent(config.functionType,k=>new SList<GOperationsActivity1Config>()).add(config);
		}
	}

	/// <summary>
	/// 获取功能的礼包配置(没有为null)
	/// </summary>
	public static SList<GOperationsActivity1Config> getFuncList(int functionID)
	{
		return _funcDic.get(functionID);
	}

	/// <summary>
	/// 获取功能的礼包配置(没有为空组)
	/// </summary>
	public static SList<GOperationsActivity1Config> getOperationsActivityList(int functionID)
	{
		SList<GOperationsActivity1Config> re=_funcDic.get(functionID);

		if(re==null)
			return new SList<GOperationsActivity1Config>();

		return re;
	}

	/// <summary>
	/// 是否有该功能的礼包配置
	/// </summary>
	public static bool isContainFunc(int functionID)
	{
		return _funcDic.contains(functionID);
	}

	/// <summary>
	/// 按功能、礼包类型与层取配置(没有为null)
	/// </summary>
	public static GOperationsActivity1Config getConfigByTypeId(int functionID,int typeId,int layer)
	{
		SList<GOperationsActivity1Config> list=_funcDic.get(functionID);

		if(list==null)
			return null;

		for(int i=0,len=list.size();i<len;++i)
		{
			GOperationsActivity1Config config=list.get(i);

			if(config.typeId==typeId && config.layer==layer)
				return config;
		}

		return null;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		animName=stream.readUTF();

		buyCD=stream.readLong();

		countryType=stream.readInt();

		discount=stream.readFloat();

		functionType=stream.readInt();

		id=stream.readInt();

		layer=stream.readInt();

		{
			int len1=stream.readLen();
			if(levelRange==null || levelRange.Length!=len1)
				levelRange=new int[len1];
			int[] arr1=levelRange;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		limitTimes=stream.readInt();

		needDailyReset=stream.readBoolean();

		needDynamicCoin=stream.readBoolean();

		needFirstEnterLevel=stream.readBoolean();

		needShowItem=stream.readBoolean();

		productId=stream.readInt();

		shopCurrencyType=stream.readInt();

		showInterval=stream.readInt();

		sortIndex=stream.readInt();

		spinePath=stream.readUTF();

		triggerShowTimeCD=stream.readInt();

		typeId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(animName);

		stream.writeLong(buyCD);

		stream.writeInt(countryType);

		stream.writeFloat(discount);

		stream.writeInt(functionType);

		stream.writeInt(id);

		stream.writeInt(layer);

		if(levelRange!=null)
		{
			int[] arr1=levelRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelRange");
		}

		stream.writeInt(limitTimes);

		stream.writeBoolean(needDailyReset);

		stream.writeBoolean(needDynamicCoin);

		stream.writeBoolean(needFirstEnterLevel);

		stream.writeBoolean(needShowItem);

		stream.writeInt(productId);

		stream.writeInt(shopCurrencyType);

		stream.writeInt(showInterval);

		stream.writeInt(sortIndex);

		stream.writeUTF(spinePath);

		stream.writeInt(triggerShowTimeCD);

		stream.writeInt(typeId);

		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// luckSpinMainStar表配置
/// </summary>
public class GLuckSpinMainStarConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// main activity lv star acc num
	/// </summary>
	public int mainActivityLvStarAccNum;

	/// <summary>
	/// main lv star acc num
	/// </summary>
	public int mainLvStarAccNum;

	/// <summary>
	/// spin func id
	/// </summary>
	public int[] spinFuncId;

	/// <summary>
	/// 星星转盘功能id
	/// </summary>
	private static IntSet _starFuncSet=new IntSet();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLuckSpinMainStarConfig> _dic=new IntObjectMap<GLuckSpinMainStarConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLuckSpinMainStarConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLuckSpinMainStarConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLuckSpinMainStar");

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
	public static IntObjectMap<GLuckSpinMainStarConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_starFuncSet=new IntSet();

		_dic.forEachValue(v=>
		{
			_starFuncSet.addAll(v.spinFuncId);
		});
	}

	/// <summary>
	/// 是否为星星转盘功能
	/// </summary>
	public static bool isStarFuncId(int functionID)
	{
		return _starFuncSet.contains(functionID);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		layer=stream.readInt();

		mainActivityLvStarAccNum=stream.readInt();

		mainLvStarAccNum=stream.readInt();

		{
			int len1=stream.readLen();
			if(spinFuncId==null || spinFuncId.Length!=len1)
				spinFuncId=new int[len1];
			int[] arr1=spinFuncId;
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

		stream.writeInt(layer);

		stream.writeInt(mainActivityLvStarAccNum);

		stream.writeInt(mainLvStarAccNum);

		if(spinFuncId!=null)
		{
			int[] arr1=spinFuncId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("spinFuncId");
		}

		stream.endWriteObj(_off);
	}
}

/*
 * Holds one row of the buildingTaskAction table in a static map keyed by a long that packs id and
 * index. The map is loaded whole by setGDic, or merged by addGDic followed by removal of the
 * listed keys. Rows are serialized field by field, with actionParams as an array of arrays and
 * actionParams_1 as a flat int array.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingTaskAction表配置
/// </summary>
public class GBuildingTaskActionConfig:BaseConfig
{
	/// <summary>
	/// action param string
	/// </summary>
	public string actionParamString;

	/// <summary>
	/// action params
	/// </summary>
	public int[][] actionParams;

	/// <summary>
	/// action params 1
	/// </summary>
	public int[] actionParams_1;

	/// <summary>
	/// action type
	/// </summary>
	public int actionType;

	/// <summary>
	/// complete condition
	/// </summary>
	public int completeCondition;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBuildingTaskActionConfig> _dic=new LongObjectMap<GBuildingTaskActionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingTaskActionConfig getG(int id,int index)
	{
		// id takes the high 32 bits and index the low 32 as unsigned. So getG(1,0) and getG(0,1)
		// hit different keys: 4294967296 and 1.
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBuildingTaskActionConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBuildingTaskActionConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingTaskAction");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal strings must be the packed long in decimal, e.g. "4294967296" for id 1,
			// index 0.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GBuildingTaskActionConfig> getGDic()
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

		actionParamString=stream.readUTF();

		{
			// The outer array is reused only when its length matches; every inner array is rebuilt
			// from its own length prefix.
			int len1=stream.readLen();
			if(actionParams==null || actionParams.Length!=len1)
				actionParams=new int[len1][];
			int[][] arr1=actionParams;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(actionParams_1==null || actionParams_1.Length!=len1)
				actionParams_1=new int[len1];
			int[] arr1=actionParams_1;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		actionType=stream.readInt();

		completeCondition=stream.readInt();

		// id and index are read last even though they form the lookup key. Their position must
		// match toWriteBytesFull's order.
		id=stream.readInt();

		index=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(actionParamString);

		// Same nested layout as the read: outer length, then each inner length and its elements.
		if(actionParams!=null)
		{
			int[][] arr1=actionParams;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("actionParams");
				}
			}
		}
		else
		{
			nullObjError("actionParams");
		}

		if(actionParams_1!=null)
		{
			int[] arr1=actionParams_1;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("actionParams_1");
		}

		stream.writeInt(actionType);

		stream.writeInt(completeCondition);

		stream.writeInt(id);

		stream.writeInt(index);

		stream.endWriteObj(_off);
	}
}

/*
 * Holds one row of the gGridTask table and a static, id-keyed map of all loaded rows.
 * toReadBytesFull and toWriteBytesFull handle the fields in one shared fixed order. setGDic fills
 * the map and addGDic merges into it; getG and getSupplementCost read from it. getSupplementCost
 * finds a row by task id, checks that the row belongs to the requested function, and then hands
 * its supplementCost table and the join level to LevelSectionUtils.
 */
using System;
using ShineEngine;

/// <summary>
/// gridTask表配置
/// </summary>
public class GGridTaskConfig:BaseConfig
{
	/// <summary>
	/// func id
	/// </summary>
	public int funcID;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// jump uiargs
	/// </summary>
	public int[] jumpUIArgs;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// task id
	/// </summary>
	public int taskID;

	/// <summary>
	/// supplement cost
	/// </summary>
	public int[][] supplementCost;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGridTaskConfig> _dic=new IntObjectMap<GGridTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGridTaskConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGridTaskConfig> dic)
	{
		// Replaces the map reference outright, so rows from earlier loads are dropped and later
		// getG calls see only the new map.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGridTaskConfig> dic)
	{
		// Incoming rows overwrite same-id rows first and removal runs afterwards, so an id that is
		// both supplied and listed for removal ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGridTask");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings, and Convert.ToInt32 throws on a non-numeric key,
			// which leaves the map merged and only partly pruned.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按加入等级取补做消耗(supplementCost为[最低等级,消耗];没有为-1)
	/// </summary>
	public static int getSupplementCost(int functionId,int taskId,int joinLevel)
	{
		GGridTaskConfig config=getG(taskId);

		// Returns -1 when the task id is unknown or the row belongs to another function; for
		// example, functionId 5 against a row whose funcID is 7 gives -1 without consulting
		// supplementCost.
		if(config==null || config.funcID!=functionId)
			return -1;

		return LevelSectionUtils.getValue(config.supplementCost,joinLevel);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Fields must be read in exactly the order toWriteBytesFull writes them, because
		// reordering either side misaligns every later field.
		int _off=stream.startReadObj();

		funcID=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// An existing array is reused when its length matches the stream's count, so a reload
			// of the same shape allocates nothing here.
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

		score=stream.readInt();

		taskID=stream.readInt();

		{
			int len1=stream.readLen();
			if(supplementCost==null || supplementCost.Length!=len1)
				supplementCost=new int[len1][];
			int[][] arr1=supplementCost;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				// Inner rows are always freshly allocated, even when the outer supplementCost
				// array is reused.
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(funcID);

		stream.writeUTF(icon);

		stream.writeInt(id);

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

		stream.writeInt(score);

		stream.writeInt(taskID);

		if(supplementCost!=null)
		{
			int[][] arr1=supplementCost;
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
					nullObjError("supplementCost");
				}
			}
		}
		else
		{
			nullObjError("supplementCost");
		}

		stream.endWriteObj(_off);
	}
}

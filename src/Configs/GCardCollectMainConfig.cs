/*
 * Holds card-collect main rows in a static int-keyed map. getG reads the map, setGDic replaces it,
 * and addGDic merges into it before removing the keys listed under "gCardCollectMain". Each row
 * combines two DIntData arrays and an int array with plain ints. Reading and writing go through
 * id, bigPrizeRewardId, currTopicIds, endActionId, ratePackLevel and startDialogId in one shared
 * order, with every array prefixed by its length.
 */
using System;
using ShineEngine;

/// <summary>
/// cardCollectMain表配置
/// </summary>
public class GCardCollectMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// big prize reward id
	/// </summary>
	public DIntData[] bigPrizeRewardId;

	/// <summary>
	/// curr topic ids
	/// </summary>
	public int[] currTopicIds;

	/// <summary>
	/// end action id
	/// </summary>
	public int endActionId;

	/// <summary>
	/// rate pack level
	/// </summary>
	public DIntData[] ratePackLevel;

	/// <summary>
	/// start dialog id
	/// </summary>
	public int startDialogId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCardCollectMainConfig> _dic=new IntObjectMap<GCardCollectMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCardCollectMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCardCollectMainConfig> dic)
	{
		// Stored by reference, so the map passed in is the one that addGDic later changes.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCardCollectMainConfig> dic)
	{
		// The merge comes first and removals second, so a key listed for removal is gone even if
		// dic supplied it.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCardCollectMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each remove key is a string parsed with Convert.ToInt32.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is reused when its length matches, but every element is a new DIntData, so
			// no element state survives between reads.
			if(bigPrizeRewardId==null || bigPrizeRewardId.Length!=len1)
				bigPrizeRewardId=new DIntData[len1];
			DIntData[] arr1=bigPrizeRewardId;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// A plain int array of matching length is overwritten in place rather than
			// reallocated.
			if(currTopicIds==null || currTopicIds.Length!=len1)
				currTopicIds=new int[len1];
			int[] arr1=currTopicIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		endActionId=stream.readInt();

		{
			int len1=stream.readLen();
			if(ratePackLevel==null || ratePackLevel.Length!=len1)
				ratePackLevel=new DIntData[len1];
			DIntData[] arr1=ratePackLevel;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		startDialogId=stream.readInt();

		// Uses the offset saved by startReadObj to close the object that was opened.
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

		// A null array or a null element goes to nullObjError with this field name instead of
		// being written.
		if(bigPrizeRewardId!=null)
		{
			DIntData[] arr1=bigPrizeRewardId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("bigPrizeRewardId");
				}
			}
		}
		else
		{
			nullObjError("bigPrizeRewardId");
		}

		if(currTopicIds!=null)
		{
			int[] arr1=currTopicIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("currTopicIds");
		}

		stream.writeInt(endActionId);

		// Written after endActionId, matching where the read side expects it.
		if(ratePackLevel!=null)
		{
			DIntData[] arr1=ratePackLevel;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("ratePackLevel");
				}
			}
		}
		else
		{
			nullObjError("ratePackLevel");
		}

		stream.writeInt(startDialogId);

		stream.endWriteObj(_off);
	}
}

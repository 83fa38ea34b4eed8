/*
 * Keeps personalAdventureFunction rows in a static map keyed by id: setGDic replaces the map,
 * addGDic merges into it and then drops the keys listed for removal, and getG reads from it.
 * toReadBytesFull and toWriteBytesFull handle the fields in matching order, with roomIDs stored as
 * a length and then its ints.
 */
using System;
using ShineEngine;

/// <summary>
/// personalAdventureFunction表配置
/// </summary>
public class GPersonalAdventureFunctionConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// currency type
	/// </summary>
	public int currencyType;

	/// <summary>
	/// first room id
	/// </summary>
	public int firstRoomID;

	/// <summary>
	/// is open resident
	/// </summary>
	public bool isOpenResident;

	/// <summary>
	/// room ids
	/// </summary>
	public int[] roomIDs;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPersonalAdventureFunctionConfig> _dic=new IntObjectMap<GPersonalAdventureFunctionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPersonalAdventureFunctionConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPersonalAdventureFunctionConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPersonalAdventureFunctionConfig> dic)
	{
		// Incoming rows are merged before the removal keys are applied, so a removal key wins over
		// a row added in the same call.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPersonalAdventureFunction");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// A removal key that is not a decimal int makes Convert.ToInt32 throw, and any keys
			// after it in the array are then not processed.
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

		currencyType=stream.readInt();

		firstRoomID=stream.readInt();

		isOpenResident=stream.readBoolean();

		{
			int len1=stream.readLen();
			// The existing roomIDs array is reused when the incoming length matches; otherwise it
			// is replaced with a new array of that length.
			if(roomIDs==null || roomIDs.Length!=len1)
				roomIDs=new int[len1];
			int[] arr1=roomIDs;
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

		stream.writeInt(currencyType);

		stream.writeInt(firstRoomID);

		stream.writeBoolean(isOpenResident);

		// A null roomIDs is passed to nullObjError instead of a length and values.
		if(roomIDs!=null)
		{
			int[] arr1=roomIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("roomIDs");
		}

		stream.endWriteObj(_off);
	}
}

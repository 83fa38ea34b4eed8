/*
 * Holds one row of the mainLevelCollectMain table (an id, a cost number, a list of image strings
 * and a currency number) and a static int-keyed map of every row read so far. setGDic swaps in a
 * whole map. addGDic merges one in and then drops the keys the config reports as removed. getG and
 * getGDic read from whichever map is current. toReadBytesFull and toWriteBytesFull move the four
 * fields through a byte stream in the same fixed order, so a change to one side must be made to
 * the other.
 */
using System;
using ShineEngine;

/// <summary>
/// mainLevelCollectMain表配置
/// </summary>
public class GMainLevelCollectMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// cost num
	/// </summary>
	public int costNum;

	/// <summary>
	/// random images
	/// </summary>
	public string[] randomImages;

	/// <summary>
	/// score currency
	/// </summary>
	public int scoreCurrency;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMainLevelCollectMainConfig> _dic=new IntObjectMap<GMainLevelCollectMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMainLevelCollectMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMainLevelCollectMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMainLevelCollectMainConfig> dic)
	{
		// Incoming rows are merged first and removals run afterwards, so a key on the removal list
		// is dropped even if the incoming map carries it.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMainLevelCollectMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings and must parse as Int32. Convert.ToInt32 throws on a
			// non-numeric or out-of-range key, and removals made earlier in the loop stay applied.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GMainLevelCollectMainConfig> getGDic()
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

		id=stream.readInt();

		costNum=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is kept when its length equals the stream's length, so rereading
			// a row of the same shape allocates nothing. Otherwise a fresh array of len1 slots
			// replaces it.
			if(randomImages==null || randomImages.Length!=len1)
				randomImages=new string[len1];
			string[] arr1=randomImages;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		scoreCurrency=stream.readInt();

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

		stream.writeInt(costNum);

		if(randomImages!=null)
		{
			string[] arr1=randomImages;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			// A null list writes neither a length nor any elements for this field and is reported
			// through nullObjError under the field name.
			nullObjError("randomImages");
		}

		stream.writeInt(scoreCurrency);

		stream.endWriteObj(_off);
	}
}

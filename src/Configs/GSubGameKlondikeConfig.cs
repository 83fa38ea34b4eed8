/*
 * Describes subGameKlondike rows, keyed by id in a static map, and converts each row to and from
 * the byte stream. The stream layout is the base fields, then bundleHotfixInfoID, the
 * cameraPosition floats, id, the itemIcons strings, the itemIds ints, useProp and buildId. Reader
 * and writer must keep this order in step. getG reads from the map that setGDic installs or
 * addGDic merges into.
 */
using System;
using ShineEngine;

/// <summary>
/// subGameKlondike表配置
/// </summary>
public class GSubGameKlondikeConfig:BaseConfig
{
	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// camera position
	/// </summary>
	public float[] cameraPosition;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item icons
	/// </summary>
	public string[] itemIcons;

	/// <summary>
	/// item ids
	/// </summary>
	public int[] itemIds;

	/// <summary>
	/// use prop
	/// </summary>
	public bool useProp;

	/// <summary>
	/// build id
	/// </summary>
	public int buildId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GSubGameKlondikeConfig> _dic=new IntObjectMap<GSubGameKlondikeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GSubGameKlondikeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GSubGameKlondikeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GSubGameKlondikeConfig> dic)
	{
		_dic.putAll(dic);

		// Removal follows the merge, so a key in both dic and the remove list is gone afterwards.
		// A key string that is not a decimal int makes Convert.ToInt32 throw.
		string[] keys=BaseC.config.getRemoveKeyArr("gSubGameKlondike");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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

		bundleHotfixInfoID=stream.readInt();

		{
			int len1=stream.readLen();
			// Each array field reuses its existing array when the lengths match and allocates
			// otherwise, so a length of 0 leaves a zero-length array, never null.
			if(cameraPosition==null || cameraPosition.Length!=len1)
				cameraPosition=new float[len1];
			float[] arr1=cameraPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// id sits between cameraPosition and itemIcons in the stream, not first, so code reading
		// the raw bytes must not assume it leads.
		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(itemIcons==null || itemIcons.Length!=len1)
				itemIcons=new string[len1];
			string[] arr1=itemIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(itemIds==null || itemIds.Length!=len1)
				itemIds=new int[len1];
			int[] arr1=itemIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		useProp=stream.readBoolean();

		buildId=stream.readInt();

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

		// Each array is written as a length followed by its elements. A null array writes neither
		// and calls nullObjError with the field name.
		if(cameraPosition!=null)
		{
			float[] arr1=cameraPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPosition");
		}

		stream.writeInt(id);

		if(itemIcons!=null)
		{
			string[] arr1=itemIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("itemIcons");
		}

		if(itemIds!=null)
		{
			int[] arr1=itemIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("itemIds");
		}

		stream.writeBoolean(useProp);

		stream.writeInt(buildId);

		stream.endWriteObj(_off);
	}
}

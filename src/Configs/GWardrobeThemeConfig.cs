/*
 * Holds one row of the wardrobe theme table, plus a static id-keyed map of every loaded row that
 * the loader either replaces wholesale with setGDic or merges into with addGDic. After a merge,
 * addGDic removes the ids listed under "gWardrobeTheme". toReadBytesFull and toWriteBytesFull must
 * visit the fields in the same order, after the base class fields and between matching start and
 * end object markers, or rows written by one cannot be read back by the other.
 */
using System;
using ShineEngine;

/// <summary>
/// wardrobeTheme表配置
/// </summary>
public class GWardrobeThemeConfig:BaseConfig
{
	/// <summary>
	/// enter texture
	/// </summary>
	public string enterTexture;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// limit times
	/// </summary>
	public int limitTimes;

	/// <summary>
	/// show cd
	/// </summary>
	public int showCD;

	/// <summary>
	/// wardrobe ids
	/// </summary>
	public int[] wardrobeIds;

	/// <summary>
	/// wardrobe texture
	/// </summary>
	public string wardrobeTexture;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GWardrobeThemeConfig> _dic=new IntObjectMap<GWardrobeThemeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GWardrobeThemeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GWardrobeThemeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GWardrobeThemeConfig> dic)
	{
		// The batch is merged before keys are removed, so an id that is both in this batch and on
		// the removal list ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWardrobeTheme");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws on a non-numeric key, so removals before it are kept and the
			// ones after it are skipped.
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

		enterTexture=stream.readUTF();

		id=stream.readInt();

		limitTimes=stream.readInt();

		showCD=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is kept when its length already matches; otherwise a new one is
			// allocated. A length of zero gives an empty array, not null.
			if(wardrobeIds==null || wardrobeIds.Length!=len1)
				wardrobeIds=new int[len1];
			int[] arr1=wardrobeIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		wardrobeTexture=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(enterTexture);

		stream.writeInt(id);

		stream.writeInt(limitTimes);

		stream.writeInt(showCD);

		// When wardrobeIds is null, neither a length nor any elements are written for it, and
		// nullObjError is called instead.
		if(wardrobeIds!=null)
		{
			int[] arr1=wardrobeIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("wardrobeIds");
		}

		stream.writeUTF(wardrobeTexture);

		stream.endWriteObj(_off);
	}
}

/*
 * Holds one row of the degradedGiftPack table and keeps every loaded row in a static map keyed by
 * id. Rows enter that map through setGDic, which replaces it, or addGDic, which merges new rows
 * and then drops the keys listed for removal. getG and getGDic read from it. toReadBytesFull and
 * toWriteBytesFull move the fields through byte streams in one fixed order, so any change to one
 * must be mirrored in the other.
 */
using System;
using ShineEngine;

/// <summary>
/// degradedGiftPack表配置
/// </summary>
public class GDegradedGiftPackConfig:BaseConfig
{
	/// <summary>
	/// defalut gold num
	/// </summary>
	public int defalutGoldNum;

	/// <summary>
	/// discount add arr
	/// </summary>
	public int[] discountAddArr;

	/// <summary>
	/// discount arr
	/// </summary>
	public int[] discountArr;

	/// <summary>
	/// discount defalut index
	/// </summary>
	public int discountDefalutIndex;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// rmb shop ids
	/// </summary>
	public int[] rmbShopIDs;

	/// <summary>
	/// show cd
	/// </summary>
	public int showCD;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDegradedGiftPackConfig> _dic=new IntObjectMap<GDegradedGiftPackConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDegradedGiftPackConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDegradedGiftPackConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDegradedGiftPackConfig> dic)
	{
		// Rows in dic first overwrite rows with the same id. The removal keys are applied only
		// afterwards, so an id that is both in dic and in the removal list ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDegradedGiftPack");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key is a decimal string. Convert.ToInt32 throws a FormatException on
			// non-numeric text, which stops the loop with only the earlier keys removed.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GDegradedGiftPackConfig> getGDic()
	{
		// Returns the live map rather than a copy, so any change a caller makes to it shows up in
		// getG.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		defalutGoldNum=stream.readInt();

		{
			// The existing array is reused only when its length equals the length just read. For
			// example, a stored length of 3 over a 3-element array refills it in place, while any
			// other length allocates a new array.
			int len1=stream.readLen();
			if(discountAddArr==null || discountAddArr.Length!=len1)
				discountAddArr=new int[len1];
			int[] arr1=discountAddArr;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(discountArr==null || discountArr.Length!=len1)
				discountArr=new int[len1];
			int[] arr1=discountArr;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		discountDefalutIndex=stream.readInt();

		functionID=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(rmbShopIDs==null || rmbShopIDs.Length!=len1)
				rmbShopIDs=new int[len1];
			int[] arr1=rmbShopIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		showCD=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(defalutGoldNum);

		// When the array is null, neither a length nor any elements are written for this field,
		// and what happens next is left to nullObjError.
		if(discountAddArr!=null)
		{
			int[] arr1=discountAddArr;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("discountAddArr");
		}

		if(discountArr!=null)
		{
			int[] arr1=discountArr;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("discountArr");
		}

		stream.writeInt(discountDefalutIndex);

		stream.writeInt(functionID);

		stream.writeInt(id);

		if(rmbShopIDs!=null)
		{
			int[] arr1=rmbShopIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rmbShopIDs");
		}

		stream.writeInt(showCD);

		stream.endWriteObj(_off);
	}
}

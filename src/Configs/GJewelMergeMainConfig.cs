/*
 * Holds rows of the jewelMergeMain table in a static id-keyed map. A row has action and dialog
 * ids, an auto-merge cost, a video name, ornament ids, and two jagged int grids for the starting
 * board and the spider web positions. setGDic replaces the map, and addGDic merges rows and then
 * removes listed ids. toReadBytesFull and toWriteBytesFull serialise one row after the base
 * fields, field by field in the same name order, so id sits in the middle rather than first.
 */
using System;
using ShineEngine;

/// <summary>
/// jewelMergeMain表配置
/// </summary>
public class GJewelMergeMainConfig:BaseConfig
{
	/// <summary>
	/// auto merge cost
	/// </summary>
	public DIntData autoMergeCost;

	/// <summary>
	/// clear spider web num
	/// </summary>
	public int clearSpiderWebNum;

	/// <summary>
	/// complete action id
	/// </summary>
	public int completeActionId;

	/// <summary>
	/// complete video
	/// </summary>
	public string completeVideo;

	/// <summary>
	/// curr ornament ids
	/// </summary>
	public int[] currOrnamentIds;

	/// <summary>
	/// currency id
	/// </summary>
	public int currencyId;

	/// <summary>
	/// end action id
	/// </summary>
	public int endActionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// init checkerboard
	/// </summary>
	public int[][] initCheckerboard;

	/// <summary>
	/// spider web xy
	/// </summary>
	public int[][] spiderWebXY;

	/// <summary>
	/// start dialog id
	/// </summary>
	public int startDialogId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GJewelMergeMainConfig> _dic=new IntObjectMap<GJewelMergeMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GJewelMergeMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GJewelMergeMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GJewelMergeMainConfig> dic)
	{
		_dic.putAll(dic);

		// Keys are parsed with Convert.ToInt32 after the merge, so a non-numeric key throws and
		// stops the removal loop part way through.
		string[] keys=BaseC.config.getRemoveKeyArr("gJewelMergeMain");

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

		// A new DIntData is made on every read, so a row never shares its cost object with an
		// earlier read.
		autoMergeCost=new DIntData();
		autoMergeCost.readBytesFull(stream);

		clearSpiderWebNum=stream.readInt();

		completeActionId=stream.readInt();

		completeVideo=stream.readUTF();

		{
			int len1=stream.readLen();
			if(currOrnamentIds==null || currOrnamentIds.Length!=len1)
				currOrnamentIds=new int[len1];
			int[] arr1=currOrnamentIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		currencyId=stream.readInt();

		endActionId=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// Only the outer array is reused, and only when its length matches. Each inner row is
			// always a new array sized by its own length prefix, so rows may differ in length.
			if(initCheckerboard==null || initCheckerboard.Length!=len1)
				initCheckerboard=new int[len1][];
			int[][] arr1=initCheckerboard;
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
			if(spiderWebXY==null || spiderWebXY.Length!=len1)
				spiderWebXY=new int[len1][];
			int[][] arr1=spiderWebXY;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				// Same layout as initCheckerboard: an outer length, then each entry's own length
				// followed by its ints.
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

		startDialogId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A null cost writes nothing for this field and calls nullObjError with the field name.
		if(autoMergeCost!=null)
		{
			autoMergeCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("autoMergeCost");
		}

		stream.writeInt(clearSpiderWebNum);

		stream.writeInt(completeActionId);

		stream.writeUTF(completeVideo);

		if(currOrnamentIds!=null)
		{
			int[] arr1=currOrnamentIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("currOrnamentIds");
		}

		stream.writeInt(currencyId);

		stream.writeInt(endActionId);

		stream.writeInt(id);

		// Each inner row is written as its own length and then its ints, mirroring the nested
		// read.
		if(initCheckerboard!=null)
		{
			int[][] arr1=initCheckerboard;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row writes no length and reports the field name, and the rows after
				// it are still written.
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
					nullObjError("initCheckerboard");
				}
			}
		}
		else
		{
			nullObjError("initCheckerboard");
		}

		if(spiderWebXY!=null)
		{
			int[][] arr1=spiderWebXY;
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
					nullObjError("spiderWebXY");
				}
			}
		}
		else
		{
			nullObjError("spiderWebXY");
		}

		// This is the last field, written just before endWriteObj closes the object begun with
		// startWriteObj.
		stream.writeInt(startDialogId);

		stream.endWriteObj(_off);
	}
}

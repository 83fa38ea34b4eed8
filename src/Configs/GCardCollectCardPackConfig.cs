/*
 * Holds card-pack rows in a static int-keyed map. getG reads the map, setGDic replaces it, and
 * addGDic merges into it before dropping the keys listed under "gCardCollectCardPack".
 * toReadBytesFull and toWriteBytesFull process id, the two-level cardRandomConf, itemID, spineAnim
 * and spineName in that order, so the two methods must change together.
 */
using System;
using ShineEngine;

/// <summary>
/// cardCollectCardPack表配置
/// </summary>
public class GCardCollectCardPackConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// card random conf
	/// </summary>
	public int[][] cardRandomConf;

	/// <summary>
	/// item id
	/// </summary>
	public int itemID;

	/// <summary>
	/// spine anim
	/// </summary>
	public string spineAnim;

	/// <summary>
	/// spine name
	/// </summary>
	public string spineName;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCardCollectCardPackConfig> _dic=new IntObjectMap<GCardCollectCardPackConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCardCollectCardPackConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCardCollectCardPackConfig> dic)
	{
		// The caller's map is held by reference, so addGDic later edits it in place.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCardCollectCardPackConfig> dic)
	{
		// The merge happens before removal, so a key present in both dic and the remove list ends
		// up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCardCollectCardPack");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 parses each listed key, and a non-numeric string throws.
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
			// Only the outer array is reused when its length matches; inner arrays are always new.
			// The value {{1,2},{3}} is read as 2, then 2, 1, 2, then 1, 3.
			if(cardRandomConf==null || cardRandomConf.Length!=len1)
				cardRandomConf=new int[len1][];
			int[][] arr1=cardRandomConf;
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

		itemID=stream.readInt();

		spineAnim=stream.readUTF();

		spineName=stream.readUTF();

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

		if(cardRandomConf!=null)
		{
			int[][] arr1=cardRandomConf;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row is sent to nullObjError under the same name as a null outer
				// array, so the report does not tell the two cases apart.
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
					nullObjError("cardRandomConf");
				}
			}
		}
		else
		{
			nullObjError("cardRandomConf");
		}

		stream.writeInt(itemID);

		stream.writeUTF(spineAnim);

		stream.writeUTF(spineName);

		stream.endWriteObj(_off);
	}
}

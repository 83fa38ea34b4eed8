using System;
using ShineEngine;

/// <summary>
/// diyCollectionMain表配置
/// </summary>
public class GDiyCollectionMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// camera depth
	/// </summary>
	public float cameraDepth;

	/// <summary>
	/// camera pos
	/// </summary>
	public float[] cameraPos;

	/// <summary>
	/// final reward id
	/// </summary>
	public int finalRewardId;

	/// <summary>
	/// final reward integral
	/// </summary>
	public int finalRewardIntegral;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// preview icon
	/// </summary>
	public string previewIcon;

	/// <summary>
	/// room id
	/// </summary>
	public int roomId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDiyCollectionMainConfig> _dic=new IntObjectMap<GDiyCollectionMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDiyCollectionMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDiyCollectionMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDiyCollectionMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDiyCollectionMain");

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

		id=stream.readInt();

		cameraDepth=stream.readFloat();

		{
			int len1=stream.readLen();
			if(cameraPos==null || cameraPos.Length!=len1)
				cameraPos=new float[len1];
			float[] arr1=cameraPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		finalRewardId=stream.readInt();

		finalRewardIntegral=stream.readInt();

		icon=stream.readUTF();

		previewIcon=stream.readUTF();

		roomId=stream.readInt();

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

		stream.writeFloat(cameraDepth);

		if(cameraPos!=null)
		{
			float[] arr1=cameraPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPos");
		}

		stream.writeInt(finalRewardId);

		stream.writeInt(finalRewardIntegral);

		stream.writeUTF(icon);

		stream.writeUTF(previewIcon);

		stream.writeInt(roomId);

		stream.endWriteObj(_off);
	}
}

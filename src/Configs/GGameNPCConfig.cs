using System;
using ShineEngine;

/// <summary>
/// gameNPC表配置
/// </summary>
public class GGameNPCConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// charater id
	/// </summary>
	public int charaterId;

	/// <summary>
	/// default ac
	/// </summary>
	public string defaultAc;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// is spine preload
	/// </summary>
	public bool isSpinePreload;

	/// <summary>
	/// is to left
	/// </summary>
	public bool isToLeft;

	/// <summary>
	/// max scale
	/// </summary>
	public float[] maxScale;

	/// <summary>
	/// min scale
	/// </summary>
	public float[] minScale;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// path
	/// </summary>
	public string path;

	/// <summary>
	/// pos y
	/// </summary>
	public float posY;

	/// <summary>
	/// we chat icon
	/// </summary>
	public string weChatIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameNPCConfig> _dic=new IntObjectMap<GGameNPCConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameNPCConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameNPCConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameNPCConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameNPC");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GGameNPCConfig> getGDic()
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

		charaterId=stream.readInt();

		defaultAc=stream.readUTF();

		icon=stream.readUTF();

		isSpinePreload=stream.readBoolean();

		isToLeft=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(maxScale==null || maxScale.Length!=len1)
				maxScale=new float[len1];
			float[] arr1=maxScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(minScale==null || minScale.Length!=len1)
				minScale=new float[len1];
			float[] arr1=minScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		name=stream.readUTF();

		path=stream.readUTF();

		posY=stream.readFloat();

		weChatIcon=stream.readUTF();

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

		stream.writeInt(charaterId);

		stream.writeUTF(defaultAc);

		stream.writeUTF(icon);

		stream.writeBoolean(isSpinePreload);

		stream.writeBoolean(isToLeft);

		if(maxScale!=null)
		{
			float[] arr1=maxScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("maxScale");
		}

		if(minScale!=null)
		{
			float[] arr1=minScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("minScale");
		}

		stream.writeUTF(name);

		stream.writeUTF(path);

		stream.writeFloat(posY);

		stream.writeUTF(weChatIcon);

		stream.endWriteObj(_off);
	}
}

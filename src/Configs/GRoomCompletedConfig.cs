/*
 * Holds one roomCompleted table row and a static id-keyed map of all loaded rows. The map is
 * replaced whole by setGDic or merged into by addGDic, and getG and getGDic read from it. Each row
 * is serialised by the paired toReadBytesFull and toWriteBytesFull, which must keep the same field
 * order: id, cameraPos, cameraSize, roomId, roomName.
 */
using System;
using ShineEngine;

/// <summary>
/// roomCompleted表配置
/// </summary>
public class GRoomCompletedConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// camera pos
	/// </summary>
	public float[] cameraPos;

	/// <summary>
	/// camera size
	/// </summary>
	public int cameraSize;

	/// <summary>
	/// room id
	/// </summary>
	public int roomId;

	/// <summary>
	/// room name
	/// </summary>
	public string roomName;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GRoomCompletedConfig> _dic=new IntObjectMap<GRoomCompletedConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GRoomCompletedConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GRoomCompletedConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GRoomCompletedConfig> dic)
	{
		// Merging comes before removal, so a key that is both in the incoming map and in the
		// gRoomCompleted removal list ends up absent from the map.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gRoomCompleted");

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
	public static IntObjectMap<GRoomCompletedConfig> getGDic()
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

		{
			int len1=stream.readLen();
			// The existing array is reused when its length matches the stream's length prefix. For
			// example, with 3 stored floats and a prefix of 3, the old array is refilled in place,
			// while a prefix of 2 allocates a new float[2].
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

		cameraSize=stream.readInt();

		roomId=stream.readInt();

		roomName=stream.readUTF();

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

		// When cameraPos is null, no length prefix or values are written for it; nullObjError is
		// called with the field name instead.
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

		stream.writeInt(cameraSize);

		stream.writeInt(roomId);

		stream.writeUTF(roomName);

		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// puzzleGamePicture表配置
/// </summary>
public class GPuzzleGamePictureConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// icon folder
	/// </summary>
	public string iconFolder;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// picture id
	/// </summary>
	public int pictureId;

	/// <summary>
	/// piece effect scale
	/// </summary>
	public float pieceEffectScale;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// size
	/// </summary>
	public int size;

	/// <summary>
	/// start id
	/// </summary>
	public int startId;

	/// <summary>
	/// unlock
	/// </summary>
	public bool unlock;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GPuzzleGamePictureConfig> _dic=new LongObjectMap<GPuzzleGamePictureConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPuzzleGamePictureConfig getG(int functionID,int pictureId)
	{
		return _dic.get((long)functionID<<32 | (uint)pictureId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GPuzzleGamePictureConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GPuzzleGamePictureConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPuzzleGamePicture");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GPuzzleGamePictureConfig> getGDic()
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

		functionID=stream.readInt();

		icon=stream.readUTF();

		iconFolder=stream.readUTF();

		id=stream.readInt();

		pictureId=stream.readInt();

		pieceEffectScale=stream.readFloat();

		rewardId=stream.readInt();

		size=stream.readInt();

		startId=stream.readInt();

		unlock=stream.readBoolean();

		name=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionID);

		stream.writeUTF(icon);

		stream.writeUTF(iconFolder);

		stream.writeInt(id);

		stream.writeInt(pictureId);

		stream.writeFloat(pieceEffectScale);

		stream.writeInt(rewardId);

		stream.writeInt(size);

		stream.writeInt(startId);

		stream.writeBoolean(unlock);

		stream.writeUTF(name);

		stream.endWriteObj(_off);
	}
}

using System;
using ShineEngine;

/// <summary>
/// emigratedCompetitionMain表配置
/// </summary>
public class GEmigratedCompetitionMainConfig:BaseConfig
{
	/// <summary>
	/// actvity open dialog
	/// </summary>
	public int actvityOpenDialog;

	/// <summary>
	/// hall fly icon
	/// </summary>
	public string hallFlyIcon;

	/// <summary>
	/// has console reward
	/// </summary>
	public bool hasConsoleReward;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// join npc id
	/// </summary>
	public int joinNpcId;

	/// <summary>
	/// join npc pos
	/// </summary>
	public float[] joinNpcPos;

	/// <summary>
	/// join npc scale
	/// </summary>
	public float[] joinNpcScale;

	/// <summary>
	/// join show anim
	/// </summary>
	public string joinShowAnim;

	/// <summary>
	/// join show title
	/// </summary>
	public string joinShowTitle;

	/// <summary>
	/// join show title name
	/// </summary>
	public string joinShowTitleName;

	/// <summary>
	/// presented reward id
	/// </summary>
	public int presentedRewardId;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// use ui
	/// </summary>
	public string useUI;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GEmigratedCompetitionMainConfig> _dic=new IntObjectMap<GEmigratedCompetitionMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEmigratedCompetitionMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GEmigratedCompetitionMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GEmigratedCompetitionMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEmigratedCompetitionMain");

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
	public static IntObjectMap<GEmigratedCompetitionMainConfig> getGDic()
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

		actvityOpenDialog=stream.readInt();

		hallFlyIcon=stream.readUTF();

		hasConsoleReward=stream.readBoolean();

		id=stream.readInt();

		joinNpcId=stream.readInt();

		{
			int len1=stream.readLen();
			if(joinNpcPos==null || joinNpcPos.Length!=len1)
				joinNpcPos=new float[len1];
			float[] arr1=joinNpcPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(joinNpcScale==null || joinNpcScale.Length!=len1)
				joinNpcScale=new float[len1];
			float[] arr1=joinNpcScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		joinShowAnim=stream.readUTF();

		joinShowTitle=stream.readUTF();

		joinShowTitleName=stream.readUTF();

		presentedRewardId=stream.readInt();

		type=stream.readInt();

		useUI=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(actvityOpenDialog);

		stream.writeUTF(hallFlyIcon);

		stream.writeBoolean(hasConsoleReward);

		stream.writeInt(id);

		stream.writeInt(joinNpcId);

		if(joinNpcPos!=null)
		{
			float[] arr1=joinNpcPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("joinNpcPos");
		}

		if(joinNpcScale!=null)
		{
			float[] arr1=joinNpcScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("joinNpcScale");
		}

		stream.writeUTF(joinShowAnim);

		stream.writeUTF(joinShowTitle);

		stream.writeUTF(joinShowTitleName);

		stream.writeInt(presentedRewardId);

		stream.writeInt(type);

		stream.writeUTF(useUI);

		stream.endWriteObj(_off);
	}
}

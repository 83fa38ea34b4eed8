using System;
using ShineEngine;

/// <summary>
/// escapeMain表配置
/// </summary>
public class GEscapeMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// again open closet btn
	/// </summary>
	public bool againOpenClosetBtn;

	/// <summary>
	/// error close robot range
	/// </summary>
	public DIntData errorCloseRobotRange;

	/// <summary>
	/// final icon
	/// </summary>
	public string finalIcon;

	/// <summary>
	/// forward die robot
	/// </summary>
	public DIntData forwardDieRobot;

	/// <summary>
	/// frist open closet btn
	/// </summary>
	public bool fristOpenClosetBtn;

	/// <summary>
	/// join reward
	/// </summary>
	public int joinReward;

	/// <summary>
	/// last but one robot min num
	/// </summary>
	public int lastButOneRobotMinNum;

	/// <summary>
	/// level num
	/// </summary>
	public int levelNum;

	/// <summary>
	/// loding robot show count
	/// </summary>
	public int lodingRobotShowCount;

	/// <summary>
	/// penalty cd
	/// </summary>
	public int penaltyCD;

	/// <summary>
	/// real head count
	/// </summary>
	public int realHeadCount;

	/// <summary>
	/// remove robot time
	/// </summary>
	public int removeRobotTime;

	/// <summary>
	/// reward box spine
	/// </summary>
	public string[] rewardBoxSpine;

	/// <summary>
	/// robot num
	/// </summary>
	public int robotNum;

	/// <summary>
	/// robot show count
	/// </summary>
	public int robotShowCount;

	/// <summary>
	/// time of duration
	/// </summary>
	public int timeOfDuration;

	/// <summary>
	/// time remove robot num
	/// </summary>
	public DIntData timeRemoveRobotNum;

	/// <summary>
	/// trigger num
	/// </summary>
	public int triggerNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GEscapeMainConfig> _dic=new IntObjectMap<GEscapeMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEscapeMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GEscapeMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GEscapeMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEscapeMain");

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

		againOpenClosetBtn=stream.readBoolean();

		errorCloseRobotRange=new DIntData();
		errorCloseRobotRange.readBytesFull(stream);

		finalIcon=stream.readUTF();

		forwardDieRobot=new DIntData();
		forwardDieRobot.readBytesFull(stream);

		fristOpenClosetBtn=stream.readBoolean();

		joinReward=stream.readInt();

		lastButOneRobotMinNum=stream.readInt();

		levelNum=stream.readInt();

		lodingRobotShowCount=stream.readInt();

		penaltyCD=stream.readInt();

		realHeadCount=stream.readInt();

		removeRobotTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(rewardBoxSpine==null || rewardBoxSpine.Length!=len1)
				rewardBoxSpine=new string[len1];
			string[] arr1=rewardBoxSpine;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		robotNum=stream.readInt();

		robotShowCount=stream.readInt();

		timeOfDuration=stream.readInt();

		timeRemoveRobotNum=new DIntData();
		timeRemoveRobotNum.readBytesFull(stream);

		triggerNum=stream.readInt();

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

		stream.writeBoolean(againOpenClosetBtn);

		if(errorCloseRobotRange!=null)
		{
			errorCloseRobotRange.writeBytesFull(stream);
		}
		else
		{
			nullObjError("errorCloseRobotRange");
		}

		stream.writeUTF(finalIcon);

		if(forwardDieRobot!=null)
		{
			forwardDieRobot.writeBytesFull(stream);
		}
		else
		{
			nullObjError("forwardDieRobot");
		}

		stream.writeBoolean(fristOpenClosetBtn);

		stream.writeInt(joinReward);

		stream.writeInt(lastButOneRobotMinNum);

		stream.writeInt(levelNum);

		stream.writeInt(lodingRobotShowCount);

		stream.writeInt(penaltyCD);

		stream.writeInt(realHeadCount);

		stream.writeInt(removeRobotTime);

		if(rewardBoxSpine!=null)
		{
			string[] arr1=rewardBoxSpine;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("rewardBoxSpine");
		}

		stream.writeInt(robotNum);

		stream.writeInt(robotShowCount);

		stream.writeInt(timeOfDuration);

		if(timeRemoveRobotNum!=null)
		{
			timeRemoveRobotNum.writeBytesFull(stream);
		}
		else
		{
			nullObjError("timeRemoveRobotNum");
		}

		stream.writeInt(triggerNum);

		stream.endWriteObj(_off);
	}
}

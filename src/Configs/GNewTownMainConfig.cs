using System;
using ShineEngine;

/// <summary>
/// newTownMain表配置
/// </summary>
public class GNewTownMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// def unlock room ids
	/// </summary>
	public int[] defUnlockRoomIDs;

	/// <summary>
	/// hotfix info id
	/// </summary>
	public int hotfixInfoId;

	/// <summary>
	/// lottery bright room order
	/// </summary>
	public int[][][] lotteryBrightRoomOrder;

	/// <summary>
	/// lottery bright time
	/// </summary>
	public int lotteryBrightTime;

	/// <summary>
	/// lottery camera size
	/// </summary>
	public float lotteryCameraSize;

	/// <summary>
	/// lottery center room
	/// </summary>
	public int lotteryCenterRoom;

	/// <summary>
	/// lottery dark color
	/// </summary>
	public float[] lotteryDarkColor;

	/// <summary>
	/// lottery dark time
	/// </summary>
	public int lotteryDarkTime;

	/// <summary>
	/// lottery result focus size
	/// </summary>
	public float lotteryResultFocusSize;

	/// <summary>
	/// lottery result focus time
	/// </summary>
	public int lotteryResultFocusTime;

	/// <summary>
	/// lottery resume time
	/// </summary>
	public int lotteryResumeTime;

	/// <summary>
	/// lottery start dark time
	/// </summary>
	public int lotteryStartDarkTime;

	/// <summary>
	/// lottery start focus time
	/// </summary>
	public int lotteryStartFocusTime;

	/// <summary>
	/// lottery start scale time
	/// </summary>
	public int lotteryStartScaleTime;

	/// <summary>
	/// lottery wait result time
	/// </summary>
	public int lotteryWaitResultTime;

	/// <summary>
	/// lottery wait spine time
	/// </summary>
	public int lotteryWaitSpineTime;

	/// <summary>
	/// lottery wait start time
	/// </summary>
	public int lotteryWaitStartTime;

	/// <summary>
	/// open action
	/// </summary>
	public int openAction;

	/// <summary>
	/// reward1 cd
	/// </summary>
	public int reward1CD;

	/// <summary>
	/// reward1 currency id
	/// </summary>
	public int reward1CurrencyId;

	/// <summary>
	/// reward2 cd
	/// </summary>
	public int reward2CD;

	/// <summary>
	/// reward2 currency id
	/// </summary>
	public int reward2CurrencyId;

	/// <summary>
	/// reward3
	/// </summary>
	public DIntData reward3;

	/// <summary>
	/// room id
	/// </summary>
	public int roomId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNewTownMainConfig> _dic=new IntObjectMap<GNewTownMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNewTownMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNewTownMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNewTownMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gNewTownMain");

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

		{
			int len1=stream.readLen();
			if(defUnlockRoomIDs==null || defUnlockRoomIDs.Length!=len1)
				defUnlockRoomIDs=new int[len1];
			int[] arr1=defUnlockRoomIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		hotfixInfoId=stream.readInt();

		{
			int len1=stream.readLen();
			if(lotteryBrightRoomOrder==null || lotteryBrightRoomOrder.Length!=len1)
				lotteryBrightRoomOrder=new int[len1][][];
			int[][][] arr1=lotteryBrightRoomOrder;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		lotteryBrightTime=stream.readInt();

		lotteryCameraSize=stream.readFloat();

		lotteryCenterRoom=stream.readInt();

		{
			int len1=stream.readLen();
			if(lotteryDarkColor==null || lotteryDarkColor.Length!=len1)
				lotteryDarkColor=new float[len1];
			float[] arr1=lotteryDarkColor;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		lotteryDarkTime=stream.readInt();

		lotteryResultFocusSize=stream.readFloat();

		lotteryResultFocusTime=stream.readInt();

		lotteryResumeTime=stream.readInt();

		lotteryStartDarkTime=stream.readInt();

		lotteryStartFocusTime=stream.readInt();

		lotteryStartScaleTime=stream.readInt();

		lotteryWaitResultTime=stream.readInt();

		lotteryWaitSpineTime=stream.readInt();

		lotteryWaitStartTime=stream.readInt();

		openAction=stream.readInt();

		reward1CD=stream.readInt();

		reward1CurrencyId=stream.readInt();

		reward2CD=stream.readInt();

		reward2CurrencyId=stream.readInt();

		reward3=new DIntData();
		reward3.readBytesFull(stream);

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

		if(defUnlockRoomIDs!=null)
		{
			int[] arr1=defUnlockRoomIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("defUnlockRoomIDs");
		}

		stream.writeInt(hotfixInfoId);

		if(lotteryBrightRoomOrder!=null)
		{
			int[][][] arr1=lotteryBrightRoomOrder;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
							}
						}
						else
						{
							nullObjError("lotteryBrightRoomOrder");
						}
					}
				}
				else
				{
					nullObjError("lotteryBrightRoomOrder");
				}
			}
		}
		else
		{
			nullObjError("lotteryBrightRoomOrder");
		}

		stream.writeInt(lotteryBrightTime);

		stream.writeFloat(lotteryCameraSize);

		stream.writeInt(lotteryCenterRoom);

		if(lotteryDarkColor!=null)
		{
			float[] arr1=lotteryDarkColor;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("lotteryDarkColor");
		}

		stream.writeInt(lotteryDarkTime);

		stream.writeFloat(lotteryResultFocusSize);

		stream.writeInt(lotteryResultFocusTime);

		stream.writeInt(lotteryResumeTime);

		stream.writeInt(lotteryStartDarkTime);

		stream.writeInt(lotteryStartFocusTime);

		stream.writeInt(lotteryStartScaleTime);

		stream.writeInt(lotteryWaitResultTime);

		stream.writeInt(lotteryWaitSpineTime);

		stream.writeInt(lotteryWaitStartTime);

		stream.writeInt(openAction);

		stream.writeInt(reward1CD);

		stream.writeInt(reward1CurrencyId);

		stream.writeInt(reward2CD);

		stream.writeInt(reward2CurrencyId);

		if(reward3!=null)
		{
			reward3.writeBytesFull(stream);
		}
		else
		{
			nullObjError("reward3");
		}

		stream.writeInt(roomId);

		stream.endWriteObj(_off);
	}
}

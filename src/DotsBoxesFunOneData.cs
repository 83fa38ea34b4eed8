/*
 * Holds a record of three int scores, a reward index, turn and start flags, three jagged bool
 * grids, a timestamp, a robot ID and a running flag, and implements the ShineEngine data hooks for
 * it: binary read and write, shallow and deep copy, equality, a text dump, default setup and
 * release. Both byte-stream pairs encode the same twelve fields in one fixed order that differs
 * from the declaration order. The full pair only adds startReadObj/endReadObj framing around those
 * fields. The grids are the only reference-type state, so most of the code walks them row by row.
 */
using System;
using ShineEngine;

public class DotsBoxesFunOneData:BaseData
{
	/// <summary>
	/// None of the stream, copy or equality methods here touch this number; the constructor alone
	/// copies it into the inherited _dataID.
	/// </summary>
	public const int dataID=6274;
	
	/// <summary>
	/// 用于记录游戏的奖励
	/// </summary>
	public int rewardIndex;

	/// <summary>
	/// No method here derives one score from another. Every method handles the ints in the order
	/// rewardIndex, score, curScore, curRobotScore, not in the order they are declared.
	/// </summary>
	public int curRobotScore;

	public int curScore;

	public bool turnIsPlayer;

	public int score;

	/// <summary>
	/// Declared before horizontalRecordArr but always serialized, copied and compared after it,
	/// because the methods follow their own order. Rows may have different lengths, since each
	/// row's length is stored on its own.
	/// </summary>
	public bool[][] verticalRecordArr;

	public bool[][] horizontalRecordArr;

	/// <summary>
	/// 上次操作时间
	/// </summary>
	public long lastOperateTime;

	/// <summary>
	/// 奖励记录
	/// </summary>
	public bool[][] rewardRecordArr;

	/// <summary>
	/// 首次先手方是否玩家
	/// </summary>
	public bool firstIsPlayer;

	/// <summary>
	/// 机器人ID
	/// </summary>
	public int robotID;

	/// <summary>
	/// 游戏是否进行中
	/// </summary>
	public bool isRunning;

	/// <summary>
	/// Stamps the type number into the base class, so every instance carries it from construction
	/// on.
	/// </summary>
	public DotsBoxesFunOneData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// The name is a plain literal, so renaming the class requires changing this string by hand.
	/// </summary>
	public override string getDataClassName()
	{
		return "DotsBoxesFunOneData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset returned here must be handed back to endReadObj after the last field. Every
		// read in between must match toWriteBytesFull one for one in order and type, or all later
		// fields shift.
		int _off1=stream.startReadObj();

		rewardIndex=stream.readInt();

		score=stream.readInt();

		curScore=stream.readInt();

		curRobotScore=stream.readInt();

		turnIsPlayer=stream.readBoolean();

		// The outer array is kept when its length already equals the stream's row count, but every
		// row is always a new array. References held to old rows therefore stop seeing updates.
		// For example, if 3 rows are stored and the stream says 3, the outer array is reused and
		// three new rows are filled. If the stream says 0, a new empty outer array is made. A null
		// field is also handled, because the null check allocates.
		int len=stream.readLen();
		if(horizontalRecordArr==null || horizontalRecordArr.Length!=len)
			horizontalRecordArr=new bool[len][];
		bool[][] horizontalRecordArrT=horizontalRecordArr;
		for(int i=0;i<len;++i)
		{
			int len1=stream.readLen();
			bool[] horizontalRecordArrTemp=new bool[len1];
			bool[] horizontalRecordArrTempT=horizontalRecordArrTemp;
			for(int i1=0;i1<len1;++i1)
			{
				bool _e1;
				_e1=stream.readBoolean();
				horizontalRecordArrTempT[i1]=_e1;
			}
			horizontalRecordArrT[i]=horizontalRecordArrTemp;
		}

		// The vertical grid follows the horizontal one in the stream, with the same reuse rule for
		// the outer array.
		int len2=stream.readLen();
		if(verticalRecordArr==null || verticalRecordArr.Length!=len2)
			verticalRecordArr=new bool[len2][];
		bool[][] verticalRecordArrT=verticalRecordArr;
		for(int i2=0;i2<len2;++i2)
		{
			int len3=stream.readLen();
			bool[] verticalRecordArrTemp=new bool[len3];
			bool[] verticalRecordArrTempT=verticalRecordArrTemp;
			for(int i3=0;i3<len3;++i3)
			{
				bool _e2;
				_e2=stream.readBoolean();
				verticalRecordArrTempT[i3]=_e2;
			}
			verticalRecordArrT[i2]=verticalRecordArrTemp;
		}

		// The 64-bit time sits between the vertical and reward grids in the stream, matching the
		// writers.
		lastOperateTime=stream.readLong();

		// The reward grid is read with the same pattern: a row count, then a length and booleans
		// for each row.
		int len4=stream.readLen();
		if(rewardRecordArr==null || rewardRecordArr.Length!=len4)
			rewardRecordArr=new bool[len4][];
		bool[][] rewardRecordArrT=rewardRecordArr;
		for(int i4=0;i4<len4;++i4)
		{
			int len5=stream.readLen();
			bool[] rewardRecordArrTemp=new bool[len5];
			bool[] rewardRecordArrTempT=rewardRecordArrTemp;
			for(int i5=0;i5<len5;++i5)
			{
				bool _e3;
				_e3=stream.readBoolean();
				rewardRecordArrTempT[i5]=_e3;
			}
			rewardRecordArrT[i4]=rewardRecordArrTemp;
		}

		// The last three scalars close the object and must be read in this order: bool, int, bool.
		firstIsPlayer=stream.readBoolean();

		robotID=stream.readInt();

		isRunning=stream.readBoolean();

		// This call closes the framing opened by startReadObj, using the same offset.
		stream.endReadObj(_off1);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// This offset is paired with endWriteObj at the end of the method, and the full reader
		// expects this framing.
		int _off1=stream.startWriteObj();

		stream.writeInt(rewardIndex);

		stream.writeInt(score);

		stream.writeInt(curScore);

		stream.writeInt(curRobotScore);

		stream.writeBoolean(turnIsPlayer);

		// Each grid goes out as its row count, then for each row its length followed by that many
		// booleans. For example, [[true],[false,true]] is written as len 2, len 1, true, len 2,
		// false, true.
		if(horizontalRecordArr!=null)
		{
			bool[][] horizontalRecordArrT=horizontalRecordArr;
			int len=horizontalRecordArrT.Length;
			stream.writeLen(len);
			for(int i=0,lenT=horizontalRecordArrT.Length;i<lenT;++i)
			{
				bool[] horizontalRecordArrTemp=horizontalRecordArrT[i];
				if(horizontalRecordArrTemp!=null)
				{
					bool[] horizontalRecordArrTempT=horizontalRecordArrTemp;
					int len1=horizontalRecordArrTempT.Length;
					stream.writeLen(len1);
					for(int i1=0,lenT1=horizontalRecordArrTempT.Length;i1<lenT1;++i1)
					{
						bool v1=horizontalRecordArrTempT[i1];
						stream.writeBoolean(v1);
					}
				}
				else
				{
					// A null row is reported to nullObjError under a name with a V suffix. No
					// length or values are written for it.
					nullObjError("horizontalRecordArrV");
				}
			}
		}
		else
		{
			// A null grid is reported under its own name, and nothing at all is written for this
			// field.
			nullObjError("horizontalRecordArr");
		}

		if(verticalRecordArr!=null)
		{
			bool[][] verticalRecordArrT=verticalRecordArr;
			int len=verticalRecordArrT.Length;
			stream.writeLen(len);
			for(int i=0,lenT=verticalRecordArrT.Length;i<lenT;++i)
			{
				bool[] verticalRecordArrTemp=verticalRecordArrT[i];
				if(verticalRecordArrTemp!=null)
				{
					bool[] verticalRecordArrTempT=verticalRecordArrTemp;
					int len1=verticalRecordArrTempT.Length;
					stream.writeLen(len1);
					for(int i1=0,lenT1=verticalRecordArrTempT.Length;i1<lenT1;++i1)
					{
						bool v1=verticalRecordArrTempT[i1];
						stream.writeBoolean(v1);
					}
				}
				else
				{
					nullObjError("verticalRecordArrV");
				}
			}
		}
		else
		{
			nullObjError("verticalRecordArr");
		}

		// The time is written between the vertical and reward grids, the same spot where both
		// readers expect it.
		stream.writeLong(lastOperateTime);

		if(rewardRecordArr!=null)
		{
			bool[][] rewardRecordArrT=rewardRecordArr;
			int len=rewardRecordArrT.Length;
			stream.writeLen(len);
			for(int i=0,lenT=rewardRecordArrT.Length;i<lenT;++i)
			{
				bool[] rewardRecordArrTemp=rewardRecordArrT[i];
				if(rewardRecordArrTemp!=null)
				{
					bool[] rewardRecordArrTempT=rewardRecordArrTemp;
					int len1=rewardRecordArrTempT.Length;
					stream.writeLen(len1);
					for(int i1=0,lenT1=rewardRecordArrTempT.Length;i1<lenT1;++i1)
					{
						bool v1=rewardRecordArrTempT[i1];
						stream.writeBoolean(v1);
					}
				}
				else
				{
					nullObjError("rewardRecordArrV");
				}
			}
		}
		else
		{
			nullObjError("rewardRecordArr");
		}

		// The closing scalars are written in the same bool, int, bool order that the readers
		// consume.
		stream.writeBoolean(firstIsPlayer);

		stream.writeInt(robotID);

		stream.writeBoolean(isRunning);

		stream.endWriteObj(_off1);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Uses the same field order and array-reuse rules as toReadBytesFull, but without the
		// object framing. It pairs only with toWriteBytesSimple, because streams from the full
		// writer carry extra framing.
		rewardIndex=stream.readInt();

		score=stream.readInt();

		curScore=stream.readInt();

		curRobotScore=stream.readInt();

		turnIsPlayer=stream.readBoolean();

		// As in the full reader, the outer array is reused when the length is equal, and the rows
		// are always new.
		int len=stream.readLen();
		if(horizontalRecordArr==null || horizontalRecordArr.Length!=len)
			horizontalRecordArr=new bool[len][];
		bool[][] horizontalRecordArrT=horizontalRecordArr;
		for(int i=0;i<len;++i)
		{
			int len1=stream.readLen();
			bool[] horizontalRecordArrTemp=new bool[len1];
			bool[] horizontalRecordArrTempT=horizontalRecordArrTemp;
			for(int i1=0;i1<len1;++i1)
			{
				bool _e1;
				_e1=stream.readBoolean();
				horizontalRecordArrTempT[i1]=_e1;
			}
			horizontalRecordArrT[i]=horizontalRecordArrTemp;
		}

		int len2=stream.readLen();
		if(verticalRecordArr==null || verticalRecordArr.Length!=len2)
			verticalRecordArr=new bool[len2][];
		bool[][] verticalRecordArrT=verticalRecordArr;
		for(int i2=0;i2<len2;++i2)
		{
			int len3=stream.readLen();
			bool[] verticalRecordArrTemp=new bool[len3];
			bool[] verticalRecordArrTempT=verticalRecordArrTemp;
			for(int i3=0;i3<len3;++i3)
			{
				bool _e2;
				_e2=stream.readBoolean();
				verticalRecordArrTempT[i3]=_e2;
			}
			verticalRecordArrT[i2]=verticalRecordArrTemp;
		}

		lastOperateTime=stream.readLong();

		int len4=stream.readLen();
		if(rewardRecordArr==null || rewardRecordArr.Length!=len4)
			rewardRecordArr=new bool[len4][];
		bool[][] rewardRecordArrT=rewardRecordArr;
		for(int i4=0;i4<len4;++i4)
		{
			int len5=stream.readLen();
			bool[] rewardRecordArrTemp=new bool[len5];
			bool[] rewardRecordArrTempT=rewardRecordArrTemp;
			for(int i5=0;i5<len5;++i5)
			{
				bool _e3;
				_e3=stream.readBoolean();
				rewardRecordArrTempT[i5]=_e3;
			}
			rewardRecordArrT[i4]=rewardRecordArrTemp;
		}

		firstIsPlayer=stream.readBoolean();

		robotID=stream.readInt();

		// There is no endReadObj here, because the simple writer opens no object.
		isRunning=stream.readBoolean();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Mirrors toWriteBytesFull field for field but without startWriteObj/endWriteObj, so only
		// toReadBytesSimple can read its output.
		stream.writeInt(rewardIndex);

		stream.writeInt(score);

		stream.writeInt(curScore);

		stream.writeInt(curRobotScore);

		stream.writeBoolean(turnIsPlayer);

		// The grid layout is row count, then length plus values for each row. Nulls go to
		// nullObjError as in the full writer.
		if(horizontalRecordArr!=null)
		{
			bool[][] horizontalRecordArrT=horizontalRecordArr;
			int len=horizontalRecordArrT.Length;
			stream.writeLen(len);
			for(int i=0,lenT=horizontalRecordArrT.Length;i<lenT;++i)
			{
				bool[] horizontalRecordArrTemp=horizontalRecordArrT[i];
				if(horizontalRecordArrTemp!=null)
				{
					bool[] horizontalRecordArrTempT=horizontalRecordArrTemp;
					int len1=horizontalRecordArrTempT.Length;
					stream.writeLen(len1);
					for(int i1=0,lenT1=horizontalRecordArrTempT.Length;i1<lenT1;++i1)
					{
						bool v1=horizontalRecordArrTempT[i1];
						stream.writeBoolean(v1);
					}
				}
				else
				{
					nullObjError("horizontalRecordArrV");
				}
			}
		}
		else
		{
			nullObjError("horizontalRecordArr");
		}

		if(verticalRecordArr!=null)
		{
			bool[][] verticalRecordArrT=verticalRecordArr;
			int len=verticalRecordArrT.Length;
			stream.writeLen(len);
			for(int i=0,lenT=verticalRecordArrT.Length;i<lenT;++i)
			{
				bool[] verticalRecordArrTemp=verticalRecordArrT[i];
				if(verticalRecordArrTemp!=null)
				{
					bool[] verticalRecordArrTempT=verticalRecordArrTemp;
					int len1=verticalRecordArrTempT.Length;
					stream.writeLen(len1);
					for(int i1=0,lenT1=verticalRecordArrTempT.Length;i1<lenT1;++i1)
					{
						bool v1=verticalRecordArrTempT[i1];
						stream.writeBoolean(v1);
					}
				}
				else
				{
					nullObjError("verticalRecordArrV");
				}
			}
		}
		else
		{
			nullObjError("verticalRecordArr");
		}

		stream.writeLong(lastOperateTime);

		if(rewardRecordArr!=null)
		{
			bool[][] rewardRecordArrT=rewardRecordArr;
			int len=rewardRecordArrT.Length;
			stream.writeLen(len);
			for(int i=0,lenT=rewardRecordArrT.Length;i<lenT;++i)
			{
				bool[] rewardRecordArrTemp=rewardRecordArrT[i];
				if(rewardRecordArrTemp!=null)
				{
					bool[] rewardRecordArrTempT=rewardRecordArrTemp;
					int len1=rewardRecordArrTempT.Length;
					stream.writeLen(len1);
					for(int i1=0,lenT1=rewardRecordArrTempT.Length;i1<lenT1;++i1)
					{
						bool v1=rewardRecordArrTempT[i1];
						stream.writeBoolean(v1);
					}
				}
				else
				{
					nullObjError("rewardRecordArrV");
				}
			}
		}
		else
		{
			nullObjError("rewardRecordArr");
		}

		stream.writeBoolean(firstIsPlayer);

		stream.writeInt(robotID);

		stream.writeBoolean(isRunning);
	}

	/// <summary>
	/// 复制(潜拷贝)(讲师模式用)(只拷贝need部分)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type leaves this object unchanged instead of throwing.
		if(!(data is DotsBoxesFunOneData))
			return;

		DotsBoxesFunOneData dataT=(DotsBoxesFunOneData)data;

		rewardIndex=dataT.rewardIndex;

		score=dataT.score;

		curScore=dataT.curScore;

		curRobotScore=dataT.curRobotScore;

		turnIsPlayer=dataT.turnIsPlayer;

		// The grids are shared by reference, not duplicated. Writing a cell through either object
		// changes what both see. toCopy is the method that gives separate arrays.
		horizontalRecordArr=dataT.horizontalRecordArr;

		verticalRecordArr=dataT.verticalRecordArr;

		lastOperateTime=dataT.lastOperateTime;

		rewardRecordArr=dataT.rewardRecordArr;

		firstIsPlayer=dataT.firstIsPlayer;

		robotID=dataT.robotID;

		isRunning=dataT.isRunning;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DotsBoxesFunOneData))
			return;

		DotsBoxesFunOneData dataT=(DotsBoxesFunOneData)data;

		// The scalars are plain value copies, so later changes on either side stay separate.
		rewardIndex=dataT.rewardIndex;

		score=dataT.score;

		curScore=dataT.curScore;

		curRobotScore=dataT.curRobotScore;

		turnIsPlayer=dataT.turnIsPlayer;

		// The outer array is kept if its length already equals the source's and replaced
		// otherwise. Each non-null source row is copied cell by cell into a new array. For
		// example, a target with 2 rows copying a 3-row source gets a new 3-row outer array and
		// three new rows.
		if(dataT.horizontalRecordArr!=null)
		{
			bool[][] horizontalRecordArrT=dataT.horizontalRecordArr;
			int len=horizontalRecordArrT.Length;
			if(horizontalRecordArr==null || horizontalRecordArr.Length!=len)
				horizontalRecordArr=new bool[len][];
			bool[][] horizontalRecordArrTArr=horizontalRecordArr;
			for(int i=0;i<len;++i)
			{
				bool[] horizontalRecordArrTemp=horizontalRecordArrT[i];
				if(horizontalRecordArrTemp!=null)
				{
					bool[] horizontalRecordArrTempT=horizontalRecordArrTemp;
					int len1=horizontalRecordArrTempT.Length;
					bool[] horizontalRecordArrTempArr=new bool[len1];
					bool[] horizontalRecordArrTempTArr=horizontalRecordArrTempArr;
					for(int i1=0;i1<len1;++i1)
					{
						bool v1=horizontalRecordArrTempT[i1];
						horizontalRecordArrTempTArr[i1]=v1;
					}
					horizontalRecordArrTArr[i]=horizontalRecordArrTempArr;
				}
				else
				{
					// A null source row stays null in the target before nullObjError is notified
					// under a name with a U suffix, so the shape still matches the source.
					horizontalRecordArrTArr[i]=null;
					nullObjError("horizontalRecordArrU");
				}
			}
		}
		else
		{
			// A null source grid makes this grid null too, rather than leaving old rows in place.
			horizontalRecordArr=null;
			nullObjError("horizontalRecordArr");
		}

		if(dataT.verticalRecordArr!=null)
		{
			bool[][] verticalRecordArrT=dataT.verticalRecordArr;
			int len=verticalRecordArrT.Length;
			if(verticalRecordArr==null || verticalRecordArr.Length!=len)
				verticalRecordArr=new bool[len][];
			bool[][] verticalRecordArrTArr=verticalRecordArr;
			for(int i=0;i<len;++i)
			{
				bool[] verticalRecordArrTemp=verticalRecordArrT[i];
				if(verticalRecordArrTemp!=null)
				{
					bool[] verticalRecordArrTempT=verticalRecordArrTemp;
					int len1=verticalRecordArrTempT.Length;
					bool[] verticalRecordArrTempArr=new bool[len1];
					bool[] verticalRecordArrTempTArr=verticalRecordArrTempArr;
					for(int i1=0;i1<len1;++i1)
					{
						bool v1=verticalRecordArrTempT[i1];
						verticalRecordArrTempTArr[i1]=v1;
					}
					verticalRecordArrTArr[i]=verticalRecordArrTempArr;
				}
				else
				{
					verticalRecordArrTArr[i]=null;
					nullObjError("verticalRecordArrU");
				}
			}
		}
		else
		{
			verticalRecordArr=null;
			nullObjError("verticalRecordArr");
		}

		// The time is copied between the grids, following the same order as the streams.
		lastOperateTime=dataT.lastOperateTime;

		if(dataT.rewardRecordArr!=null)
		{
			bool[][] rewardRecordArrT=dataT.rewardRecordArr;
			int len=rewardRecordArrT.Length;
			if(rewardRecordArr==null || rewardRecordArr.Length!=len)
				rewardRecordArr=new bool[len][];
			bool[][] rewardRecordArrTArr=rewardRecordArr;
			for(int i=0;i<len;++i)
			{
				bool[] rewardRecordArrTemp=rewardRecordArrT[i];
				if(rewardRecordArrTemp!=null)
				{
					bool[] rewardRecordArrTempT=rewardRecordArrTemp;
					int len1=rewardRecordArrTempT.Length;
					bool[] rewardRecordArrTempArr=new bool[len1];
					bool[] rewardRecordArrTempTArr=rewardRecordArrTempArr;
					for(int i1=0;i1<len1;++i1)
					{
						bool v1=rewardRecordArrTempT[i1];
						rewardRecordArrTempTArr[i1]=v1;
					}
					rewardRecordArrTArr[i]=rewardRecordArrTempArr;
				}
				else
				{
					rewardRecordArrTArr[i]=null;
					nullObjError("rewardRecordArrU");
				}
			}
		}
		else
		{
			rewardRecordArr=null;
			nullObjError("rewardRecordArr");
		}

		firstIsPlayer=dataT.firstIsPlayer;

		robotID=dataT.robotID;

		isRunning=dataT.isRunning;
	}

	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// This cast has no type check, unlike the copy methods. Passing any other BaseData type
		// throws InvalidCastException, so callers must compare only objects of this class.
		DotsBoxesFunOneData dataT=(DotsBoxesFunOneData)data;

		// Scalars are checked first, so most mismatches return early before any grid is walked.
		if(rewardIndex!=dataT.rewardIndex)
			return false;
		if(score!=dataT.score)
			return false;
		if(curScore!=dataT.curScore)
			return false;
		if(curRobotScore!=dataT.curRobotScore)
			return false;
		if(turnIsPlayer!=dataT.turnIsPlayer)
			return false;

		// For each grid, both null counts as equal and only one null as unequal. Otherwise the row
		// counts, every row's length and every cell must match. For example, [[true,false]]
		// against [[true,true]] passes both length checks and fails at row 0, cell 1.
		if(dataT.horizontalRecordArr!=null)
		{
			if(horizontalRecordArr==null)
				return false;
			if(horizontalRecordArr.Length!=dataT.horizontalRecordArr.Length)
				return false;
			int len=horizontalRecordArr.Length;
			bool[][] horizontalRecordArrT=horizontalRecordArr;
			bool[][] horizontalRecordArrDataT=dataT.horizontalRecordArr;
			for(int i=0;i<len;++i)
			{
				bool[] aVal=horizontalRecordArrT[i];
				bool[] bVal=horizontalRecordArrDataT[i];
				if(bVal!=null)
				{
					if(aVal==null)
						return false;
					if(aVal.Length!=bVal.Length)
						return false;
					int lenx=aVal.Length;
					bool[] aValT=aVal;
					bool[] bValT=bVal;
					for(int ix=0;ix<lenx;++ix)
					{
						bool aValTx;
						bool bValTx;
						aValTx=aValT[ix];
						bValTx=bValT[ix];
						if(aValTx!=bValTx)
							return false;
					}
				}
				else if(aVal!=null)
				{
					return false;
				}
			}
		}
		else if(horizontalRecordArr!=null)
		{
			return false;
		}

		// The vertical grid is compared with the same null, length and cell rules.
		if(dataT.verticalRecordArr!=null)
		{
			if(verticalRecordArr==null)
				return false;
			if(verticalRecordArr.Length!=dataT.verticalRecordArr.Length)
				return false;
			int len=verticalRecordArr.Length;
			bool[][] verticalRecordArrT=verticalRecordArr;
			bool[][] verticalRecordArrDataT=dataT.verticalRecordArr;
			for(int i=0;i<len;++i)
			{
				bool[] aVal=verticalRecordArrT[i];
				bool[] bVal=verticalRecordArrDataT[i];
				if(bVal!=null)
				{
					if(aVal==null)
						return false;
					if(aVal.Length!=bVal.Length)
						return false;
					int lenx=aVal.Length;
					bool[] aValT=aVal;
					bool[] bValT=bVal;
					for(int ix=0;ix<lenx;++ix)
					{
						bool aValTx;
						bool bValTx;
						aValTx=aValT[ix];
						bValTx=bValT[ix];
						if(aValTx!=bValTx)
							return false;
					}
				}
				else if(aVal!=null)
				{
					return false;
				}
			}
		}
		else if(verticalRecordArr!=null)
		{
			return false;
		}

		// The time is compared between the grids, in the same position it has in the streams.
		if(lastOperateTime!=dataT.lastOperateTime)
			return false;

		// The reward grid is compared with the same rules; a null row on one side only makes the
		// result unequal.
		if(dataT.rewardRecordArr!=null)
		{
			if(rewardRecordArr==null)
				return false;
			if(rewardRecordArr.Length!=dataT.rewardRecordArr.Length)
				return false;
			int len=rewardRecordArr.Length;
			bool[][] rewardRecordArrT=rewardRecordArr;
			bool[][] rewardRecordArrDataT=dataT.rewardRecordArr;
			for(int i=0;i<len;++i)
			{
				bool[] aVal=rewardRecordArrT[i];
				bool[] bVal=rewardRecordArrDataT[i];
				if(bVal!=null)
				{
					if(aVal==null)
						return false;
					if(aVal.Length!=bVal.Length)
						return false;
					int lenx=aVal.Length;
					bool[] aValT=aVal;
					bool[] bValT=bVal;
					for(int ix=0;ix<lenx;++ix)
					{
						bool aValTx;
						bool bValTx;
						aValTx=aValT[ix];
						bValTx=bValT[ix];
						if(aValTx!=bValTx)
							return false;
					}
				}
				else if(aVal!=null)
				{
					return false;
				}
			}
		}
		else if(rewardRecordArr!=null)
		{
			return false;
		}

		if(firstIsPlayer!=dataT.firstIsPlayer)
			return false;
		if(robotID!=dataT.robotID)
			return false;
		if(isRunning!=dataT.isRunning)
			return false;
		// Reached only when all twelve fields have matched.
		return true;
	}

	/// <summary>
	/// 输出字符串形式
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Each scalar becomes one line of indentation, name, colon and value, ended by writeEnter.
		// Bool values print as True or False.
		writer.writeTabs();
		writer.sb.Append("rewardIndex");
		writer.sb.Append(':');
		writer.sb.Append(rewardIndex);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("curRobotScore");
		writer.sb.Append(':');
		writer.sb.Append(curRobotScore);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("turnIsPlayer");
		writer.sb.Append(':');
		writer.sb.Append(turnIsPlayer);
		writer.writeEnter();

		// A grid prints as Array<bool[]>(rowCount) followed by a braced block. Each row appears as
		// index:Array<bool>(len) with its own braced cells, and a null grid or row prints =null
		// instead. For example, [[true]] prints horizontalRecordArr:Array<bool[]>(1), then
		// 0:Array<bool>(1) holding 0:True.
		writer.writeTabs();
		writer.sb.Append("horizontalRecordArr");
		writer.sb.Append(':');
		writer.sb.Append("Array<bool[]>");
		if(horizontalRecordArr!=null)
		{
			bool[][] horizontalRecordArrT=horizontalRecordArr;
			int len=horizontalRecordArrT.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			bool[][] horizontalRecordArrTArr=horizontalRecordArrT;
			for(int i=0;i<len;++i)
			{
				bool[] horizontalRecordArrTemp=horizontalRecordArrTArr[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<bool>");
				if(horizontalRecordArrTemp!=null)
				{
					bool[] horizontalRecordArrTempT=horizontalRecordArrTemp;
					int len1=horizontalRecordArrTempT.Length;
					writer.sb.Append('(');
					writer.sb.Append(len1);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					bool[] horizontalRecordArrTempTArr=horizontalRecordArrTempT;
					for(int i1=0;i1<len1;++i1)
					{
						bool v1=horizontalRecordArrTempTArr[i1];
						writer.writeTabs();
						writer.sb.Append(i1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
						writer.writeEnter();
					}
					writer.writeRightBrace();
				}
				else
				{
					writer.sb.Append("=null");
				}
				// This ends each row's entry, whether it printed a braced block or =null.
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		// This ends the whole grid entry, in both the filled and the null case.
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("verticalRecordArr");
		writer.sb.Append(':');
		writer.sb.Append("Array<bool[]>");
		if(verticalRecordArr!=null)
		{
			bool[][] verticalRecordArrT=verticalRecordArr;
			int len=verticalRecordArrT.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			bool[][] verticalRecordArrTArr=verticalRecordArrT;
			for(int i=0;i<len;++i)
			{
				bool[] verticalRecordArrTemp=verticalRecordArrTArr[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<bool>");
				if(verticalRecordArrTemp!=null)
				{
					bool[] verticalRecordArrTempT=verticalRecordArrTemp;
					int len1=verticalRecordArrTempT.Length;
					writer.sb.Append('(');
					writer.sb.Append(len1);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					bool[] verticalRecordArrTempTArr=verticalRecordArrTempT;
					for(int i1=0;i1<len1;++i1)
					{
						bool v1=verticalRecordArrTempTArr[i1];
						writer.writeTabs();
						writer.sb.Append(i1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
						writer.writeEnter();
					}
					writer.writeRightBrace();
				}
				else
				{
					writer.sb.Append("=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		// The time prints as its raw long value, with no formatting.
		writer.writeTabs();
		writer.sb.Append("lastOperateTime");
		writer.sb.Append(':');
		writer.sb.Append(lastOperateTime);
		writer.writeEnter();

		// The reward grid uses the same nested block layout as the two line grids.
		writer.writeTabs();
		writer.sb.Append("rewardRecordArr");
		writer.sb.Append(':');
		writer.sb.Append("Array<bool[]>");
		if(rewardRecordArr!=null)
		{
			bool[][] rewardRecordArrT=rewardRecordArr;
			int len=rewardRecordArrT.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			bool[][] rewardRecordArrTArr=rewardRecordArrT;
			for(int i=0;i<len;++i)
			{
				bool[] rewardRecordArrTemp=rewardRecordArrTArr[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append("Array<bool>");
				if(rewardRecordArrTemp!=null)
				{
					bool[] rewardRecordArrTempT=rewardRecordArrTemp;
					int len1=rewardRecordArrTempT.Length;
					writer.sb.Append('(');
					writer.sb.Append(len1);
					writer.sb.Append(')');
					writer.writeEnter();
					writer.writeLeftBrace();
					bool[] rewardRecordArrTempTArr=rewardRecordArrTempT;
					for(int i1=0;i1<len1;++i1)
					{
						bool v1=rewardRecordArrTempTArr[i1];
						writer.writeTabs();
						writer.sb.Append(i1);
						writer.sb.Append(':');
						writer.sb.Append(v1);
						writer.writeEnter();
					}
					writer.writeRightBrace();
				}
				else
				{
					writer.sb.Append("=null");
				}
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("firstIsPlayer");
		writer.sb.Append(':');
		writer.sb.Append(firstIsPlayer);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("robotID");
		writer.sb.Append(':');
		writer.sb.Append(robotID);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("isRunning");
		writer.sb.Append(':');
		writer.sb.Append(isRunning);
		writer.writeEnter();
	}

	/// <summary>
	/// 构造函数2
	/// </summary>
	public override void initDefault()
	{
		// The grids get empty outer arrays rather than null, so a fresh object can be written and
		// deep-copied without reaching nullObjError. The scalars keep their zero defaults.
		horizontalRecordArr=new bool[0][];
		verticalRecordArr=new bool[0][];
		rewardRecordArr=new bool[0][];
	}

	/// <summary>
	/// 判空并回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Every field returns to its type default so a pooled instance carries no old state. The
		// grids become null, not empty, so writing again without nullObjError needs initDefault, a
		// copy or a read first; the readers allocate on null.
		rewardIndex=0;
		score=0;
		curScore=0;
		curRobotScore=0;
		turnIsPlayer=false;
		horizontalRecordArr=null;
		verticalRecordArr=null;
		lastOperateTime=0L;
		rewardRecordArr=null;
		firstIsPlayer=false;
		robotID=0;
		isRunning=false;
	}
}

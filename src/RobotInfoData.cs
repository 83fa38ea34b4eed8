/*
 * Describes what is shown for a robot: portrait and frame ids, level, floor, nickname, card front
 * and back, and two int arrays for achievements and build data. It moves this data through byte
 * streams, copies, equality checks and log text. Both arrays are required on the wire: each is
 * written as a bare length followed by its ints, with no null flag, and the writers call
 * nullObjError on a null array. initDefault supplies empty arrays for a fresh instance. toRelease
 * clears both arrays to null and resets all numbers to 0, including those whose field initializers
 * start at -1 or 1.
 */
using ShineEngine;

/// <summary>
/// 机器人展示的信息(gameExample.robotInfo)
/// </summary>
public class RobotInfoData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6141;
	
	/** 头像id */
	public int portraitID=-1;
	
	/** 头像框id */
	public int frameID=-1;
	
	/** 等级级数 */
	public int levelLevel=1;
	
	/** 层数 */
	public int floor=1;
	
	/** 昵称 */
	public string name;
	
	/** 卡片卡面 */
	public int cardFront;
	
	/** 卡背 */
	public int cardBack;
	
	/** 成就列表 */
	public int[] achievementList;
	
	/** 星星数据 */
	public int[] buildData;
	
	
	public RobotInfoData()
	{
		// Matches the dataID constant declared above.
		_dataID=6141;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "RobotInfoData";
	}
	
	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The order portraitID, frameID, levelLevel, floor, name, cardFront, cardBack,
		// achievementList, buildData is shared by all four stream methods. Moving one field in a
		// reader without its writer shifts every later value.
		int _nums=stream.startReadObj();
		
		portraitID=stream.readInt();
		
		frameID=stream.readInt();
		
		levelLevel=stream.readInt();
		
		floor=stream.readInt();
		
		name=stream.readUTF();
		
		cardFront=stream.readInt();
		
		cardBack=stream.readInt();
		
		// Each array arrives as a length and that many ints with no null flag, so after a read it
		// is never null, and a length of 0 gives an empty array. A held array is reused when its
		// length matches: a held 4-element array with an incoming 4 is overwritten in place.
		int achievementList_len=stream.readLen();
		if(achievementList==null || achievementList.Length!=achievementList_len)
			achievementList=new int[achievementList_len];
		int[] achievementListT=achievementList;
		int achievementListV;
		
		for(int achievementListI=0;achievementListI<achievementList_len;++achievementListI)
		{
			achievementListV=stream.readInt();
			
			achievementListT[achievementListI]=achievementListV;
		}
		
		// Read directly after achievementList's last int, so that array's count decides where
		// buildData starts.
		int buildData_len=stream.readLen();
		if(buildData==null || buildData.Length!=buildData_len)
			buildData=new int[buildData_len];
		int[] buildDataT=buildData;
		int buildDataV;
		
		for(int buildDataI=0;buildDataI<buildData_len;++buildDataI)
		{
			buildDataV=stream.readInt();
			
			buildDataT[buildDataI]=buildDataV;
		}
		
		// Closes the framing with the value from startReadObj; every field read has to come before
		// this.
		stream.endReadObj(_nums);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(portraitID);
		
		stream.writeInt(frameID);
		
		stream.writeInt(levelLevel);
		
		stream.writeInt(floor);
		
		stream.writeUTF(name);
		
		stream.writeInt(cardFront);
		
		stream.writeInt(cardBack);
		
		// A null array makes this method call nullObjError and write no length for it.
		if(achievementList!=null)
		{
			int[] values=achievementList;
			int len=values.Length;
			stream.writeLen(len);
			
			for(int i=0,count=values.Length;i<count;++i)
			{
				int v=values[i];
				
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("achievementList");
		}
		
		if(buildData!=null)
		{
			int[] values=buildData;
			int len=values.Length;
			stream.writeLen(len);
			
			for(int i=0,count=values.Length;i<count;++i)
			{
				int v=values[i];
				
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("buildData");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/** 读取数据(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same sequence as the full read without the object framing, so it pairs only with
		// toWriteBytesSimple.
		portraitID=stream.readInt();
		
		frameID=stream.readInt();
		
		levelLevel=stream.readInt();
		
		floor=stream.readInt();
		
		name=stream.readUTF();
		
		cardFront=stream.readInt();
		
		cardBack=stream.readInt();
		
		int achievementList_len=stream.readLen();
		if(achievementList==null || achievementList.Length!=achievementList_len)
			achievementList=new int[achievementList_len];
		int[] achievementListT=achievementList;
		int achievementListV;
		
		for(int achievementListI=0;achievementListI<achievementList_len;++achievementListI)
		{
			achievementListV=stream.readInt();
			
			achievementListT[achievementListI]=achievementListV;
		}
		
		int buildData_len=stream.readLen();
		if(buildData==null || buildData.Length!=buildData_len)
			buildData=new int[buildData_len];
		int[] buildDataT=buildData;
		int buildDataV;
		
		for(int buildDataI=0;buildDataI<buildData_len;++buildDataI)
		{
			buildDataV=stream.readInt();
			
			buildDataT[buildDataI]=buildDataV;
		}
	}
	
	/** 写入数据(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(portraitID);
		
		stream.writeInt(frameID);
		
		stream.writeInt(levelLevel);
		
		stream.writeInt(floor);
		
		stream.writeUTF(name);
		
		stream.writeInt(cardFront);
		
		stream.writeInt(cardBack);
		
		if(achievementList!=null)
		{
			int[] values=achievementList;
			int len=values.Length;
			stream.writeLen(len);
			
			for(int i=0,count=values.Length;i<count;++i)
			{
				int v=values[i];
				
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("achievementList");
		}
		
		if(buildData!=null)
		{
			int[] values=buildData;
			int len=values.Length;
			stream.writeLen(len);
			
			for(int i=0,count=values.Length;i<count;++i)
			{
				int v=values[i];
				
				stream.writeInt(v);
			}
		}
		else
		{
			nullObjError("buildData");
		}
	}
	
	/** 复制(潜拷贝)(参数不同) */
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type leaves this instance unchanged.
		if(!(data is RobotInfoData))
			return;
		
		RobotInfoData mData=(RobotInfoData)data;
		
		portraitID=mData.portraitID;
		
		frameID=mData.frameID;
		
		levelLevel=mData.levelLevel;
		
		floor=mData.floor;
		
		name=mData.name;
		
		cardFront=mData.cardFront;
		
		cardBack=mData.cardBack;
		
		// Both arrays are shared with the source, so element changes through either instance are
		// visible in both.
		achievementList=mData.achievementList;
		
		buildData=mData.buildData;
		
	}
	
	/** 复制(深拷贝)(参数不同) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is RobotInfoData))
			return;
		
		RobotInfoData mData=(RobotInfoData)data;
		
		portraitID=mData.portraitID;
		
		frameID=mData.frameID;
		
		levelLevel=mData.levelLevel;
		
		floor=mData.floor;
		
		name=mData.name;
		
		cardFront=mData.cardFront;
		
		cardBack=mData.cardBack;
		
		// Copies into this instance's own array when the lengths match, otherwise into a newly
		// allocated one. A null source array sets this one to null and calls nullObjError.
		if(mData.achievementList!=null)
		{
			int len=mData.achievementList.Length;
			if(achievementList==null || achievementList.Length!=len)
				achievementList=new int[len];
			
			BytesControl.arrayCopy(mData.achievementList,achievementList,len);
		}
		else
		{
			achievementList=null;
			nullObjError("achievementList");
		}
		
		if(mData.buildData!=null)
		{
			int len=mData.buildData.Length;
			if(buildData==null || buildData.Length!=len)
				buildData=new int[len];
			
			BytesControl.arrayCopy(mData.buildData,buildData,len);
		}
		else
		{
			buildData=null;
			nullObjError("buildData");
		}
		
	}
	
	/** 比较数据 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes the argument is a RobotInfoData.
		RobotInfoData mData=(RobotInfoData)data;
		
		if(portraitID!=mData.portraitID)
			return false;
		if(frameID!=mData.frameID)
			return false;
		if(levelLevel!=mData.levelLevel)
			return false;
		if(floor!=mData.floor)
			return false;
		// String != compares contents, not object identity.
		if(name!=mData.name)
			return false;
		if(cardFront!=mData.cardFront)
			return false;
		if(cardBack!=mData.cardBack)
			return false;
		// A null array and an empty one are unequal. Otherwise the lengths must match, and each
		// element is compared from the last index down, returning false at the first difference.
		if(mData.achievementList!=null)
		{
			if(achievementList==null)
				return false;
			
			if(achievementList.Length!=mData.achievementList.Length)
				return false;
			
			int[] arr1=achievementList;
			int[] arr2=mData.achievementList;
			
			for(int i2=arr1.Length - 1;i2 >= 0;--i2)
			{
				int v1=arr1[i2];
				int v2=arr2[i2];
				
				if(v1!=v2)
					return false;
				
			}
		}
		else
		{
			if(achievementList!=null)
				return false;
		}
		// Reached only when every scalar and achievementList matched; buildData gets the same
		// null, length and element checks.
		if(mData.buildData!=null)
		{
			if(buildData==null)
				return false;
			
			if(buildData.Length!=mData.buildData.Length)
				return false;
			
			int[] arr1=buildData;
			int[] arr2=mData.buildData;
			
			for(int i2=arr1.Length - 1;i2 >= 0;--i2)
			{
				int v1=arr1[i2];
				int v2=arr2[i2];
				
				if(v1!=v2)
					return false;
				
			}
		}
		else
		{
			if(buildData!=null)
				return false;
		}
		return true;
	}
	
	/** 日志输出方法 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("portraitID");
		writer.sb.Append(':');
		writer.sb.Append(portraitID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("frameID");
		writer.sb.Append(':');
		writer.sb.Append(frameID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("floor");
		writer.sb.Append(':');
		writer.sb.Append(floor);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cardFront");
		writer.sb.Append(':');
		writer.sb.Append(cardFront);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cardBack");
		writer.sb.Append(':');
		writer.sb.Append(cardBack);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("achievementList");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		if(achievementList!=null)
		{
			int[] values=achievementList;
			int len=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v=values[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
		writer.sb.Append("buildData");
		writer.sb.Append(':');
		writer.sb.Append("Array<int>");
		if(buildData!=null)
		{
			int[] values=buildData;
			int len=values.Length;
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<len;++i)
			{
				int v=values[i];
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
	
	/** 初始化初值 */
	public override void initDefault()
	{
		// Empty arrays rather than null, so a freshly set up instance passes the non-null checks
		// in the write methods.
		achievementList=new int[0];
		buildData=new int[0];
	}
	
	/** 析构方法(供二进制源使用) */
	protected override void toRelease(DataPool pool)
	{
		// All numbers reset to 0, so portraitID and frameID end at 0 rather than -1, and
		// levelLevel and floor at 0 rather than 1.
		portraitID=0;
		
		frameID=0;
		
		levelLevel=0;
		
		floor=0;
		
		name="";
		
		cardFront=0;
		
		cardBack=0;
		
		// With both arrays null, the write methods call nullObjError until initDefault or a read
		// supplies new arrays.
		achievementList=null;
		
		buildData=null;
		
	}
}

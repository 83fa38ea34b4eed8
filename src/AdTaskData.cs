/*
 * Holds one ad-task record and converts it to and from the engine's byte streams, copies it,
 * compares it and prints it for logs. All four stream methods share one field order: id,
 * campaignType, coinFactor, cowntDown, rewardId, rewardNum, isOpen, abTestType, then abnTestType.
 * This order differs from the declaration order, and each reader must stay in step with its
 * writer. The full variants wrap that sequence in startReadObj/endReadObj or
 * startWriteObj/endWriteObj, while the simple variants send the bare fields. abnTestType is the
 * only member that may be null on the wire, and it is sent behind a presence flag.
 */
using ShineEngine;

/// <summary>
/// 广告任务(gameDB.AdTask)
/// </summary>
public class AdTaskData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6267;
	
	/** 类型(1,新首金,2日常单金,3,日常双金) */
	public int campaignType;
	
	/** 活动id */
	public int id;
	
	/** 金币加成率 */
	public float coinFactor;
	
	/** 数量 */
	public int rewardNum;
	
	/** 道具id */
	public int rewardId;
	
	/** 是否开启 */
	public bool isOpen;
	
	/** ab测试类型(0,1,2) */
	public int abTestType;
	
	/** ab测试类型(1,2代表单畅销,2,3代表双畅销) */
	public int[] abnTestType;
	
	/** 倒计时 */
	public int cowntDown;
	
	
	public AdTaskData()
	{
		// Matches the dataID constant declared above.
		_dataID=6267;
	}
	
	/** 获取数据类名 */
	public override string getDataClassName()
	{
		return "AdTaskData";
	}
	
	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The value returned here is passed back to endReadObj at the end, so every field read has
		// to sit between those two calls.
		int _nums=stream.startReadObj();
		
		id=stream.readInt();
		
		campaignType=stream.readInt();
		
		coinFactor=stream.readFloat();
		
		cowntDown=stream.readInt();
		
		rewardId=stream.readInt();
		
		rewardNum=stream.readInt();
		
		isOpen=stream.readBoolean();
		
		abTestType=stream.readInt();
		
		// A true flag means a length and that many ints follow; a false flag means the writer held
		// null, and abnTestType becomes null.
		if(stream.readBoolean())
		{
			int len=stream.readLen();
			// Reuses the current array when its length matches. With a held length of 3 and an
			// incoming len of 3, the old array is overwritten in place, and any other holder of it
			// sees the new values. With len 2, a new array is allocated.
			if(abnTestType==null || abnTestType.Length!=len)
				abnTestType=new int[len];
			int[] values=abnTestType;
			int v3;
			
			for(int i3=0;i3<len;++i3)
			{
				v3=stream.readInt();
				
				values[i3]=v3;
			}
		}
		else
		{
			abnTestType=null;
		}
		
		stream.endReadObj(_nums);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeInt(id);
		
		stream.writeInt(campaignType);
		
		stream.writeFloat(coinFactor);
		
		stream.writeInt(cowntDown);
		
		stream.writeInt(rewardId);
		
		stream.writeInt(rewardNum);
		
		stream.writeBoolean(isOpen);
		
		stream.writeInt(abTestType);
		
		// Null is written as a single false flag with no length and reads back as null. An empty
		// array is written as true plus length 0 and reads back as empty, not null.
		if(abnTestType!=null)
		{
			stream.writeBoolean(true);
			int[] values=abnTestType;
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
			stream.writeBoolean(false);
		}
		
		stream.endWriteObj(_off1);
	}
	
	/** 读取数据(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		// Same order and array encoding as the full read but without the object framing, so it
		// pairs only with toWriteBytesSimple.
		id=stream.readInt();
		
		campaignType=stream.readInt();
		
		coinFactor=stream.readFloat();
		
		cowntDown=stream.readInt();
		
		rewardId=stream.readInt();
		
		rewardNum=stream.readInt();
		
		isOpen=stream.readBoolean();
		
		abTestType=stream.readInt();
		
		if(stream.readBoolean())
		{
			int len=stream.readLen();
			if(abnTestType==null || abnTestType.Length!=len)
				abnTestType=new int[len];
			int[] values=abnTestType;
			int v3;
			
			for(int i3=0;i3<len;++i3)
			{
				v3=stream.readInt();
				
				values[i3]=v3;
			}
		}
		else
		{
			abnTestType=null;
		}
	}
	
	/** 写入数据(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(id);
		
		stream.writeInt(campaignType);
		
		stream.writeFloat(coinFactor);
		
		stream.writeInt(cowntDown);
		
		stream.writeInt(rewardId);
		
		stream.writeInt(rewardNum);
		
		stream.writeBoolean(isOpen);
		
		stream.writeInt(abTestType);
		
		if(abnTestType!=null)
		{
			stream.writeBoolean(true);
			int[] values=abnTestType;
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
			stream.writeBoolean(false);
		}
	}
	
	/** 复制(潜拷贝)(参数不同) */
	protected override void toShadowCopy(BaseData data)
	{
		// A source of any other type leaves this instance unchanged.
		if(!(data is AdTaskData))
			return;
		
		AdTaskData mData=(AdTaskData)data;
		
		id=mData.id;
		
		campaignType=mData.campaignType;
		
		coinFactor=mData.coinFactor;
		
		cowntDown=mData.cowntDown;
		
		rewardId=mData.rewardId;
		
		rewardNum=mData.rewardNum;
		
		isOpen=mData.isOpen;
		
		abTestType=mData.abTestType;
		
		// Shares the source's array object, so later element changes through either instance show
		// in both.
		abnTestType=mData.abnTestType;
		
	}
	
	/** 复制(深拷贝)(参数不同) */
	protected override void toCopy(BaseData data)
	{
		if(!(data is AdTaskData))
			return;
		
		AdTaskData mData=(AdTaskData)data;
		
		id=mData.id;
		
		campaignType=mData.campaignType;
		
		coinFactor=mData.coinFactor;
		
		cowntDown=mData.cowntDown;
		
		rewardId=mData.rewardId;
		
		rewardNum=mData.rewardNum;
		
		isOpen=mData.isOpen;
		
		abTestType=mData.abTestType;
		
		// Copies elements into this instance's array, reusing it when the lengths match and
		// allocating a new one otherwise. A null source array makes this one null.
		if(mData.abnTestType!=null)
		{
			int len=mData.abnTestType.Length;
			if(abnTestType==null || abnTestType.Length!=len)
				abnTestType=new int[len];
			
			BytesControl.arrayCopy(mData.abnTestType,abnTestType,len);
		}
		else
		{
			abnTestType=null;
		}
		
	}
	
	/** 比较数据 */
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes the caller passes an AdTaskData.
		AdTaskData mData=(AdTaskData)data;
		
		if(id!=mData.id)
			return false;
		if(campaignType!=mData.campaignType)
			return false;
		if(coinFactor!=mData.coinFactor)
			return false;
		if(cowntDown!=mData.cowntDown)
			return false;
		if(rewardId!=mData.rewardId)
			return false;
		if(rewardNum!=mData.rewardNum)
			return false;
		if(isOpen!=mData.isOpen)
			return false;
		if(abTestType!=mData.abTestType)
			return false;
		// Null and an empty array count as different here, matching their distinct wire forms. Two
		// non-null arrays must agree in length and in every element, checked from the last index
		// down.
		if(mData.abnTestType!=null)
		{
			if(abnTestType==null)
				return false;
			
			if(abnTestType.Length!=mData.abnTestType.Length)
				return false;
			
			int[] arr1=abnTestType;
			int[] arr2=mData.abnTestType;
			
			for(int i1=arr1.Length - 1;i1 >= 0;--i1)
			{
				int v1=arr1[i1];
				int v2 = arr2[i1];
				
				if(v1!=v2)
					return false;
				
			}
		}
		else
		{
			if(abnTestType!=null)
				return false;
		}
		return true;
	}
	
	/** 日志输出方法 */
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("campaignType");
		writer.sb.Append(':');
		writer.sb.Append(campaignType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("coinFactor");
		writer.sb.Append(':');
		writer.sb.Append(coinFactor);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cowntDown");
		writer.sb.Append(':');
		writer.sb.Append(cowntDown);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardNum");
		writer.sb.Append(':');
		writer.sb.Append(rewardNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isOpen");
		writer.sb.Append(':');
		writer.sb.Append(isOpen);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("abTestType");
		writer.sb.Append(':');
		writer.sb.Append(abTestType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("abnTestType");
		writer.sb.Append(':');
		// The array is printed as its type followed by either =null or its length in parentheses
		// and a braced block of index:value lines. For example, [4,7] gives Array<int>(2), then
		// 0:4 and 1:7.
		writer.sb.Append("Array<int>");
		if(abnTestType!=null)
		{
			int[] values=abnTestType;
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
	}
	
	/** 析构方法(供二进制源使用) */
	protected override void toRelease(DataPool pool)
	{
		// Clears every number to 0, isOpen to false and abnTestType to null, the same values a new
		// instance starts with, because initDefault sets nothing.
		id=0;
		
		campaignType=0;
		
		coinFactor=(float)0;
		
		cowntDown=0;
		
		rewardId=0;
		
		rewardNum=0;
		
		isOpen=false;
		
		abTestType=0;
		
		abnTestType=null;
		
	}
}

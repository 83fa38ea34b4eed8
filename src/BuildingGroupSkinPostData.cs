/*
 * Holds a timestamp, an ordered list of ints and a preFunctionID, with full and simple binary read
 * and write, shadow and deep copy, equality, a text dump and pool reset. On the stream, startTime
 * comes first as a long, then skinList as a length followed by its values in index order, then
 * preFunctionID, and readers must follow the writers exactly. Unlike a set, the list keeps order
 * and duplicates, and equality compares it position by position. The list is created by
 * initDefault or by a read, and it is null after release.
 */
using ShineEngine;

/// <summary>
/// building更换外观结构(用于搭配)
/// </summary>
public class BuildingGroupSkinPostData:BaseData
{
	/// <summary>
	/// Copied into _dataID by the constructor, which lets the base type identify this class.
	/// </summary>
	public const int dataID=6197;
	
	/// <summary>
	/// 开始操作时服务器时间戳
	/// </summary>
	public long startTime;
	public int preFunctionID;
	/// <summary>
	/// Must be non-null when writing or copying, or nullObjError is called and no length is written
	/// for it.
	/// </summary>
	public IntList skinList;
	public BuildingGroupSkinPostData()
	{
		_dataID=dataID;
		
	}
	
	public override string getDataClassName()
	{
		return "BuildingGroupSkinPostData";
	}
	
	/// <summary>
	/// 读取字节流(完整件)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		var _startPos=stream.startReadObj();
		
		startTime=stream.readLong();
		
		{
			// This is the number of ints that follow, so the list [4, 4, 9] arrives as 3, then 4,
			// 4 and 9.
			int len=stream.readLen();
			
			// An existing list is cleared and reused, so code holding the same reference sees the
			// new contents.
			if(skinList!=null)
			{
				skinList.clear();
				skinList.ensureCapacity(len);
			}
			else
			{
				skinList=new IntList();
			}
			
			IntList mSkinList=skinList;
			
			// The countdown is only a loop counter. Values are appended in stream order, which
			// preserves index order.
			for(int i=len - 1;i >= 0;--i)
			{
				int v;
				v=stream.readInt();
				
				mSkinList.add(v);
			}
		}
		
		// Read after the list to match the writer. Reading it earlier would misalign both fields.
		preFunctionID=stream.readInt();
		
		stream.endReadObj(_startPos);
	}
	
	/// <summary>
	/// 写入字节流(完整件)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		var _startPos=stream.startWriteObj();
		
		stream.writeLong(startTime);
		
		if(skinList!=null)
		{
			stream.writeLen(skinList.size());
			
			if(!skinList.isEmpty())
			{
				// The loop is bounded by length() rather than values.Length, so only stored
				// entries are written.
				int[] values=skinList.getValues();
				
				for(int len=skinList.length(),i=0;i < len;++i)
				{
					int v=values[i];
					
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("skinList");
		}
		
		stream.writeInt(preFunctionID);
		
		stream.endWriteObj(_startPos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// Pairs only with toWriteBytesSimple, because no object markers are read.
		startTime=stream.readLong();
		
		{
			int len=stream.readLen();
			
			if(skinList!=null)
			{
				skinList.clear();
				skinList.ensureCapacity(len);
			}
			else
			{
				skinList=new IntList();
			}
			
			IntList mSkinList=skinList;
			
			for(int i=len - 1;i >= 0;--i)
			{
				int v;
				v=stream.readInt();
				
				mSkinList.add(v);
			}
		}
		
		preFunctionID=stream.readInt();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(startTime);
		
		if(skinList!=null)
		{
			stream.writeLen(skinList.size());
			
			if(!skinList.isEmpty())
			{
				int[] values=skinList.getValues();
				
				for(int len=skinList.length(),i=0;i < len;++i)
				{
					int v=values[i];
					
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("skinList");
		}
		
		stream.writeInt(preFunctionID);
	}
	
	/// <summary>
	/// collect shadow copy data
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is BuildingGroupSkinPostData))
			return;
		
		
		BuildingGroupSkinPostData mData=(BuildingGroupSkinPostData)data;
		
		startTime=mData.startTime;
		
		// Shares the source's list, so changes through either object show in both.
		skinList=mData.skinList;
		
		preFunctionID=mData.preFunctionID;
	}
	
	/// <summary>
	/// 复制数据
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is BuildingGroupSkinPostData))
			return;
		
		
		BuildingGroupSkinPostData mData=(BuildingGroupSkinPostData)data;
		
		startTime=mData.startTime;
		
		// Makes a deep copy, putting the values into this object's own list so the two lists stay
		// independent.
		if(mData.skinList!=null)
		{
			if(skinList!=null)
			{
				skinList.clear();
				skinList.ensureCapacity(mData.skinList.size());
			}
			else
			{
				skinList=new IntList();
			}
			
			IntList mSkinList=skinList;
			
			if(!mData.skinList.isEmpty())
			{
				int[] values=mData.skinList.getValues();
				
				for(int len=mData.skinList.length(),i=0;i < len;++i)
				{
					int v=values[i];
					
					mSkinList.add(v);
				}
			}
		}
		else
		{
			// Mirrors a null source list and reports it through nullObjError.
			skinList=null;
			nullObjError("skinList");
		}
		
		preFunctionID=mData.preFunctionID;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// Casts without a type check, so the argument must be this class.
		BuildingGroupSkinPostData mData=(BuildingGroupSkinPostData)data;
		
		if(startTime!=mData.startTime)
			return false;
		
		if(mData.skinList!=null)
		{
			if(skinList==null)
				return false;
			
			if(skinList.size()!=mData.skinList.size())
				return false;
			
			IntList values=skinList;
			IntList values2=mData.skinList;
			// Compares position by position, so [1, 2] and [2, 1] are unequal even though they
			// hold the same values.
			for(int len=values.size(),k=0;k < len;++k)
			{
				int v=values.get(k);
				
				int v2=values2.get(k);
				
				if(v!=v2)
					return false;
			}
		}
		else
		{
			if(skinList!=null)
				return false;
		}
		
		if(preFunctionID!=mData.preFunctionID)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("startTime");
		writer.sb.Append(':');
		writer.sb.Append(startTime);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("skinList");
		
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(skinList!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(skinList.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			IntList values=skinList;
			
			for(int len1=values.size(),i=0;i < len1;++i)
			{
				int v=values.get(i);
				
				writer.writeTabs();
				
				// Each entry prints as "index:value", for example "0:4".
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
		writer.sb.Append("preFunctionID");
		writer.sb.Append(':');
		writer.sb.Append(preFunctionID);
		writer.writeEnter();
		
	}
	
	public override void initDefault()
	{
		// Gives a fresh empty list so the writers do not reach nullObjError.
		skinList=new IntList();
	}
	
	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		startTime=0L;
		
		// After release the list stays null until initDefault or a read creates one.
		skinList=null;
		
		preFunctionID=0;
	}
}

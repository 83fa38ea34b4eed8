/*
 * Carries a record with id, type, excavateNum and a list of DIntData entries in lockGrid, and
 * implements the ShineEngine BaseData hooks for it. On the wire the three ints come first, then a
 * count of list elements, each serialized by its own readBytes/writeBytes call in the same Full or
 * Simple mode as the outer call. Deep copy creates new DIntData instances, and equality compares
 * the list in order through dataEquals. initDefault sets lockGrid to an empty list and toRelease
 * sets it to null.
 */
using ShineEngine;

/// <summary>
/// 迷宫障碍(auto generated)
/// </summary>
public class ExcavateMazeBarrierData:BaseData
{
	/// <summary>
	/// First int on the wire, ahead of type and excavateNum.
	/// </summary>
	public int id;
	/** 数据类型ID */
	public const int dataID=6414;
	/** 类型 */
	public int type;
	/** 挖掘次数 */
	public int excavateNum;
	/** 障碍坐标 */
	public ShineEngine.SList<DIntData> lockGrid;
	
	public ExcavateMazeBarrierData()
	{
		// Sets the inherited _dataID to this class's constant, 6414.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 数据类名字
	/// </summary>
	public override string getDataClassName()
	{
		return "ExcavateMazeBarrierData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is returned to endReadObj after the list, so the whole
		// record, nested elements included, sits inside one object bracket.
		int _off1=stream.startReadObj();
		this.id=stream.readInt();
		this.type=stream.readInt();
		this.excavateNum=stream.readInt();
		
		int len=stream.readLen();
		// An existing list is cleared and grown to len and reused; a null field gets a new SList.
		if(lockGrid!=null)
		{
			lockGrid.clear();
			lockGrid.ensureCapacity(len);
		}
		else
		{
			lockGrid=new ShineEngine.SList<DIntData>();
		}
		ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
		
		DIntData lockGridT_val;
		// The loop runs len times in stream order. Each element is created through
		// stream.createData(1), cast to DIntData and filled by its own readBytesFull, so element
		// order is kept.
		for(int i=len - 1;i >= 0;--i)
		{
			//data
			lockGridT_val=(DIntData)stream.createData(1);
			lockGridT_val.readBytesFull(stream);
			
			//add
			lockGridT.add(lockGridT_val);
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		stream.writeInt(this.id);
		stream.writeInt(this.type);
		stream.writeInt(this.excavateNum);
		if(this.lockGrid!=null)
		{
			// The count is size(). The loop then walks the first length() slots of getValues(),
			// writing each element with writeBytesFull or calling nullObjError("lockGridV") and
			// writing nothing for a null entry.
			stream.writeLen(this.lockGrid.size());
			
			if(!this.lockGrid.isEmpty())
			{
				ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
				DIntData lockGridT_val;
				DIntData[] lockGridT_values=this.lockGrid.getValues();
				
				for(int lockGridT_i=0,lockGridT_len=this.lockGrid.length();lockGridT_i < lockGridT_len;++lockGridT_i)
				{
					if((lockGridT_val=(DIntData)lockGridT_values[lockGridT_i])!=null)
					{
						lockGridT_val.writeBytesFull(stream);
					}
					else
					{
						nullObjError("lockGridV");
					}
				}
			}
		}
		else
		{
			nullObjError("lockGrid");
		}
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.id=stream.readInt();
		this.type=stream.readInt();
		this.excavateNum=stream.readInt();
		
		int len=stream.readLen();
		if(lockGrid!=null)
		{
			lockGrid.clear();
			lockGrid.ensureCapacity(len);
		}
		else
		{
			lockGrid=new ShineEngine.SList<DIntData>();
		}
		ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
		
		DIntData lockGridT_val;
		for(int i=len - 1;i >= 0;--i)
		{
			//data
			lockGridT_val=(DIntData)stream.createData(1);
			// Elements are read in Simple mode to match toWriteBytesSimple; mixing modes between
			// the outer record and its elements would not line up with the writer.
			lockGridT_val.readBytesSimple(stream);
			
			//add
			lockGridT.add(lockGridT_val);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.id);
		stream.writeInt(this.type);
		stream.writeInt(this.excavateNum);
		if(this.lockGrid!=null)
		{
			stream.writeLen(this.lockGrid.size());
			
			if(!this.lockGrid.isEmpty())
			{
				ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
				DIntData lockGridT_val;
				DIntData[] lockGridT_values=this.lockGrid.getValues();
				
				for(int lockGridT_i=0,lockGridT_len=this.lockGrid.length();lockGridT_i < lockGridT_len;++lockGridT_i)
				{
					if((lockGridT_val=(DIntData)lockGridT_values[lockGridT_i])!=null)
					{
						// Elements are written in Simple mode, in step with the outer Simple
						// write.
						lockGridT_val.writeBytesSimple(stream);
					}
					else
					{
						nullObjError("lockGridV");
					}
				}
			}
		}
		else
		{
			nullObjError("lockGrid");
		}
	}
	
	/// <summary>
	/// 复制(浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ExcavateMazeBarrierData))
		{
			return;
		}
		
		ExcavateMazeBarrierData mData=(ExcavateMazeBarrierData)data;
		
		this.id=mData.id;
		this.type=mData.type;
		this.excavateNum=mData.excavateNum;
		// Shares the same list instance with the source, so later adds or removals show up in both
		// objects.
		this.lockGrid=mData.lockGrid;
	}
	
	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ExcavateMazeBarrierData))
		{
			return;
		}
		
		ExcavateMazeBarrierData mData=(ExcavateMazeBarrierData)data;
		
		this.id=mData.id;
		this.type=mData.type;
		this.excavateNum=mData.excavateNum;
		// A null source list nulls this field and calls nullObjError; otherwise the target list is
		// cleared and refilled.
		if(mData.lockGrid!=null)
		{
			if(this.lockGrid!=null)
			{
				this.lockGrid.clear();
				this.lockGrid.ensureCapacity(mData.lockGrid.size());
			}
			else
			{
				this.lockGrid=new ShineEngine.SList<DIntData>();
			}
			ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
			
			if(!mData.lockGrid.isEmpty())
			{
				DIntData lockGridT_val;
				ShineEngine.SList<DIntData> lockGridS=mData.lockGrid;
				DIntData lockGridS_val;
				DIntData[] lockGridS_values=lockGridS.getValues();
				
				for(int lockGridS_i=0,lockGridS_len=lockGridS.length();lockGridS_i < lockGridS_len;++lockGridS_i)
				{
					if((lockGridS_val=(DIntData)lockGridS_values[lockGridS_i])!=null)
					{
						// Each non-null element becomes a new DIntData, created through
						// BytesControl rather than a stream and filled by copy(). A null source
						// element is added as null, which keeps indexes aligned with the source.
						lockGridT_val=(DIntData)BytesControl.createData(1);
						lockGridT_val.copy(lockGridS_val);
					}
					else
					{
						lockGridT_val=null;
						nullObjError("lockGridU");
					}
					lockGridT.add(lockGridT_val);
				}
			}
		}
		else
		{
			this.lockGrid=null;
			nullObjError("lockGrid");
		}
	}
	
	/// <summary>
	/// 是否全等判定
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast has no type check, so data must be an ExcavateMazeBarrierData or an
		// InvalidCastException is thrown.
		ExcavateMazeBarrierData mData=(ExcavateMazeBarrierData)data;
		
		if(this.id!=mData.id)
			return false;
		if(this.type!=mData.type)
			return false;
		if(this.excavateNum!=mData.excavateNum)
			return false;
		if(mData.lockGrid!=null)
		{
			if(this.lockGrid==null)
				return false;
			
			// Lists compare in order: same size, null at the same indexes, and dataEquals per
			// element, so [a,b] is not equal to [b,a].
			if(this.lockGrid.size()!=mData.lockGrid.size())
				return false;
			
			ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
			ShineEngine.SList<DIntData> lockGridS=mData.lockGrid;
			for(int lockGridT_len=lockGridT.size(),lockGridT_i=0;lockGridT_i < lockGridT_len;++lockGridT_i)
			{
				DIntData lockGridT_val=lockGridT.get(lockGridT_i);
				DIntData lockGridS_val=lockGridS.get(lockGridT_i);
				
				if(lockGridS_val!=null)
				{
					if(lockGridT_val==null)
						return false;
					
					if(!lockGridT_val.dataEquals(lockGridS_val))
						return false;
				}
				else if(lockGridT_val!=null)
					return false;
			}
		}
		else if(this.lockGrid!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 写入字符串形式(给human看的，一般debug用)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(this.id);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(this.type);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("excavateNum");
		writer.sb.Append(':');
		writer.sb.Append(this.excavateNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("lockGrid");
		writer.sb.Append(':');
		// The list prints as lockGrid:List<DIntData>(n) with one index:element line per entry.
		// Each element writes itself through writeDataString, and a null entry shows
		// DIntData=null.
		writer.sb.Append("List<DIntData>");
		if(this.lockGrid!=null)
		{
			ShineEngine.SList<DIntData> lockGridT=this.lockGrid;
			int lockGridT_len=lockGridT.size();
			writer.sb.Append('(');
			writer.sb.Append(lockGridT_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int lockGridT_i=0;lockGridT_i < lockGridT_len;++lockGridT_i)
			{
				DIntData lockGridT_val=(DIntData)lockGridT.get(lockGridT_i);
				writer.writeTabs();
				writer.sb.Append(lockGridT_i);
				writer.sb.Append(':');
				if(lockGridT_val!=null)
				{
					lockGridT_val.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("DIntData=null");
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
	}
	
	/// <summary>
	/// 设置默认值
	/// </summary>
	public override void initDefault()
	{
		// Only lockGrid needs a default; the int fields keep their current values.
		this.lockGrid=new ShineEngine.SList<DIntData>();
	}
	
	/// <summary>
	/// 回归到初始状态
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Nulls lockGrid instead of clearing it, so an object that shares it through toShadowCopy
		// keeps its elements.
		this.id=0;
		this.type=0;
		this.excavateNum=0;
		this.lockGrid=null;
	}
}

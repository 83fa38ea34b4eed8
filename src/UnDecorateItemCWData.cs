/*
 * Carries a list of int instance IDs and an int block ID for a client message through the
 * ShineEngine data layer. Reads reuse the existing IntList when there is one, clearing it and
 * reserving room for the incoming length, and otherwise allocate a new one. Writes emit the
 * length, then each element, then blockId. The shallow copy shares the source's list, while the
 * deep copy copies its values into this instance's own list.
 */
using ShineEngine;

/// <summary>
/// 卸载对应实例Id物品(传送点和漂流瓶)(cw->s)
/// </summary>
public class UnDecorateItemCWData:ClientOfflineWorkData
{
	/// <summary>
	/// 实例IDs
	/// </summary>
	public IntList instanceIds;
	
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6324;
	
	/// <summary>
	/// 区块ID
	/// </summary>
	public int blockId;
	
	/// <summary>
	/// 构造函数
	/// </summary>
	public UnDecorateItemCWData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "UnDecorateItemCWData";
	}
	
	/// <summary>
	/// 读取字节流(完整)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The layout inside the object wrapper is a length, that many ints, then blockId; it must
		// match toWriteBytesFull.
		int _num=stream.startReadObj();
		
		int len;
		
		len=stream.readLen();
		
		if(instanceIds!=null)
		{
			// Reusing the list avoids an allocation for a pooled instance, and clear drops old
			// values so the list holds only what is read.
			instanceIds.clear();instanceIds.ensureCapacity(len);
		}
		else
		{
			instanceIds=new IntList();
		}
		
		IntList instanceIdsT=instanceIds;
		int restNum=len;
		
		// The loop counts down only to run len times; values are appended in stream order, so a
		// length of 3 followed by 5, 7, 9 gives the list [5,7,9].
		for(int i=restNum-1;i>=0;--i)
		{
			int v;
			
			v=stream.readInt();
			
				instanceIdsT.add(v);
		}
		
		blockId=stream.readInt();
		
		stream.endReadObj(_num);
	}
	
	/// <summary>
	/// 写入字节流(完整)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _start_=stream.startWriteObj();
		
			if(instanceIds!=null)
			{
				stream.writeLen(instanceIds.size());
				
				if(!instanceIds.isEmpty())
				{
					int[] values9UFI=instanceIds.getValues();
					for(int i=0,len=instanceIds.length();i<len;++i)
					{
						int v=values9UFI[i];
						stream.writeInt(v);
					}
				}
			}
			else
			{
				// With a null list, nullObjError is called with the field name in place of the
				// length and elements, and blockId is still written after.
				this.nullObjError("instanceIds");
			}
			stream.writeInt(blockId);
		
		stream.endWriteObj(_start_);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		int len;
		
		// This uses the same length, ints, blockId layout as the full read, without the object
		// wrapper.
		len=stream.readLen();
		
		if(instanceIds!=null)
		{
			instanceIds.clear();instanceIds.ensureCapacity(len);
		}
		else
		{
			instanceIds=new IntList();
		}
		
		IntList instanceIdsT=instanceIds;
		int restNum=len;
		
		for(int i=restNum-1;i>=0;--i)
		{
			int v;
			
			v=stream.readInt();
			
				instanceIdsT.add(v);
		}
		
		blockId=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
			if(instanceIds!=null)
			{
				stream.writeLen(instanceIds.size());
				
				if(!instanceIds.isEmpty())
				{
					int[] values9UFI=instanceIds.getValues();
					for(int i=0,len=instanceIds.length();i<len;++i)
					{
						int v=values9UFI[i];
						stream.writeInt(v);
					}
				}
			}
			else
			{
				this.nullObjError("instanceIds");
			}
			stream.writeInt(blockId);
	}
	
	/// <summary>
	/// 复制(潜拷贝)(将自己除基础以外的各属性,全部赋值到目标对象)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is UnDecorateItemCWData))
			return;
		
		UnDecorateItemCWData dataT=(UnDecorateItemCWData)data;
		
		// The shallow copy shares the argument's IntList, so later changes to that list show
		// through both instances.
		instanceIds=dataT.instanceIds;
		blockId=dataT.blockId;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)(将自己除基础以外的各属性,全部克隆/复制创建到目标对象上)(如为空,则创建一个)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is UnDecorateItemCWData))
			return;
		
		UnDecorateItemCWData dataT=(UnDecorateItemCWData)data;
		
		// The deep copy fills this instance's own list element by element; a null source list sets
		// this one to null and reports nullObjError.
		if(dataT.instanceIds!=null)
		{
			if(instanceIds!=null)
			{
				instanceIds.clear();instanceIds.ensureCapacity(dataT.instanceIds.size());
			}
			else
			{
				instanceIds=new IntList();
			}
			
			IntList instanceIdsT=instanceIds;
			
			if(!dataT.instanceIds.isEmpty())
			{
				int[] values9UFI=dataT.instanceIds.getValues();
				
				for(int i=0,len=dataT.instanceIds.length();i<len;++i)
				{
					int k=values9UFI[i];
					
					instanceIdsT.add(k);
				}
			}
		}
		else
		{
			instanceIds=null;
			this.nullObjError("instanceIds");
		}
		
		blockId=dataT.blockId;
		
	}
	
	/// <summary>
	/// 是否数据相等(排除基础判定)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		UnDecorateItemCWData dataT=(UnDecorateItemCWData)data;
		
		// Two null lists count as equal and a null and a non-null list do not; non-null lists must
		// have equal size and equal values at each index.
		if(dataT.instanceIds!=null)
		{
			if(instanceIds==null)
				return false;
			
			if(instanceIds.size()!=dataT.instanceIds.size())
				return false;
			
				IntList dataT_instanceIds=dataT.instanceIds;
				
				IntList v_instanceIds=instanceIds;
				
				for(int i_instanceIds=v_instanceIds.size(),i=0;i<i_instanceIds;++i)
				{
					int v_instanceIds_T=v_instanceIds.get(i);
					int t_instanceIds=dataT_instanceIds.get(i);
					
					if(v_instanceIds_T!=t_instanceIds)
						return false;
				}
		}
		else
		{
			if(instanceIds!=null)
				return false;
		}
		
		if(blockId!=dataT.blockId)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("instanceIds");
		writer.sb.Append(':');
		// Writes a header like instanceIds:List<int>(2) followed by a braced block of index:value
		// lines, or instanceIds:List<int>=null.
		writer.sb.Append("List<int>");
		
		if(instanceIds!=null)
		{
			IntList v=instanceIds;
			int len=v.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int i=0;i<len;++i)
			{
				int v2=v.get(i);
				
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v2);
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
		writer.sb.Append("blockId");
		writer.sb.Append(':');
		writer.sb.Append(blockId);
		writer.writeEnter();
		
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		// A new empty list lets a freshly initialised instance take the non-null branches when
		// written.
		instanceIds=new IntList();
	}
	
	/// <summary>
	/// 惰性释放(每次用完后主动调用,来跟随释放)(new失效或不主动释放均不会释放)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// The list is set to null rather than cleared, so a later read or deep copy allocates a
		// new one through its null branch, as initDefault also does.
		instanceIds=null;
		blockId=0;
		
	}
}

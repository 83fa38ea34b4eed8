/*
 * Holds a reward notice for a function: a long timestamp, a function id and a list of ItemData
 * rewards, carried through the ShineEngine data framework. The full and simple read/write pairs
 * use the fixed order bornTime, a length-prefixed rewardList, then functionID, so each read must
 * mirror its matching write. Shallow copy shares the list reference, while deep copy rebuilds the
 * list with cloned items. toDataEquals checks the fields in wire order. initDefault gives an empty
 * list and toRelease sets it to null.
 */
using ShineEngine;

/// <summary>
/// 功能奖励提示数据
/// </summary>
public class FuncRewardTipsData:BaseData
{
	/// <summary>
	/// 序号 id
	/// </summary>
	public const int dataID=6246;
	
	/// <summary>
	/// 时间戳
	/// </summary>
	public long bornTime;
	/// <summary>
	/// 功能开启ID
	/// </summary>
	public int functionID;
	/// <summary>
	/// 奖励列表
	/// </summary>
	public SList<ItemData> rewardList;
	
	public FuncRewardTipsData()
	{
		// Every instance carries dataID 6246 in the base field _dataID.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名(本身类名而非实例类名,影响序列化)
	/// </summary>
	public override string getDataClassName() {return "FuncRewardTipsData";}
	
	/// <summary>
	/// 读取字节流(完整读)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		////object长度限制
		var _objLen=stream.startReadObj();
		// The wire order is bornTime, rewardList, functionID, so functionID comes last even though
		// it is declared before the list; every read and write in this class keeps this order.
		bornTime=stream.readLong();
		{
			int len=stream.readLen();
			// An existing list is cleared and refilled in place, so any other holder of the same
			// reference sees the new rewards.
			if(rewardList!=null)
			{
				rewardList.clear();
				rewardList.ensureCapacity(len);
			}
			else
			{
				rewardList=new SList<ItemData>();
			}
			
			var arrt=rewardList;
			
			// The loop only counts len records; each one is appended in stream order, e.g. len 3
			// runs i=2,1,0 and appends the first, second and third records.
			for(int i=len-1;i>=0;--i)
			{
				ItemData v;
				BaseData bb=stream.readDataFullNotNull();
				
				if(bb!=null)
				{
					if(bb is ItemData)
					{
						v=(ItemData)bb;
					}
					else
					{
						// A decoded object that is not ItemData is shallow-copied into a new
						// ItemData; throwTypeReadError is called first unless that object's type
						// is a base of ItemData.
						v=new ItemData();
						
						if(!bb.GetType().IsAssignableFrom(typeof(ItemData)))
						{
							stream.throwTypeReadError(typeof(ItemData),bb.GetType());
						}
						
						v.shadowCopy(bb);
					}
				}
				else
				{
					// A null from readDataFullNotNull is kept as a null entry.
					v=null;
				}
				
				arrt.add(v);
			}
		}
		// functionID is read only after all reward records are consumed, matching
		// toWriteBytesFull.
		functionID=stream.readInt();
		
		////读完长度限制
		stream.endReadObj(_objLen);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		////object开始
		var _objLen=stream.startWriteObj();
		stream.writeLong(this.bornTime);
		// A null list or null element is not written; it goes to nullObjError under the name
		// "rewardList" or "rewardListV", and functionID is still written afterwards.
		if(this.rewardList!=null)
		{
			stream.writeLen(this.rewardList.size());
			
			if(!this.rewardList.isEmpty())
			{
				ItemData[] values=this.rewardList.getValues();
				ItemData v;
				
				for(int i=0,len=this.rewardList.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("rewardListV");
					}
				}
			}
		}
		else
		{
			nullObjError("rewardList");
		}
		stream.writeInt(this.functionID);
		
		////object结尾
		stream.endWriteObj(_objLen);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.bornTime=stream.readLong();
		{
			int len=stream.readLen();
			if(this.rewardList!=null)
			{
				this.rewardList.clear();
				this.rewardList.ensureCapacity(len);
			}
			else
			{
				this.rewardList=new SList<ItemData>();
			}
			
			var arrt=this.rewardList;
			
			for(int i=len-1;i>=0;--i)
			{
				// The simple form has no object length wrapper and casts each record straight to
				// ItemData, so a record of any other type throws InvalidCastException.
				ItemData v=(ItemData)stream.readDataSimpleNotNull();
				arrt.add(v);
			}
		}
		this.functionID=stream.readInt();
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(this.bornTime);
		if(this.rewardList!=null)
		{
			stream.writeLen(this.rewardList.size());
			
			if(!this.rewardList.isEmpty())
			{
				ItemData[] values=this.rewardList.getValues();
				ItemData v;
				
				for(int i=0,len=this.rewardList.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("rewardListV");
					}
				}
			}
		}
		else
		{
			nullObjError("rewardList");
		}
		stream.writeInt(this.functionID);
		
	}
	
	/// <summary>
	/// 复制(潜拷贝)(复制引用,不复制自己)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is FuncRewardTipsData))
			return;
		
		FuncRewardTipsData mData=(FuncRewardTipsData)data;
		
		this.bornTime=mData.bornTime;
		// The list reference is shared, so changing the rewards of either object changes both.
		this.rewardList=mData.rewardList;
		this.functionID=mData.functionID;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)(复制引用,及自己)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is FuncRewardTipsData))
			return;
		
		FuncRewardTipsData mData=(FuncRewardTipsData)data;
		
		this.bornTime=mData.bornTime;
		if(mData.rewardList!=null)
		{
			if(this.rewardList!=null)
			{
				this.rewardList.clear();
				this.rewardList.ensureCapacity(mData.rewardList.size());
			}
			else
			{
				this.rewardList=new SList<ItemData>();
			}
			
			var arr=this.rewardList;
			
			if(!mData.rewardList.isEmpty())
			{
				ItemData[] values=mData.rewardList.getValues();
				ItemData v;
				
				for(int i=0,len=mData.rewardList.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						// Non-null rewards are cloned so this copy owns them; a null reward is
						// reported to nullObjError and, if that call returns, is appended as null.
						v=(ItemData)v.clone();
					}
					else
					{
						nullObjError("rewardListU");
					}
					
					arr.add(v);
				}
			}
		}
		else
		{
			// A null source list makes this list null too, and functionID is still copied
			// afterwards.
			this.rewardList=null;
			nullObjError("rewardList");
		}
		this.functionID=mData.functionID;
		
	}
	
	/// <summary>
	/// 是否数据相同(判断内部数据,不判断基础内容)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The unchecked cast requires data to be a FuncRewardTipsData; any other type throws here.
		FuncRewardTipsData mData=(FuncRewardTipsData)data;
		
		if(this.bornTime!=mData.bornTime)
			return false;
		
		if(mData.rewardList!=null)
		{
			if(this.rewardList==null)
				return false;
			
			if(this.rewardList.size()!=mData.rewardList.size())
				return false;
			
			var values=this.rewardList;
			var values2=mData.rewardList;
			
			// Rewards are compared by index from the end: null matches only null, and non-null
			// pairs must pass dataEquals; functionID is checked only once the list matches.
			for(int i=values.size()-1;i>=0;--i)
			{
				var v1=values.get(i);
				var v2=values2.get(i);
				
				if(v2!=null)
				{
					if(v1==null)
						return false;
					
					if(!v1.dataEquals(v2))
						return false;
				}
				else
				{
					if(v1!=null)
						return false;
				}
			}
			
		}
		else
		{
			if(this.rewardList!=null)
				return false;
		}
		if(this.functionID!=mData.functionID)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// 创建数据对应的字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("bornTime");
		writer.sb.Append(':');
		writer.sb.Append(this.bornTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardList");
		writer.sb.Append(':');
		// One reward prints as "rewardList:List<ItemData>(1)" followed by a braced block with a
		// "0:" line; a null list prints as "rewardList:List<ItemData>=null".
		writer.sb.Append("List<ItemData>");
		
		if(this.rewardList!=null)
		{
			SList<ItemData> arr=(SList<ItemData>)this.rewardList;
			int len=arr.size();
			
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;++i)
			{
				var v=arr.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData");
					writer.sb.Append('=');
					writer.sb.Append("null");
				}
				
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append('=');
			writer.sb.Append("null");
		}
		
		writer.writeEnter();
		// functionID is printed after the list block, following the same order as the wire format.
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(this.functionID);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// This is the only place that creates the list outside reading and copying; toRelease sets
		// it to null.
		rewardList=new SList<ItemData>();
	}
	
	/// <summary>
	/// 自动重置属性(自身重置)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.bornTime=0L;
		// Until initDefault, a read or toCopy restores the list, any write reports nullObjError
		// for "rewardList".
		this.rewardList=null;
		this.functionID=0;
	}
}

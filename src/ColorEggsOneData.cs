/*
 * Holds one appearance entry: an id, a position id and a list of ItemData, carried through the
 * ShineEngine data framework. The full and simple read/write pairs use the fixed order id,
 * positionID, then a length-prefixed item list, so each read must mirror its matching write.
 * Shallow copy shares the list reference, while deep copy rebuilds the list with cloned items.
 * toDataEquals compares field by field and item by item. initDefault gives an empty list and
 * toRelease sets it to null.
 */
using ShineEngine;

/// <summary>
///刷新小人外显数据
/// </summary>
public class ColorEggsOneData:BaseData
{
	/// <summary>
	/// 序号 id
	/// </summary>
	public const int dataID=6254;
	
	/// <summary>
	/// id
	/// </summary>
	public int id;
	/// <summary>
	/// 外显属性集 List&lt;ItemData&gt;
	/// </summary>
	public SList<ItemData> items;
	/// <summary>
	/// 外显位置
	/// </summary>
	public int positionID;
	
	public ColorEggsOneData()
	{
		// Every instance, however it is created, carries dataID 6254 in the base field _dataID.
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名(本身类名而非实例类名,影响序列化)
	/// </summary>
	public override string getDataClassName() {return "ColorEggsOneData";}
	
	/// <summary>
	/// 读取字节流(完整读)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		////object长度限制
		var _objLen=stream.startReadObj();
		// The wire order is id, positionID, then items, which is not the declaration order;
		// toWriteBytesFull writes in this same order, so any change must be made in both.
		id=stream.readInt();
		positionID=stream.readInt();
		{
			// An existing list is cleared and reused rather than replaced, so any other holder of
			// that reference sees the newly read contents.
			int len=stream.readLen();
			if(items!=null)
			{
				items.clear();
				items.ensureCapacity(len);
			}
			else
			{
				items=new SList<ItemData>();
			}
			
			var arrt=items;
			
			// The loop only counts len records, and each one is appended, so stream order is kept;
			// for len 2 it runs i=1 then i=0 and appends the first record, then the second.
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
						// A decoded object of another type becomes a new ItemData by shallow copy;
						// throwTypeReadError is called first unless that object's type is a base
						// of ItemData.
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
					// A null from readDataFullNotNull is kept as a null slot in the list.
					v=null;
				}
				
				arrt.add(v);
			}
		}
		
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
		stream.writeInt(this.id);
		stream.writeInt(this.positionID);
		// A null list or a null element is not written; it is passed to nullObjError under the
		// name "items" or "itemsV".
		if(this.items!=null)
		{
			stream.writeLen(this.items.size());
			
			if(!this.items.isEmpty())
			{
				ItemData[] values=this.items.getValues();
				ItemData v;
				
				for(int i=0,len=this.items.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						stream.writeDataFullNotNull(v);
					}
					else
					{
						nullObjError("itemsV");
					}
				}
			}
		}
		else
		{
			nullObjError("items");
		}
		
		////object结尾
		stream.endWriteObj(_objLen);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		this.id=stream.readInt();
		this.positionID=stream.readInt();
		{
			int len=stream.readLen();
			if(this.items!=null)
			{
				this.items.clear();
				this.items.ensureCapacity(len);
			}
			else
			{
				this.items=new SList<ItemData>();
			}
			
			var arrt=this.items;
			
			for(int i=len-1;i>=0;--i)
			{
				// The simple form has no object length wrapper and casts each record straight to
				// ItemData, so a record of any other type throws InvalidCastException.
				ItemData v=(ItemData)stream.readDataSimpleNotNull();
				arrt.add(v);
			}
		}
		
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(this.id);
		stream.writeInt(this.positionID);
		if(this.items!=null)
		{
			stream.writeLen(this.items.size());
			
			if(!this.items.isEmpty())
			{
				ItemData[] values=this.items.getValues();
				ItemData v;
				
				for(int i=0,len=this.items.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						stream.writeDataSimpleNotNull(v);
					}
					else
					{
						nullObjError("itemsV");
					}
				}
			}
		}
		else
		{
			nullObjError("items");
		}
		
	}
	
	/// <summary>
	/// 复制(潜拷贝)(复制引用,不复制自己)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ColorEggsOneData))
			return;
		
		ColorEggsOneData mData=(ColorEggsOneData)data;
		
		this.id=mData.id;
		this.positionID=mData.positionID;
		// Only the reference is copied, so later changes to either object's list show up in both.
		this.items=mData.items;
		
	}
	
	/// <summary>
	/// 复制(深拷贝)(复制引用,及自己)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is ColorEggsOneData))
			return;
		
		ColorEggsOneData mData=(ColorEggsOneData)data;
		
		this.id=mData.id;
		this.positionID=mData.positionID;
		if(mData.items!=null)
		{
			if(this.items!=null)
			{
				this.items.clear();
				this.items.ensureCapacity(mData.items.size());
			}
			else
			{
				this.items=new SList<ItemData>();
			}
			
			var arr=this.items;
			
			if(!mData.items.isEmpty())
			{
				ItemData[] values=mData.items.getValues();
				ItemData v;
				
				for(int i=0,len=mData.items.length();i<len;++i)
				{
					if((v=values[i])!=null)
					{
						// Each non-null item is cloned so this copy owns its items; a null item
						// goes to nullObjError and, if that call returns, is still appended as
						// null.
						v=(ItemData)v.clone();
					}
					else
					{
						nullObjError("itemsU");
					}
					
					arr.add(v);
				}
			}
		}
		else
		{
			// A null source list leaves this list null too before the error is reported.
			this.items=null;
			nullObjError("items");
		}
		
	}
	
	/// <summary>
	/// 是否数据相同(判断内部数据,不判断基础内容)
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The unchecked cast requires data to be a ColorEggsOneData; any other type throws here.
		ColorEggsOneData mData=(ColorEggsOneData)data;
		
		if(this.id!=mData.id)
			return false;
		
		if(this.positionID!=mData.positionID)
			return false;
		
		if(mData.items!=null)
		{
			if(this.items==null)
				return false;
			
			if(this.items.size()!=mData.items.size())
				return false;
			
			var values=this.items;
			var values2=mData.items;
			
			// Items are compared by index from the end: null matches only null, and non-null pairs
			// must pass dataEquals.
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
			if(this.items!=null)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 创建数据对应的字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(this.id);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("positionID");
		writer.sb.Append(':');
		writer.sb.Append(this.positionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("items");
		writer.sb.Append(':');
		// A two-item list prints as "items:List<ItemData>(2)" followed by a braced block with one
		// "index:" line per item; a null list prints as "items:List<ItemData>=null".
		writer.sb.Append("List<ItemData>");
		
		if(this.items!=null)
		{
			SList<ItemData> arr=(SList<ItemData>)this.items;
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
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		items=new SList<ItemData>();
	}
	
	/// <summary>
	/// 自动重置属性(自身重置)
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		this.id=0;
		this.positionID=0;
		// After release the list is null; reads and toCopy recreate it, but writing before then
		// reports nullObjError for "items".
		this.items=null;
	}
}

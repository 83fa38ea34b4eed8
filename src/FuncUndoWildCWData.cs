/*
 * Records, as client offline work data, a list of ItemData objects, a way value and a cost.
 * Serializers keep the order list, way, cost after the base fields, with the list written as a
 * length followed by each item as nested data, in full or simple form to match the enclosing call.
 * The full read accepts a stored object of another data type by copying it into a new ItemData.
 * toCopy clones each item, so the copy owns separate items, while toShadowCopy shares them.
 * initDefault supplies an empty list and toRelease drops it.
 */
using ShineEngine;

/// <summary>
/// 野牛使用功能
/// </summary>
public class FuncUndoWildCWData:ClientOfflineWorkData
{
	/** 类型ID */
	public const int dataID=6281;
	/** 部署 */
	public SList<ItemData> itemData;
	/** way */
	public int way;
	/** 消耗数量 */
	public int cost;
	
	public FuncUndoWildCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FuncUndoWildCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		int len=stream.readLen();
		
		// The existing list is cleared and reused, with room for len items; only a null list is
		// replaced.
		if(itemData!=null)
		{
			((BaseList<ItemData>)itemData).clear();
			((BaseList<ItemData>)itemData).ensureCapacity(len);
		}
		else
		{itemData=new SList<ItemData>();}
		
		SList<ItemData> itemDataG=itemData;
		
		for(int lenG=len-1;lenG>=0;--lenG)
		{
			ItemData v1;
			// Each item comes back as a BaseData whose concrete type is decided by what the stream
			// holds.
			BaseData v1I=stream.readDataFullNotNull();
			
			if(v1I!=null)
			{
				if(v1I is ItemData)
				{
					v1=(ItemData)v1I;
				}
				else
				{
					// A result of another type is accepted only when its type IsAssignableFrom
					// ItemData; otherwise throwTypeReadError is called. shadowCopy then fills the
					// fresh ItemData from it.
					v1=new ItemData();
					
					if(!v1I.GetType().IsAssignableFrom(typeof(ItemData)))
					{
						stream.throwTypeReadError(typeof(ItemData),v1I.GetType());
					}
					
					v1.shadowCopy(v1I);
				}
			}
			else
			{
				// A null result is kept as a null element, so list positions stay aligned with the
				// stream.
				v1=null;
			}
			
			itemDataG.add(v1);
		}
		
		way=stream.readInt();
		
		cost=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		if(itemData!=null)
		{
			stream.writeLen(((BaseList<ItemData>)itemData).size());
			
			if(!((BaseList<ItemData>)itemData).isEmpty())
			{
				ItemData[] itemDataV=itemData.getValues();
				ItemData v1;
				
				for(int itemDataI=0,itemDataLen=((BaseList<ItemData>)itemData).length();itemDataI<itemDataLen;++itemDataI)
				{
					// A null element is reported through nullObjError and is not written.
					if((v1=itemDataV[itemDataI])!=null)
					{
						stream.writeDataFullNotNull(v1);
					}
					else
					{
						nullObjError("itemDataV");
					}
				}
			}
		}
		else
		{
			nullObjError("itemData");
		}
		
		stream.writeInt(way);
		
		stream.writeInt(cost);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		int len=stream.readLen();
		
		if(itemData!=null)
		{
			((BaseList<ItemData>)itemData).clear();
			((BaseList<ItemData>)itemData).ensureCapacity(len);
		}
		else
		{itemData=new SList<ItemData>();}
		
		SList<ItemData> itemDataG=itemData;
		
		for(int lenG=len-1;lenG>=0;--lenG)
		{
			ItemData v1;
			// Unlike the full read, the result is cast straight to ItemData, with no fallback copy
			// for other types.
			v1=(ItemData)stream.readDataSimpleNotNull();
			
			itemDataG.add(v1);
		}
		
		way=stream.readInt();
		
		cost=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(itemData!=null)
		{
			stream.writeLen(((BaseList<ItemData>)itemData).size());
			
			if(!((BaseList<ItemData>)itemData).isEmpty())
			{
				ItemData[] itemDataV=itemData.getValues();
				ItemData v1;
				
				for(int itemDataI=0,itemDataLen=((BaseList<ItemData>)itemData).length();itemDataI<itemDataLen;++itemDataI)
				{
					if((v1=itemDataV[itemDataI])!=null)
					{
						stream.writeDataSimpleNotNull(v1);
					}
					else
					{
						nullObjError("itemDataV");
					}
				}
			}
		}
		else
		{
			nullObjError("itemData");
		}
		
		stream.writeInt(way);
		
		stream.writeInt(cost);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is FuncUndoWildCWData))
			return;
		
		FuncUndoWildCWData mData=(FuncUndoWildCWData)data;
		
		// Shares the source's list and its ItemData objects, so edits through either instance
		// affect both.
		itemData=mData.itemData;
		
		way=mData.way;
		
		cost=mData.cost;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is FuncUndoWildCWData))
			return;
		
		FuncUndoWildCWData mData=(FuncUndoWildCWData)data;
		
		if(mData.itemData!=null)
		{
			if(itemData!=null)
			{
				((BaseList<ItemData>)itemData).clear();
				((BaseList<ItemData>)itemData).ensureCapacity(mData.itemData.size());
			}
			else
			{itemData=new SList<ItemData>();}
			
			SList<ItemData> itemDataG=itemData;
			
			if(!((BaseList<ItemData>)mData.itemData).isEmpty())
			{
				ItemData[] itemDataV=mData.itemData.getValues();
				ItemData v1;
				ItemData v1U;
				
				// Each non-null item is cloned so that this object owns its items; a null item is
				// added as null and reported through nullObjError.
				for(int itemDataU=0,itemDataLen=((BaseList<ItemData>)mData.itemData).length();itemDataU<itemDataLen;++itemDataU)
				{
					if((v1U=itemDataV[itemDataU])!=null)
					{
						v1=(ItemData)v1U.clone();
					}
					else
					{
						v1=null;nullObjError("itemDataU");
					}
					
					itemDataG.add(v1);
				}
			}
		}
		else
		{
			// A null source list sets this list to null as well, and reports it through
			// nullObjError.
			itemData=null;nullObjError("itemData");
		}
		
		way=mData.way;
		
		cost=mData.cost;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		FuncUndoWildCWData mData=(FuncUndoWildCWData)data;
		
		// The lists match when both are null, or when they have equal size and each pair at the
		// same index is either both null or equal by dataEquals.
		if(mData.itemData!=null)
		{
			if(itemData==null)
				return false;
			
			if(((BaseList<ItemData>)itemData).size()!=((BaseList<ItemData>)mData.itemData).size())
				return false;
			
			SList<ItemData> v0=itemData;
			SList<ItemData> v1=mData.itemData;
			
			for(int v2=((BaseList<ItemData>)v0).size(),v3=0;v3<v2;++v3)
			{
				ItemData v4=v0.get(v3);
				ItemData v5=v1.get(v3);
				
				if(v5!=null)
				{
					if(v4==null)
						return false;
					
					if(!v4.dataEquals(v5))
						return false;
				}
				else if(v4!=null)
				{
					return false;
				}
			}
		}
		else if(itemData!=null)
		{
			return false;
		}
		
		if(way!=mData.way)
			return false;
		
		if(cost!=mData.cost)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();writer.sb.Append("itemData");writer.sb.Append(':');
		
		writer.sb.Append("List<ItemData>");
		
		if(itemData!=null)
		{
			SList<ItemData> itemDataG=itemData;
			
			int v1=((BaseList<ItemData>)itemDataG).size();
	
			writer.sb.Append('(');
			writer.sb.Append(v1);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int v0=0;v0<v1;++v0)
			{
				ItemData v2=itemDataG.get(v0);
				
				writer.writeTabs();
				
				writer.sb.Append(v0);
				writer.sb.Append(':');
				
				// Each item prints its own nested dump after its index; a null item prints
				// ItemData=null.
				if(v2!=null)
				{
					v2.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData=null");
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
		
		writer.writeTabs();writer.sb.Append("way");writer.sb.Append(':');writer.sb.Append(way);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("cost");writer.sb.Append(':');writer.sb.Append(cost);writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		// An empty list lets a fresh instance write a zero length instead of reaching the null
		// report.
		itemData=new SList<ItemData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		// Only the list reference is dropped; a later read builds a new list because the field is
		// null.
		itemData=null;
		
		way=0;
		
		cost=0;
	}
}

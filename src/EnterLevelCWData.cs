/*
 * Holds the record of entering a level, made of a level id, an entry rate and a list of item ids,
 * as client offline work data. It moves that record between byte streams, copies, equality checks
 * and a text dump. Every serializer keeps one field order after the base class's fields: level,
 * then the list as a length followed by its ints, then enterRate. The full forms wrap those fields
 * in an object frame, opened by startReadObj or startWriteObj and closed by the matching end call,
 * and the simple forms write them bare. initDefault gives a fresh empty list, and toRelease clears
 * every field before pooling.
 */
using ShineEngine;

/// <summary>
/// 进入某个关卡
/// </summary>
public class EnterLevelCWData:ClientOfflineWorkData
{
	/** 类型ID */
	public const int dataID=6115;
	/** 关卡ID */
	public int level;
	/** 进入概率 */
	public int enterRate;
	/** 关卡选出来的特殊道具 */
	public IntList selectItemList;
	
	public EnterLevelCWData()
	{
		// Stamps the instance with this type's ID, 6115, in the inherited _dataID field.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "EnterLevelCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		level=stream.readInt();
		
		// The list length comes right after level and before enterRate, so the order on the stream
		// differs from the order the fields are declared in.
		int len=stream.readLen();
		
		// An existing list is cleared and reused, with room for len items, instead of being
		// replaced; only a null list gets a new IntList.
		if(selectItemList!=null)
		{
			((BaseList<int>)selectItemList).clear();
			((BaseList<int>)selectItemList).ensureCapacity(len);
		}
		else
		{selectItemList=new IntList();}
		
		IntList selectItemListG=selectItemList;
		
		// The countdown only counts len reads, and items are appended in stream order: a length of
		// 3 followed by 4, 8, 2 yields the list [4, 8, 2].
		for(int lenG=len-1;lenG>=0;--lenG)
		{
			int v1;
			v1=stream.readInt();
			
			selectItemListG.add(v1);
		}
		
		enterRate=stream.readInt();
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.writeInt(level);
		
		// A null list is reported through nullObjError instead of being written, and an empty list
		// writes only a zero length.
		if(selectItemList!=null)
		{
			stream.writeLen(((BaseList<int>)selectItemList).size());
			
			if(!((BaseList<int>)selectItemList).isEmpty())
			{
				int[] selectItemListV=selectItemList.getValues();
				
				for(int selectItemListI=0,selectItemListLen=((BaseList<int>)selectItemList).length();selectItemListI<selectItemListLen;++selectItemListI)
				{
					int v1=selectItemListV[selectItemListI];
					
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("selectItemList");
		}
		
		stream.writeInt(enterRate);
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// Same field order as toReadBytesFull, without the object frame.
		level=stream.readInt();
		
		int len=stream.readLen();
		
		if(selectItemList!=null)
		{
			((BaseList<int>)selectItemList).clear();
			((BaseList<int>)selectItemList).ensureCapacity(len);
		}
		else
		{selectItemList=new IntList();}
		
		IntList selectItemListG=selectItemList;
		
		for(int lenG=len-1;lenG>=0;--lenG)
		{
			int v1;
			v1=stream.readInt();
			
			selectItemListG.add(v1);
		}
		
		enterRate=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(level);
		
		if(selectItemList!=null)
		{
			stream.writeLen(((BaseList<int>)selectItemList).size());
			
			if(!((BaseList<int>)selectItemList).isEmpty())
			{
				int[] selectItemListV=selectItemList.getValues();
				
				for(int selectItemListI=0,selectItemListLen=((BaseList<int>)selectItemList).length();selectItemListI<selectItemListLen;++selectItemListI)
				{
					int v1=selectItemListV[selectItemListI];
					
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("selectItemList");
		}
		
		stream.writeInt(enterRate);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is EnterLevelCWData))
			return;
		
		EnterLevelCWData mData=(EnterLevelCWData)data;
		
		level=mData.level;
		
		// Shares the source's list instance, so later changes to the list through either object
		// show in both; a source of another type leaves this object's fields unchanged.
		selectItemList=mData.selectItemList;
		
		enterRate=mData.enterRate;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is EnterLevelCWData))
			return;
		
		EnterLevelCWData mData=(EnterLevelCWData)data;
		
		level=mData.level;
		
		// The ints are copied into this object's own list, which is reused when present; a null
		// source list sets this list to null and reports through nullObjError.
		if(mData.selectItemList!=null)
		{
			if(selectItemList!=null)
			{
				((BaseList<int>)selectItemList).clear();
				((BaseList<int>)selectItemList).ensureCapacity(mData.selectItemList.size());
			}
			else
			{selectItemList=new IntList();}
			
			IntList selectItemListG=selectItemList;
			
			if(!((BaseList<int>)mData.selectItemList).isEmpty())
			{
				int[] selectItemListV=mData.selectItemList.getValues();
				
				for(int selectItemListI=0,selectItemListLen=((BaseList<int>)mData.selectItemList).length();selectItemListI<selectItemListLen;++selectItemListI)
				{
					int v1=selectItemListV[selectItemListI];
					
					selectItemListG.add(v1);
				}
			}
		}
		else
		{
			selectItemList=null;nullObjError("selectItemList");
		}
		
		enterRate=mData.enterRate;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// The cast expects an EnterLevelCWData; the lists match only when both are null, or when
		// both hold the same ints in the same order.
		EnterLevelCWData mData=(EnterLevelCWData)data;
		
		if(level!=mData.level)
			return false;
		
		if(mData.selectItemList!=null)
		{
			if(selectItemList==null)
				return false;
			
			if(((BaseList<int>)selectItemList).size()!=((BaseList<int>)mData.selectItemList).size())
				return false;
			
			IntList v0=selectItemList;
			IntList v1=mData.selectItemList;
			
			for(int v2=((BaseList<int>)v0).size(),v3=0;v3<v2;++v3)
			{
				int v4=v0.get(v3);
				int v5=v1.get(v3);
				
				if(v4!=v5)
					return false;
			}
		}
		else if(selectItemList!=null)
		{
			return false;
		}
		
		if(enterRate!=mData.enterRate)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();writer.sb.Append("level");writer.sb.Append(':');writer.sb.Append(level);writer.writeEnter();
		
		writer.writeTabs();writer.sb.Append("selectItemList");writer.sb.Append(':');
		
		writer.sb.Append("List<int>");
		
		if(selectItemList!=null)
		{
			IntList selectItemListG=selectItemList;
			
			int v1=((BaseList<int>)selectItemListG).size();
	
			writer.sb.Append('(');
			writer.sb.Append(v1);
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			for(int v0=0;v0<v1;++v0)
			{
				int v2=selectItemListG.get(v0);
				
				writer.writeTabs();
				
				writer.sb.Append(v0);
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
		
		writer.writeTabs();writer.sb.Append("enterRate");writer.sb.Append(':');writer.sb.Append(enterRate);writer.writeEnter();
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		// Starts with an empty list so that a fresh instance has a list for the writers.
		selectItemList=new IntList();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		level=0;
		
		// Drops the list reference instead of clearing it; a later read allocates a new list
		// because the field is null.
		selectItemList=null;
		
		enterRate=0;
	}
}

/*
 * Keeps two int counters and an ordered list of ClientOfflineWorkData entries, registered under
 * dataID 6095. Both byte layouts write index, then receivedIndex, then a length-prefixed run of
 * entries, each nested in the same full or simple form as the outer call. Readers clear and refill
 * an existing list rather than allocating a new one. Writers report a null list or null entry
 * through nullObjError instead of writing it. A shallow copy shares the list object, while a deep
 * copy clones every entry. Release returns each entry to the pool and keeps the emptied list.
 */
using System;
using ShineEngine;

/// <summary>
/// 客户端离线事务组(待服务器确认的事务)
/// </summary>
public class ClientOfflineWorkListData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=6095;

	/// <summary>
	/// 已分配的最大事务序号
	/// </summary>
	public int index;

	/// <summary>
	/// 服务器已确认的事务序号
	/// </summary>
	public int receivedIndex;

	/// <summary>
	/// 事务组
	/// </summary>
	public SList<ClientOfflineWorkData> list;

	/// <summary>
	/// Storing the constant in _dataID is what identifies instances of this class to the base data
	/// machinery.
	/// </summary>
	public ClientOfflineWorkListData()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ClientOfflineWorkListData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		index=stream.readInt();

		receivedIndex=stream.readInt();

		// Reading replaces the contents instead of appending; a list holding 3 old entries that
		// reads listLen 2 ends with exactly 2.
		int listLen=stream.readLen();
		if(list!=null)
		{
			list.clear();
		}
		else
		{
			list=new SList<ClientOfflineWorkData>();
		}
		for(int i=0;i<listLen;++i)
		{
			// The nested result is cast directly, so an entry of any other type throws
			// InvalidCastException here.
			list.add((ClientOfflineWorkData)stream.readDataFullNotNull());
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(index);

		stream.writeInt(receivedIndex);

		// The count goes out first, then the entries in list order; the reader loops exactly that
		// many times.
		if(list!=null)
		{
			stream.writeLen(list.size());
			for(int i=0,len=list.size();i<len;++i)
			{
				ClientOfflineWorkData v=list.get(i);
				if(v!=null)
				{
					stream.writeDataFullNotNull(v);
				}
				else
				{
					// A null entry produces no bytes for that slot; it is passed to nullObjError
					// instead.
					nullObjError("listV");
				}
			}
		}
		else
		{
			nullObjError("list");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		index=stream.readInt();

		receivedIndex=stream.readInt();

		int listLen=stream.readLen();
		if(list!=null)
		{
			list.clear();
		}
		else
		{
			list=new SList<ClientOfflineWorkData>();
		}
		for(int i=0;i<listLen;++i)
		{
			list.add((ClientOfflineWorkData)stream.readDataSimpleNotNull());
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeInt(index);

		stream.writeInt(receivedIndex);

		if(list!=null)
		{
			stream.writeLen(list.size());
			for(int i=0,len=list.size();i<len;++i)
			{
				ClientOfflineWorkData v=list.get(i);
				if(v!=null)
				{
					stream.writeDataSimpleNotNull(v);
				}
				else
				{
					nullObjError("listV");
				}
			}
		}
		else
		{
			nullObjError("list");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is ClientOfflineWorkListData))
			return;

		ClientOfflineWorkListData mData=(ClientOfflineWorkListData)data;

		index=mData.index;
		receivedIndex=mData.receivedIndex;
		// Both instances now hold the same SList, so adding or removing an entry through either
		// one is seen by the other.
		list=mData.list;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is ClientOfflineWorkListData))
			return;

		ClientOfflineWorkListData mData=(ClientOfflineWorkListData)data;

		index=mData.index;
		receivedIndex=mData.receivedIndex;
		if(mData.list!=null)
		{
			// A fresh list is built, and each entry is cloned; null slots stay null, so the count
			// and positions match the source.
			list=new SList<ClientOfflineWorkData>();
			for(int i=0,len=mData.list.size();i<len;++i)
			{
				ClientOfflineWorkData v=mData.list.get(i);
				list.add(v!=null ? (ClientOfflineWorkData)v.clone() : null);
			}
		}
		else
		{
			list=null;
		}
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		ClientOfflineWorkListData mData=(ClientOfflineWorkListData)data;

		if(index!=mData.index)
			return false;

		if(receivedIndex!=mData.receivedIndex)
			return false;

		// When both lists exist, they must match in size and element by element, in order; [a,b]
		// against [b,a] is unequal. When either list is null, the reference test passes only if
		// both are null.
		if(list!=null && mData.list!=null)
		{
			if(list.size()!=mData.list.size())
				return false;
			for(int i=0,len=list.size();i<len;++i)
			{
				ClientOfflineWorkData a=list.get(i);
				ClientOfflineWorkData b=mData.list.get(i);
				// A null entry matches only a null entry at the same position; otherwise
				// dataEquals decides.
				if(a!=null ? !a.dataEquals(b) : b!=null)
					return false;
			}
		}
		else if(list!=mData.list)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("receivedIndex");
		writer.sb.Append(':');
		writer.sb.Append(receivedIndex);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("list");
		writer.sb.Append(':');
		// Prints the type label, then the count in parentheses and each entry prefixed by its
		// index inside braces, or "=null" when there is no list.
		writer.sb.Append("List<ClientOfflineWorkData>");
		if(list!=null)
		{
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;++i)
			{
				ClientOfflineWorkData v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ClientOfflineWorkData=null");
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
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		// An empty list from the start lets a fresh instance be written without reaching
		// nullObjError.
		list=new SList<ClientOfflineWorkData>();
	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		index=0;
		receivedIndex=0;
		if(list!=null)
		{
			// Each entry is released into the same pool before clear, and the list object itself
			// is kept for reuse.
			for(int i=0,len=list.size();i<len;++i)
			{
				ClientOfflineWorkData v=list.get(i);
				if(v!=null)
				{
					v.release(pool);
				}
			}
			list.clear();
		}
	}
}
